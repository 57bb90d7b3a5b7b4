/*
 * A tab page built from a ParamsTab with a title, filter fields, optional radio choices, a list
 * and a button area. The constructor stores the ParamsTab before InitializeComponent, because the
 * title, filter and list text are read from it. It then adds the radios, makes Enter in the filter
 * call RefreshList, and connects the list to the database and its parameters. A double-click on
 * the list runs the index-0 button. On resize the tab lays out its controls unless the
 * OnSizeChange callback returns false.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GUI;
using Tools;

namespace EPDB_GalbelorPartDataBase
{
    /// <summary>
    /// A tab of the main window built from a ParamsTab: its title, filter fields (Enter
    /// searches), radio choices, list and buttons; a double-click on the list runs its first
    /// button.
    /// </summary>
    public class MainTab : TabPage
    {
        #region Members
        private ParamsTab m_ParamsTab;
        private ManageDataBase m_ConnectedDataBase;
        private CreateButtonArea m_BtnArea;
        private List<RadioButton> m_RadioButtons = new List<RadioButton>();

        //Components
        private Label m_lbTitle;
        private ManageInsert m_Filter;
        private FlowLayoutPanel m_PanelRadio;
        private SmartSqlList m_SmartSqlList;
        private Panel m_PanelBtnArea;
        #endregion

        #region Constructors & Destructors
        public MainTab(ManageDataBase x_DataBase, ParamsTab x_ParamsTab)
        {
            // Needed before InitializeComponent, which reads the title, filter and name from it.
            m_ParamsTab = x_ParamsTab;
            m_ConnectedDataBase = x_DataBase;
            InitializeComponent();

            // A null RadioChoices gives a tab with no radios, and CheckedRadio then reads "".
            foreach (string l_strChoice in x_ParamsTab.RadioChoices ?? new string[0])
            {
                // Each choice is "Text" or "Text;Checked". For example, "Design;Checked" gives a
                // checked radio labelled "Design", and "All" gives an unchecked "All".
                RadioButton l_Radio = new RadioButton { Text = l_strChoice.Split(';')[0], Checked = l_strChoice.EndsWith(";Checked"), AutoSize = true };
                l_Radio.CheckedChanged += (x_Sender, x_Args) =>
                {
                    // Switching radios raises CheckedChanged on both the old and the new one, so
                    // only the newly checked one calls the handler, once per switch.
                    if (((RadioButton)x_Sender).Checked)
                        x_ParamsTab.OnRadioButtonChanged?.Invoke();
                };
                m_RadioButtons.Add(l_Radio);
                m_PanelRadio.Controls.Add(l_Radio);
            }

            m_Filter.ActEnter = RefreshList;
            m_SmartSqlList.ConnectedDataBase = m_ConnectedDataBase;
            m_SmartSqlList.Params = x_ParamsTab.SqlList.SqlList;
            m_SmartSqlList.m_ParamsSmartList = x_ParamsTab.SqlList.SmartSqlList;
            // The list's double-click runs the index-0 button; a missing action becomes an empty
            // one, so the double-click then does nothing.
            STParamsButton l_FirstButton = x_ParamsTab.Buttons.FirstOrDefault(x_Button => x_Button.m_iIndex == 0);
            m_SmartSqlList.ActionOnList = new ActionSQlList { m_ActDClickSqlList = l_FirstButton.m_ActButton ?? (() => { }) };

            m_BtnArea = new CreateButtonArea(m_PanelBtnArea);
            m_BtnArea.NbBtnPerCol = x_ParamsTab.NbButton;
            m_BtnArea.CreateButton(x_ParamsTab.NbButton);
            m_BtnArea.ChangeParameter(x_ParamsTab.Buttons);
            // The panel takes the size of the button area, which ResizeComponents then uses to
            // size the list.
            m_PanelBtnArea.Size = m_BtnArea.GetSize();

            Resize += (x_Sender, x_Args) =>
            {
                // With no OnSizeChange every resize lays the controls out again; a callback
                // returning false skips that resize.
                if (x_ParamsTab.OnSizeChange == null || x_ParamsTab.OnSizeChange())
                    ResizeComponents();
            };
        }
        #endregion

        #region Accessors
        public SmartSqlList SmartSqlList
        {
            get { return m_SmartSqlList; }
        }

        /// <summary>
        /// Text of the checked radio choice ("" when the tab has none).
        /// </summary>
        public string CheckedRadio
        {
            // The first checked radio wins.
            get { return m_RadioButtons.FirstOrDefault(x_Radio => x_Radio.Checked)?.Text ?? ""; }
        }
        #endregion

        #region Methods
        public string GetSelectedValue(string x_strColumn)
        {
            // The value is read from the list's selected row at that column.
            return m_SmartSqlList.GetData(x_strColumn);
        }

        /// <summary>
        /// Shows the rows that the filter fields select.
        /// </summary>
        public void RefreshList()
        {
            Utils.WaitCursor();
            // The filter's current condition is applied, and OnRefresh runs after the new rows are
            // loaded.
            m_SmartSqlList.RefreshData(m_Filter.GetCondition());
            m_ParamsTab.OnRefresh?.Invoke();
            Utils.DefaultCursor();
        }

        private void ResizeComponents()
        {
            m_PanelRadio.Location = new Point(m_Filter.Right + 20, m_Filter.Top);
            // The list starts 5 pixels below the lower of the filter and the radio panel, and the
            // radio panel counts only when the tab has choices.
            m_SmartSqlList.Location = new Point(5, System.Math.Max(m_Filter.Bottom, m_RadioButtons.Count > 0 ? m_PanelRadio.Bottom : 0) + 5);
            // The list keeps at least 200 by 100. For example, a 1000-pixel-wide tab with a
            // 150-pixel button panel gives a list 830 wide.
            m_SmartSqlList.Size = new Size(System.Math.Max(ClientSize.Width - m_PanelBtnArea.Width - 20, 200), System.Math.Max(ClientSize.Height - m_SmartSqlList.Top - 5, 100));
            // The buttons sit 5 pixels to the right of the list, level with its top.
            m_PanelBtnArea.Location = new Point(m_SmartSqlList.Right + 5, m_SmartSqlList.Top);
        }

        private void InitializeComponent()
        {
            this.m_lbTitle = new Label();
            this.m_Filter = new ManageInsert(m_ParamsTab.Filter);
            this.m_PanelRadio = new FlowLayoutPanel();
            this.m_SmartSqlList = new SmartSqlList();
            this.m_PanelBtnArea = new Panel();
            this.SuspendLayout();
            // 
            // m_lbTitle
            // 
            this.m_lbTitle.AutoSize = true;
            this.m_lbTitle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.m_lbTitle.Location = new Point(5, 5);
            this.m_lbTitle.Name = "m_lbTitle";
            this.m_lbTitle.TabIndex = 0;
            this.m_lbTitle.Text = m_ParamsTab.Title;
            // 
            // m_Filter
            // 
            this.m_Filter.Location = new Point(5, 35);
            this.m_Filter.Name = "m_Filter";
            this.m_Filter.TabIndex = 1;
            // 
            // m_PanelRadio
            // 
            this.m_PanelRadio.AutoSize = true;
            this.m_PanelRadio.FlowDirection = FlowDirection.TopDown;
            this.m_PanelRadio.Location = new Point(this.m_Filter.Right + 20, 35);
            this.m_PanelRadio.Name = "m_PanelRadio";
            this.m_PanelRadio.TabIndex = 2;
            // 
            // m_SmartSqlList
            // 
            this.m_SmartSqlList.Desc = m_ParamsTab.Name + " :";
            this.m_SmartSqlList.Font = new Font("Microsoft Sans Serif", 7.5F);
            this.m_SmartSqlList.Name = "m_SmartSqlList";
            this.m_SmartSqlList.RowSelection = true;
            this.m_SmartSqlList.TabIndex = 3;
            // 
            // m_PanelBtnArea
            // 
            this.m_PanelBtnArea.Name = "m_PanelBtnArea";
            this.m_PanelBtnArea.TabIndex = 4;
            // 
            // MainTab
            // 
            this.Controls.Add(this.m_lbTitle);
            this.Controls.Add(this.m_Filter);
            this.Controls.Add(this.m_PanelRadio);
            this.Controls.Add(this.m_SmartSqlList);
            this.Controls.Add(this.m_PanelBtnArea);
            this.Name = "MTab" + m_ParamsTab.Name;
            this.Text = m_ParamsTab.Name;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
