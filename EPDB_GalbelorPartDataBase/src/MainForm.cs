/*
 * The main window. The constructor loads the parameters and sets the debug flag, then connects to
 * the database. On failure it shows a message and returns before any helper, action object or
 * control exists, leaving all of them null. After that it builds the helpers, then all action
 * objects, then the controls and the four tabs, whose button lists come from the action objects,
 * and finally fills each tab. The windows the actions open are kept in properties that read null
 * once the window has been disposed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GUI;
using Newtonsoft.Json;
using Tools;

namespace EPDB_GalbelorPartDataBase
{
    /// <summary>
    /// The main window: the database connection, the parameters, the action objects, the four
    /// search tabs and the windows that they open.
    /// </summary>
    public class MainForm : FormTemplate
    {
        #region Members
        public JSONParameters Params { get; private set; }
        /// <summary>
        /// Kept so other objects can read the hardware and debug settings through the main window.
        /// </summary>
        public IniParameters IniParameters { get; private set; }
        /// <summary>
        /// The connection shared by the tabs, the helpers and every window opened from here.
        /// </summary>
        public ManageDataBase DVPELEC { get; private set; }
        public RequestSimplifier RequestSimplifier { get; private set; }
        public ManageStock StockManagement { get; private set; }

        //Actions
        public MainActionTabPN m_ActTabPN;
        /// <summary>
        /// Each action object takes this window and reaches the others through it. They are all
        /// created together, before any tab asks them for buttons.
        /// </summary>
        public MainActionTabCase m_ActTabCase;
        public MainActionTabPCBA m_ActTabPCBA;
        public MainActionCaseView m_ActCaseView;
        public MainActionStockView m_ActStockView;
        public MainActionMfrOrder m_ActMfrOrder;
        public MainActionPNCheckBox m_ActPNCheckBox;
        public MainActionPNReturnBox m_ActPNReturnBox;
        public MainActionSearchPNinPCBA m_ActSearchPNinPCBA;
        public MainActionPCBADetails m_ActPCBADetails;
        public MainActionPCBAStockDetails m_ActPCBAStockDetails;

        //Tabs
        public MainTab MTabPN { get; private set; }
        public MainTab MTabMPN { get; private set; }
        public MainTab MTabCase { get; private set; }
        public MainTab MTabPCBA { get; private set; }

        //Opened windows
        private AddInDataBase m_FormAdd;
        private PNStockView m_FormViewStockPN;
        private PCBAStockDetails m_FormPCBAStockDetails;
        private ManufacturingOrder m_FormManufacturingOrder;
        private PNCheckBox m_FormPNCheckBox;
        private PNreturnBox m_FormPNReturnBox;
        private SearchPNinPCBA m_FormSearchPNinPCBA;
        private PCBADetails m_FormPCBADetails;

        //Components
        private TabControl m_TabControl;
        private StatusStrip m_StatusStrip;
        private ToolStripStatusLabel m_lbStatus;
        #endregion

        #region Constructors & Destructors
        /// <summary>
        /// Reads EPDB_Parameters.json and EPDB.ini beside the program.
        /// </summary>
        public MainForm() : this(JsonConvert.DeserializeObject<JSONParameters>(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EPDB_Parameters.json"))),
                                 new IniParameters(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EPDB.ini")))
        {
        }

        /// <summary>
        /// Connects the database of the parameters; one that cannot be reached leaves DVPELEC null
        /// after a message.
        /// </summary>
        public MainForm(JSONParameters x_Params, IniParameters x_IniParameters)
        {
            Params = x_Params;
            IniParameters = x_IniParameters;
            // Set before the connection and everything else is built.
            Global.DebugMode = IniParameters.Debug.Mode;
            try
            {
                DVPELEC = new ManageDataBase(Params.LogInInformation);
            }
            catch (Exception l_Exception)
            {
                // The message names the database, server and port from the parameters and adds the
                // exception text.
                MessageBox.Show(string.Format("Impossible to connect the database '{0}' on {1}:{2}\n{3}", Params.LogInInformation.Database, Params.LogInInformation.Server, Params.LogInInformation.Port, l_Exception.Message), "EPDB", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            RequestSimplifier = new RequestSimplifier(DVPELEC);
            StockManagement = new ManageStock(DVPELEC);

            // These must exist before the tabs, because each tab's parameters take a button list
            // built by one of them.
            m_ActTabPN = new MainActionTabPN(this);
            m_ActTabCase = new MainActionTabCase(this);
            m_ActTabPCBA = new MainActionTabPCBA(this);
            m_ActCaseView = new MainActionCaseView(this);
            m_ActStockView = new MainActionStockView(this);
            m_ActMfrOrder = new MainActionMfrOrder(this);
            m_ActPNCheckBox = new MainActionPNCheckBox(this);
            m_ActPNReturnBox = new MainActionPNReturnBox(this);
            m_ActSearchPNinPCBA = new MainActionSearchPNinPCBA(this);
            m_ActPCBADetails = new MainActionPCBADetails(this);
            m_ActPCBAStockDetails = new MainActionPCBAStockDetails(this);

            // Creates m_TabControl and the status bar, which the tabs and ShowRowCount need. It
            // reads Params for the window title, so it must follow the assignment of Params.
            InitializeComponent();

            // Only the PN tab gets a radio handler; its starting list is the Design one.
            MTabPN = new MainTab(DVPELEC, CreateParamsTab.ParamsPN(ShowRowCount, m_ActTabPN.InitListButtonTabPN(), Params.FilterPN, Params.SqlListPNDesign, IsNotMinimized, OnPNViewChanged));
            MTabMPN = new MainTab(DVPELEC, CreateParamsTab.ParamsMPN(ShowRowCount, m_ActTabPN.InitListButtonTabMPN(), Params.FilterMPN, Params.SqlListMPN, IsNotMinimized));
            MTabCase = new MainTab(DVPELEC, CreateParamsTab.ParamsCase(ShowRowCount, m_ActTabCase.InitListButtonTabCase(), Params.FilterCase, Params.SqlListCase, IsNotMinimized));
            MTabPCBA = new MainTab(DVPELEC, CreateParamsTab.ParamsPCBA(ShowRowCount, m_ActTabPCBA.InitListButtonTabPCBA(), Params.FilterPCBA, Params.SqlListPCBA, IsNotMinimized));
            // The page order PN, MPN, Case, PCBA is the order of the tabs on screen.
            m_TabControl.TabPages.AddRange(new TabPage[] { MTabPN, MTabMPN, MTabCase, MTabPCBA });
            // Switching tabs refreshes the status text for the newly selected tab.
            m_TabControl.SelectedIndexChanged += (x_Sender, x_Args) => ShowRowCount();

            // Each tab loads its rows once at start-up using its filter's current condition.
            MTabPN.RefreshList();
            MTabMPN.RefreshList();
            MTabCase.RefreshList();
            MTabPCBA.RefreshList();
        }
        #endregion

        #region Opened windows
        /// <summary>
        /// A window that has been closed reads null.
        /// </summary>
        private static T Opened<T>(T x_Form) where T : Form
        {
            // Callers test for null instead of IsDisposed. The setters store the form as given.
            return x_Form == null || x_Form.IsDisposed ? null : x_Form;
        }

        public AddInDataBase FormAdd
        {
            get { return Opened(m_FormAdd); }
            set { m_FormAdd = value; }
        }

        public PNStockView FormViewStockPN
        {
            get { return Opened(m_FormViewStockPN); }
            set { m_FormViewStockPN = value; }
        }

        public PCBAStockDetails FormPCBAStockDetails
        {
            get { return Opened(m_FormPCBAStockDetails); }
            set { m_FormPCBAStockDetails = value; }
        }

        public ManufacturingOrder FormManufacturingOrder
        {
            get { return Opened(m_FormManufacturingOrder); }
            set { m_FormManufacturingOrder = value; }
        }

        public PNCheckBox FormPNCheckBox
        {
            get { return Opened(m_FormPNCheckBox); }
            set { m_FormPNCheckBox = value; }
        }

        public PNreturnBox FormPNReturnBox
        {
            get { return Opened(m_FormPNReturnBox); }
            set { m_FormPNReturnBox = value; }
        }

        public SearchPNinPCBA FormSearchPNinPCBA
        {
            get { return Opened(m_FormSearchPNinPCBA); }
            set { m_FormSearchPNinPCBA = value; }
        }

        public PCBADetails FormPCBADetails
        {
            get { return Opened(m_FormPCBADetails); }
            set { m_FormPCBADetails = value; }
        }
        #endregion

        #region Methods
        private bool IsNotMinimized()
        {
            // False while the main window is minimized.
            return WindowState != FormWindowState.Minimized;
        }

        private void ShowRowCount()
        {
            // Shows, for example, "PN : 125 row(s)" using the tab's text and its list's TotalRow,
            // and clears the text when the selected page is not a MainTab.
            MainTab l_Tab = m_TabControl.SelectedTab as MainTab;
            m_lbStatus.Text = l_Tab == null ? "" : string.Format("{0} : {1} row(s)", l_Tab.Text, l_Tab.SmartSqlList.TotalRow);
        }

        /// <summary>
        /// The PN radio choice picks the list of the PN tab.
        /// </summary>
        private void OnPNViewChanged()
        {
            // The text of the checked radio picks one parameter pair, and its list and smart-list
            // parameters are swapped together. Any other text keeps the current lists but still
            // refreshes.
            switch (MTabPN.CheckedRadio)
            {
                case "All":
                    MTabPN.SmartSqlList.Params = Params.SqlListPNAll.SqlList;
                    MTabPN.SmartSqlList.m_ParamsSmartList = Params.SqlListPNAll.SmartSqlList;
                    break;
                case "Design":
                    MTabPN.SmartSqlList.Params = Params.SqlListPNDesign.SqlList;
                    MTabPN.SmartSqlList.m_ParamsSmartList = Params.SqlListPNDesign.SmartSqlList;
                    break;
                case "Stock":
                    MTabPN.SmartSqlList.Params = Params.SqlListPNStock.SqlList;
                    MTabPN.SmartSqlList.m_ParamsSmartList = Params.SqlListPNStock.SmartSqlList;
                    break;
                case "Quality":
                    MTabPN.SmartSqlList.Params = Params.SqlListPNQuality.SqlList;
                    MTabPN.SmartSqlList.m_ParamsSmartList = Params.SqlListPNQuality.SmartSqlList;
                    break;
            }
            // Reloads with the new parameters and the current filter.
            MTabPN.RefreshList();
        }

        private void InitializeComponent()
        {
            this.m_TabControl = new TabControl();
            this.m_StatusStrip = new StatusStrip();
            this.m_lbStatus = new ToolStripStatusLabel();
            this.SuspendLayout();
            // 
            // m_TabControl
            // 
            this.m_TabControl.Dock = DockStyle.Fill;
            this.m_TabControl.Name = "m_TabControl";
            this.m_TabControl.TabIndex = 0;
            // 
            // m_StatusStrip
            // 
            this.m_StatusStrip.Items.Add(this.m_lbStatus);
            this.m_StatusStrip.Name = "m_StatusStrip";
            this.m_StatusStrip.TabIndex = 1;
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(1150, 700);
            this.Controls.Add(this.m_TabControl);
            this.Controls.Add(this.m_StatusStrip);
            this.Name = "MainForm";
            this.Text = "EPDB - " + Params.LogInInformation.Database;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
