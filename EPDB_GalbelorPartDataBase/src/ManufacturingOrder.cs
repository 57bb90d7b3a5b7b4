/*
 * Drives a WinForms window for one PCBA that lists its manufacturing orders and delivery notes in
 * an upper grid. A lower grid shows the part numbers of the selected order through one of ten
 * quantity modes picked in m_CBQtyFilter. Changing the order selection, filter column, mode or On
 * Order box, or pressing Return in the criteria box, leads to UpdateFilter. UpdateFilter builds a
 * condition and hands it to UpdateParams, which picks the query set for the mode, fills the $
 * placeholders through ManageSpecialChar, runs and merges the queries, then filters and shows the
 * result. The mode text is shared state that also decides which bottom buttons are enabled and how
 * ExportCurrentTable shapes, names and writes the table. The constructor must wire the parameters,
 * buttons and enable dictionary before InitEvent attaches handlers and triggers the first load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tools;
using GUI;


namespace EPDB_GalbelorPartDataBase
{
    public class ManufacturingOrder : FormTemplate
    {
        /// <summary>
        /// Database connection given to both grids and to the RequestSimplifier and ManageStock
        /// helpers built in the constructor; every SendRequest in this class goes through it.
        /// </summary>
        private ManageDataBase m_ConnectedDataBase;
        /// <summary>
        /// Supplies the DN lists, the wrong SC_PN list, the PCBA data and path, and the
        /// in-prep/sent total that RemainQuantity uses.
        /// </summary>
        private RequestSimplifier m_RequestSimplifier;
        /// <summary>
        /// Gives the per-part stock sums and the sent/in-prep sum request used by Synthesis,
        /// Remaining and To return.
        /// </summary>
        private ManageStock m_StockManagement;
        
        //Good Parameters
        private SqlListParameters m_ParamsListStockOnly;

        /// <summary>
        /// Serves both "Sent only" and "Sent only (ALL DNs)". The single-DN restriction for "Sent
        /// only" is added to the request text in UpdateParams, and DataTableSent reuses this set
        /// for All.
        /// </summary>
        private SqlListParameters m_ParamsListSentOnly;

        private SqlListParameters m_ParamsListInPrep;

        private SqlListParameters m_ParamsListSuppliedByMfr;

        /// <summary>
        /// Serves Synthesis, Remaining and To return; the three differ only in the post-processing
        /// done in UpdateParams.
        /// </summary>
        private SqlListParameters m_ParamsListSynthesis;

        private SqlListParameters m_ParamsListAll;

        private SqlListParameters m_ParamsListReturned;
        
        //Excel parameters
        private ExportExcel m_ExcelParamsStockOnly;

        /// <summary>
        /// Excel layouts, one per quantity mode, chosen by ExportCurrentTable. Modes that share a
        /// query set still get separate layouts here, such as the two Sent modes.
        /// </summary>
        private ExportExcel m_ExcelParamsSentOnlyAll;

        private ExportExcel m_ExcelParamsSentOnly;

        private ExportExcel m_ExcelParamsInPrep;

        private ExportExcel m_ExcelParamsSuppliedByMfr;

        private ExportExcel m_ExcelParamsSynthesis;

        private ExportExcel m_ExcelParamsAll;

        private ExportExcel m_ExcelParamsReturned;

        private ExportExcel m_ExcelParamsRemaining;

        private ExportExcel m_ExcelParamsToReturn;

        //Button Management
        private CreateButtonArea m_BtnArea;
        /// <summary>
        /// Right-side buttons. RefreshBOMOnMfrListIndexChanged switches the label of the DN button
        /// between send and modify to match the selected row.
        /// </summary>
        private CreateButtonArea m_BtnAreaRight;
        /// <summary>
        /// Bottom buttons. Their enabled state follows the mode through m_DictionnaryEnBtn, and
        /// FastSearchPN, UpdateFilter and RefreshForQtyFilter change their labels.
        /// </summary>
        private CreateButtonArea m_BtnAreaBottom;
        /// <summary>
        /// Supplies the three button lists and the index of each button passed to EnableButton and
        /// ChangeText.
        /// </summary>
        private MainActionMfrOrder m_ActMfrOrder;
        /// <summary>
        /// Maps each exact mode text to an action that sets the four bottom buttons; a mode text
        /// missing from it leaves the buttons as they are.
        /// </summary>
        private Dictionary<string, Action> m_DictionnaryEnBtn;

        /// <summary>
        /// Loaded once in the constructor. UpdateParams reads its Length on every refresh, so it
        /// must be assigned before InitEvent triggers the first load; in All and Stock only it adds
        /// one blank row per entry.
        /// </summary>
        string[] m_astrWrongSC_PN;

        //Components
        public SmartSqlList m_SqlListDelivery;
        private Label m_lbTitleSqlListMfr;
        private SqlList m_SqlListMfr;
        private Label m_lbTitlePCBA;
        private Label m_lbTitle;
        private Label m_lbQtyFilter;
        /// <summary>
        /// Mode selector. Its exact text drives the query choice, post-processing, button rules and
        /// export. Items are fixed in the constructor and it is a DropDownList, so no free text can
        /// be typed.
        /// </summary>
        public ComboBox m_CBQtyFilter;
        private Label m_lbFilter;
        private Label m_lbCriteria;
        /// <summary>
        /// Read whenever UpdateFilter runs. It is cleared on a change of order and when the
        /// DataTable cannot evaluate the condition built from it.
        /// </summary>
        private TextBox m_TBCriteria;
        private ComboBox m_CBFilter;
        private Panel m_PanelBtnArea;
        private Panel m_PanelBtnRight;
        private Panel m_PanelBottom;
        private Label m_lbDescDNPotRet;
        /// <summary>
        /// DNs not yet sent, refilled by FillDNPotReturn and read through ReAffectDN.
        /// </summary>
        private ComboBox m_CBDNPotReturn;
        /// <summary>
        /// Three-state box: Checked filters On Order = 1, Unchecked filters On Order = 0,
        /// Indeterminate adds no On Order test.
        /// </summary>
        private CheckBox m_CheckBoxOnOrder;
        private Label m_lbPCBAforDN;
        /// <summary>
        /// When not empty, FillDNPotReturn lists the DNs of this PCBA with an empty MFG order
        /// instead of those of the displayed PCBA and order.
        /// </summary>
        private TextBox m_txtPCBAforDN;

        #region accessor
        /// <summary>
        /// Non-zero only in To return mode, the only mode where UpdateParams renames the remaining
        /// column to "Potential returned Qty"; every other mode returns 0.
        /// </summary>
        public int PotentialReturned
        {
            get {
                return m_CBQtyFilter.Text.ToUpper() == "To return".ToUpper() ? Utils.StringToInt(m_SqlListDelivery.GetData("Potential returned Qty")) : 0;
            }
        }

        public string NextPN
        {
            get { return m_SqlListDelivery.GetNextData("Part Number"); }
        }

        public string PreviousPN
        {
            get { return m_SqlListDelivery.GetPreviousData("Part Number"); }
        }

        public string PartNumberSelected
        {
            get { return m_SqlListDelivery.GetData("Part Number"); }
        }

        /// <summary>
        /// Required Qty of the selected row minus the in-prep/sent total for that part over every
        /// DN of the selected order. SetConditionAllDN turns "`BOMorder`.`DN N°`='$AllDN'" into
        /// "`BOMorder`.`DN N°`in('D1','D2')". For example, 100 required with a total of 80 gives
        /// 20.
        /// </summary>
        public int RemainQuantity
        {
            get { return Convert.ToInt32(m_SqlListDelivery.GetData("Required Qty")) - m_RequestSimplifier.GetInPrepSentTot(PartNumberSelected,SetConditionAllDN("`BOMorder`.`DN N°`='$AllDN'")); }
        }

        public string PCBASelected
        {
            // Backed by the title label, so the PCBA text shown is the value put in place of
            // $CurrentPCB in every request.
            get { return m_lbTitlePCBA.Text; }
            set { m_lbTitlePCBA.Text = value; }
        }

        public string ReAffectDN
        {
            get { return m_CBDNPotReturn.Text; }
        }

        public string ReAffectDNPCBA
        {
            get { return m_txtPCBAforDN.Text; }
        }

        public string SelectedMFGOrder
        {
            get { return m_SqlListMfr.GetData("MFG Order"); }
        }

        public string SelectedDN
        {
            get { return m_SqlListMfr.GetData("DN N°"); }
        }

        public bool IsDNSent
        {
            // Compares the cell text with true.ToString(), that is "True"; any other text, or
            // null, gives false.
            get { return m_SqlListMfr.GetData("DN Sent")==true.ToString(); }
        }

        /// <summary>
        /// -1 means no BOMorder row. It is returned in every mode outside the four listed, and when
        /// N° reads 0; a null cell converts to 0 and so also gives -1. Mode names are compared
        /// case-insensitively.
        /// </summary>
        public int BOMorderID
        {
            get
            {
                int l_iBOMOrder = -1;

                if (m_CBQtyFilter.Text.ToUpper() == "In prep. only".ToUpper() ||
                    m_CBQtyFilter.Text.ToUpper() == "All".ToUpper() ||
                    m_CBQtyFilter.Text.ToUpper() == "Supplied by MFR".ToUpper() ||
                    m_CBQtyFilter.Text.ToUpper() == "To return".ToUpper())
                    l_iBOMOrder = Convert.ToInt32(m_SqlListDelivery.GetData("N°"));

                return l_iBOMOrder == 0 ? -1 : l_iBOMOrder;
            }
        }

        public CheckState OnOrderState
        {
            get { return m_CheckBoxOnOrder.CheckState; }
        }
        #endregion

        /// <summary>
        /// State of the two-step get PN / clear filter button handled by FastSearchPN.
        /// </summary>
        private enum SearchMode
        {
            SearchPN,
            ClearFilter
        }

        /// <summary>
        /// Last MFG order for which the mode was reset. It lets RefreshBOMOnMfrListIndexChanged
        /// tell a real change of order from a reselection of the same one.
        /// </summary>
        private string m_OldSelectedMFGOrder = null;
        private SearchMode m_TSearchMode = SearchMode.SearchPN;
        /// <summary>
        /// Caption of the active filter, put in place of $UserFilter at export. In Synthesis and
        /// Remaining it also holds the On Order part, which there is not applied as a row
        /// condition.
        /// </summary>
        private string m_userFilter = "";
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Refills the DN combo with a leading empty entry followed by the unsent DNs of the
        /// current PCBA and order. A PCBA typed in the PCBA-for-DN box replaces the current one,
        /// and the order is then passed empty.
        /// </summary>
        private void FillDNPotReturn()
        {
            string l_CurrentPCBA = PCBASelected;
            string l_MFGOrder = SelectedMFGOrder;
            if (!string.IsNullOrEmpty(m_txtPCBAforDN.Text))
            {
                l_CurrentPCBA = m_txtPCBAforDN.Text;
                l_MFGOrder = "";
            }
            m_CBDNPotReturn.Items.Clear();
            m_CBDNPotReturn.Items.Add("");
            m_CBDNPotReturn.Items.AddRange(m_RequestSimplifier.GetDNNotSent(l_CurrentPCBA, l_MFGOrder));
            m_CBDNPotReturn.SelectedItem = 0;
           
        }

        /// <summary>
        /// Runs on every selection change in the order grid. A new non-null order resets the mode
        /// to Synthesis and reloads the DN combo. Setting the text of a DropDownList raises
        /// SelectedIndexChanged only when the selection really changes, and that handler runs
        /// RefreshForQtyFilter.
        /// </summary>
        private void RefreshBOMOnMfrListIndexChanged()
        {
            if (m_OldSelectedMFGOrder != m_SqlListMfr.GetData("MFG Order")&&m_SqlListMfr.GetData("MFG Order")!=null)
            {
                m_OldSelectedMFGOrder = m_SqlListMfr.GetData("MFG Order");
                m_CBQtyFilter.Text = "Synthesis";
                FillDNPotReturn();
            }
            
            //Still same MfrOrder
            if (m_CBQtyFilter.Text.ToUpper() == "Synthesis".ToUpper())//if current is synthesis
                UpdateEnableButton();
            

            // One right button either sends a DN or modifies one already sent, so its label
            // follows the selected row.
            if (IsDNSent)
                m_BtnAreaRight?.ChangeText(m_ActMfrOrder.IndexButtonModificationSendDN, "Modify Delivery Note");
            else
                m_BtnAreaRight?.ChangeText(m_ActMfrOrder.IndexButtonModificationSendDN, "Send Delivery Note");

            // Criteria are cleared before UpdateFilter so that a filter kept from the previous
            // order does not hide rows of the new one.
            m_TBCriteria.Text = ""; //clear
            UpdateFilter();
        }

        /// <summary>
        /// Handlers are attached only after the constructor has set the default mode and filter
        /// texts, so those assignments load nothing. RefreshMfrList(false) then loads the order
        /// grid and, through RefreshForQtyFilter, the delivery grid.
        /// </summary>
        private void InitEvent()
        {
            m_CBQtyFilter.SelectedIndexChanged +=(object sender,EventArgs e)=> { RefreshForQtyFilter(); };
            m_TBCriteria.KeyDown += (object sender, KeyEventArgs x_Keys) => { if (x_Keys.KeyData == Keys.Return) UpdateFilter(); };
            m_txtPCBAforDN.KeyDown += (object sender, KeyEventArgs x_Keys) => { if (x_Keys.KeyData == Keys.Return) FillDNPotReturn(); };
            m_CBFilter.SelectedIndexChanged += (object sender, EventArgs e) => { UpdateFilter(); };

            m_CheckBoxOnOrder.CheckStateChanged += (object sender, EventArgs e) => { UpdateFilter(); };
            RefreshMfrList(false);
            if(m_SqlListMfr.TotalRow <= 0)
            UpdateFilter();
        }

        /// <summary>
        /// Lays the controls out from top to bottom, each placed from the position and size of the
        /// one above. It then grows the form to the bottom panel plus 50 pixels, and must run again
        /// after a grid resizes, which RefreshMfrList does.
        /// </summary>
        private void ResizeComponents()
        {
            int l_iVerticalPadding = 20;
            int l_iHorizontalPadding = 20;

            //Title
            m_lbTitle.Location = new Point((Size.Width - m_lbTitle.Size.Width - m_lbTitlePCBA.Size.Width) / 2, 0);
            // The title and PCBA labels are centred as one block. With a form width of 1222 and
            // labels 585 and 141 wide, the title starts at (1222-726)/2 = 248 and the PCBA label
            // at 833, centred vertically on the title.
            m_lbTitlePCBA.Location = new Point(m_lbTitle.Location.X + m_lbTitle.Size.Width, m_lbTitle.Location.Y +(m_lbTitle.Size.Height-m_lbTitlePCBA.Size.Height)/2);

            m_lbTitleSqlListMfr.Location = new Point(0, m_lbTitlePCBA.Location.Y + m_lbTitlePCBA.Size.Height + 10);
            m_SqlListMfr.Location = new Point(0, m_lbTitleSqlListMfr.Location.Y+m_lbTitleSqlListMfr.Size.Height);
            // The order grid is asked for a height of 180 and the delivery grid for 500; the
            // controls below are placed from the Size that AdjustSize leaves.
            m_SqlListMfr.AdjustSize(new Size(Size.Width, 180));

            m_PanelBtnArea.Location = new Point(0, m_SqlListMfr.Size.Height + m_SqlListMfr.Location.Y);

            // The criteria row sits 20 pixels below the left button panel. Label and box are 3
            // pixels apart, and groups are 20 pixels apart.
            m_lbCriteria.Location = new Point(10, l_iVerticalPadding + m_PanelBtnArea.Location.Y + m_PanelBtnArea.Size.Height);
            m_TBCriteria.Location = new Point(3 + m_lbCriteria.Location.X + m_lbCriteria.Size.Width, m_lbCriteria.Location.Y-3);

            m_lbFilter.Location = new Point(l_iHorizontalPadding + m_TBCriteria.Location.X + m_TBCriteria.Size.Width, m_lbCriteria.Location.Y);
            m_CBFilter.Location = new Point(3 + m_lbFilter.Location.X + m_lbFilter.Size.Width, m_TBCriteria.Location.Y);

            m_lbQtyFilter.Location = new Point(l_iHorizontalPadding + m_CBFilter.Location.X + m_CBFilter.Size.Width, m_lbCriteria.Location.Y);
            m_CBQtyFilter.Location = new Point(3 + m_lbQtyFilter.Location.X + m_lbQtyFilter.Size.Width, m_TBCriteria.Location.Y);

            m_CheckBoxOnOrder.Location = new Point(
                l_iHorizontalPadding + m_CBQtyFilter.Location.X + m_CBQtyFilter.Size.Width,
                m_lbCriteria.Location.Y+1);

            m_SqlListDelivery.Location = new Point(0, m_CBQtyFilter.Location.Y + m_CBQtyFilter.Size.Height);
            m_SqlListDelivery.AdjustSize(new Size(Size.Width, 500));

            //Bottom btn
            m_PanelBottom.Location = new Point(0, m_SqlListDelivery.Location.Y + m_SqlListDelivery.Size.Height);
            // The right buttons line up with the right edge of the bottom panel and share the row
            // of the left button panel.
            m_PanelBtnRight.Location = new Point(m_PanelBottom.Location.X + m_PanelBottom.Size.Width - m_PanelBtnRight.Size.Width, m_PanelBtnArea.Location.Y);

            //Re-affect DN for return
            m_CBDNPotReturn.Location = new Point(m_PanelBottom.Location.X + m_PanelBottom.Size.Width - m_CBDNPotReturn.Size.Width, m_lbCriteria.Location.Y - 3);
            // The DN combo is right-aligned to the bottom panel on the criteria row and the PCBA
            // box sits 24 pixels below it, each with its label placed just to its left.
            m_txtPCBAforDN.Location = new Point(m_CBDNPotReturn.Location.X, m_CBDNPotReturn.Location.Y + 24);
            m_lbDescDNPotRet.Location = new Point(m_CBDNPotReturn.Location.X - m_lbDescDNPotRet.Size.Width, m_lbCriteria.Location.Y);
            m_lbPCBAforDN.Location = new Point(m_CBDNPotReturn.Location.X - m_lbPCBAforDN.Size.Width, m_txtPCBAforDN.Location.Y);

            Size = new Size(Size.Width, m_PanelBottom.Location.Y + m_PanelBottom.Height + 50);
        }

        /// <summary>
        /// Stores the seven query sets and ten export layouts, binds both grids to the database and
        /// builds the three button areas, all before the form is shown and the handlers are
        /// attached.
        /// </summary>
        public ManufacturingOrder(ManageDataBase x_DataBase, string x_strPCB, SqlListParameters x_ParamsListMfr, ActionSQlList x_ActSqlListDelivery,
            SqlListParameters x_ParamsListStockOnly,
            SqlListParameters x_ParamsListSentOnly,
            SqlListParameters x_ParamsListInPrep,
            SqlListParameters x_ParamsListSuppliedByMfr,
            SqlListParameters x_ParamsListSynthesis,
            SqlListParameters x_ParamsListAll,
            SqlListParameters x_ParamsListReturned,

            MainActionMfrOrder x_ActMfrOrder,

            ExportExcel x_ExcelParamsStockOnly,
            ExportExcel x_ExcelParamsSentOnlyAll,
            ExportExcel x_ExcelParamsSentOnly,
            ExportExcel x_ExcelParamsInPrep,
            ExportExcel x_ExcelParamsSuppliedByMfr,
            ExportExcel x_ExcelParamsSynthesis,
            ExportExcel x_ExcelParamsAll,
            ExportExcel x_ExcelParamsReturned,
            ExportExcel x_ExcelParamsRemaining,
            ExportExcel x_ExcelParamsToReturn
            )
        {
            // The controls must exist before any line below sets their properties.
            InitializeComponent();
            m_ConnectedDataBase = x_DataBase;
            // The PCBA must be set before GetAllWrongSC_PN and the first load, because both read
            // it.
            PCBASelected = x_strPCB;// to trigger setter;

            m_ParamsListStockOnly =x_ParamsListStockOnly;
            m_ParamsListSentOnly = x_ParamsListSentOnly;
            m_ParamsListInPrep = x_ParamsListInPrep;
            m_ParamsListSuppliedByMfr = x_ParamsListSuppliedByMfr;
            m_ParamsListSynthesis = x_ParamsListSynthesis;
            m_ParamsListAll = x_ParamsListAll;
            m_ParamsListReturned = x_ParamsListReturned;

            m_ExcelParamsStockOnly = x_ExcelParamsStockOnly;
            m_ExcelParamsSentOnly = x_ExcelParamsSentOnly;
            m_ExcelParamsInPrep = x_ExcelParamsInPrep;
            m_ExcelParamsSuppliedByMfr = x_ExcelParamsSuppliedByMfr;
            m_ExcelParamsSynthesis = x_ExcelParamsSynthesis;
            m_ExcelParamsAll = x_ExcelParamsAll;
            m_ExcelParamsReturned = x_ExcelParamsReturned;
            m_ExcelParamsSentOnlyAll = x_ExcelParamsSentOnlyAll;
            m_ExcelParamsRemaining = x_ExcelParamsRemaining;
             m_ExcelParamsToReturn =x_ExcelParamsToReturn;

            m_RequestSimplifier = new RequestSimplifier(m_ConnectedDataBase);
            m_StockManagement = new ManageStock(m_ConnectedDataBase);

            //List of MFRorder and DN +- BOMorder
            m_SqlListMfr.Params = x_ParamsListMfr.SqlList;
            m_SqlListMfr.ConnectedDataBase = m_ConnectedDataBase;
            m_SqlListMfr.ActionOnList.m_ActSelectedIndexChanged = () => { RefreshBOMOnMfrListIndexChanged(); };//event must be set after
            
            //List of BOMorder ( used to update exported quantities among others )

            m_SqlListDelivery.Params = x_ParamsListStockOnly.SqlList;//default
            // The delivery grid starts on the Stock only set even though the mode is set to
            // Synthesis below; the first UpdateParams run from InitEvent replaces both parts with
            // the Synthesis set.
            m_SqlListDelivery.m_ParamsSmartList = x_ParamsListStockOnly.SmartSqlList;//default
            m_SqlListDelivery.ConnectedDataBase = m_ConnectedDataBase;
            m_SqlListDelivery.ActionOnList = x_ActSqlListDelivery;

            m_CBQtyFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            m_CBQtyFilter.Items.AddRange(new string[] { "All", "Stock only", "Sent only (ALL DNs)","Sent only", "In prep. only", "Supplied by MFR", "Remaining", "Synthesis", "To return", "Returned" });
            // No handler is attached yet, so these texts pick the defaults without loading
            // anything.
            m_CBQtyFilter.Text = "Synthesis";

            m_CBFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            m_CBFilter.Items.AddRange(new string[] { "Part Number", "Description", "Location", "Qty OK", "Qty KO", "Stock Level KO (>crit)", "Stock Level KO % (>crit)" });
            m_CBFilter.Text = "Part Number";

            //Button
            m_ActMfrOrder = x_ActMfrOrder;


            // Each area is created with the number of buttons in its list, then given the
            // parameters, and its panel is sized to the area; ResizeComponents relies on those
            // panel sizes.
            List<STParamsButton> l_listParamsButton = x_ActMfrOrder.InitListMfrOrderBtnArea();
            List<STParamsButton> l_listParamsButtonRight = x_ActMfrOrder.InitListMfrOrderBtnAreaRight();
            List<STParamsButton> l_listParamsButtonBottom = x_ActMfrOrder.InitListMfrOrderBtnAreaBottom();

            m_BtnArea = new CreateButtonArea(m_PanelBtnArea);
            m_BtnArea.PaddingHorizontal = 10; m_BtnArea.WidthButton = 110;
            m_BtnArea.NbBtnPerCol = 1;  //number of buton per column
            m_BtnArea.CreateButton(l_listParamsButton.Count);
            m_BtnArea.ChangeParameter(l_listParamsButton);
            m_PanelBtnArea.Size = m_BtnArea.GetSize();

            m_BtnAreaRight = new CreateButtonArea(m_PanelBtnRight);
            m_BtnAreaRight.PaddingHorizontal = 10; m_BtnAreaRight.WidthButton = 130;
            m_BtnAreaRight.NbBtnPerCol = 1;  //number of buton per column
            m_BtnAreaRight.CreateButton(l_listParamsButtonRight.Count);
            m_BtnAreaRight.ChangeParameter(l_listParamsButtonRight);
            m_PanelBtnRight.Size = m_BtnAreaRight.GetSize();

            m_BtnAreaBottom = new CreateButtonArea(m_PanelBottom);
            m_BtnAreaBottom.PaddingHorizontal = 15; m_BtnAreaBottom.WidthButton = 150;
            m_BtnAreaBottom.NbBtnPerCol = 2;  //number of buton per column
            m_BtnAreaBottom.CreateButton(l_listParamsButtonBottom.Count);
            m_BtnAreaBottom.ChangeParameter(l_listParamsButtonBottom);
            m_PanelBottom.Size = m_BtnAreaBottom.GetSize();

            //Check if we have WrongSC_PN in our list
            m_astrWrongSC_PN = m_RequestSimplifier.GetAllWrongSC_PN(PCBASelected, true); //all (with BLID 0)
            // Warned once, when the window opens. The wording follows the count: 1 gives "There is
            // 1 wrong SC_PN" and 3 gives "There are 3 wrong SC_PN".
            if (m_astrWrongSC_PN.Length != 0)
                Tools.CustomMessage.MessageDetails.Show("Error SC_PN",
                    string.Format("There {0} {1} wrong SC_PN\nMore details in {2} Stock (or all)", m_astrWrongSC_PN.Length>1 ? "are" : "is" , m_astrWrongSC_PN.Length, m_lbQtyFilter.Text),
                    m_astrWrongSC_PN,
                    MessageBoxIcon.Hand);//affichage

            // The dictionary must exist before UpdateEnableButton runs here, and before InitEvent,
            // whose first load calls UpdateEnableButton again.
            InitDictionnaryEnableButton();
            UpdateEnableButton();
            
            //Show
            this.Show();

            //Init event
            InitEvent();
            //Resize
            ResizeComponents();

        }

        /// <summary>
        /// x_BOMorderOnly skips reloading the order grid; otherwise the grid is queried again with
        /// $CurrentPCB replaced and, on request, put back on the same row. The delivery grid is
        /// always reloaded, and its selection is shifted by the change in row count.
        /// </summary>
        public void RefreshMfrList(bool x_BOMorderOnly, bool x_sameMfrOrderListIndex = false)
        {
            if (!x_BOMorderOnly)
            {
                int CurrentRow = m_SqlListMfr.CurrentRowSelect;

                string l_strRequest = MySQLRequestCreator.SelectInMultitable(m_SqlListMfr.Params);
                l_strRequest = l_strRequest.Replace("$CurrentPCB", PCBASelected);
                m_SqlListMfr.CurrentDataTable = m_ConnectedDataBase.SendRequest(l_strRequest);
                if (x_sameMfrOrderListIndex)
                    m_SqlListMfr.GoToRow(CurrentRow, true);
            }

            //Keep the position in the delivery list
            int l_iCurrentRowDelivery = m_SqlListDelivery.CurrentRowSelect;
            int l_iTotalRowDelivery = m_SqlListDelivery.TotalRow;
            RefreshForQtyFilter();
            // Row 10 of 50 becomes row 8 when 48 rows come back, and row 12 when 52 do.
            m_SqlListDelivery.GoToRow(l_iCurrentRowDelivery + (m_SqlListDelivery.TotalRow - l_iTotalRowDelivery), true);
            ResizeComponents();
        }

        /// <summary>
        /// Exports the delivery grid as the current mode shows it. The table is copied first, so
        /// renaming and removing columns affects only the export. Each mode adds an index column
        /// where needed, renames the shared "In prep/Sent Qty" column, picks its Excel layout with
        /// placeholders from IniDictionnaryWildChar and builds a file name; for PCBA P1 and order
        /// 42 Stock only gives "P1_Stock_ODR42".
        /// </summary>
        public void ExportCurrentTable()
        {
            ExportExcel l_exportParams = null;
            DataTable l_DataTableToExport = m_SqlListDelivery.CurrentDataTable.Copy();
            Dictionary<string,string> l_dictionaryWildExportCaption = IniDictionnaryWildChar();
            // Stays "Error" only when no case matches, and then nothing is written because the
            // layout stays null.
            string l_FileTitle = "Error";
            // Matched case-sensitively against the exact combo items.
            switch (m_CBQtyFilter.Text)
            {
                case "Stock only":
                    ManageDataTable.AddColumnIndex(l_DataTableToExport);
                    // An empty "Left Qty" column is inserted at position 7 here and at position 8
                    // in All.
                    ManageDataTable.AddEmptyColumn(l_DataTableToExport, "Left Qty", 7);
                    l_exportParams = Utils.ChangeExcelParam(m_ExcelParamsStockOnly, l_dictionaryWildExportCaption);
                    l_FileTitle = PCBASelected + "_Stock_ODR" + SelectedMFGOrder;
                    ManageDataTable.SafeActionColumn(l_DataTableToExport, "Remaining Stock Qty", () => l_DataTableToExport.Columns.Remove("Remaining Stock Qty"));
                    break;

                case "Sent only (ALL DNs)":
                    ManageDataTable.AddColumnIndex(l_DataTableToExport);
                    l_DataTableToExport.Columns["In prep/Sent Qty"].ColumnName = "Sent Qty";
                    l_exportParams = Utils.ChangeExcelParam(m_ExcelParamsSentOnlyAll, l_dictionaryWildExportCaption);
                    l_FileTitle = PCBASelected + "_Stock_Sent_ODR" + SelectedMFGOrder;
                    break;

                case "Sent only":
                    ManageDataTable.AddColumnIndex(l_DataTableToExport);
                    l_DataTableToExport.Columns["In prep/Sent Qty"].ColumnName = "Sent Qty";
                    l_exportParams = Utils.ChangeExcelParam(m_ExcelParamsSentOnly, l_dictionaryWildExportCaption);
                    // Only this mode names the file after the selected DN instead of the order,
                    // because its rows are limited to that DN.
                    l_FileTitle = PCBASelected + "_Stock_Sent_DN" + SelectedDN;
                    break;

                case "In prep. only":
                    ManageDataTable.AddColumnIndex(l_DataTableToExport);
                    l_DataTableToExport.Columns["In prep/Sent Qty"].ColumnName = "In prep. Qty";
                    l_exportParams = Utils.ChangeExcelParam(m_ExcelParamsInPrep, l_dictionaryWildExportCaption);
                    l_FileTitle = PCBASelected + "_Stock_Prep_ODR"+SelectedMFGOrder;
                    break;

                case "Supplied by MFR":
                    ManageDataTable.AddColumnIndex(l_DataTableToExport);
                    l_DataTableToExport.Columns["In prep/Sent Qty"].ColumnName="MFR supplied Qty";
                    l_exportParams = Utils.ChangeExcelParam(m_ExcelParamsSuppliedByMfr, l_dictionaryWildExportCaption);
                    l_FileTitle = PCBASelected + "_Stock_Supplied_MFR_ODR" + SelectedMFGOrder;
                    break;

                case "Synthesis":
                    l_exportParams = Utils.ChangeExcelParam(m_ExcelParamsSynthesis, l_dictionaryWildExportCaption);
                    l_FileTitle = PCBASelected + "_Stock_Synth_ODR" + SelectedMFGOrder;
                    // N° is dropped from the export in Synthesis, Remaining and To return.
                    ManageDataTable.SafeActionColumn(l_DataTableToExport, "N°", () => l_DataTableToExport.Columns.Remove("N°"));
                    break;

                case "Remaining":
                    l_exportParams = Utils.ChangeExcelParam(m_ExcelParamsRemaining, l_dictionaryWildExportCaption);
                    l_FileTitle = PCBASelected + "_Stock_Remain_ODR" + SelectedMFGOrder;
                    ManageDataTable.SafeActionColumn(l_DataTableToExport, "N°", () => l_DataTableToExport.Columns.Remove("N°"));
                    break;

                case "To return":
                    l_DataTableToExport.Columns["In prep/Sent Qty"].ColumnName = "In Sent Qty";
                    l_exportParams = Utils.ChangeExcelParam(m_ExcelParamsToReturn, l_dictionaryWildExportCaption);
                    l_FileTitle = PCBASelected + "_Stock_Return_ODR" + SelectedMFGOrder;
                    ManageDataTable.SafeActionColumn(l_DataTableToExport, "N°", () => l_DataTableToExport.Columns.Remove("N°"));
                    break;

                case "All":
                    ManageDataTable.AddColumnIndex(l_DataTableToExport);
                    ManageDataTable.AddEmptyColumn(l_DataTableToExport, "Left Qty", 8);
                    l_exportParams = Utils.ChangeExcelParam(m_ExcelParamsAll, l_dictionaryWildExportCaption);
                    l_FileTitle = PCBASelected + "_Stock_All_ODR" + SelectedMFGOrder;
                    break;

                case "Returned":
                    ManageDataTable.AddColumnIndex(l_DataTableToExport);
                    l_exportParams = Utils.ChangeExcelParam(m_ExcelParamsReturned, l_dictionaryWildExportCaption);
                    l_FileTitle = PCBASelected + "_Stock_Returned_ODR" + SelectedMFGOrder;
                    break;

                default:
                    MessageBox.Show("Error switch\nParameters not found in ManufacturingOrder.cs l800\nCan't export the list", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }

            if (l_exportParams != null)
            {
                // Emptiness is judged on the displayed table. Rows are then sorted by Part Number,
                // and an empty sort falls back to an empty copy of the schema, since
                // CopyToDataTable throws when it has no rows. The file goes to a Stock folder
                // under the PCBA path, with trailing backslashes trimmed so only one separator
                // comes before it.
                if (m_SqlListDelivery.CurrentDataTable.Rows.Count > 0)
                    ManageStock.ExportTable(
                        l_DataTableToExport.Select(null, "Part Number").Any() ? l_DataTableToExport.Select(null, "Part Number").CopyToDataTable() : l_DataTableToExport.Clone(),
                        l_exportParams,
                        m_RequestSimplifier.PathPCBA(PCBASelected).TrimEnd(@"\".ToCharArray()) + @"\Stock\",
                        true,
                        l_FileTitle);
                else
                    MessageBox.Show("Nothing to export...", "Export list empty", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
            //Button enable ON FILTER CHANGE (currently on wanted action)
            private void InitDictionnaryEnableButton()
          {
              // Keys are the exact mode texts. Delete-prepared is enabled only in All and In prep.
              // only; check-prepared in All, Stock only, In prep. only, Remaining and Synthesis;
              // both only while a DN is selected and not yet sent. MFR supply is enabled in
              // Supplied by MFR and Remaining. Return is enabled in the two Sent modes and To
              // return once the DN is sent. Returned disables all four.
              m_DictionnaryEnBtn = new Dictionary<string, Action>();

              //If current choice is all
              m_DictionnaryEnBtn.Add("All",new Action(() => {
                  // ?? treats a null DN like an empty one, so with no DN selected both buttons
                  // stay disabled.
                  bool l_Enb = !IsDNSent && (SelectedDN ?? "") != "";
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonDeletePreparedPN, l_Enb);
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPreparedPN, l_Enb);
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonSetResetMFRSupply, false);
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonReturnPN, false); })
                  );

              m_DictionnaryEnBtn.Add("Stock only", new Action(() => {
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonDeletePreparedPN, false);
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPreparedPN, !IsDNSent && (SelectedDN ?? "") != "");
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonSetResetMFRSupply, false);
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonReturnPN, false); })
                  );

              m_DictionnaryEnBtn.Add("Sent only (ALL DNs)", new Action(() => {
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonDeletePreparedPN, false);
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPreparedPN, false);
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonSetResetMFRSupply, false);
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonReturnPN, IsDNSent); })
                  );

              m_DictionnaryEnBtn.Add("Sent only", new Action(() => {
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonDeletePreparedPN, false);
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPreparedPN, false);
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonSetResetMFRSupply, false);
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonReturnPN, IsDNSent); })
                  );

              m_DictionnaryEnBtn.Add("In prep. only", new Action(() => {
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonDeletePreparedPN, !IsDNSent && (SelectedDN ?? "") != "");
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPreparedPN, !IsDNSent && (SelectedDN ?? "") != "");
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonSetResetMFRSupply, false);
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonReturnPN, false); })
                  );

              m_DictionnaryEnBtn.Add("Supplied by MFR", new Action(() => {
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonDeletePreparedPN, false);
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPreparedPN, false);
                  // Always enabled here; RefreshForQtyFilter labels it "Reset MFR supply" in this
                  // mode.
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonSetResetMFRSupply, true);
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonReturnPN, false); })
                  );

              m_DictionnaryEnBtn.Add("Remaining", new Action(() => {
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonDeletePreparedPN, false);
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPreparedPN, !IsDNSent && (SelectedDN ?? "") != "");
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonSetResetMFRSupply, true);
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonReturnPN, false); })
                  );

              m_DictionnaryEnBtn.Add("Synthesis", new Action(() => {
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonDeletePreparedPN,false);
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPreparedPN, !IsDNSent && (SelectedDN ?? "") != "");
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonSetResetMFRSupply, false);
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonReturnPN, false); })
                  );

              m_DictionnaryEnBtn.Add("To return", new Action(() => {
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonDeletePreparedPN, false);
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPreparedPN, false);
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonSetResetMFRSupply, false);
                  // Return needs a sent DN, in line with UpdateParams, which empties the To return
                  // list until the DN is sent.
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonReturnPN, IsDNSent); })
                  );

              m_DictionnaryEnBtn.Add("Returned", new Action(() => {
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonDeletePreparedPN, false);
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPreparedPN, false);
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonSetResetMFRSupply, false); 
                  m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonReturnPN, false); })
                  );
          }

          /// <summary>
          /// Applied on every mode change and on an order change while in Synthesis; an unknown
          /// mode text leaves the buttons unchanged.
          /// </summary>
          private void UpdateEnableButton()
          {
              if (m_DictionnaryEnBtn.ContainsKey(m_CBQtyFilter.Text))
                  m_DictionnaryEnBtn[m_CBQtyFilter.Text].Invoke();
          }

          /// <summary>
          /// Values are read at call time from the selected order row, so an export takes the
          /// captions of the row selected when it runs. $DNN° takes SelectedDN and $UserFilter
          /// takes the caption built by UpdateFilter.
          /// </summary>
          private Dictionary<string, string> IniDictionnaryWildChar()
          {
              Dictionary<string, string> l_DictionaryWildcardExportCaption = new Dictionary<string, string>();
              l_DictionaryWildcardExportCaption.Add("$MFGName", m_SqlListMfr.GetData("MFG Name"));
              l_DictionaryWildcardExportCaption.Add("$AssemblyType", m_SqlListMfr.GetData("Type"));
              l_DictionaryWildcardExportCaption.Add("$PCBQuantity", m_SqlListMfr.GetData("Boards Qty"));
              l_DictionaryWildcardExportCaption.Add("$MFGOrder", SelectedMFGOrder);
              l_DictionaryWildcardExportCaption.Add("$PCBDesc", m_RequestSimplifier.DataPCBA(PCBASelected, "Description"));
              l_DictionaryWildcardExportCaption.Add("$CurrentPCB", PCBASelected);
              l_DictionaryWildcardExportCaption.Add("$DNN°", SelectedDN);
              l_DictionaryWildcardExportCaption.Add("$UserFilter", m_userFilter);

              return l_DictionaryWildcardExportCaption;
          }

        /// <summary>
        /// Toggles between filtering on the part number of the selected row and clearing the
        /// criteria, relabelling the button each time, then reloads through UpdateFilter.
        /// UpdateFilter also goes back to SearchPN when the criteria box is emptied some other way.
        /// </summary>
        public void FastSearchPN()
        {
            switch (m_TSearchMode)
            {
                case SearchMode.SearchPN:
                    m_TBCriteria.Text = m_SqlListDelivery.GetData("Part Number");
                    // If the filter column was different, this assignment raises
                    // SelectedIndexChanged and reloads once before the UpdateFilter call below.
                    m_CBFilter.Text = "Part Number";
                    m_BtnAreaBottom.ChangeText(m_ActMfrOrder.IndexButtonGetPNClearFilter, "Clear filter (S+DClic)");
                    m_TSearchMode = SearchMode.ClearFilter;
                    break;
                case SearchMode.ClearFilter:
                    m_TBCriteria.Text = "";
                    m_BtnAreaBottom.ChangeText(m_ActMfrOrder.IndexButtonGetPNClearFilter, "get PN (S+DClic)");
                    m_TSearchMode = SearchMode.SearchPN;
                    break;
            }
            UpdateFilter();
        }
        /// <summary>
        /// The button rules are applied after the reload, so they read the sent state of the
        /// current selection. The MFR supply button is labelled "Set" in Remaining and "Reset" in
        /// every other mode.
        /// </summary>
        private void RefreshForQtyFilter()
        {
            UpdateFilter();
            UpdateEnableButton();

            if (m_CBQtyFilter.Text.ToUpper() == "Remaining".ToUpper())
                m_BtnAreaBottom.ChangeText(m_ActMfrOrder.IndexButtonSetResetMFRSupply, "Set MFR supply");
            else
                m_BtnAreaBottom.ChangeText(m_ActMfrOrder.IndexButtonSetResetMFRSupply, "Reset MFR supply");
        }

        
        /// <summary>
        /// The delivery grid is resized to the form width on each new table, with the same
        /// requested height of 500 that ResizeComponents uses.
        /// </summary>
        private void RefreshList(DataTable x_DataTableToDisplay)
        {
            m_SqlListDelivery.CurrentDataTable = x_DataTableToDisplay;
            m_SqlListDelivery.AdjustSize(new Size(Size.Width, 500));
        }

        /// <summary>
        /// x_strCondition is either put into the SQL WHERE clause (x_bCondOnDataTable false) or
        /// applied to the resulting DataTable with Select (true). Synthesis, Remaining and To
        /// return merge per-part required, stock and sent/in-prep tables and compute the remaining
        /// quantity. All merges the sent, in-prep and supplied tables. Other modes run the plain
        /// request. The result is then filtered, padded with wrong SC_PN rows in All and Stock
        /// only, and shown.
        /// </summary>
        private void UpdateParams(string x_strCondition = "", bool x_bCondOnDataTable = false)
        {
            Utils.WaitCursor();
            DataTable l_DataTable = null;

            // Row filters on the computed column: a positive value means still to prepare, a
            // negative one means more was sent than required.
            const string c_StrCondValidQty = "`Remaining Qty to prepare` > 0";
            const string c_StrCondReturnQty = "`Remaining Qty to prepare` < 0";

            // Several modes share a query set and differ only in the steps further down.
            switch (m_CBQtyFilter.Text)
            {
                case "Stock only":
                    m_SqlListDelivery.m_ParamsSmartList = m_ParamsListStockOnly.SmartSqlList;
                    m_SqlListDelivery.Params = m_ParamsListStockOnly.SqlList;
                    break;
                case "Sent only (ALL DNs)":
                case "Sent only":
                    m_SqlListDelivery.m_ParamsSmartList = m_ParamsListSentOnly.SmartSqlList;
                    m_SqlListDelivery.Params = m_ParamsListSentOnly.SqlList;
                    break;
                case "In prep. only":
                    m_SqlListDelivery.m_ParamsSmartList = m_ParamsListInPrep.SmartSqlList;
                    m_SqlListDelivery.Params = m_ParamsListInPrep.SqlList;
                    break;
                case "Supplied by MFR":
                    m_SqlListDelivery.m_ParamsSmartList = m_ParamsListSuppliedByMfr.SmartSqlList;
                    m_SqlListDelivery.Params = m_ParamsListSuppliedByMfr.SqlList;
                    break;
                case "Synthesis":
                case "Remaining":
                case "To return":
                    m_SqlListDelivery.m_ParamsSmartList = m_ParamsListSynthesis.SmartSqlList;
                    m_SqlListDelivery.Params = m_ParamsListSynthesis.SqlList;
                    break;
                case "All":
                    m_SqlListDelivery.m_ParamsSmartList = m_ParamsListAll.SmartSqlList;
                    m_SqlListDelivery.Params = m_ParamsListAll.SqlList;
                    break;
                case "Returned":
                    m_SqlListDelivery.m_ParamsSmartList = m_ParamsListReturned.SmartSqlList;
                    m_SqlListDelivery.Params = m_ParamsListReturned.SqlList;
                    break;
                default:
                    MessageBox.Show("Error switch\nParameters not found in ManufacturingOrder.cs l178", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);//warning
                    break;
            }


            string l_strRequest = MySQLRequestCreator.SelectInMultitable(m_SqlListDelivery.Params);

            //Always equal on new request
            if (x_strCondition != "" && !x_bCondOnDataTable)
            {                
                    // The user condition enters the SQL before ManageSpecialChar, so placeholders
                    // inside it are replaced as well.
                    l_strRequest = l_strRequest.Replace("WHERE", "WHERE " + x_strCondition + " AND ").TrimEnd("DNA".ToCharArray());
            }
            l_strRequest = ManageSpecialChar(l_strRequest);
            if (m_CBQtyFilter.Text=="Sent only")
            {
                // Sent only is narrowed to the selected DN after the substitution; with no DN
                // selected, the literal error text is used as the DN value.
                l_strRequest = l_strRequest.Replace("WHERE", "WHERE " + MySQLRequestCreator.CreateCondition("BL", "DN N°", m_SqlListMfr.GetData("DN N°") == null ? "[Error no DN selected]" : m_SqlListMfr.GetData("DN N°")) + " AND ").TrimEnd("DNA".ToCharArray());
            }

            if (m_CBQtyFilter.Text == "Synthesis" || m_CBQtyFilter.Text == "Remaining" || m_CBQtyFilter.Text == "To return")
            //Normal
            {
                // Part Number is the primary key of each table, so Merge lines up the stock and
                // sent/in-prep sums with the matching part rows, and MissingSchemaAction.Add adds
                // their columns as new ones.
                l_DataTable = m_ConnectedDataBase.SendRequest(l_strRequest);
                l_DataTable.PrimaryKey = new DataColumn[] { l_DataTable.Columns["Part Number"] };
                l_DataTable = ManageDataTable.ConvertToInt64(l_DataTable);

                //Stock
                DataTable l_tbStock = m_StockManagement.SumStockPN(ManageDataTable.DataColumn(l_DataTable, "Part Number"), m_CheckBoxOnOrder.CheckState);
                // The stock sums take the On Order box state directly, which is why UpdateFilter
                // adds no On Order test to the condition in these modes.
                l_tbStock.PrimaryKey = new DataColumn[] { l_tbStock.Columns["Part Number"] };
                l_tbStock = ManageDataTable.ConvertToInt64(l_tbStock);
                l_DataTable.Merge(l_tbStock, false, MissingSchemaAction.Add);//on Y ajoute les stocks

                //DataTable SentInPrep
                string l_strRequestSumSentInprep = m_StockManagement.SumSentInPrepRqst(ManageDataTable.DataColumn(l_DataTable, "Part Number"));

                //Spécial to return we don't want Sent/inPrep qtyfor the current DN
                if (m_CBQtyFilter.Text == "To return")
                {
                    // To return counts only the DNs of this order already sent ($AllDNSent); the
                    // other two modes count every DN of the order ($AllDN). The ManageSpecialChar
                    // call that follows expands both.
                    l_strRequestSumSentInprep = l_strRequestSumSentInprep.Replace("WHERE", "WHERE `BOMorder`.`DN N°`='$AllDNSent' AND ").TrimEnd("DNA".ToCharArray());
                }
                else
                    l_strRequestSumSentInprep = l_strRequestSumSentInprep.Replace("WHERE", "WHERE `BOMorder`.`DN N°`='$AllDN' AND ").TrimEnd("DNA".ToCharArray());

                l_strRequestSumSentInprep = ManageSpecialChar(l_strRequestSumSentInprep);

                if (m_CBQtyFilter.Text == "Remaining" || m_CBQtyFilter.Text=="To return") //Disable returned items
                {
                    // Returned='0' is added after the substitution. The same request with
                    // Returned='1' lists the parts that have returned records, and those parts are
                    // passed to RemoveRows on the main table.
                    l_strRequestSumSentInprep = l_strRequestSumSentInprep.Replace("WHERE", "WHERE `BOMorder`.`Returned`='0' AND ").TrimEnd("DNA".ToCharArray());
                    l_DataTable = ManageDataTable.RemoveRows(l_DataTable, "Part Number", ManageDataTable.DataColumn(m_ConnectedDataBase.SendRequest(l_strRequestSumSentInprep.Replace("`Returned`='0'","`Returned`='1'")), "Part Number"));
                }
                DataTable l_TbSentInprep = m_ConnectedDataBase.SendRequest(l_strRequestSumSentInprep);
                l_TbSentInprep.PrimaryKey = new DataColumn[] { l_TbSentInprep.Columns["Part Number"] };
                l_TbSentInprep = ManageDataTable.ConvertToInt64(l_TbSentInprep);
                l_DataTable.Merge(l_TbSentInprep, false, MissingSchemaAction.Add);//on Y ajoute les Inprep

                // Remaining Qty to prepare = Required Qty - In prep/Sent Qty. For example, 100
                // required with 60 sent gives 40, which Remaining keeps; 120 sent gives -20, which
                // To return keeps.
                l_DataTable = ManageDataTable.ComputeSubstract(l_DataTable, "Required Qty", new string[] { "In prep/Sent Qty" }
                    , "Remaining Qty to prepare");
                l_DataTable = ManageDataTable.SetDefaultValue(l_DataTable); // value 0


                if (m_CBQtyFilter.Text == "Remaining")
                {
                    l_DataTable = l_DataTable.Select(c_StrCondValidQty).Any() ? l_DataTable.Select(c_StrCondValidQty).CopyToDataTable() : l_DataTable.Clone(); //get only valid qty (positive)
                }
                if (m_CBQtyFilter.Text == "To return")
                {                
                        // Until the DN is sent the list is emptied, with its schema kept so the
                        // rename below still finds its column.
                        if (!IsDNSent)
                            l_DataTable = l_DataTable.Clone(); //clear because not confirmed
                        else
                        {
                            l_DataTable = l_DataTable.Select(c_StrCondReturnQty).Any() ? l_DataTable.Select(c_StrCondReturnQty).CopyToDataTable() : l_DataTable.Clone(); //get only negative
                            l_DataTable = ManageDataTable.ComputeSubstract(l_DataTable, "Remaining Qty to prepare", 0);//retourner le délta posi
                        }
                }
            }

            // The side tables get the user condition without its On Order part, because they have
            // no Stock.On Order column. With a DataTable-side condition they get none, and the
            // Select below filters the merged result.
            if (m_CBQtyFilter.Text == "All")
            {
                string l_strRequestCondition = "";
                if (!x_bCondOnDataTable)
                    l_strRequestCondition = SkipOnOrderCondition(x_strCondition); //pas de "Stock`.`On Order" dans la table
                                                                                        //Normal
                l_DataTable = m_ConnectedDataBase.SendRequest(l_strRequest);
                l_DataTable = ManageDataTable.ConvertToInt64(l_DataTable);

                l_DataTable.Merge(DataTableSent(l_strRequestCondition), false, MissingSchemaAction.Add);
                l_DataTable.Merge(DataTableInPrep(l_strRequestCondition), false, MissingSchemaAction.Add);
                l_DataTable.Merge(DataTableSupplied(l_strRequestCondition), false, MissingSchemaAction.Add);

                l_DataTable = ManageDataTable.SetDefaultValue(l_DataTable);

            }

            // Every mode not handled above runs its request as it is.
            if (l_DataTable == null)// si pas du tout un parmi les 3
            {
                l_DataTable = m_ConnectedDataBase.SendRequest(l_strRequest);
            }

            //validation via datatable sauf pour RqstOnlySupplied dans lequel il y a les "Supplied by Mfr" inside the query
            if (x_strCondition != "" & x_bCondOnDataTable)
            {
                // Stock only keeps the On Order test but drops the table prefix, since the
                // DataTable column is just "On Order": "`Stock`.`On Order` = 1" becomes "`On
                // Order` = 1". Other modes drop the On Order part.
                string l_strNewCondition;
                if (m_CBQtyFilter.Text != "Stock only") 
                l_strNewCondition = SkipOnOrderCondition(x_strCondition);
                else
                    l_strNewCondition = x_strCondition.Replace("Stock`.`On", "On");
                
                try
                {
                    // A Select with no match falls back to an empty clone. An expression the
                    // DataTable cannot evaluate clears the criteria box and leaves the table
                    // unfiltered.
                    l_DataTable = l_DataTable.Select(l_strNewCondition).Any() ? l_DataTable.Select(l_strNewCondition).CopyToDataTable() : l_DataTable.Clone();
                }
                catch (EvaluateException)
                {
                    m_TBCriteria.Text = ""; //ERR !
                }
            }

            //Add wrongPN to actual PN
            if(m_astrWrongSC_PN.Length!=0 &&(m_CBQtyFilter.Text.ToUpper() == "All".ToUpper() || m_CBQtyFilter.Text.ToUpper() == "Stock only".ToUpper()))
            {
                // Blank rows need a nullable Part Number and no primary key; each wrong SC_PN goes
                // into the Description of its own row.
                l_DataTable.PrimaryKey = null;
                l_DataTable.Columns["Part Number"].AllowDBNull = true;
                for (int i=0;i<m_astrWrongSC_PN.Length;i++)
                {
                    l_DataTable.Rows.Add();
                    // The lambda runs at once inside the iteration, so it reads the current i and
                    // the row just added.
                    ManageDataTable.SafeActionColumn(() => { l_DataTable.Rows[l_DataTable.Rows.Count-1]["Description"] = m_astrWrongSC_PN[i]; });
                }
            }


            switch (m_CBQtyFilter.Text)
            {
                case "To return":
                    // Renamed after all computing, so the filters above still use the original
                    // name; PotentialReturned reads the new one.
                    l_DataTable.Columns["Remaining Qty to prepare"].ColumnName="Potential returned Qty";
                    break;
            }


            RefreshList(l_DataTable);
            Utils.DefaultCursor();

        }

        /// <summary>
        /// Removes the On Order test from the end of a condition: "A AND `Stock`.`On Order` = 1"
        /// gives "A". A condition that starts with `Stock` gives "", and one without `Stock` comes
        /// back unchanged.
        /// </summary>
        private string SkipOnOrderCondition(string x_cond)
        {
            string l_strNewCondition = "";
            int l_iStartSkip = x_cond.IndexOf("`Stock`");
            if (l_iStartSkip > 0)
                l_strNewCondition = x_cond.Remove(x_cond.IndexOf("AND `Stock`"));
            else if (l_iStartSkip < 0)
                l_strNewCondition = x_cond;
            return l_strNewCondition;
        }

        /// <summary>
        /// Builds one condition from the filter column and the criteria text, and marks whether it
        /// goes into the SQL (Part Number, Description) or onto the DataTable (all others). It adds
        /// the On Order test in Stock only and All, records the caption in m_userFilter and reloads
        /// through UpdateParams.
        /// </summary>
        private void UpdateFilter()
        {
            string l_strFilterCondition = "";
            bool l_bOnDataTable = true;
            float l_fStockLevel = 0;
            // Stock Level modes need a number; text that cannot be parsed is replaced by "0" and
            // the level stays 0.
            if (m_CBFilter.Text.Contains("Stock Level"))
            {
                try
                {
                    l_fStockLevel = Convert.ToSingle(m_TBCriteria.Text);
                }
                catch
                {
                    m_TBCriteria.Text = "0";
                }
            }
            switch (m_CBFilter.Text)
            {
                case "Part Number":
                    if (m_TBCriteria.Text != "")
                        l_strFilterCondition = MySQLRequestCreator.CreateCondition(new Condition() { Table = "PartNumber", Restriction = "Part Number=" + m_TBCriteria.Text });
                    l_bOnDataTable = false;
                    m_userFilter = l_strFilterCondition;
                    break;
                case "Description":
                    if (m_TBCriteria.Text != "")
                        l_strFilterCondition = MySQLRequestCreator.CreateCondition(new Condition() { Table = "PartNumber", Restriction = "Short Description=" + m_TBCriteria.Text });
                    l_bOnDataTable = false;
                    m_userFilter = l_strFilterCondition;
                    break;
                case "Location":
                    if (m_TBCriteria.Text != "")
                        l_strFilterCondition = MySQLRequestCreator.CreateCondition(new Condition() { Table = "", Restriction = "Location=" + m_TBCriteria.Text });
                    l_bOnDataTable = true;
                    m_userFilter = l_strFilterCondition;
                    break;
                case "Qty KO":
                    // Required 100 with 30 sent and a stock of 60 gives 70 > 60, so the part is
                    // KO; Qty OK is the exact opposite test.
                    l_strFilterCondition = "(`Required Qty`-`In prep/Sent Qty`)>`Stock Qty`";
                    l_bOnDataTable = true;
                    m_userFilter = "Qty KO";
                    break;
                case "Qty OK":
                    l_strFilterCondition = "(`Required Qty`-`In prep/Sent Qty`)<=`Stock Qty`";
                    l_bOnDataTable = true;
                    m_userFilter = "Qty OK";
                    break;
                default:
                    if (m_CBFilter.Text.Contains("Stock Level KO %"))
                    {
                        // A level of 20 gives a factor of 0.8. A need of 100 against a stock of
                        // 110 is KO (100 > 88); against 130 it is OK, since 100 > 104 fails.
                        l_strFilterCondition = string.Format("(`Required Qty`-`In prep/Sent Qty`)>{0}*`Stock Qty`", (100f - l_fStockLevel) / 100f);
                        l_bOnDataTable = true;
                        m_userFilter = string.Format("Stock Level KO > {0}%", m_TBCriteria.Text);
                    }
                    else if (m_CBFilter.Text.Contains("Stock Level KO"))
                    {
                        // Flags parts whose stock is above the remaining need by less than the
                        // level. With a level of 5, a need of 100 and a stock of 103 give -3 > -5,
                        // which is KO; a stock of 110 gives -10, which is OK.
                        l_strFilterCondition = "(`Required Qty`-`Stock Qty`-`In prep/Sent Qty`)>'-" + l_fStockLevel + "'";
                        l_bOnDataTable = true;
                        m_userFilter = string.Format("Stock Level KO > {0}", m_TBCriteria.Text);
                    }
                    else
                    MessageBox.Show("Error switch in ManufacturingOrder.cs l651", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            
            
            string l_strOnOrderFilter = "";

            // Indeterminate matches neither case and adds no On Order test.
            switch (m_CheckBoxOnOrder.CheckState)
            {
                case CheckState.Checked:
                    l_strOnOrderFilter = "`Stock`.`On Order` = 1";
                    break;
                case CheckState.Unchecked:
                    l_strOnOrderFilter = "`Stock`.`On Order` = 0";
                    break;
            }
            // The two parts are joined with AND only when both are non-empty.
            if (m_CBQtyFilter.Text == "Stock only"|| m_CBQtyFilter.Text=="All")
            {
                //Add on Order;
                if (l_strFilterCondition != "" && l_strOnOrderFilter != "")
                {
                    l_strFilterCondition += " AND ";
                    m_userFilter += " AND ";
                }
                    

                l_strFilterCondition += l_strOnOrderFilter;
                m_userFilter += l_strOnOrderFilter;
            }

            // In these modes the On Order state only reaches the caption; the stock sums in
            // UpdateParams apply it.
            if(m_CBQtyFilter.Text == "Remaining" || m_CBQtyFilter.Text == "Synthesis"){
                if (l_strFilterCondition != "" && l_strOnOrderFilter != "") 
                    m_userFilter += " AND ";
                m_userFilter += l_strOnOrderFilter;
            }
                



                // Emptying the criteria by hand ends a pending clear-filter state, so the button
                // offers get PN again.
                if (m_TSearchMode == SearchMode.ClearFilter && m_TBCriteria.Text == "")
                {
                    m_TSearchMode = SearchMode.SearchPN;
                    m_BtnAreaBottom.ChangeText(m_ActMfrOrder.IndexButtonGetPNClearFilter, "get PN(S+DClic)");
                }

           
            if (l_strFilterCondition != "")
                UpdateParams(l_strFilterCondition, l_bOnDataTable);
            else
                UpdateParams();
        }

        /// <summary>
        /// Replaces request placeholders in a fixed order. $CurrentPCBQty becomes the board count
        /// followed by "*", a multiplier for what comes next: 50 boards give "50*", and an
        /// unreadable count gives "0*". $CurrentPCBQty must be replaced before $CurrentPCB, and
        /// $AllDNSent before $AllDN, because each shorter name is a prefix of the longer one.
        /// </summary>
        private string ManageSpecialChar(string x_strRequest)
        {
            string l_strReq = x_strRequest;
            int l_iQtyPCB;
            try
            {
                l_iQtyPCB = Convert.ToInt32(m_SqlListMfr.GetData("Boards Qty"));
            }
            catch
            {
                l_iQtyPCB = 0; //sort of error
            }
            // The backtick form is replaced first, so a backtick just before the placeholder goes
            // with it.
            l_strReq = l_strReq.Replace("`$CurrentPCBQty", l_iQtyPCB.ToString() + "*");
            l_strReq = l_strReq.Replace("$CurrentPCBQty", l_iQtyPCB.ToString() + "*");
            l_strReq = l_strReq.Replace("$CurrentPCB", PCBASelected);

            l_strReq = l_strReq.Replace("$SelectedMFGOrder", m_SqlListMfr.GetData("MFG Order"));

            //On All MFRorder
            l_strReq = l_strReq.Contains("$AllMFGOrder") ? SetConditionAllMFGorder(l_strReq) : l_strReq;
            l_strReq = l_strReq.Contains("$AllDNSent") ? SetConditionAllDN(l_strReq, MySQLRequestCreator.CreateCondition("BL", "Sent", "1")) : l_strReq;
            l_strReq = l_strReq.Contains("$AllDN") ? SetConditionAllDN(l_strReq) : l_strReq;

            return l_strReq;
        }

        /// <summary>
        /// Turns "='$AllMFGOrder'" into an IN list of every order in the order grid, taking the "="
        /// with it: "`Col`='$AllMFGOrder'" becomes "`Col`in('A','B')". A null or empty column gives
        /// in('[Error no MFG Order Selected]').
        /// </summary>
        private string SetConditionAllMFGorder(string x_strRequest)
        {
            string l_strNewCondition = "in(";

            string[] a_strMFGOrder = m_SqlListMfr.GetColumn("MFG Order");

            l_strNewCondition += a_strMFGOrder == null || a_strMFGOrder.Length == 0 ? "'[Error no MFG Order Selected]'" : "";//protection

            // ?. stops the loop from running on null; a comma follows every value except the last.
            for (int i = 0; i < a_strMFGOrder?.Length; i++)
            {
                l_strNewCondition += string.Format("'{0}'", a_strMFGOrder[i]);
                if (i != a_strMFGOrder.Length - 1)
                {
                    l_strNewCondition += ",";
                }
            }
            return x_strRequest.Replace("='$AllMFGOrder'", l_strNewCondition + ")");
        }

        /// <summary>
        /// Builds the same kind of IN list from the DNs of the selected order, limited by
        /// x_strCondition when given (sent DNs for $AllDNSent). Both placeholder forms receive that
        /// list. No selected order, or no DN, gives in('[Error no DN Selected]').
        /// </summary>
        private string SetConditionAllDN(string x_strRequest, string x_strCondition = "")
        {
            string l_strNewCondition = "in(";

            string[] a_strDN = SelectedMFGOrder == null ? new string[0] : m_RequestSimplifier.GetDNFromMfgOrder(SelectedMFGOrder, x_strCondition);

            l_strNewCondition += a_strDN.Length == 0 ? "'[Error no DN Selected]'" : "";//protection

            for (int i = 0; i < a_strDN.Length; i++)
            {
                l_strNewCondition += string.Format("'{0}'", a_strDN[i]);
                if (i != a_strDN.Length - 1)
                {
                    l_strNewCondition += ",";
                }
            }

            x_strRequest = x_strRequest.Replace("='$AllDNSent'", l_strNewCondition + ")");
            x_strRequest = x_strRequest.Replace("='$AllDN'", l_strNewCondition + ")");

            return x_strRequest;
        }
        /// <summary>
        /// Fetches one of the three side tables for All mode. The condition is put in before the
        /// substitution, and the result goes through ConvertToInt64, like the main table it is
        /// merged into.
        /// </summary>
        private DataTable DataTableSent(string x_condition = "")
        {
            DataTable l_DataTable;

            //Collect previous request
            string l_strRequest = MySQLRequestCreator.SelectInMultitable(m_ParamsListSentOnly.SqlList);
            if (x_condition != "")
                l_strRequest = l_strRequest.Replace("WHERE", "WHERE " + x_condition + " AND ").TrimEnd("DNA".ToCharArray());
            l_strRequest = ManageSpecialChar(l_strRequest);

            l_DataTable = m_ConnectedDataBase.SendRequest(l_strRequest);
            return ManageDataTable.ConvertToInt64(l_DataTable);

        }

        /// <summary>
        /// Same pattern as DataTableSent, on the in-prep query set.
        /// </summary>
        private DataTable DataTableInPrep(string x_condition)
        {
            DataTable l_DataTable;
            //Collect previous request
            string l_strRequest = MySQLRequestCreator.SelectInMultitable(m_ParamsListInPrep.SqlList);
            if (x_condition != "")
                l_strRequest = l_strRequest.Replace("WHERE", "WHERE " + x_condition + " AND ").TrimEnd("DNA".ToCharArray());
            l_strRequest = ManageSpecialChar(l_strRequest);

            l_DataTable = m_ConnectedDataBase.SendRequest(l_strRequest);
            return ManageDataTable.ConvertToInt64(l_DataTable);

        }

        /// <summary>
        /// Same pattern as DataTableSent, on the supplied-by-MFR query set.
        /// </summary>
        private DataTable DataTableSupplied(string x_condition)
        {
            DataTable l_DataTable;
            //Collect previous request
            string l_strRequest = MySQLRequestCreator.SelectInMultitable(m_ParamsListSuppliedByMfr.SqlList);
            if (x_condition != "")
                l_strRequest = l_strRequest.Replace("WHERE", "WHERE " + x_condition + " AND ").TrimEnd("DNA".ToCharArray());
            l_strRequest = ManageSpecialChar(l_strRequest);

            l_DataTable = m_ConnectedDataBase.SendRequest(l_strRequest);
            return ManageDataTable.ConvertToInt64(l_DataTable);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Positions and sizes set here are overwritten by ResizeComponents after
        /// construction. The On Order box is three-state, which UpdateFilter reads as three filter
        /// choices, and the DN combo accepts only listed items.
        /// </summary>
        private void InitializeComponent()
        {
            ActionSQlList actionSQlListDelivery = new ActionSQlList();
            ActionSQlList actionSQlListMfr = new ActionSQlList();
            this.m_lbTitleSqlListMfr = new Label();
            this.m_lbTitlePCBA = new Label();
            this.m_lbTitle = new Label();
            this.m_lbQtyFilter = new Label();
            this.m_CBQtyFilter = new ComboBox();
            this.m_lbFilter = new Label();
            this.m_lbCriteria = new Label();
            this.m_TBCriteria = new TextBox();
            this.m_CBFilter = new ComboBox();
            this.m_PanelBtnArea = new Panel();
            this.m_PanelBtnRight = new Panel();
            this.m_PanelBottom = new Panel();
            this.m_lbDescDNPotRet = new Label();
            this.m_CBDNPotReturn = new ComboBox();
            this.m_SqlListDelivery = new SmartSqlList();
            this.m_SqlListMfr = new SqlList();
            this.m_CheckBoxOnOrder = new CheckBox();
            this.m_lbPCBAforDN = new Label();
            this.m_txtPCBAforDN = new TextBox();
            this.SuspendLayout();
            // 
            // m_lbTitleSqlListMfr
            // 
            this.m_lbTitleSqlListMfr.AutoSize = true;
            this.m_lbTitleSqlListMfr.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_lbTitleSqlListMfr.Location = new Point(75, 67);
            this.m_lbTitleSqlListMfr.Name = "m_lbTitleSqlListMfr";
            this.m_lbTitleSqlListMfr.Size = new Size(302, 17);
            this.m_lbTitleSqlListMfr.TabIndex = 4;
            this.m_lbTitleSqlListMfr.Text = "Manufacturing Orders && Delivery Notes :";
            // 
            // m_lbTitlePCBA
            // 
            this.m_lbTitlePCBA.AutoSize = true;
            this.m_lbTitlePCBA.Font = new Font("Microsoft Sans Serif", 15.25F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.m_lbTitlePCBA.ForeColor = Color.FromArgb(255, 192, 128);
            this.m_lbTitlePCBA.Location = new Point(786, 15);
            this.m_lbTitlePCBA.Name = "m_lbTitlePCBA";
            this.m_lbTitlePCBA.Size = new Size(141, 25);
            this.m_lbTitlePCBA.TabIndex = 1;
            this.m_lbTitlePCBA.Text = "Not initialized";
            // 
            // m_lbTitle
            // 
            this.m_lbTitle.AutoSize = true;
            this.m_lbTitle.Font = new Font("Microsoft Sans Serif", 20.3F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.m_lbTitle.ForeColor = Color.FromArgb(255, 128, 0);
            this.m_lbTitle.Location = new Point(195, 8);
            this.m_lbTitle.Name = "m_lbTitle";
            this.m_lbTitle.Size = new Size(585, 32);
            this.m_lbTitle.TabIndex = 0;
            this.m_lbTitle.Text = "MANUFACTURING ORDER & DN(s) PCBA :";
            // 
            // m_lbQtyFilter
            // 
            this.m_lbQtyFilter.AutoSize = true;
            this.m_lbQtyFilter.Location = new Point(462, 300);
            this.m_lbQtyFilter.Name = "m_lbQtyFilter";
            this.m_lbQtyFilter.Size = new Size(54, 13);
            this.m_lbQtyFilter.TabIndex = 12;
            this.m_lbQtyFilter.Text = "Qty filter : ";
            // 
            // m_CBQtyFilter
            // 
            this.m_CBQtyFilter.FormattingEnabled = true;
            this.m_CBQtyFilter.Location = new Point(522, 295);
            this.m_CBQtyFilter.Name = "m_CBQtyFilter";
            this.m_CBQtyFilter.Size = new Size(135, 21);
            this.m_CBQtyFilter.TabIndex = 13;
            // 
            // m_lbFilter
            // 
            this.m_lbFilter.AutoSize = true;
            this.m_lbFilter.Location = new Point(256, 298);
            this.m_lbFilter.Name = "m_lbFilter";
            this.m_lbFilter.Size = new Size(38, 13);
            this.m_lbFilter.TabIndex = 10;
            this.m_lbFilter.Text = "Filter : ";
            // 
            // m_lbCriteria
            // 
            this.m_lbCriteria.AutoSize = true;
            this.m_lbCriteria.Location = new Point(12, 297);
            this.m_lbCriteria.Name = "m_lbCriteria";
            this.m_lbCriteria.Size = new Size(45, 13);
            this.m_lbCriteria.TabIndex = 8;
            this.m_lbCriteria.Text = "Criteria :";
            // 
            // m_TBCriteria
            // 
            this.m_TBCriteria.Location = new Point(63, 296);
            this.m_TBCriteria.Name = "m_TBCriteria";
            this.m_TBCriteria.Size = new Size(187, 20);
            this.m_TBCriteria.TabIndex = 9;
            // 
            // m_CBFilter
            // 
            this.m_CBFilter.FormattingEnabled = true;
            this.m_CBFilter.ItemHeight = 13;
            this.m_CBFilter.Location = new Point(300, 295);
            this.m_CBFilter.Name = "m_CBFilter";
            this.m_CBFilter.Size = new Size(156, 21);
            this.m_CBFilter.TabIndex = 11;
            // 
            // m_PanelBtnArea
            // 
            this.m_PanelBtnArea.Location = new Point(51, 215);
            this.m_PanelBtnArea.Name = "m_PanelBtnArea";
            this.m_PanelBtnArea.Size = new Size(267, 46);
            this.m_PanelBtnArea.TabIndex = 6;
            // 
            // m_PanelBtnRight
            // 
            this.m_PanelBtnRight.Location = new Point(390, 215);
            this.m_PanelBtnRight.Name = "m_PanelBtnRight";
            this.m_PanelBtnRight.Size = new Size(267, 46);
            this.m_PanelBtnRight.TabIndex = 7;
            // 
            // m_PanelBottom
            // 
            this.m_PanelBottom.Location = new Point(69, 602);
            this.m_PanelBottom.Name = "m_PanelBottom";
            this.m_PanelBottom.Size = new Size(603, 95);
            this.m_PanelBottom.TabIndex = 15;
            // 
            // m_lbDescDNPotRet
            // 
            this.m_lbDescDNPotRet.AutoSize = true;
            this.m_lbDescDNPotRet.Location = new Point(871, 298);
            this.m_lbDescDNPotRet.Name = "m_lbDescDNPotRet";
            this.m_lbDescDNPotRet.Size = new Size(173, 13);
            this.m_lbDescDNPotRet.TabIndex = 2;
            this.m_lbDescDNPotRet.Text = "Selected DN (pot. return re-affect) :";
            this.m_lbDescDNPotRet.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_CBDNPotReturn
            // 
            this.m_CBDNPotReturn.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_CBDNPotReturn.FormattingEnabled = true;
            this.m_CBDNPotReturn.ItemHeight = 13;
            this.m_CBDNPotReturn.Location = new Point(1052, 295);
            this.m_CBDNPotReturn.Name = "m_CBDNPotReturn";
            this.m_CBDNPotReturn.Size = new Size(76, 21);
            this.m_CBDNPotReturn.TabIndex = 3;
            // 
            // m_SqlListDelivery
            // 
            this.m_SqlListDelivery.ActionOnList = actionSQlListDelivery;
            this.m_SqlListDelivery.ConnectedDataBase = null;
            this.m_SqlListDelivery.Desc = "PNs && locations";
            this.m_SqlListDelivery.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_SqlListDelivery.Location = new Point(69, 346);
            this.m_SqlListDelivery.Margin = new Padding(2, 4, 2, 4);
            this.m_SqlListDelivery.Name = "m_SqlListDelivery";
            this.m_SqlListDelivery.Params = null;
            this.m_SqlListDelivery.RowSelection = true;
            this.m_SqlListDelivery.Size = new Size(1059, 239);
            this.m_SqlListDelivery.TabIndex = 14;
            // 
            // m_SqlListMfr
            // 
            this.m_SqlListMfr.ActionOnList = actionSQlListMfr;
            this.m_SqlListMfr.ConnectedDataBase = null;
            this.m_SqlListMfr.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_SqlListMfr.Location = new Point(78, 87);
            this.m_SqlListMfr.Margin = new Padding(2, 4, 2, 4);
            this.m_SqlListMfr.Name = "m_SqlListMfr";
            this.m_SqlListMfr.Params = null;
            this.m_SqlListMfr.RowSelection = true;
            this.m_SqlListMfr.Size = new Size(1144, 102);
            this.m_SqlListMfr.TabIndex = 5;
            // 
            // m_CheckBoxOnOrder
            // 
            this.m_CheckBoxOnOrder.AutoSize = true;
            this.m_CheckBoxOnOrder.Location = new Point(679, 298);
            this.m_CheckBoxOnOrder.Name = "m_CheckBoxOnOrder";
            this.m_CheckBoxOnOrder.Size = new Size(69, 17);
            this.m_CheckBoxOnOrder.TabIndex = 17;
            this.m_CheckBoxOnOrder.Text = "On Order";
            this.m_CheckBoxOnOrder.ThreeState = true;
            this.m_CheckBoxOnOrder.UseVisualStyleBackColor = true;
            // 
            // m_lbPCBAforDN
            // 
            this.m_lbPCBAforDN.AutoSize = true;
            this.m_lbPCBAforDN.Location = new Point(969, 319);
            this.m_lbPCBAforDN.Name = "m_lbPCBAforDN";
            this.m_lbPCBAforDN.Size = new Size(75, 13);
            this.m_lbPCBAforDN.TabIndex = 18;
            this.m_lbPCBAforDN.Text = "PCBA for DN :";
            this.m_lbPCBAforDN.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_txtPCBAforDN
            // 
            this.m_txtPCBAforDN.Location = new Point(1052, 319);
            this.m_txtPCBAforDN.Name = "m_txtPCBAforDN";
            this.m_txtPCBAforDN.Size = new Size(76, 20);
            this.m_txtPCBAforDN.TabIndex = 19;
            // 
            // ManufacturingOrder
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(1222, 742);
            this.Controls.Add(this.m_txtPCBAforDN);
            this.Controls.Add(this.m_lbPCBAforDN);
            this.Controls.Add(this.m_CheckBoxOnOrder);
            this.Controls.Add(this.m_CBDNPotReturn);
            this.Controls.Add(this.m_lbDescDNPotRet);
            this.Controls.Add(this.m_PanelBottom);
            this.Controls.Add(this.m_PanelBtnRight);
            this.Controls.Add(this.m_PanelBtnArea);
            this.Controls.Add(this.m_lbFilter);
            this.Controls.Add(this.m_lbCriteria);
            this.Controls.Add(this.m_TBCriteria);
            this.Controls.Add(this.m_CBFilter);
            this.Controls.Add(this.m_lbQtyFilter);
            this.Controls.Add(this.m_CBQtyFilter);
            this.Controls.Add(this.m_SqlListDelivery);
            this.Controls.Add(this.m_lbTitleSqlListMfr);
            this.Controls.Add(this.m_SqlListMfr);
            this.Controls.Add(this.m_lbTitlePCBA);
            this.Controls.Add(this.m_lbTitle);
            this.Name = "ManufacturingOrder";
            this.Text = "ManufacturingOrder";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
