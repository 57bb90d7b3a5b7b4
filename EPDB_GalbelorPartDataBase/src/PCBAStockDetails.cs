/*
 * Shows a PCBA's BOM with the summed stock of each Part Number, optionally limited by a Part
 * Number criterion. UpdateParams does each load: it requests the BOM, keys it by Part Number, sums
 * the stock of those PNs, merges the two tables and refits the form around the list and the button
 * panel. Pressing Return in the criterion box, or calling FastSearchPN, runs UpdateParams again.
 * FastSearchPN switches between filling the criterion with the selected PN and clearing it, and
 * relabels its button to match. ExportCurrentTable writes the displayed table into the PCBA's
 * Stock folder.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GUI;
using Tools;

namespace EPDB_GalbelorPartDataBase
{
    /// <summary>
    /// The BOM of a PCBA with the stock of each PN, filtered on a Part Number criteria.
    /// </summary>
    public class PCBAStockDetails : FormTemplate
    {
        #region Members
        private ManageDataBase m_ConnectedDataBase;
        private RequestSimplifier m_RequestSimplifier;
        private ManageStock m_StockManagement;
        private SqlListParameters m_ParamsList;
        private ExportExcel m_ExcelParams;
        private MainActionPCBAStockDetails m_ActPCBAStockDetails;
        private CreateButtonArea m_BtnArea;
        private string m_strPCBA;

        /// <summary>
        /// The action FastSearchPN performs on its next call, either filling the criterion or
        /// clearing it.
        /// </summary>
        private enum SearchMode
        {
            SearchPN,
            ClearFilter
        }
        /// <summary>
        /// Starting in SearchPN makes the first FastSearchPN call fill the criterion.
        /// </summary>
        private SearchMode m_TSearchMode = SearchMode.SearchPN;

        //Components
        private Label m_lbTitle;
        private Label m_lbCriteria;
        private TextBox m_TBCriteria;
        public SmartSqlList m_SqlListPCBAStock;
        private Panel m_PanelBtnArea;
        #endregion

        #region Constructors & Destructors
        public PCBAStockDetails(ManageDataBase x_DataBase, string x_strPCBA, SqlListParameters x_ParamsList, ExportExcel x_ExcelParams, List<STParamsButton> x_ParamsButton, ActionSQlList x_ActSqlList, MainActionPCBAStockDetails x_ActPCBAStockDetails)
        {
            InitializeComponent();
            m_ConnectedDataBase = x_DataBase;
            m_RequestSimplifier = new RequestSimplifier(x_DataBase);
            m_StockManagement = new ManageStock(x_DataBase);
            m_ParamsList = x_ParamsList;
            m_ExcelParams = x_ExcelParams;
            m_ActPCBAStockDetails = x_ActPCBAStockDetails;
            m_strPCBA = x_strPCBA;
            m_lbTitle.Text = "Stock details of PCBA " + x_strPCBA;
            Text = "PCBA stock details " + x_strPCBA;

            m_SqlListPCBAStock.ConnectedDataBase = x_DataBase;
            m_SqlListPCBAStock.Params = Utils.ChangeSqlListParameters(x_ParamsList, new Dictionary<string, string> { { "$CurrentPCB", x_strPCBA } }).SqlList;
            m_SqlListPCBAStock.m_ParamsSmartList = x_ParamsList.SmartSqlList;
            m_SqlListPCBAStock.ActionOnList = x_ActSqlList;
            // Return in the criterion box reloads the list with the typed text as the filter.
            m_TBCriteria.KeyDown += (x_Sender, x_Keys) =>
            {
                if (x_Keys.KeyData == Keys.Return)
                    UpdateParams();
            };

            m_BtnArea = new CreateButtonArea(m_PanelBtnArea);
            m_BtnArea.NbBtnPerCol = 2;
            m_BtnArea.CreateButton(x_ParamsButton.Count);
            m_BtnArea.ChangeParameter(x_ParamsButton);
            m_PanelBtnArea.Size = m_BtnArea.GetSize();

            Show();
            // Performs the first load after the form is shown, with an empty criterion.
            UpdateParams();
        }
        #endregion

        #region Accessors
        public string PCBASelected
        {
            get { return m_strPCBA; }
        }

        public string PartNumberSelected
        {
            get { return m_SqlListPCBAStock.GetData("Part Number"); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reloads the BOM of the PCBA (with the criteria) and the stock of each of its PNs.
        /// </summary>
        public void UpdateParams()
        {
            Utils.WaitCursor();
            // An empty criterion gives a null condition and the whole BOM; otherwise the condition
            // is built on the BOM's "Part Number" column.
            DataTable l_DataTable = m_SqlListPCBAStock.RequestData(m_TBCriteria.Text == "" ? null : MySQLRequestCreator.CreateCondition("BOM", "Part Number", m_TBCriteria.Text));
            // Merge matches rows by this key, so each Part Number must appear once; setting a key
            // over duplicate values throws.
            l_DataTable.PrimaryKey = new DataColumn[] { l_DataTable.Columns["Part Number"] };
            l_DataTable = ManageDataTable.ConvertToInt64(l_DataTable);
            // The sum is asked only for the PNs present in the BOM just loaded.
            DataTable l_tbStock = m_StockManagement.SumStockPN(ManageDataTable.DataColumn(l_DataTable, "Part Number"), CheckState.Unchecked);
            l_tbStock.PrimaryKey = new DataColumn[] { l_tbStock.Columns["Part Number"] };
            // Merge puts each stock row into the BOM row with the same Part Number and adds stock
            // columns the BOM lacks. For example, BOM row "A" plus stock row "A" become one row
            // with both sets of columns. A stock row whose PN is not in the BOM is appended as a
            // new row.
            l_DataTable.Merge(ManageDataTable.ConvertToInt64(l_tbStock), false, MissingSchemaAction.Add);
            m_SqlListPCBAStock.CurrentDataTable = ManageDataTable.SetDefaultValue(l_DataTable);
            m_SqlListPCBAStock.AdjustSize(new Size(ClientSize.Width, 450));
            // The panel goes 10 pixels under the resized list, and the form height follows it. For
            // example, a list bottom of 520 puts the panel at 530; with a 60-pixel panel, the
            // client height becomes 600.
            m_PanelBtnArea.Location = new Point(10, m_SqlListPCBAStock.Bottom + 10);
            ClientSize = new Size(ClientSize.Width, m_PanelBtnArea.Bottom + 10);
            Utils.DefaultCursor();
        }

        /// <summary>
        /// Puts the selected PN in the criteria, or clears it.
        /// </summary>
        public void FastSearchPN()
        {
            switch (m_TSearchMode)
            {
                case SearchMode.SearchPN:
                    // With no row selected, PartNumberSelected can be null; the text box then
                    // holds an empty string and the reload shows the whole BOM.
                    m_TBCriteria.Text = PartNumberSelected;
                    // The button at this index carries the label of the next action, so its text
                    // flips at each call.
                    m_BtnArea.ChangeText(m_ActPCBAStockDetails.IndexButtonGetPNClearFilter, "Clear filter (S+DClic)");
                    m_TSearchMode = SearchMode.ClearFilter;
                    break;
                case SearchMode.ClearFilter:
                    m_TBCriteria.Text = "";
                    m_BtnArea.ChangeText(m_ActPCBAStockDetails.IndexButtonGetPNClearFilter, "get PN (S+DClic)");
                    m_TSearchMode = SearchMode.SearchPN;
                    break;
            }
            UpdateParams();
        }

        /// <summary>
        /// Exports the list into the PCBA's Stock folder.
        /// </summary>
        public void ExportCurrentTable()
        {
            // The export parameters get the PCBA, its description and the current criterion, so
            // the file can reflect the filter in use.
            ExportExcel l_ExportParams = Utils.ChangeExcelParam(m_ExcelParams, new Dictionary<string, string>
            {
                { "$CurrentPCB", m_strPCBA },
                { "$PCBDesc", m_RequestSimplifier.DataPCBA(m_strPCBA, "Description") },
                { "$UserFilter", m_TBCriteria.Text }
            });
            // Only a non-empty list is exported, and a copy is passed so the export does not touch
            // the displayed table. Trailing backslashes are trimmed before "\Stock\" is appended,
            // so a PCBA path with or without a final separator gives "...\X\Stock\".
            if (m_SqlListPCBAStock.CurrentDataTable.Rows.Count > 0)
                ManageStock.ExportTable(m_SqlListPCBAStock.CurrentDataTable.Copy(), l_ExportParams, m_RequestSimplifier.PathPCBA(m_strPCBA).TrimEnd(@"\".ToCharArray()) + @"\Stock\", true, m_strPCBA + "_Stock_Details");
            else
                MessageBox.Show("Nothing to export...", "Export list empty", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void InitializeComponent()
        {
            this.m_lbTitle = new Label();
            this.m_lbCriteria = new Label();
            this.m_TBCriteria = new TextBox();
            this.m_SqlListPCBAStock = new SmartSqlList();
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
            // m_lbCriteria
            // 
            this.m_lbCriteria.AutoSize = true;
            this.m_lbCriteria.Location = new Point(10, 45);
            this.m_lbCriteria.Name = "m_lbCriteria";
            this.m_lbCriteria.TabIndex = 1;
            this.m_lbCriteria.Text = "Part Number :";
            // 
            // m_TBCriteria
            // 
            this.m_TBCriteria.Location = new Point(95, 42);
            this.m_TBCriteria.Name = "m_TBCriteria";
            this.m_TBCriteria.Size = new Size(187, 20);
            this.m_TBCriteria.TabIndex = 2;
            // 
            // m_SqlListPCBAStock
            // 
            this.m_SqlListPCBAStock.Desc = "PNs && stock :";
            this.m_SqlListPCBAStock.Font = new Font("Microsoft Sans Serif", 7.5F);
            this.m_SqlListPCBAStock.Location = new Point(10, 70);
            this.m_SqlListPCBAStock.Name = "m_SqlListPCBAStock";
            this.m_SqlListPCBAStock.TabIndex = 3;
            // 
            // m_PanelBtnArea
            // 
            this.m_PanelBtnArea.Location = new Point(10, 500);
            this.m_PanelBtnArea.Name = "m_PanelBtnArea";
            this.m_PanelBtnArea.TabIndex = 4;
            // 
            // PCBAStockDetails
            // 
            this.ClientSize = new Size(900, 620);
            this.Controls.Add(this.m_lbTitle);
            this.Controls.Add(this.m_lbCriteria);
            this.Controls.Add(this.m_TBCriteria);
            this.Controls.Add(this.m_SqlListPCBAStock);
            this.Controls.Add(this.m_PanelBtnArea);
            this.Name = "PCBAStockDetails";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
