/*
 * Shows where a part number is stocked and four totals for it. The constructor wires the location
 * list to the database and to the given list action, and builds a button area five buttons per
 * column. It then shows the form and calls RefreshAll. RefreshAll rewrites the titles and the
 * totals line from ManageStock, reloads the list and stacks the button panel under it. The form
 * height then follows the button panel.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GUI;
using Tools;

namespace EPDB_GalbelorPartDataBase
{
    /// <summary>
    /// The stock locations of a PN and its totals: in stock, in preparation, potential return and
    /// on order.
    /// </summary>
    public class PNStockView : FormTemplate
    {
        #region Members
        private ManageDataBase m_ConnectedDataBase;
        /// <summary>
        /// Created here on the same database; it supplies the four figures of the totals line.
        /// </summary>
        private ManageStock m_StockManagement;
        private CreateButtonArea m_BtnArea;
        /// <summary>
        /// Public, so callers can read which PN this view shows.
        /// </summary>
        public string m_strPartNumberSelected;

        //Components
        private Label m_lbTitle;
        private Label m_lbTotals;
        private SmartSqlList m_SqlListStock;
        private Panel m_PanelBtnArea;
        #endregion

        #region Constructors & Destructors
        /// <summary>
        /// InitializeComponent must run before the assignments below, which use the controls it
        /// creates.
        /// </summary>
        public PNStockView(ManageDataBase x_DataBase, string x_strPartNumber, SqlListParameters x_ParamsListStock, List<STParamsButton> x_ParamsButton, ActionSQlList x_ActSqlList)
        {
            InitializeComponent();
            m_ConnectedDataBase = x_DataBase;
            m_StockManagement = new ManageStock(x_DataBase);
            m_strPartNumberSelected = x_strPartNumber;

            m_SqlListStock.ConnectedDataBase = x_DataBase;
            // "$CurrentPN" is mapped to the PN given here. Changing m_strPartNumberSelected later
            // does not rebuild these parameters.
            m_SqlListStock.Params = Utils.ChangeSqlListParameters(x_ParamsListStock, new Dictionary<string, string> { { "$CurrentPN", x_strPartNumber } }).SqlList;
            m_SqlListStock.m_ParamsSmartList = x_ParamsListStock.SmartSqlList;
            m_SqlListStock.ActionOnList = x_ActSqlList;

            m_BtnArea = new CreateButtonArea(m_PanelBtnArea);
            // With 5 per column, 7 buttons would take two columns: 5 buttons, then 2.
            m_BtnArea.NbBtnPerCol = 5;
            m_BtnArea.CreateButton(x_ParamsButton.Count);
            m_BtnArea.ChangeParameter(x_ParamsButton);
            m_PanelBtnArea.Size = m_BtnArea.GetSize();

            Show();
            RefreshAll();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns what the location list's GetData gives for that column. Callers get the value
        /// from the list, not from the database.
        /// </summary>
        public string GetInfoSelected(string x_strColumn)
        {
            return m_SqlListStock.GetData(x_strColumn);
        }

        /// <summary>
        /// Reloads the locations and the totals.
        /// </summary>
        public void RefreshAll()
        {
            Text = "Stock of " + m_strPartNumberSelected;
            m_lbTitle.Text = "Stock of PN " + m_strPartNumberSelected;
            // Every figure is requested with false as its second argument. The fourth call adds
            // true and fills the "On order" slot.
            m_lbTotals.Text = string.Format("In stock : {0}     In preparation : {1}     Potential return : {2}     On order : {3}",
                m_StockManagement.GetStock(m_strPartNumberSelected, false),
                m_StockManagement.GetStockPrep(m_strPartNumberSelected, false),
                m_StockManagement.GetStockPotRet(m_strPartNumberSelected, false),
                m_StockManagement.GetStock(m_strPartNumberSelected, false, true));
            m_SqlListStock.RefreshData(null);
            // The list is given the full client width and a height of 250.
            m_SqlListStock.AdjustSize(new Size(ClientSize.Width, 250));
            // The button panel goes 10 px under the list, and the form height follows the panel.
            m_PanelBtnArea.Location = new Point(10, m_SqlListStock.Bottom + 10);
            ClientSize = new Size(ClientSize.Width, m_PanelBtnArea.Bottom + 10);
        }

        private void InitializeComponent()
        {
            this.m_lbTitle = new Label();
            this.m_lbTotals = new Label();
            this.m_SqlListStock = new SmartSqlList();
            this.m_PanelBtnArea = new Panel();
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
            // m_lbTotals
            // 
            this.m_lbTotals.AutoSize = true;
            this.m_lbTotals.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.m_lbTotals.Location = new Point(10, 40);
            this.m_lbTotals.Name = "m_lbTotals";
            this.m_lbTotals.TabIndex = 1;
            // 
            // m_SqlListStock
            // 
            this.m_SqlListStock.Desc = "Locations :";
            this.m_SqlListStock.Font = new Font("Microsoft Sans Serif", 7.5F);
            this.m_SqlListStock.Location = new Point(10, 65);
            this.m_SqlListStock.Name = "m_SqlListStock";
            this.m_SqlListStock.TabIndex = 2;
            // 
            // m_PanelBtnArea
            // 
            this.m_PanelBtnArea.Location = new Point(10, 330);
            this.m_PanelBtnArea.Name = "m_PanelBtnArea";
            this.m_PanelBtnArea.TabIndex = 3;
            // 
            // PNStockView
            // 
            this.ClientSize = new Size(820, 500);
            this.Controls.Add(this.m_lbTitle);
            this.Controls.Add(this.m_lbTotals);
            this.Controls.Add(this.m_SqlListStock);
            this.Controls.Add(this.m_PanelBtnArea);
            this.Name = "PNStockView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
