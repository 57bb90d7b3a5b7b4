/*
 * Checks one PN of a DN: it shows the required quantity, the quantity already in the BOMorder row
 * being checked, and the PN's stock locations, filtered by a three-state On Order box. The
 * quantity typed in the taken box is applied by UpdateStock. A positive value takes parts from the
 * selected location into the preparation, and a negative value puts parts back into the
 * preparation's own location. InitValues, GetAll and GetBackAll only preset that quantity. GetPrep
 * switches the BOMorder row being checked and reloads the form. RefreshData rereads the
 * preparation and reselects its location, so any method reading the selection depends on it having
 * run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GUI;
using MySqlConnector;
using Tools;

namespace EPDB_GalbelorPartDataBase
{
    /// <summary>
    /// Check of a PN prepared for a DN: the quantity taken from one of the PN's stock locations
    /// goes into the preparation.
    /// </summary>
    public class PNCheckBox : FormTemplate
    {
        #region Members
        private CreateButtonArea m_BtnAreaTextBox;
        private CreateButtonArea m_BtnAreaRight;

        private ManageDataBase m_ConnectedDataBase;
        private RequestSimplifier m_RequestSimplifier;
        private string m_strPartNumber;
        private string m_strMFGOrder;
        private string m_strDN;
        /// <summary>
        /// The ceiling InitValues applies to the proposed quantity.
        /// </summary>
        private int m_iRequiredQty;
        /// <summary>
        /// The N° of the BOMorder row being checked; Preparation and UpdateStock use it, and
        /// GetPrep changes it.
        /// </summary>
        private int m_iBOMorderID;

        //Components
        private Label m_lbDescRequired;
        private Label m_lbRequired;
        private Label m_lbDescPrepared;
        private Label m_lbPrepared;
        private Label m_lbDescTaken;
        private IntTextBox m_TBTaken;
        private Panel m_PanelBtnTextBox;
        private Panel m_PanelBtnRight;
        private CheckBox m_CheckBoxOnOrder;
        private Label m_lbDescSqlList;
        private SqlList m_SqlListStock;
        #endregion

        #region Constructors & Destructors
        public PNCheckBox(ManageDataBase x_DataBase, string x_strPartNumber, string x_strMFGOrder, string x_strDN, SqlListParameters x_ParamsListStock, int x_iRequiredQty,
            List<STParamsButton> x_ParamsBtnTextBox, List<STParamsButton> x_ParamsBtnRight, int x_iBOMorderID, CheckState x_OnOrderState)
        {
            InitializeComponent();
            m_ConnectedDataBase = x_DataBase;
            m_RequestSimplifier = new RequestSimplifier(x_DataBase);
            m_strPartNumber = x_strPartNumber;
            m_strMFGOrder = x_strMFGOrder;
            m_strDN = x_strDN;
            m_iRequiredQty = x_iRequiredQty;
            m_iBOMorderID = x_iBOMorderID;
            Text = string.Format("Check PN {0} of DN {1} (MFG order {2})", x_strPartNumber, x_strDN, x_strMFGOrder);

            m_BtnAreaTextBox = new CreateButtonArea(m_PanelBtnTextBox);
            m_BtnAreaTextBox.NbBtnPerCol = 3;
            m_BtnAreaTextBox.PaddingVertical = 4;
            m_BtnAreaTextBox.WidthButton = 85;
            m_BtnAreaTextBox.CreateButton(x_ParamsBtnTextBox.Count);
            m_BtnAreaTextBox.ChangeParameter(x_ParamsBtnTextBox);
            m_PanelBtnTextBox.Size = m_BtnAreaTextBox.GetSize();

            m_BtnAreaRight = new CreateButtonArea(m_PanelBtnRight);
            m_BtnAreaRight.NbBtnPerCol = 3;
            m_BtnAreaRight.PaddingVertical = 4;
            m_BtnAreaRight.WidthButton = 110;
            m_BtnAreaRight.CreateButton(x_ParamsBtnRight.Count);
            m_BtnAreaRight.ChangeParameter(x_ParamsBtnRight);
            m_PanelBtnRight.Size = m_BtnAreaRight.GetSize();

            m_SqlListStock.ConnectedDataBase = x_DataBase;
            m_SqlListStock.Params = Utils.ChangeSqlListParameters(x_ParamsListStock, new Dictionary<string, string> { { "$CurrentPN", x_strPartNumber } }).SqlList;
            // The state is set before the handler is attached, so no refresh runs here; the load
            // at the end of the constructor is the first.
            m_CheckBoxOnOrder.CheckState = x_OnOrderState;
            m_CheckBoxOnOrder.CheckStateChanged += (x_Sender, x_Args) => RefreshData();

            m_lbRequired.Text = x_iRequiredQty.ToString();
            Show();
            // RefreshData must come before InitValues, because InitValues reads the stock of the
            // row that RefreshData selects.
            RefreshData();
            InitValues();
        }
        #endregion

        #region Accessors
        public CheckState OnOrderState
        {
            get { return m_CheckBoxOnOrder.CheckState; }
        }

        /// <summary>
        /// The preparation being checked: its delivered quantity and stock location ("" when
        /// there is none).
        /// </summary>
        private DataRow Preparation
        {
            get
            {
                // Returns null when no BOMorder row has this N°, which callers treat as nothing
                // prepared.
                DataTable l_Prep = m_ConnectedDataBase.SendRequest("SELECT `Delivered Qty`, `Stock ID` FROM `BOMorder` WHERE `N°`=@p0", new[] { new MySqlParameter("@p0", m_iBOMorderID) });
                return l_Prep.Rows.Count > 0 ? l_Prep.Rows[0] : null;
            }
        }

        private int SelectedStock
        {
            // The "Stock" column of the selected location row, converted to an integer.
            get { return Utils.StringToInt(m_SqlListStock.GetData("Stock")); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reloads the stock locations (On Order as the box says) and the prepared quantity.
        /// </summary>
        public void RefreshData()
        {
            // Indeterminate applies no On Order condition and lists every location; Checked keeps
            // rows with On Order = 1, and Unchecked keeps rows with On Order = 0.
            string l_strOnOrder = m_CheckBoxOnOrder.CheckState == CheckState.Indeterminate ? null : MySQLRequestCreator.CreateCondition("Stock", "On Order", m_CheckBoxOnOrder.CheckState == CheckState.Checked ? "1" : "0");
            m_SqlListStock.RefreshData(l_strOnOrder);
            m_SqlListStock.AdjustSize(new Size(ClientSize.Width, 150));
            DataRow l_Preparation = Preparation;
            m_lbPrepared.Text = PreparedQty(l_Preparation).ToString();
            SelectPreparationLocation(l_Preparation);
        }

        private static int PreparedQty(DataRow x_Preparation)
        {
            // No preparation counts as zero prepared.
            return x_Preparation == null ? 0 : Convert.ToInt32(x_Preparation["Delivered Qty"]);
        }

        private void SelectPreparationLocation(DataRow x_Preparation)
        {
            // When the preparation's Stock ID is not among the listed IDs, for instance because
            // the On Order filter hides it, the current selection is left as it was.
            int l_iRow = Array.IndexOf(m_SqlListStock.GetColumn("ID"), x_Preparation?["Stock ID"].ToString());
            if (l_iRow >= 0)
                m_SqlListStock.GoToRow(l_iRow, true);
        }

        /// <summary>
        /// Get just: the required quantity, at most what the selected location holds.
        /// </summary>
        public void InitValues()
        {
            // Example: with 10 required, a location holding 4 gives 4 and one holding 25 gives 10.
            // A negative stock value gives 0.
            m_TBTaken.iValue = Math.Max(0, Math.Min(m_iRequiredQty, SelectedStock));
        }

        /// <summary>
        /// Get all: all that the selected location holds.
        /// </summary>
        public void GetAll()
        {
            // Not capped by the required quantity.
            m_TBTaken.iValue = SelectedStock;
        }

        /// <summary>
        /// Back all: the whole preparation goes back to its location.
        /// </summary>
        public void GetBackAll()
        {
            // The preparation's location is selected first, so the put-back goes where the parts
            // came from; for example, 6 prepared gives -6.
            DataRow l_Preparation = Preparation;
            SelectPreparationLocation(l_Preparation);
            m_TBTaken.iValue = -PreparedQty(l_Preparation);
        }

        /// <summary>
        /// Takes the PN's first preparation on the DN (else the one after the current) as the one
        /// being checked.
        /// </summary>
        public void GetPrep(bool x_bFirst)
        {
            // Lists the N° of every BOMorder row for this PN on this DN with SuppliedMFR = 0, in
            // ascending order.
            int[] l_aiPreparations = m_ConnectedDataBase.SendRequest("SELECT `N°` FROM `BOMorder` WHERE `PN`=@p0 AND `DN N°`=@p1 AND `SuppliedMFR`=0 ORDER BY `N°`",
                new[] { new MySqlParameter("@p0", m_strPartNumber), new MySqlParameter("@p1", m_strDN) }).Rows.Cast<DataRow>().Select(x_Row => Convert.ToInt32(x_Row[0])).ToArray();
            if (l_aiPreparations.Length == 0)
            {
                MessageBox.Show(string.Format("The PN {0} has no preparation on the DN {1}", m_strPartNumber, m_strDN), "Check PN", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The next preparation wraps around. For example, with [3, 7, 9] and the current row
            // 9, index 2 + 1 gives 0, so row 3 is next. A current N° not in the list gives index
            // -1 + 1, which is the first row.
            m_iBOMorderID = x_bFirst ? l_aiPreparations[0] : l_aiPreparations[(Array.IndexOf(l_aiPreparations, m_iBOMorderID) + 1) % l_aiPreparations.Length];
            RefreshData();
        }

        /// <summary>
        /// The selected location's stock falls by the quantity taken, which goes into the
        /// preparation (a new one when there is none or when it holds parts of another location);
        /// a put-back goes to the preparation's own location. False, after a message, when the
        /// location lacks the quantity or a return exceeds the preparation.
        /// </summary>
        public bool UpdateStock()
        {
            int l_iTaken = m_TBTaken.iValue;
            DataRow l_Preparation = Preparation;
            // A put-back always targets the preparation's location, so it is reselected before its
            // ID is read.
            if (l_iTaken < 0)
                SelectPreparationLocation(l_Preparation);
            string l_strStockID = m_SqlListStock.GetData("ID");
            int l_iPrepared = PreparedQty(l_Preparation);
            // A null ID means no location row is selected.
            if (l_strStockID == null)
            {
                MessageBox.Show("Please select a stock location in the list", "Check PN", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Example: a location holding 4 rejects a take of 5.
            if (l_iTaken > SelectedStock)
            {
                MessageBox.Show(string.Format("The location holds {0} part(s) only, impossible to take {1}", SelectedStock, l_iTaken), "Check PN", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Example: 5 prepared rejects -7, because 7 exceeds 5.
            if (-l_iTaken > l_iPrepared)
            {
                MessageBox.Show(string.Format("The preparation holds {0} part(s) only, impossible to put back {1}", l_iPrepared, -l_iTaken), "Check PN", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // The new stock is the held quantity minus the quantity taken. A negative take raises
            // it; for example, 4 held and -3 taken gives 7.
            m_ConnectedDataBase.SendRequest(MySQLRequestCreator.UpdateTable("Stock", new[] { "Stock=" + (SelectedStock - l_iTaken) }, MySQLRequestCreator.CreateCondition("Stock", "ID", l_strStockID)), ManageDataBase.Access.Write);
            // The existing row is updated when it is empty, when parts are put back or taken as
            // zero, or when it already holds parts from this location. Its delivered quantity
            // becomes prepared + taken and its location the selected one. Otherwise a new row is
            // inserted. For example, 5 prepared from location 12 and 3 taken from location 14 give
            // a new row of 3 at location 14, and m_iBOMorderID stays on the existing row.
            if (l_Preparation != null && (l_iPrepared == 0 || l_iTaken <= 0 || l_Preparation["Stock ID"].ToString() == l_strStockID))
                m_ConnectedDataBase.SendRequest(MySQLRequestCreator.UpdateTable("BOMorder", new[] { "Delivered Qty=" + (l_iPrepared + l_iTaken), "Stock ID=" + l_strStockID }, MySQLRequestCreator.CreateCondition("BOMorder", "N°", m_iBOMorderID.ToString())), ManageDataBase.Access.Write);
            else
                m_ConnectedDataBase.SendRequest(MySQLRequestCreator.InsertInTable("BOMorder", new[] { "PN=" + m_strPartNumber, "N°=NULL", "DN N°=" + m_strDN,
                    "Unitary Qty=" + m_RequestSimplifier.GetUnitaryQty(m_strPartNumber, m_RequestSimplifier.GetMFGData(m_strMFGOrder, "PCBA")),
                    "Delivered Qty=" + l_iTaken, "Stock ID=" + l_strStockID, "Returned=0", "SuppliedMFR=0" }), ManageDataBase.Access.Write);
            return true;
        }

        private void InitializeComponent()
        {
            this.m_lbDescRequired = new Label();
            this.m_lbRequired = new Label();
            this.m_lbDescPrepared = new Label();
            this.m_lbPrepared = new Label();
            this.m_lbDescTaken = new Label();
            this.m_TBTaken = new IntTextBox();
            this.m_PanelBtnTextBox = new Panel();
            this.m_PanelBtnRight = new Panel();
            this.m_CheckBoxOnOrder = new CheckBox();
            this.m_lbDescSqlList = new Label();
            this.m_SqlListStock = new SqlList();
            this.SuspendLayout();
            // 
            // m_lbDescRequired
            // 
            this.m_lbDescRequired.AutoSize = true;
            this.m_lbDescRequired.Location = new Point(12, 12);
            this.m_lbDescRequired.Name = "m_lbDescRequired";
            this.m_lbDescRequired.TabIndex = 0;
            this.m_lbDescRequired.Text = "Quantity required :";
            // 
            // m_lbRequired
            // 
            this.m_lbRequired.AutoSize = true;
            this.m_lbRequired.Location = new Point(215, 12);
            this.m_lbRequired.Name = "m_lbRequired";
            this.m_lbRequired.TabIndex = 1;
            this.m_lbRequired.Text = "0";
            // 
            // m_lbDescPrepared
            // 
            this.m_lbDescPrepared.AutoSize = true;
            this.m_lbDescPrepared.Location = new Point(12, 40);
            this.m_lbDescPrepared.Name = "m_lbDescPrepared";
            this.m_lbDescPrepared.TabIndex = 2;
            this.m_lbDescPrepared.Text = "Quantity already prepared :";
            // 
            // m_lbPrepared
            // 
            this.m_lbPrepared.AutoSize = true;
            this.m_lbPrepared.Location = new Point(215, 40);
            this.m_lbPrepared.Name = "m_lbPrepared";
            this.m_lbPrepared.TabIndex = 3;
            this.m_lbPrepared.Text = "0";
            // 
            // m_lbDescTaken
            // 
            this.m_lbDescTaken.AutoSize = true;
            this.m_lbDescTaken.Location = new Point(12, 69);
            this.m_lbDescTaken.Name = "m_lbDescTaken";
            this.m_lbDescTaken.TabIndex = 4;
            this.m_lbDescTaken.Text = "Quantity taken from the location :";
            // 
            // m_TBTaken
            // 
            this.m_TBTaken.iValue = 0;
            this.m_TBTaken.Location = new Point(215, 66);
            this.m_TBTaken.Name = "m_TBTaken";
            this.m_TBTaken.Size = new Size(59, 20);
            this.m_TBTaken.TabIndex = 5;
            // 
            // m_PanelBtnTextBox
            // 
            this.m_PanelBtnTextBox.Location = new Point(280, 3);
            this.m_PanelBtnTextBox.Name = "m_PanelBtnTextBox";
            this.m_PanelBtnTextBox.TabIndex = 6;
            // 
            // m_PanelBtnRight
            // 
            this.m_PanelBtnRight.Location = new Point(400, 3);
            this.m_PanelBtnRight.Name = "m_PanelBtnRight";
            this.m_PanelBtnRight.TabIndex = 7;
            // 
            // m_CheckBoxOnOrder
            // 
            this.m_CheckBoxOnOrder.AutoSize = true;
            this.m_CheckBoxOnOrder.Location = new Point(120, 118);
            this.m_CheckBoxOnOrder.Name = "m_CheckBoxOnOrder";
            this.m_CheckBoxOnOrder.TabIndex = 9;
            this.m_CheckBoxOnOrder.Text = "On Order";
            this.m_CheckBoxOnOrder.ThreeState = true;
            // 
            // m_lbDescSqlList
            // 
            this.m_lbDescSqlList.AutoSize = true;
            this.m_lbDescSqlList.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.m_lbDescSqlList.Location = new Point(4, 120);
            this.m_lbDescSqlList.Name = "m_lbDescSqlList";
            this.m_lbDescSqlList.TabIndex = 8;
            this.m_lbDescSqlList.Text = "Stock :";
            // 
            // m_SqlListStock
            // 
            this.m_SqlListStock.Font = new Font("Microsoft Sans Serif", 6.75F);
            this.m_SqlListStock.Location = new Point(7, 140);
            this.m_SqlListStock.Name = "m_SqlListStock";
            this.m_SqlListStock.RowSelection = true;
            this.m_SqlListStock.Size = new Size(612, 100);
            this.m_SqlListStock.TabIndex = 10;
            // 
            // PNCheckBox
            // 
            this.ClientSize = new Size(800, 300);
            this.Controls.Add(this.m_lbDescRequired);
            this.Controls.Add(this.m_lbRequired);
            this.Controls.Add(this.m_lbDescPrepared);
            this.Controls.Add(this.m_lbPrepared);
            this.Controls.Add(this.m_lbDescTaken);
            this.Controls.Add(this.m_TBTaken);
            this.Controls.Add(this.m_PanelBtnTextBox);
            this.Controls.Add(this.m_PanelBtnRight);
            this.Controls.Add(this.m_CheckBoxOnOrder);
            this.Controls.Add(this.m_lbDescSqlList);
            this.Controls.Add(this.m_SqlListStock);
            this.Name = "PNCheckBox";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
