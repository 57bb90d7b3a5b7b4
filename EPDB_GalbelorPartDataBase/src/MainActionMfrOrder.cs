/*
 * Drives the manufacturing-order screen of MainForm. It builds the button parameter lists and
 * double-click actions for that screen and runs the database work behind them: it creates,
 * modifies and deletes MFGorder rows, adds, deletes, sends and resets BL rows, and deletes or
 * inserts BOMorder rows. It also opens the PN check and return dialogs. Most actions follow the
 * same path: check through RequestSimplifier that the selected keys exist, ask for confirmation
 * with a MessageBox, send a write request through DVPELEC, then call ActionRefreshMFGOrder to
 * update the open views. Every button lambda reads the current selection from
 * FormManufacturingOrder when it is clicked, not when the list is built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EPDB_GalbelorPartDataBase.Properties;
using GUI;
using Tools;
using Tools.CustomMessage;
using static Tools.ManageDataBase;

namespace EPDB_GalbelorPartDataBase
{
    public class MainActionMfrOrder
    {
        #region ATTRIBUTS
        /// <summary>
        /// The only state the class holds. Every action goes through it to reach the DVPELEC
        /// connection, RequestSimplifier, Params and child forms, so it must be set before any
        /// button is clicked.
        /// </summary>
        private MainForm m_Main;

        /// <summary>
        /// These index properties are assigned inside the button initializers of
        /// InitListMfrOrderBtnAreaRight and InitListMfrOrderBtnAreaBottom. Until those methods have
        /// run they all read 0, and they hold the same m_iIndex value given to the matching button.
        /// </summary>
        public int IndexButtonModificationSendDN { get; private set; }
        public int IndexButtonGetPNClearFilter { get; private set; }
        public int IndexButtonDeletePreparedPN { get; private set; }
        public int IndexButtonCheckPreparedPN { get; private set; }
        public int IndexButtonSetResetMFRSupply { get; private set; }
        public int IndexButtonReturnPN { get; private set; }
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Only stores the form reference and does no validation. A null form surfaces at the first
        /// action that dereferences m_Main.
        /// </summary>
        public MainActionMfrOrder(MainForm x_Main)
        {
            m_Main = x_Main;
        }
        #endregion

        #region METHODS
        // MFGorder
        private void AddMfgOrder( string x_strPCB )
        {
            // The add form opens only when the PCB key is found in PCBAssembly. Otherwise the user
            // gets a message, and m_Main.FormAdd is left as it was.
            if( m_Main.RequestSimplifier.FieldValueExists( "PCBAssembly", "PCB", x_strPCB ) )
            {
                // Configures the fields of the add form. The offer link path comes from PathPCBA,
                // falling back to DefaultProjectPath when that returns null or empty. Date gets a
                // calendar, and the PCBA field of MFGorder is preset to the chosen PCB.
                Action<AddInDataBase> l_actAdd = ( x_a ) =>
                {
                    string strPathOfferLink = m_Main.RequestSimplifier.PathPCBA( x_strPCB );
                    if( string.IsNullOrEmpty( strPathOfferLink ) )
                        strPathOfferLink = m_Main.Params.Applications.DefaultProjectPath;
                    x_a.AddPath( "Offer link", false, strPathOfferLink, false, false );
                    x_a.AddCalendar( "Date" );
                    x_a.SetValue( "MFGorder", "PCBA", x_strPCB );
                };

                // Replaces m_Main.FormAdd with a new form. ModifyMfgOrder depends on this
                // assignment, because it reconfigures FormAdd right after calling this method.
                m_Main.FormAdd = new AddInDataBase( m_Main.DVPELEC, m_Main.Params.InsertFilterMFGOrder, l_actAdd );
                
                // Hook that validates the entry before it is accepted. CheckBoardQty returns false
                // and shows a message when Boards Qty is not an integer.
                m_Main.FormAdd.OnAdditionalCondition = CheckBoardQty;

                // After the form closes, all three views are refreshed, so a new or edited order
                // appears in the lists.
                m_Main.FormAdd.OnAfterClosing += () =>
                {
                    ActionRefreshMFGOrder();
                };
            }
            else
                MessageBox.Show( "PCBA not found, please select a PCB in the list", "Add MFGorder", MessageBoxButtons.OK, MessageBoxIcon.Hand );
        }

        /// <summary>
        /// Check the add of MFGOrder before to insert in the db, the board quantity for the order must be an integer value
        /// </summary>
        /// <returns></returns>
        private bool CheckBoardQty()
        {
            // Whether the text converts is the only test, and a bare catch treats any exception as
            // a bad value. For example, "12" passes and "12.5" or "abc" fail. A value beyond the
            // int range also fails, through an overflow exception. "0" and "-3" pass, because the
            // sign and size are not checked.
            bool badVal = false;

            try
            {
                Convert.ToInt32( m_Main.FormAdd.GetValue( "MFGorder", "Boards Qty" ) );
            }
            catch
            {
                badVal = true;
                MessageBox.Show( "Boards quantity must be an integer value", "MFGorder", MessageBoxButtons.OK, MessageBoxIcon.Hand );
            }

            // Returns true when the conversion succeeded, which lets the add form go ahead.
            return !badVal;
        }

        /// <summary>
        /// Refresh Current MFG Order and/or BOM order lists 
        /// </summary>
        /// <param name="x_BOMorderOnly">BOMorder and/or general MFG order in function of the parameter</param>
        private void ActionRefreshMFGOrder(bool x_BOMorderOnly = false)
        {
            // Update PN stock view in group box
            m_Main.FormViewStockPN?.RefreshAll();

            // Refresh the stock in group box PCBA
            m_Main.FormPCBAStockDetails?.UpdateParams();

            // Refresh the table layout with the PN details
            m_Main.FormManufacturingOrder?.RefreshMfrList( x_BOMorderOnly, false );
        }

        /// <summary>
        /// Deleting an order is blocked while BL rows still reference it. The user must delete
        /// those DNs first.
        /// </summary>
        private void DeleteMfgOrder(string x_strMFGOrderID)
        {
            // Counts the BL rows whose MFG Order matches. The query runs before the order's own
            // existence check, so it runs even for an unknown order.
            int rows = m_Main.DVPELEC.SendRequest(MySQLRequestCreator.SelectInTable("BL", new string[] { "MFG Order" }, MySQLRequestCreator.CreateCondition("BL", "MFG Order", x_strMFGOrderID)), Access.Read).Rows.Count;

            if (m_Main.RequestSimplifier.FieldValueExists("MFGorder", "MFG Order", x_strMFGOrderID))
            {
                // With rows = 2 the message reads "There are 2 BL(s)…", and with rows = 1 it reads
                // "There is 1…". Deletion only runs when no BL row references the order and the
                // user confirms.
                if (rows > 0)
                    MessageBox.Show(string.Format("There {0} {1} BL(s) attached to the order {2}\nPlease delete the DN first!", rows > 1 ? "are" : "is", rows, x_strMFGOrderID), "Delete order", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else if (MessageBox.Show(string.Format("Do you want to delete the order {0} ?", x_strMFGOrderID), "Delete order", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    // The row is found by the condition string "MFG Order=" followed by the ID.
                    // The views are refreshed right after the write.
                    m_Main.DVPELEC.SendRequest(MySQLRequestCreator.DeleteTableRowFromFieldValue("MFGorder", "MFG Order=" + x_strMFGOrderID), Access.Write);
                    ActionRefreshMFGOrder();
                }
            }
            else
                MessageBox.Show("Manufacturing order does not exist, please select another or create a new one in the Mfg Order list", "Delete MFG Order", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Builds the add form for the PCB and then switches it into modify mode for an existing
        /// order.
        /// </summary>
        private void ModifyMfgOrder(string x_strPCB, string x_strMFGOrderID)
        {
            // Both keys are checked here first. This guarantees that AddMfgOrder passes its own
            // PCB check and assigns a new FormAdd, which the next two lines depend on.
            if (m_Main.RequestSimplifier.FieldValueExists("PCBAssembly", "PCB", x_strPCB) && m_Main.RequestSimplifier.FieldValueExists("MFGorder", "MFG order", x_strMFGOrderID))
            {
                // The order of these three calls matters. The form must exist before ChangeMode
                // loads the order ID into it, and before LockModify is set on it.
                AddMfgOrder(x_strPCB);
                m_Main.FormAdd.ChangeMode(x_strMFGOrderID);
                m_Main.FormAdd.LockModify = true;
            }
            else
                MessageBox.Show("Manufacturing order or PCBA does not exist, please select another or create a new one in the Mfg Order list", "Modify MFG order", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Returns true only when the update was sent. The caller uses that result to decide
        /// whether to refresh.
        /// </summary>
        private bool ResetDeliveryNote(string x_strSelectedDN)
        {
            bool isReset = false;
            if (m_Main.RequestSimplifier.FieldValueExists("BL", "DN N°", x_strSelectedDN))
            {
                // The reset is refused if any PN of this DN has already been returned. For
                // example, 3 returned rows give the message "There are 3 PN(s)…" and nothing
                // changes.
                DataTable PNReturned = m_Main.DVPELEC.SendRequest(m_Main.RequestSimplifier.GetPNReturned(x_strSelectedDN), Access.Read);

                if (PNReturned.Rows.Count > 0)
                    MessageBox.Show($"There are {PNReturned.Rows.Count} PN(s) that have been already returned.\nImpossible to change the DN status", "Error reset DN", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                else if (MessageBox.Show($"Are you sure you want to set back the DN N°{x_strSelectedDN} to 'not sent' status ?", "Reset DN", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // Puts the DN back to its unsent state by setting Sent to 0 and clearing
                    // Emission Date.
                    m_Main.DVPELEC.SendRequest(MySQLRequestCreator.UpdateTable("BL", new string[] { "Sent=0", "Emission Date=NULL" }, MySQLRequestCreator.CreateCondition("BL", "DN N°", x_strSelectedDN)), Access.Write);
                    isReset = true;
                }
            }
            else
                MessageBox.Show("Delivery note does not exist, please select another or create a new one in the DN list", "Reset DN", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return isReset;
        }

        /// <summary>
        /// Adds one BL row to an existing order after confirmation. It refreshes the views itself
        /// and returns whether the row was inserted.
        /// </summary>
        private bool AddDN(string x_strMFGorder)
        {
            bool isAdded = false;

            if (m_Main.RequestSimplifier.FieldValueExists("MFGorder", "MFG Order", x_strMFGorder))
            {
                if (MessageBox.Show($"Do you want to add a new delivery note to the Order {x_strMFGorder} ?", "New DN", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // The new row gets DN N° as NULL, no emission date, and Sent = 0.
                    m_Main.DVPELEC.SendRequest(MySQLRequestCreator.InsertInTable("BL", new string[] { "DN N°=NULL", "MFG Order=" + x_strMFGorder, "Emission Date=NULL", "Sent=0" }), Access.Write);
                    ActionRefreshMFGOrder();
                    isAdded = true;
                }
            }
            else
                MessageBox.Show("Manufacturing order does not exist, please select another or create a new one in the Mfg Order list", "Add DN", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return isAdded;
        }

        /// <summary>
        /// Deletes a DN with its BOMorder rows after a confirmation. The wording of the
        /// confirmation depends on whether the DN was already sent.
        /// </summary>
        private bool DeleteDN(string x_strDN)
        {
            bool isDeleted = false;
            int PNinPrep = 0;

            if (m_Main.RequestSimplifier.FieldValueExists("BL", "DN N°", x_strDN))
            {
                // The count is used only in the confirmation text for an unsent DN. For example, 1
                // gives "its 1 PN" and 4 gives "its 4 PNs".
                PNinPrep = m_Main.RequestSimplifier.CountPNInPrep(x_strDN);

                // A DN whose sent state is 1 gets the stronger warning. That warning says that
                // prepared, potential-return and returned PNs will all be removed.
                if (m_Main.RequestSimplifier.IsDNSent(x_strDN) == 1)
                {
                    if (MessageBox.Show($"The DN {x_strDN} has already been sent, do you still want to delete it.\n" +
                        $"All prep./pot. return/returned PNs will be deleted and the stock might need to be updated manually", "Delete DN", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                        isDeleted = true;
                }
                else if (MessageBox.Show($"Do you want to delete the DN {x_strDN} and its {PNinPrep} PN{(PNinPrep > 1 ? "s" : "")} associated.\n" +
                        $"All prep.PNs will be deleted and the stock might need to be updated manually", "Delete DN", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    isDeleted = true;

                if (isDeleted)
                {
                    // The BOMorder rows that reference the DN are deleted before the BL row
                    // itself. This way no preparation row is left pointing to a removed DN.
                    m_Main.DVPELEC.SendRequest(MySQLRequestCreator.DeleteTableRowFromFieldValue("BOMorder", "DN N°=" + x_strDN), Access.Write);
                    m_Main.DVPELEC.SendRequest(MySQLRequestCreator.DeleteTableRowFromFieldValue("BL", "DN N°=" + x_strDN), Access.Write);
                    ActionRefreshMFGOrder();
                }
            }
            else
                MessageBox.Show("Delivery note does not exist, please select another or create a new one in the DN list", "Reset DN", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return isDeleted;
        }

        /// <summary>
        /// Deletes one BOMorder row. The confirmation chosen depends on how the row was supplied,
        /// and only the BOM list is refreshed afterwards.
        /// </summary>
        private bool DeleteBOMorderID(string x_strBOMorderID)
        {
            bool isDeleted = false;
            // The delivered quantity and PN are read before the existence check. They feed the
            // confirmation texts below.
            int delivQty = Utils.StringToInt(m_Main.RequestSimplifier.BOMorderData(x_strBOMorderID, "Delivered Qty"));
            string strPN = m_Main.RequestSimplifier.BOMorderData(x_strBOMorderID, "PN");

            if (m_Main.RequestSimplifier.FieldValueExists("BOMorder", "N°", x_strBOMorderID))
            {
                // This branch is for rows marked SuppliedMFR, such as those inserted by
                // InsertMFRSupply. The row's text value is compared with bool.TrueString.
                if (m_Main.RequestSimplifier.BOMorderData(x_strBOMorderID, "SuppliedMFR") == bool.TrueString)
                {
                    if (MessageBox.Show($"Are you sure you want to delete the PN{strPN} supplied by MFR with a quantity = {delivQty}", "Delete BOMorder", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        isDeleted = true;
                }
                else if (delivQty > 0)
                {
                    string strMsg = $"Are you sure you want to delete the preparation associated to the PN {strPN} ?\n";
                    strMsg += $"WARNING : if you press OK : check/update manually the stock due to {delivQty} PN(s) in preparation.\n";
                    strMsg += $"SUGGESTED : If you want to return the PN(s) automatically, press Cancel and use 'Check Prepared PN' button with Back in stock mode";

                    if (MessageBox.Show(strMsg, "Delete BOMorder", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK) isDeleted = true;
                }
                else if (MessageBox.Show($"Are you sure you want to delete the preparation associated to the PN {strPN} ?", "Delete BOMorder", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) isDeleted = true;
            }
            else
            {
                MessageBox.Show("Manufacturing order BOM reference not found, please select another one the PN list", "Reset DN", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Returns false early, so the delete step below is not reached for an unknown row.
                return isDeleted;
            }

            if (isDeleted)
            {
                m_Main.DVPELEC.SendRequest(MySQLRequestCreator.DeleteTableRowFromFieldValue("BOMorder", "N°=" + x_strBOMorderID), Access.Write);
                ActionRefreshMFGOrder(true);
            }
            return isDeleted;
        }

        /// <summary>
        /// Records that the manufacturer supplies part of a PN. It inserts a BOMorder row with
        /// SuppliedMFR = 1 and returns true only when the insert was sent.
        /// </summary>
        private bool InsertMFRSupply(string x_strPartNumber, string x_strDN, int x_iSuppliedQty, string x_strMFGOrder)
        {
            bool isInserted = false;

            if (checkPN_MFG_DN(x_strPartNumber, x_strDN, x_strMFGOrder))
            {
                // A sent state of -1 is treated as "no DN selected", and no insert happens.
                int iSentDN = m_Main.RequestSimplifier.IsDNSent(x_strDN);

                if (iSentDN == -1)
                    MessageBox.Show("You must select or create a DN first to set the PN to be supplied", "Set MFR supply", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else if (x_iSuppliedQty <= 0)
                    MessageBox.Show("The quantity must be greater than 0", "Set MFR supply", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                else
                {
                    // The unitary quantity is looked up for this PN within the PCBA of the order.
                    // The supplied quantity, for example 50, goes into Delivered Qty. Returned
                    // starts at 0.
                    m_Main.DVPELEC.SendRequest(MySQLRequestCreator.InsertInTable("BOMorder", new string[] { $"PN={x_strPartNumber}", "N°=NULL", $"DN N°={x_strDN}",
                        $"Unitary Qty={m_Main.RequestSimplifier.GetUnitaryQty(x_strPartNumber, m_Main.RequestSimplifier.GetMFGData(x_strMFGOrder, "PCBA"))}",
                        $"Delivered Qty={x_iSuppliedQty}", "Returned=0", "SuppliedMFR=1" }), Access.Write);
                    ActionRefreshMFGOrder(true);
                    isInserted = true;
                }
            }
            return isInserted;
        }

        /// <summary>
        /// After the PN, order and DN are validated, this opens the PNCheckBox dialog with the
        /// required quantity and the current BOMorder ID. The dialog is stored in
        /// m_Main.FormPNCheckBox.
        /// </summary>
        public void CheckPrepPN( string x_strPartNumber, int x_iRequiredQty, string x_strMFGOrder, string x_strDN, int x_iBOMorderID, CheckState x_onOrderState )
        {
            if( checkPN_MFG_DN( x_strPartNumber, x_strDN, x_strMFGOrder ) )
            {
                m_Main.FormPNCheckBox = new PNCheckBox( m_Main.DVPELEC, x_strPartNumber, x_strMFGOrder, x_strDN, m_Main.Params.SqlListStockPNCheckBox, x_iRequiredQty, m_Main.m_ActPNCheckBox.InitBtnPNCheckBoxTextBox(), m_Main.m_ActPNCheckBox.InitBtnPNCheckBoxRight(), x_iBOMorderID, x_onOrderState );
            }
        }

        /// <summary>
        /// Return the PNs that have been delivered for a potential return from the manufacturer
        /// </summary>
        /// <param name="x_strPartNumber">Part number</param>
        /// <param name="x_strPCB">PCB that contains the PN</param>
        /// <param name="x_iPotReturn">Number of potential return = Delivered - (Unitary * MFG order board qty (order && PCBA dependant)</param>
        /// <param name="x_strDN">DN N°</param>
        /// <param name="x_strMFGOrder">Current MFG Order</param>
        public void ReturnPNs(string x_strPartNumber, string x_strPCB, int x_iPotReturn, string x_strDN, string x_strMFGOrder, SmartSqlList x_SqlListOpener)
        {
            bool pcbaExists = m_Main.RequestSimplifier.FieldValueExists("PCBAssembly", "PCB", x_strPCB);
            // The non-short-circuit & runs both checks on purpose, because pcbaExists is already
            // computed. If checkPN_MFG_DN fails it shows its own message; the "PCBA does not
            // exist" message below is shown only for a missing PCBA.
            if (checkPN_MFG_DN(x_strPartNumber, x_strDN, x_strMFGOrder) & pcbaExists)
            {
                // Opens the return dialog, using button layouts from m_ActPNReturnBox that are
                // tied to the list that opened it. The dialog is stored in m_Main.FormPNReturnBox.
                m_Main.FormPNReturnBox = new PNreturnBox(m_Main.DVPELEC, m_Main.Params.SqlListStockPNCheckBox, x_strPartNumber, x_strPCB, x_iPotReturn, x_strDN, x_strMFGOrder, m_Main.m_ActPNReturnBox.InitBtnPNReturnBoxTextBox(x_SqlListOpener), m_Main.m_ActPNReturnBox.InitBtnPNReturnBoxBottom(), m_Main.m_ActPNReturnBox.InitBtnPNReturnBoxGroupBox(x_SqlListOpener));
                // Gives the dialog the two ReAffectDN callbacks of FormManufacturingOrder.
                m_Main.FormPNReturnBox.ReAffectDN(m_Main.FormManufacturingOrder.ReAffectDN, m_Main.FormManufacturingOrder.ReAffectDNPCBA);
            }
            else if (!pcbaExists)
                MessageBox.Show("PCBA does not exist", "CheckPrepPN", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Check if the PN, MFG Order and the DN exist in their respective DB table
        /// </summary>
        /// <param name="x_strPartNumber">The Part number</param>
        /// <param name="x_strDN">The delivery note</param>
        /// <param name="x_strMFGOrder">The manufacturing order</param>
        /// <returns></returns>
        private bool checkPN_MFG_DN(string x_strPartNumber, string x_strDN, string x_strMFGOrder)
        {
            // All three lookups always run, but only the first missing item is reported, in the
            // order PN, MFG Order, then DN. For example, if the PN and the DN are both missing,
            // only the PN message is shown.
            bool exactCondition = false;
            bool partNumberExists = m_Main.RequestSimplifier.PNExist(x_strPartNumber);
            bool MFGOrderExists = m_Main.RequestSimplifier.FieldValueExists("MFGorder", "MFG Order", x_strMFGOrder);
            bool DNexists = m_Main.RequestSimplifier.FieldValueExists("BL", "DN N°", x_strDN);

            if (!partNumberExists)
                MessageBox.Show("PN does not exist, please select another one in the PN list", "CheckPrepPN", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            else if (!MFGOrderExists)
                MessageBox.Show("Manufacturing order does not exist, please select another or create a new one in the Mfg Order list", "CheckPrepPN", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            else if (!DNexists)
                MessageBox.Show("Delivery note does not exist, please select another or create a new one in the DN list", "CheckPrepPN", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            else
                exactCondition = true;
            return exactCondition;
        }

        /// <summary>
        /// Initialize all the button of the group button left (bottom) for MFG order form
        /// </summary>
        /// <returns>The list of all the buttons</returns>
        public List<STParamsButton> InitListMfrOrderBtnArea()
        {
            // These are the left order buttons, indexes 0 to 3. Each lambda reads PCBASelected or
            // SelectedMFGOrder at click time.
            List<STParamsButton> listParam = new List<STParamsButton>();


            listParam.Add(new STParamsButton()
            {
                m_ActButton = new Action(() => { AddMfgOrder(m_Main.FormManufacturingOrder.PCBASelected); }),
                m_bEnable = true,
                m_iIndex = 0,
                m_strBtnText = "New Order",
                m_strToolTipText = "Add a new order to the PCBA",
                m_icon = Resources.Add
            });

            listParam.Add(new STParamsButton()
            {
                m_ActButton = new Action(() => { ModifyMfgOrder(m_Main.FormManufacturingOrder.PCBASelected, m_Main.FormManufacturingOrder.SelectedMFGOrder); }),
                m_bEnable = true,
                m_iIndex = 1,
                m_strBtnText = "Modify Order",
                m_strToolTipText = "Modify the selected order",
                m_icon = Resources.EditDoc
            });

            listParam.Add(new STParamsButton()
            {
                m_ActButton = new Action(() => { DeleteMfgOrder(m_Main.FormManufacturingOrder.SelectedMFGOrder); }),
                m_bEnable = true,
                m_iIndex = 2,
                m_strBtnText = "Delete Order",
                m_strToolTipText = "Delete the selected order",
                m_icon = Resources.Remove
            });

            // Opens the Offer link stored with the selected order. AddMfgOrder fills that value
            // from PathPCBA or from the default project path.
            listParam.Add(new STParamsButton()
            {
                m_ActButton = new Action(() => { Utils.OpenFile(m_Main.RequestSimplifier.GetMFGData(m_Main.FormManufacturingOrder.SelectedMFGOrder, "Offer link")); }),
                m_bEnable = true,
                m_iIndex = 3,
                m_strBtnText = "View Offer",
                m_strToolTipText = "View the associated offer",
                m_icon = Resources.ViewDoc
            });

            return listParam;
        }

        /// <summary>
        /// Initialize all the buttons of the group button right (bottom) for MFG order form
        /// </summary>
        /// <returns>The list of all the buttons</returns>
        public List<STParamsButton> InitListMfrOrderBtnAreaRight()
        {
            List<STParamsButton> listParam = new List<STParamsButton>();

            // This one button toggles the DN state. An unsent DN is sent through StockManagement
            // using the ExportDeliveryNote parameters, and a sent DN is reset through
            // ResetDeliveryNote. The views refresh only when that step returns true. When no DN is
            // selected, nothing happens.
            listParam.Add(new STParamsButton()
            {
                m_ActButton = new Action(() =>
                {
                    if (m_Main.FormManufacturingOrder.SelectedDN != null)
                    {
                        if (!m_Main.FormManufacturingOrder.IsDNSent)
                        {
                            if (m_Main.StockManagement.SentDeliveryNote(m_Main.FormManufacturingOrder.SelectedDN, m_Main.Params.ExportDeliveryNote))
                                ActionRefreshMFGOrder();
                        }
                        else if (ResetDeliveryNote(m_Main.FormManufacturingOrder.SelectedDN))
                            ActionRefreshMFGOrder();
                    }
                }),
                m_bEnable = true,
                m_iIndex = IndexButtonModificationSendDN = 0,
                m_strBtnText = "Send Delivery Note",
                m_strToolTipText = "Send/Modify the delivery note",
                m_icon = Resources.DNsend
            });

            // The bool returned by AddDN is ignored here, because AddDN already refreshes the
            // views on success.
            listParam.Add(new STParamsButton()
            {
                m_ActButton = new Action(() => { AddDN(m_Main.FormManufacturingOrder.SelectedMFGOrder); }),
                m_bEnable = true,
                m_iIndex = 1,
                m_strBtnText = "Add Delivery Note",
                m_strToolTipText = "Add a new delivery note to the selected order",
                m_icon = Resources.DNadd
            });

            // The bool returned by DeleteDN is ignored here, because DeleteDN refreshes the views
            // itself on success.
            listParam.Add(new STParamsButton()
            {
                m_ActButton = new Action(() => { DeleteDN(m_Main.FormManufacturingOrder.SelectedDN); }),
                m_bEnable = true,
                m_iIndex = 2,
                m_strBtnText = "Delete Delivery Note",
                m_strToolTipText = "Delete the selected delivery note",
                m_icon = Resources.DNremove
            });

            return listParam;
        }

        /// <summary>
        /// Initialize all the buttons of the group button left (top) for MFG order form
        /// </summary>
        /// <returns>List of all the buttons</returns>
        public List<STParamsButton> InitListMfrOrderBtnAreaBottom()
        {
            List<STParamsButton> listParam = new List<STParamsButton>();

            // Refresh passes true, so only the BOM order list is reloaded, not the order list.
            listParam.Add(new STParamsButton()
            {
                m_ActButton = new Action(() => { m_Main.FormManufacturingOrder.RefreshMfrList(true, false); }),
                m_bEnable = true,
                m_iIndex = 0,
                m_strBtnText = "Refresh",
                m_strToolTipText = "Refresh the current list",
                m_relWidth = -55,
                m_icon = Resources.Refresh
            });

            // Disabled, hidden placeholders take indexes 1, 3, 5, 9 and 11, so that the visible
            // buttons keep their own indexes.
            listParam.Add(new STParamsButton()
            {
                m_ActButton = new Action(() => { }),
                m_bEnable = false,
                m_iIndex = 1,
                m_strBtnText = "Hidden button",
                m_bHide = true
            });

            listParam.Add(new STParamsButton()
            {
                m_ActButton = new Action(() => { m_Main.FormManufacturingOrder.FastSearchPN(); }),
                m_bEnable = true,
                m_iIndex = IndexButtonGetPNClearFilter = 2,
                m_relWidth = -25,
                m_strBtnText = "get PN(S+DClic)",
                m_strToolTipText = "Get The PN and put it in filter criteria",
                m_icon = Resources.DragHand
            });

            listParam.Add(new STParamsButton()
            {
                m_ActButton = new Action(() => { }),
                m_bEnable = false,
                m_iIndex = 3,
                m_strBtnText = "Hidden button",
                m_bHide = true
            });

            listParam.Add(new STParamsButton()
            {
                m_ActButton = new Action(() => { m_Main.FormManufacturingOrder.ExportCurrentTable(); }),
                m_bEnable = true,
                m_iIndex = 4,
                m_relWidth = -40,
                m_strBtnText = "Print...",
                m_strToolTipText = "Print the current DN or preparation",
                m_icon = Resources.Print
            });
            listParam.Add(new STParamsButton()
            {
                m_ActButton = new Action(() => { }),
                m_bEnable = false,
                m_iIndex = 5,
                m_strBtnText = "Hidden button",
                m_bHide = true
            });

            // A BOMorderID of -1 means no prepared row is selected, and the button then does
            // nothing. After a successful delete, the BOM list is refreshed again here.
            listParam.Add(new STParamsButton()
            {
                m_ActButton = new Action(() =>
                {
                    int BOMorderID = m_Main.FormManufacturingOrder.BOMorderID;

                    if (BOMorderID != -1)
                        if (DeleteBOMorderID(BOMorderID.ToString())) ActionRefreshMFGOrder(true);
                }),
                m_bEnable = true,
                m_iIndex = IndexButtonDeletePreparedPN = 6,
                m_strBtnText = "Delete Prepared PN",
                m_strToolTipText = "Delete the selected prepared PN",
                m_icon = Resources.Delete
            });

            // The remaining quantity of the selected line is passed as the required quantity for
            // the check dialog.
            listParam.Add(new STParamsButton()
            {
                m_ActButton = new Action(() => { CheckPrepPN(m_Main.FormManufacturingOrder.PartNumberSelected, m_Main.FormManufacturingOrder.RemainQuantity, m_Main.FormManufacturingOrder.SelectedMFGOrder, m_Main.FormManufacturingOrder.SelectedDN, m_Main.FormManufacturingOrder.BOMorderID, m_Main.FormManufacturingOrder.OnOrderState); }),
                m_bEnable = true,
                m_iIndex = IndexButtonCheckPreparedPN = 7,
                m_strBtnText = "Check prepared PNs",
                m_strToolTipText = "Check the prepared PNs (qty taken from stock & stock update)",
                m_icon = Resources.Check
            });

            // The action depends on the quantity filter text, compared without regard to case.
            // Under "Supplied by MFR" the selected row is deleted. Under "Remaining" the user is
            // asked for a quantity to set as MFR supply. Under any other filter the click does
            // nothing.
            listParam.Add(new STParamsButton()
            {
                m_ActButton = new Action(() =>
                {
                    object newQty = null;
                    int BOMorderID = m_Main.FormManufacturingOrder.BOMorderID;

                    // The "Remaining" filter is allowed through without a selected row. The
                    // "Supplied by MFR" branch can then only be reached when BOMorderID is not -1.
                    if (BOMorderID != -1 || m_Main.FormManufacturingOrder.m_CBQtyFilter.Text.ToUpper() == "Remaining".ToUpper())
                    {
                        if (m_Main.FormManufacturingOrder.m_CBQtyFilter.Text.ToUpper() == "Supplied by MFR".ToUpper())
                        {
                            DeleteBOMorderID(BOMorderID.ToString());
                        }
                        else if (m_Main.FormManufacturingOrder.m_CBQtyFilter.Text.ToUpper() == "Remaining".ToUpper())
                        {
                            // The prompt offers RemainQuantity as the default value. For example,
                            // with 12 remaining, accepting inserts 12 through InsertMFRSupply. A
                            // null result means the prompt was cancelled.
                            newQty = InputMessage.Show($"Set the PN [{m_Main.FormManufacturingOrder.PartNumberSelected}] to be supplied by the\nmanufacturer for the following quantity :", $"{m_Main.FormManufacturingOrder.RemainQuantity}", "PN supplied by MFR", true);
                            if (newQty != null)
                            {
                                InsertMFRSupply(m_Main.FormManufacturingOrder.PartNumberSelected, m_Main.FormManufacturingOrder.SelectedDN, Convert.ToInt32(newQty), m_Main.FormManufacturingOrder.SelectedMFGOrder);
                            }
                        }
                    }
                }),
                m_bEnable = true,
                m_iIndex = IndexButtonSetResetMFRSupply = 8,
                m_strBtnText = "Reset MFR supply",
                m_strToolTipText = "Set/Reset the PN to manufacturer supply",
                m_icon = Resources.SetReset
            });

            listParam.Add(new STParamsButton()
            {
                m_ActButton = new Action(() => { }),
                m_bEnable = false,
                m_iIndex = 9,
                m_strBtnText = "Hidden button",
                m_bHide = true
            });

            listParam.Add(new STParamsButton()
            {
                m_ActButton = new Action(() =>
                {
                    // Switches the filter to "To return" before the return dialog opens, so the
                    // list shows the rows being returned.
                    if (m_Main.FormManufacturingOrder.m_CBQtyFilter.Text != "To return")
                        m_Main.FormManufacturingOrder.m_CBQtyFilter.Text = "To return";

                    // PotentialReturned becomes the potential-return count in the dialog, and
                    // m_SqlListDelivery is the list that opens it.
                    ReturnPNs(m_Main.FormManufacturingOrder.PartNumberSelected, m_Main.FormManufacturingOrder.PCBASelected, m_Main.FormManufacturingOrder.PotentialReturned, m_Main.FormManufacturingOrder.SelectedDN, m_Main.FormManufacturingOrder.SelectedMFGOrder, m_Main.FormManufacturingOrder.m_SqlListDelivery);
                }),
                m_bEnable = true,
                m_iIndex = IndexButtonReturnPN = 10,
                m_strBtnText = "PNs return",
                m_strToolTipText = "Check the returned PNs from manufacturer",
                m_icon = Resources.Return
            });

            listParam.Add(new STParamsButton()
            {
                m_ActButton = new Action(() => { }),
                m_bEnable = false,
                m_iIndex = 11,
                m_strBtnText = "Hidden button",
                m_bHide = true
            });

            // Does the same as a plain double-click on the delivery list, as defined in
            // InitActionSqlListDelivery.
            listParam.Add(new STParamsButton()
            {
                m_ActButton = new Action(() => { m_Main.m_ActTabPN.PNDetails(m_Main.FormManufacturingOrder.PartNumberSelected, m_Main.FormManufacturingOrder.m_SqlListDelivery); }),
                m_bEnable = true,
                m_iIndex = 12,
                m_strBtnText = "View PN/MPNs (DClic)",
                m_strToolTipText = "Show the MPNs of the selected PN",
                m_icon = Resources.ViewMPN
            });

            // Does the same as a Control double-click on the delivery list.
            listParam.Add(new STParamsButton()
            {
                m_ActButton = new Action(() => { m_Main.m_ActTabPN.ViewStockPn(m_Main.FormManufacturingOrder.PartNumberSelected, m_Main.FormManufacturingOrder.m_SqlListDelivery); }),
                m_bEnable = true,
                m_iIndex = 13,
                m_strBtnText = "Stock (C+DClic)",
                m_strToolTipText = "Show the current PN stock",
                m_icon = Resources.Stock
            });

            return listParam;
        }

        /// <summary>
        /// Initialize the Action SQL List object for Manufacturing order form
        /// </summary>
        /// <returns>An object that can perform the actions of the delivery sql list object</returns>
        public ActionSQlList InitActionSqlListDelivery()
        {
            // Maps the double-click variants to the same actions as the buttons whose labels carry
            // the matching hint. Shift goes to FastSearchPN, "S+DClic". A plain double-click goes
            // to PN details, "DClic". Control goes to the stock view, "C+DClic".
            return new ActionSQlList()
            {
                m_ActDClickShiftSqlList = () => m_Main.FormManufacturingOrder.FastSearchPN(),
                m_ActDClickSqlList = () => m_Main.m_ActTabPN.PNDetails(m_Main.FormManufacturingOrder.PartNumberSelected, m_Main.FormManufacturingOrder.m_SqlListDelivery),
                m_ActDClickControlSqlList = () => m_Main.m_ActTabPN.ViewStockPn(m_Main.FormManufacturingOrder.PartNumberSelected, m_Main.FormManufacturingOrder.m_SqlListDelivery)
            };
        }
        #endregion
    }
}
