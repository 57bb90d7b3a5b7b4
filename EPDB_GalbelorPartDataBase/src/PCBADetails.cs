/*
 * Shows one PCBA's row in a top list and its BOM in a lower list. The BOM list is loaded by
 * RefreshBOM, which requests rows with the condition built from the filter fields and then
 * condenses them with the condensed-list settings. Both lists get their parameters with the
 * "$CurrentPCB" key mapped to the PCBA number. Pressing Enter in the filter fields runs RefreshBOM
 * again. The title and bottom button panels are built from the given button parameters and sized
 * to fit them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GUI;
using Tools;

namespace EPDB_GalbelorPartDataBase
{
    /// <summary>
    /// A PCBA's row and its BOM, condensed and filtered by the BOM filter fields.
    /// </summary>
    public class PCBADetails : FormTemplate
    {
        #region Members
        private string m_strPCBA;
        private CondensedList m_ParamsCondensed;
        private CreateButtonArea m_BtnAreaTitle;
        private CreateButtonArea m_BtnAreaBottom;

        //Components
        private Label m_lbTitle;
        private Panel m_PanelBtnTitle;
        private SqlList m_SqlListPCBA;
        private ManageInsert m_Filter;
        public SmartSqlList m_SqlListBOM;
        private Panel m_PanelBtnBottom;
        #endregion

        #region Constructors & Destructors
        public PCBADetails(ManageDataBase x_DataBase, string x_strPCBA, SqlListParameters x_ParamsListPCBA, ActionSQlList x_ActSqlListPCBA, FilterParameters x_ParamsFilterBOM, SqlListParameters x_ParamsListBOM, CondensedList x_ParamsCondensed, ActionSQlList x_ActSqlListBOM, List<STParamsButton> x_ParamsButtonTitle, List<STParamsButton> x_ParamsButtonBottom)
        {
            // The filter is created before InitializeComponent because InitializeComponent sets
            // its location and reads m_Filter.Bottom to place the BOM list and the bottom panel;
            // creating it later would leave it null there.
            m_Filter = new ManageInsert(x_ParamsFilterBOM);
            InitializeComponent();
            m_strPCBA = x_strPCBA;
            m_ParamsCondensed = x_ParamsCondensed;
            // One map serves both lists, so the PCBA list and the BOM list are built for the same
            // PCBA.
            Dictionary<string, string> l_WildChar = new Dictionary<string, string> { { "$CurrentPCB", x_strPCBA } };
            m_lbTitle.Text = "PCBA " + x_strPCBA;
            Text = "PCBA details " + x_strPCBA;

            m_SqlListPCBA.ConnectedDataBase = x_DataBase;
            m_SqlListPCBA.Params = Utils.ChangeSqlListParameters(x_ParamsListPCBA, l_WildChar).SqlList;
            m_SqlListPCBA.ActionOnList = x_ActSqlListPCBA;
            m_SqlListBOM.ConnectedDataBase = x_DataBase;
            m_SqlListBOM.Params = Utils.ChangeSqlListParameters(x_ParamsListBOM, l_WildChar).SqlList;
            m_SqlListBOM.m_ParamsSmartList = x_ParamsListBOM.SmartSqlList;
            m_SqlListBOM.ActionOnList = x_ActSqlListBOM;
            // Enter in the filter fields reloads the BOM with the current filter condition.
            m_Filter.ActEnter = RefreshBOM;

            m_BtnAreaTitle = new CreateButtonArea(m_PanelBtnTitle);
            m_BtnAreaTitle.NbBtnPerCol = 1;
            m_BtnAreaTitle.WidthButton = 100;
            m_BtnAreaTitle.CreateButton(x_ParamsButtonTitle.Count);
            m_BtnAreaTitle.ChangeParameter(x_ParamsButtonTitle);
            // The panel is sized only after its buttons are created and set up, so GetSize
            // reflects them.
            m_PanelBtnTitle.Size = m_BtnAreaTitle.GetSize();
            m_BtnAreaBottom = new CreateButtonArea(m_PanelBtnBottom);
            // The per-column count equals the number of bottom buttons.
            m_BtnAreaBottom.NbBtnPerCol = x_ParamsButtonBottom.Count;
            m_BtnAreaBottom.CreateButton(x_ParamsButtonBottom.Count);
            m_BtnAreaBottom.ChangeParameter(x_ParamsButtonBottom);
            m_PanelBtnBottom.Size = m_BtnAreaBottom.GetSize();

            // The lists are loaded only after the form is shown; their widths are taken from
            // ClientSize.
            Show();
            // A null condition adds nothing to the list's own parameters, so the row shown is the
            // one they select for this PCBA.
            m_SqlListPCBA.RefreshData(null);
            m_SqlListPCBA.AdjustSize(new Size(ClientSize.Width, 70));
            RefreshBOM();
        }
        #endregion

        #region Accessors
        public string PCBASelected
        {
            get { return m_strPCBA; }
        }

        public string PartNumberSelected
        {
            // Reads the "Part Number" column of the row selected in the BOM list.
            get { return m_SqlListBOM.GetData("Part Number"); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Shows the BOM that the filter fields select, condensed.
        /// </summary>
        private void RefreshBOM()
        {
            m_SqlListBOM.CurrentDataTable = ManageDataTable.CondenseTable(m_SqlListBOM.RequestData(m_Filter.GetCondition()), m_ParamsCondensed);
            // The width leaves room for the bottom button panel, which sits to the right of the
            // list and is anchored to the right edge.
            m_SqlListBOM.AdjustSize(new Size(ClientSize.Width - m_PanelBtnBottom.Width, 450));
        }

        private void InitializeComponent()
        {
            this.m_lbTitle = new Label();
            this.m_PanelBtnTitle = new Panel();
            this.m_SqlListPCBA = new SqlList();
            this.m_SqlListBOM = new SmartSqlList();
            this.m_PanelBtnBottom = new Panel();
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
            // m_PanelBtnTitle
            // 
            this.m_PanelBtnTitle.Location = new Point(0, 35);
            this.m_PanelBtnTitle.Name = "m_PanelBtnTitle";
            this.m_PanelBtnTitle.TabIndex = 1;
            // 
            // m_SqlListPCBA
            // 
            this.m_SqlListPCBA.Font = new Font("Microsoft Sans Serif", 7.5F);
            this.m_SqlListPCBA.Location = new Point(10, 75);
            this.m_SqlListPCBA.Name = "m_SqlListPCBA";
            this.m_SqlListPCBA.TabIndex = 2;
            // 
            // m_Filter
            // 
            this.m_Filter.Location = new Point(10, 155);
            this.m_Filter.Name = "m_Filter";
            this.m_Filter.TabIndex = 3;
            // 
            // m_SqlListBOM
            // 
            this.m_SqlListBOM.Desc = "BOM :";
            this.m_SqlListBOM.Font = new Font("Microsoft Sans Serif", 7.5F);
            this.m_SqlListBOM.Location = new Point(10, this.m_Filter.Bottom + 10);
            this.m_SqlListBOM.Name = "m_SqlListBOM";
            this.m_SqlListBOM.TabIndex = 4;
            // 
            // m_PanelBtnBottom
            // 
            this.m_PanelBtnBottom.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.m_PanelBtnBottom.Location = new Point(735, this.m_Filter.Bottom + 10);
            this.m_PanelBtnBottom.Name = "m_PanelBtnBottom";
            this.m_PanelBtnBottom.TabIndex = 5;
            // 
            // PCBADetails
            // 
            this.ClientSize = new Size(930, 700);
            this.Controls.Add(this.m_lbTitle);
            this.Controls.Add(this.m_PanelBtnTitle);
            this.Controls.Add(this.m_SqlListPCBA);
            this.Controls.Add(this.m_Filter);
            this.Controls.Add(this.m_SqlListBOM);
            this.Controls.Add(this.m_PanelBtnBottom);
            this.Name = "PCBADetails";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
