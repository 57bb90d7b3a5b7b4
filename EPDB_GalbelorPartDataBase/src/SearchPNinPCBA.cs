/*
 * Lists the PCBAs whose BOM holds a part number. A ManageInsert filter narrows the list, and a
 * toggle switches it between plain and condensed rows. Each RefreshList call rebuilds the list
 * query for the current PN and runs it with the filter condition. It condenses the result when the
 * toggle is on, then stacks the button panel under the list. Setting PartNumberSelected only
 * changes the titles; the list follows the new PN on the next refresh.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GUI;
using Tools;

namespace EPDB_GalbelorPartDataBase
{
    /// <summary>
    /// The PCBAs whose BOM holds a PN, filtered by the filter fields, plain or condensed.
    /// </summary>
    public class SearchPNinPCBA : FormTemplate
    {
        #region Members
        /// <summary>
        /// Kept unchanged so each refresh can map "$CurrentPN" to whatever PN is current at that
        /// time.
        /// </summary>
        private SqlListParameters m_ParamsList;
        private CondensedList m_ParamsCondensed;
        private string m_strPartNumber;
        /// <summary>
        /// Starts false, so the first list is plain.
        /// </summary>
        private bool m_bCondensed = false;
        private CreateButtonArea m_BtnArea;

        //Components
        private Label m_lbTitle;
        private ManageInsert m_Filter;
        public SmartSqlList m_SmartSqlList;
        private Panel m_PanelBtnArea;
        #endregion

        #region Constructors & Destructors
        public SearchPNinPCBA(ManageDataBase x_DataBase, string x_strPartNumber, SqlListParameters x_ParamsList, FilterParameters x_ParamsFilter, CondensedList x_ParamsCondensed, List<STParamsButton> x_ParamsButton, ActionSQlList x_ActSqlList)
        {
            // Created before InitializeComponent, which positions this filter and places the list
            // from the filter's Bottom.
            m_Filter = new ManageInsert(x_ParamsFilter);
            InitializeComponent();
            m_ParamsList = x_ParamsList;
            m_ParamsCondensed = x_ParamsCondensed;

            // Pressing Enter in the filter refreshes the list with the filter's current condition.
            m_Filter.ActEnter = () => RefreshList(m_Filter.GetCondition());
            m_SmartSqlList.ConnectedDataBase = x_DataBase;
            m_SmartSqlList.m_ParamsSmartList = x_ParamsList.SmartSqlList;
            m_SmartSqlList.ActionOnList = x_ActSqlList;

            m_BtnArea = new CreateButtonArea(m_PanelBtnArea);
            m_BtnArea.CreateButton(x_ParamsButton.Count);
            m_BtnArea.ChangeParameter(x_ParamsButton);
            m_PanelBtnArea.Size = m_BtnArea.GetSize();

            // Goes through the setter so the label and the window caption get the PN. It must come
            // after InitializeComponent, which creates the label.
            PartNumberSelected = x_strPartNumber;
            Show();
            // The first load runs with no extra condition.
            RefreshList(null);
        }
        #endregion

        #region Accessors
        /// <summary>
        /// The PN searched.
        /// </summary>
        public string PartNumberSelected
        {
            get { return m_strPartNumber; }
            set
            {
                m_strPartNumber = value;
                m_lbTitle.Text = "PCBAs holding the PN " + value;
                Text = "Search PN in PCBA " + value;
            }
        }

        public string SelectedPCBA
        {
            // The selected row's PCB column.
            get { return m_SmartSqlList.GetData("PCB"); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Shows the PCBAs of the PN with an extra condition (null: none).
        /// </summary>
        public void RefreshList(string x_strCondition)
        {
            // Rebuilt on each call, so a new PartNumberSelected takes effect here.
            m_SmartSqlList.Params = Utils.ChangeSqlListParameters(m_ParamsList, new Dictionary<string, string> { { "$CurrentPN", m_strPartNumber } }).SqlList;
            DataTable l_DataTable = m_SmartSqlList.RequestData(x_strCondition);
            // The query runs once. Condensing works on the fetched table, so toggling needs no
            // change to the SQL.
            m_SmartSqlList.CurrentDataTable = m_bCondensed ? ManageDataTable.CondenseTable(l_DataTable, m_ParamsCondensed) : l_DataTable;
            m_SmartSqlList.AdjustSize(new Size(ClientSize.Width, 350));
            m_PanelBtnArea.Location = new Point(10, m_SmartSqlList.Bottom + 10);
            // The form height follows the button panel, placed 10 px under the list.
            ClientSize = new Size(ClientSize.Width, m_PanelBtnArea.Bottom + 10);
        }

        /// <summary>
        /// Toggles the condensed list.
        /// </summary>
        public void CondenseList()
        {
            // Each call flips the mode. The refresh keeps the filter's condition, so a filtered
            // list stays filtered.
            m_bCondensed = !m_bCondensed;
            RefreshList(m_Filter.GetCondition());
        }

        private void InitializeComponent()
        {
            this.m_lbTitle = new Label();
            this.m_SmartSqlList = new SmartSqlList();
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
            // m_Filter
            // 
            this.m_Filter.Location = new Point(10, 40);
            this.m_Filter.Name = "m_Filter";
            this.m_Filter.TabIndex = 1;
            // 
            // m_SmartSqlList
            // 
            this.m_SmartSqlList.Desc = "PCBAs :";
            this.m_SmartSqlList.Font = new Font("Microsoft Sans Serif", 7.5F);
            this.m_SmartSqlList.Location = new Point(10, this.m_Filter.Bottom + 10);
            this.m_SmartSqlList.Name = "m_SmartSqlList";
            this.m_SmartSqlList.TabIndex = 2;
            // 
            // m_PanelBtnArea
            // 
            this.m_PanelBtnArea.Location = new Point(10, 400);
            this.m_PanelBtnArea.Name = "m_PanelBtnArea";
            this.m_PanelBtnArea.TabIndex = 3;
            // 
            // SearchPNinPCBA
            // 
            this.ClientSize = new Size(820, 520);
            this.Controls.Add(this.m_lbTitle);
            this.Controls.Add(this.m_Filter);
            this.Controls.Add(this.m_SmartSqlList);
            this.Controls.Add(this.m_PanelBtnArea);
            this.Name = "SearchPNinPCBA";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
