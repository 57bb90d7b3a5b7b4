/*
 * Supplies the button and double-click actions for the PCBA stock details form. Each action is a
 * closure over the MainForm, so it reads the form's current selection when it runs, not when the
 * list is built. InitListPCBAStockDetailsButtonBottom returns six entries with indices 0 to 5 for
 * a button area. InitActionSqlListPCBA maps Shift, plain and Control double-clicks on the list to
 * the same calls used by the get-PN, view-PN and stock buttons. MfrOrderPCBA opens the
 * manufacturing order window only for a PCB found in the database.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using EPDB_GalbelorPartDataBase.Properties;
using GUI;
using Tools;

namespace EPDB_GalbelorPartDataBase
{
    public class MainActionPCBAStockDetails
    {
        private MainForm m_Main;

        /// <summary>
        /// Index of the get-PN button. It is 0 until InitListPCBAStockDetailsButtonBottom runs,
        /// which sets it to 1.
        /// </summary>
        public int IndexButtonGetPNClearFilter { get; private set; }
        public MainActionPCBAStockDetails(MainForm x_Main)
        {
            m_Main = x_Main;
        }
        /// <summary>
        /// Looks up x_strPCB in the PCB field of PCBAssembly first. An unknown value shows an error
        /// and leaves FormManufacturingOrder as it was.
        /// </summary>
        public void MfrOrderPCBA(string x_strPCB)
        {
            if (m_Main.RequestSimplifier.FieldValueExists("PCBAssembly", "PCB", x_strPCB))
            {
                // The new window replaces whatever FormManufacturingOrder held before. It receives
                // the delivery list parameters, the delivery-list double-click actions and the
                // export settings from the main form.
                m_Main.FormManufacturingOrder = new ManufacturingOrder(m_Main.DVPELEC,
                    x_strPCB,
                    m_Main.Params.SqlListMfrOrderMfr,
                    m_Main.m_ActMfrOrder.InitActionSqlListDelivery(),
                    m_Main.Params.SqlListMfrOrderDeliveryStockOnly, m_Main.Params.SqlListMfrOrderDeliverySentOnly, m_Main.Params.SqlListMfrOrderDeliveryInPrep, m_Main.Params.SqlListMfrOrderDeliverySuppliedByMfr,
                    m_Main.Params.SqlListMfrOrderDeliverySynthesis, m_Main.Params.SqlListMfrOrderDeliveryStockAll, m_Main.Params.SqlListMfrOrderDeliveryReturned,
                    m_Main.m_ActMfrOrder,
                    m_Main.Params.ExportDeliveryNoteStockOnly, m_Main.Params.ExportDeliveryNoteSentOnlyAll, m_Main.Params.ExportDeliveryNoteSentOnly, m_Main.Params.ExportDeliveryNoteInPrep, m_Main.Params.ExportDeliveryNoteSuppliedByMfr, m_Main.Params.ExportDeliveryNoteSynthesis, m_Main.Params.ExportDeliveryNoteAll, m_Main.Params.ExportDeliveryNoteReturned, m_Main.Params.ExportDeliveryNoteRemaining, m_Main.Params.ExportDeliveryNoteToReturn);
            }
            else
            {
                MessageBox.Show("PCBA not found, please select one in the list", "MfrOrder", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public List<STParamsButton> InitListPCBAStockDetailsButtonBottom()
        {
            List<STParamsButton> l_list = new List<STParamsButton>();
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () =>
                {
                    m_Main.FormPCBAStockDetails.UpdateParams();
                },
                m_bEnable = true,
                m_iIndex = 0,
                m_strBtnText = "Refresh",
                m_strToolTipText = "Refresh the current list",
                m_icon = Resources.Refresh
            });
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () =>
                {
                    m_Main.FormPCBAStockDetails.FastSearchPN();
                },
                m_bEnable = true,
                m_iIndex = IndexButtonGetPNClearFilter = 1,
                m_strBtnText = "get PN (S+DClic)",
                m_strToolTipText = "Get The PN and put it in filter criteria",
                m_icon = Resources.DragHand
            });
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () =>
                {
                    // PCBASelected is read at click time, so the order opens for whichever PCBA is
                    // selected when the button is pressed.
                    MfrOrderPCBA(m_Main.FormPCBAStockDetails.PCBASelected);
                },
                m_bEnable = true,
                m_iIndex = 2,
                m_strBtnText = "Manufacturing order...",
                m_strToolTipText = "Open the manufacturing order window",
                m_icon = Resources.Manufacturing
            });
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () =>
                {
                    m_Main.FormPCBAStockDetails.ExportCurrentTable();
                },
                m_bEnable = true,
                m_iIndex = 3,
                m_strBtnText = "Print...",
                m_strToolTipText = "Print the current view for a BOM preparation",
                m_icon = Resources.Print
            });
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () =>
                {
                    // This is the same call as the plain double-click in InitActionSqlListPCBA, so
                    // the two should change together.
                    m_Main.m_ActTabPN.PNDetails(m_Main.FormPCBAStockDetails.PartNumberSelected, m_Main.FormPCBAStockDetails.m_SqlListPCBAStock);
                },
                m_bEnable = true,
                m_iIndex = 4,
                m_strBtnText = "View PN/MPNs (DClic)",
                m_strToolTipText = "Show the MPNs of th selected PN",
                m_icon = Resources.ViewMPN
            });
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () =>
                {
                    // This is the same call as the Control double-click in InitActionSqlListPCBA.
                    m_Main.m_ActTabPN.ViewStockPn(m_Main.FormPCBAStockDetails.PartNumberSelected, m_Main.FormPCBAStockDetails.m_SqlListPCBAStock);
                },
                m_bEnable = true,
                m_iIndex = 5,
                m_strBtnText = "Stock (C+DClic)",
                m_strToolTipText = "Show the current PN stock",
                m_icon = Resources.Stock
            });
            return l_list;
        }
        public ActionSQlList InitActionSqlListPCBA()
        {
            // Shift, plain and Control double-clicks match the buttons at indices 1, 4 and 5 and
            // share their labels' shortcuts.
            return new ActionSQlList()
            {
                m_ActDClickShiftSqlList = () =>
                {
                    m_Main.FormPCBAStockDetails.FastSearchPN();
                },
                m_ActDClickSqlList = () =>
                {
                    m_Main.m_ActTabPN.PNDetails(m_Main.FormPCBAStockDetails.PartNumberSelected, m_Main.FormPCBAStockDetails.m_SqlListPCBAStock);
                },
                m_ActDClickControlSqlList = () =>
                {
                    m_Main.m_ActTabPN.ViewStockPn(m_Main.FormPCBAStockDetails.PartNumberSelected, m_Main.FormPCBAStockDetails.m_SqlListPCBAStock);
                }
            };
        }
    }
}
