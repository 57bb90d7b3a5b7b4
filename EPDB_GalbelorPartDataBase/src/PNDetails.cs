/*
 * Shows one part number in a window: a title with its short description, a stock list, an MPN list
 * and a column of buttons. The constructor points both SmartSqlList controls at the database and
 * builds the button panel, then shows the form and calls InitData. InitData reads the description,
 * reloads both lists and lays them out one under the other. The form then takes the height of the
 * two lists.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GUI;
using MySqlConnector;
using Tools;

namespace EPDB_GalbelorPartDataBase
{
    /// <summary>
    /// A PN with its description, its stock locations and its MPNs.
    /// </summary>
    public class PNDetails : FormTemplate
    {
        #region Members
        /// <summary>
        /// Used again by every InitData call to read the description.
        /// </summary>
        private ManageDataBase m_ConnectedDataBase;
        private string m_strPartNumber;
        private CreateButtonArea m_BtnArea;

        //Components
        private Label m_lbTitle;
        private Panel m_PanelBtnArea;
        private SmartSqlList m_SqlListStock;
        private SmartSqlList m_SqlListMPN;
        #endregion

        #region Constructors & Destructors
        /// <summary>
        /// InitializeComponent runs first because the controls it creates are set up in the lines
        /// below it.
        /// </summary>
        public PNDetails(ManageDataBase x_DataBase, string x_strPartNumber, SqlListParameters x_ParamsListStock, SqlListParameters x_ParamsListMPN, List<STParamsButton> x_ParamsButton)
        {
            InitializeComponent();
            m_ConnectedDataBase = x_DataBase;
            m_strPartNumber = x_strPartNumber;
            // The same map from "$CurrentPN" to this PN serves both list parameter sets, so both
            // lists follow the same PN.
            Dictionary<string, string> l_WildChar = new Dictionary<string, string> { { "$CurrentPN", x_strPartNumber } };

            m_SqlListStock.ConnectedDataBase = x_DataBase;
            // Params comes from the rewritten copy, but m_ParamsSmartList is read from the
            // argument as it was passed.
            m_SqlListStock.Params = Utils.ChangeSqlListParameters(x_ParamsListStock, l_WildChar).SqlList;
            m_SqlListStock.m_ParamsSmartList = x_ParamsListStock.SmartSqlList;
            m_SqlListMPN.ConnectedDataBase = x_DataBase;
            m_SqlListMPN.Params = Utils.ChangeSqlListParameters(x_ParamsListMPN, l_WildChar).SqlList;
            m_SqlListMPN.m_ParamsSmartList = x_ParamsListMPN.SmartSqlList;

            m_BtnArea = new CreateButtonArea(m_PanelBtnArea);
            // Setting buttons per column to the button count puts every button in one column. With
            // 4 buttons, that gives one column of 4.
            m_BtnArea.NbBtnPerCol = x_ParamsButton.Count;
            m_BtnArea.WidthButton = 110;
            m_BtnArea.CreateButton(x_ParamsButton.Count);
            m_BtnArea.ChangeParameter(x_ParamsButton);
            // The panel is sized from the button area so InitData can subtract its width from the
            // list widths.
            m_PanelBtnArea.Size = m_BtnArea.GetSize();

            Show();
            InitData();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reloads the title and both lists.
        /// </summary>
        public void InitData()
        {
            // The PN is passed as the @p0 parameter rather than written into the SQL text.
            DataTable l_PN = m_ConnectedDataBase.SendRequest("SELECT `Short Description` FROM `PartNumber` WHERE `Part Number`=@p0", new[] { new MySqlParameter("@p0", m_strPartNumber) });
            // A PN with no row in PartNumber still gets a title, made of the PN and an empty
            // description.
            m_lbTitle.Text = string.Format("{0} : {1}", m_strPartNumber, l_PN.Rows.Count > 0 ? l_PN.Rows[0][0] : "");
            Text = "PN details " + m_strPartNumber;
            m_SqlListStock.RefreshData(null);
            // The stock list takes the client width less the button panel. The panel is anchored
            // top-right at x 680, so the list stays clear of it.
            m_SqlListStock.AdjustSize(new Size(ClientSize.Width - m_PanelBtnArea.Width, 200));
            m_SqlListMPN.RefreshData(null);
            // The MPN list is placed 10 px under the stock list, so the stock list must be sized
            // first.
            m_SqlListMPN.Location = new Point(m_SqlListStock.Left, m_SqlListStock.Bottom + 10);
            m_SqlListMPN.AdjustSize(new Size(ClientSize.Width - m_PanelBtnArea.Width, 200));
            // The window height follows the MPN list. InitData works from the current width, so
            // calling it again lays the form out anew.
            ClientSize = new Size(ClientSize.Width, m_SqlListMPN.Bottom + 10);
        }

        private void InitializeComponent()
        {
            this.m_lbTitle = new Label();
            this.m_PanelBtnArea = new Panel();
            this.m_SqlListStock = new SmartSqlList();
            this.m_SqlListMPN = new SmartSqlList();
            this.SuspendLayout();
            // 
            // m_lbTitle
            // 
            this.m_lbTitle.AutoSize = true;
            this.m_lbTitle.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold);
            this.m_lbTitle.ForeColor = Color.FromArgb(255, 128, 0);
            this.m_lbTitle.Location = new Point(10, 8);
            this.m_lbTitle.Name = "m_lbTitle";
            this.m_lbTitle.TabIndex = 0;
            // 
            // m_PanelBtnArea
            // 
            this.m_PanelBtnArea.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.m_PanelBtnArea.Location = new Point(680, 45);
            this.m_PanelBtnArea.Name = "m_PanelBtnArea";
            this.m_PanelBtnArea.TabIndex = 3;
            // 
            // m_SqlListStock
            // 
            this.m_SqlListStock.Desc = "Stock :";
            this.m_SqlListStock.Font = new Font("Microsoft Sans Serif", 7.5F);
            this.m_SqlListStock.Location = new Point(10, 45);
            this.m_SqlListStock.Name = "m_SqlListStock";
            this.m_SqlListStock.TabIndex = 1;
            // 
            // m_SqlListMPN
            // 
            this.m_SqlListMPN.Desc = "MPNs :";
            this.m_SqlListMPN.Font = new Font("Microsoft Sans Serif", 7.5F);
            this.m_SqlListMPN.Location = new Point(10, 260);
            this.m_SqlListMPN.Name = "m_SqlListMPN";
            this.m_SqlListMPN.TabIndex = 2;
            // 
            // PNDetails
            // 
            this.ClientSize = new Size(820, 480);
            this.Controls.Add(this.m_lbTitle);
            this.Controls.Add(this.m_PanelBtnArea);
            this.Controls.Add(this.m_SqlListStock);
            this.Controls.Add(this.m_SqlListMPN);
            this.Name = "PNDetails";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
