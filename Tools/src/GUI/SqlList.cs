using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tools;

namespace GUI
{
    /// <summary>
    /// A grid showing the rows of a ParamsSqlList query, its columns in Column.Index order with
    /// their widths.
    /// </summary>
    public class SqlList : UserControl
    {
        #region Members
        protected DataGridView m_Grid;
        private DataTable m_CurrentDataTable = new DataTable();
        private bool m_bRowSelection = true;

        public ParamsSqlList Params { get; set; }
        public ManageDataBase ConnectedDataBase { get; set; }
        public ActionSQlList ActionOnList { get; set; } = new ActionSQlList();
        #endregion

        #region Constructors & Destructors
        public SqlList()
        {
            m_Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                MultiSelect = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = SystemColors.Window
            };
            m_Grid.CellDoubleClick += (x_Sender, x_Args) =>
            {
                if (x_Args.RowIndex >= 0)
                    DoubleClickAction(ModifierKeys);
            };
            m_Grid.SelectionChanged += (x_Sender, x_Args) => ActionOnList.m_ActSelectedIndexChanged();
            m_Grid.DataBindingComplete += (x_Sender, x_Args) =>
            {
                ApplyColumnWidths();
                ActionOnList.m_ActDataBinded();
            };
            Controls.Add(m_Grid);
        }
        #endregion

        #region Accessors
        public bool RowSelection
        {
            get { return m_bRowSelection; }
            set
            {
                m_bRowSelection = value;
                m_Grid.SelectionMode = value ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
            }
        }

        /// <summary>
        /// The rows shown; setting it shows that table.
        /// </summary>
        public DataTable CurrentDataTable
        {
            get { return m_CurrentDataTable; }
            set
            {
                m_CurrentDataTable = value ?? new DataTable();
                ApplyColumnParams();
                OnDataTableChanged();
            }
        }

        public int TotalRow
        {
            get { return m_Grid.Rows.Count; }
        }

        public int CurrentRowSelect
        {
            get { return m_Grid.CurrentRow == null ? -1 : m_Grid.CurrentRow.Index; }
        }

        private DataRow CurrentDataRow
        {
            get { return (m_Grid.CurrentRow?.DataBoundItem as DataRowView)?.Row; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Order (of the table's columns too), widths and header texts of the columns from
        /// Params; a column of width 0 is hidden, a column that Params does not name comes after
        /// the others.
        /// </summary>
        private void ApplyColumnParams()
        {
            if (Params?.Tables == null)
            {
                m_Grid.DataSource = m_CurrentDataTable;
                return;
            }
            Column[] l_Columns = ManageDataTable.OrdereringTable(ManageDataTable.InitDictionnary(Params.Tables)).Select(x_Table => x_Table.Columns[0])
                .Where(x_Column => m_CurrentDataTable.Columns.Contains(ManageDataTable.ColumnName(x_Column))).ToArray();
            for (int i = 0; i < l_Columns.Length; i++)
                m_CurrentDataTable.Columns[ManageDataTable.ColumnName(l_Columns[i])].SetOrdinal(i);
            m_Grid.DataSource = null;
            m_Grid.DataSource = m_CurrentDataTable;
            ApplyColumnWidths();
        }

        /// <summary>
        /// Widths from Params (a column of width 0 is hidden), once the grid has its columns.
        /// </summary>
        private void ApplyColumnWidths()
        {
            if (Params?.Tables == null)
                return;
            foreach (Column l_Column in Params.Tables.Where(x_Table => x_Table.Columns != null).SelectMany(x_Table => x_Table.Columns))
            {
                DataGridViewColumn l_GridColumn = m_Grid.Columns[ManageDataTable.ColumnName(l_Column)];
                if (l_GridColumn == null)
                    continue;
                if (l_Column.Width > 0)
                    l_GridColumn.Width = l_Column.Width;
                else
                    l_GridColumn.Visible = false;
            }
        }

        protected virtual void OnDataTableChanged()
        {
        }

        /// <summary>
        /// Runs the double-click action that the modifier keys name.
        /// </summary>
        internal void DoubleClickAction(Keys x_Modifiers)
        {
            if ((x_Modifiers & Keys.Control) == Keys.Control)
                ActionOnList.m_ActDClickControlSqlList();
            else if ((x_Modifiers & Keys.Shift) == Keys.Shift)
                ActionOnList.m_ActDClickShiftSqlList();
            else
                ActionOnList.m_ActDClickSqlList();
        }

        /// <summary>
        /// The rows of Params with an extra condition ("" or null: none).
        /// </summary>
        public DataTable RequestData(string x_strCondition)
        {
            string l_strRequest = string.IsNullOrEmpty(x_strCondition) ? MySQLRequestCreator.SelectInMultitable(Params) : MySQLRequestCreator.SelectInMultitable(Params, x_strCondition);
            return ConnectedDataBase.SendRequest(l_strRequest);
        }

        /// <summary>
        /// Shows the rows of Params with an extra condition ("" or null: none).
        /// </summary>
        public void RefreshData(string x_strCondition)
        {
            CurrentDataTable = RequestData(x_strCondition);
        }

        /// <summary>
        /// Text of the column in the selected row; null with no row or no such column.
        /// </summary>
        public string GetData(string x_strColumn)
        {
            DataRow l_Row = CurrentDataRow;
            if (l_Row == null || x_strColumn == null || !l_Row.Table.Columns.Contains(x_strColumn))
                return null;
            return l_Row[x_strColumn].ToString();
        }

        /// <summary>
        /// Texts of the column in the order of the rows shown.
        /// </summary>
        public string[] GetColumn(string x_strColumn)
        {
            if (x_strColumn == null || !m_CurrentDataTable.Columns.Contains(x_strColumn))
                return new string[0];
            return m_Grid.Rows.Cast<DataGridViewRow>().Select(x_Row => ((DataRowView)x_Row.DataBoundItem).Row[x_strColumn].ToString()).ToArray();
        }

        /// <summary>
        /// Selects the row (kept within the rows shown); x_bShow scrolls it into view.
        /// </summary>
        public void GoToRow(int x_iRow, bool x_bShow)
        {
            if (m_Grid.Rows.Count == 0)
                return;
            int l_iRow = Math.Max(0, Math.Min(x_iRow, m_Grid.Rows.Count - 1));
            DataGridViewCell l_Cell = m_Grid.Rows[l_iRow].Cells.Cast<DataGridViewCell>().FirstOrDefault(x_Cell => x_Cell.Visible);
            if (l_Cell != null)
                m_Grid.CurrentCell = l_Cell;
            m_Grid.Rows[l_iRow].Selected = true;
            if (x_bShow)
                m_Grid.FirstDisplayedScrollingRowIndex = l_iRow;
        }

        protected virtual int HeaderHeight
        {
            get { return 0; }
        }

        /// <summary>
        /// Fits the list to its rows, at most the given size.
        /// </summary>
        public void AdjustSize(Size x_MaxSize)
        {
            int l_iRowsHeight = m_Grid.Rows.Cast<DataGridViewRow>().Sum(x_Row => x_Row.Height);
            int l_iHeight = HeaderHeight + m_Grid.ColumnHeadersHeight + Math.Max(l_iRowsHeight, m_Grid.RowTemplate.Height) + SystemInformation.HorizontalScrollBarHeight + 4;
            Size = new Size(Math.Max(x_MaxSize.Width - 20, 100), Math.Min(l_iHeight, x_MaxSize.Height));
        }
        #endregion
    }
}
