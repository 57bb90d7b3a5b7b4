/*
 * Extends SqlList with a bold header label above the grid, whose text and height come from Desc
 * and m_ParamsSmartList. It also adds first, last, next and previous navigation that selects a row
 * and returns one of its values. The header is rebuilt when Desc is set and after every new data
 * table, so a change to m_ParamsSmartList alone shows only at the next of these.
 */
using System.Windows.Forms;
using Tools;

namespace GUI
{
    /// <summary>
    /// A SqlList with a header text above the grid and moves through its rows.
    /// </summary>
    public class SmartSqlList : SqlList
    {
        #region Members
        public ParamsSmartSqlList m_ParamsSmartList;
        private Label m_lbHeader;
        private string m_strDesc = "";
        #endregion

        #region Constructors & Destructors
        public SmartSqlList()
        {
            m_lbHeader = new Label { Dock = DockStyle.Top, Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold), Height = 20 };
            Controls.Add(m_lbHeader);
            // Sent to the back so that it is docked first and the grid's Fill takes only the space
            // below it.
            m_lbHeader.SendToBack();
        }
        #endregion

        #region Accessors
        public string Desc
        {
            get { return m_strDesc; }
            set
            {
                m_strDesc = value;
                UpdateHeader();
            }
        }

        /// <summary>
        /// Passed to SqlList.AdjustSize so that the fitted height includes the label.
        /// </summary>
        protected override int HeaderHeight
        {
            get { return m_lbHeader.Height; }
        }
        #endregion

        #region Methods
        private void UpdateHeader()
        {
            // Desc "Orders" with no TextToDisplay gives "Orders " trimmed to "Orders"; the height
            // falls back to 20 when no positive HeaderHeight is set.
            m_lbHeader.Text = (m_strDesc + " " + m_ParamsSmartList?.TextToDisplay).Trim();
            m_lbHeader.Height = m_ParamsSmartList == null || m_ParamsSmartList.HeaderHeight <= 0 ? 20 : m_ParamsSmartList.HeaderHeight;
            m_lbHeader.Padding = new Padding(0, 0, 0, m_ParamsSmartList?.SpaceBetweenLabel ?? 0);
        }

        protected override void OnDataTableChanged()
        {
            UpdateHeader();
        }

        private string MoveTo(int x_iRow, string x_strColumn)
        {
            // GoToRow clamps the index, so next on the last row stays there and previous with no
            // selection (-1 - 1) goes to row 0; an empty grid keeps no current row, so GetData
            // returns null.
            GoToRow(x_iRow, true);
            return GetData(x_strColumn);
        }

        public string GetNextData(string x_strColumn)
        {
            return MoveTo(CurrentRowSelect + 1, x_strColumn);
        }

        public string GetPreviousData(string x_strColumn)
        {
            return MoveTo(CurrentRowSelect - 1, x_strColumn);
        }

        public string GetFirstData(string x_strColumn)
        {
            return MoveTo(0, x_strColumn);
        }

        public string GetLastData(string x_strColumn)
        {
            return MoveTo(TotalRow - 1, x_strColumn);
        }
        #endregion
    }
}
