/*
 * Handles the PCBA tab's four buttons and the two windows this class opens itself. Both ViewPCBA
 * and PCBAStockDetails first check that the value exists in PCBAssembly.PCB, and on failure show a
 * message instead of opening anything. The tab buttons read the selected row's "PCB" column at
 * click time. "View BOM" goes to PCBADetails on the search action object, and "Manufacturing
 * order" goes to MfrOrderPCBA on the PCBA stock details action object.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using EPDB_GalbelorPartDataBase.Properties;
using GUI;
using Tools;

namespace EPDB_GalbelorPartDataBase
{
    /// <summary>
    /// Buttons of the PCBA tab: the PCBA view and the PCBA stock details.
    /// </summary>
    public class MainActionTabPCBA
    {
        private MainForm m_Main;

        public MainActionTabPCBA(MainForm x_Main)
        {
            m_Main = x_Main;
        }

        public void ViewPCBA(string x_strPCBA)
        {
            // Also called from the PCBA details form's double-click, with that form's selected
            // PCBA.
            if (m_Main.RequestSimplifier.FieldValueExists("PCBAssembly", "PCB", x_strPCBA))
            {
                // The add form opens on the PCBA with the PCBA insert filter and replaces the
                // previous FormAdd.
                m_Main.FormAdd = new AddInDataBase(m_Main.DVPELEC, m_Main.Params.InsertFilterPCBA, null);
                m_Main.FormAdd.ChangeMode(x_strPCBA);
                // Locked, as ModifyCase does, while ViewCase leaves the case form unlocked.
                m_Main.FormAdd.LockModify = true;
                // The handler captures this local form, so it still refers to it after FormAdd
                // changes.
                AddInDataBase l_Form = m_Main.FormAdd;
                l_Form.OnAfterClosing += () =>
                {
                    // The PCBA list is reloaded only when the form actually wrote to the database.
                    if (l_Form.HasBeenSentToDB)
                        m_Main.MTabPCBA.RefreshList();
                };
            }
            else
                MessageBox.Show("PCBA not found, please select one in the list", "View PCBA", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public void PCBAStockDetails(string x_strPCBA)
        {
            // The window is stored on the main window. It receives the bottom buttons and list
            // action built by the PCBA stock details action object, and that object itself.
            if (m_Main.RequestSimplifier.FieldValueExists("PCBAssembly", "PCB", x_strPCBA))
                m_Main.FormPCBAStockDetails = new PCBAStockDetails(m_Main.DVPELEC, x_strPCBA, m_Main.Params.SqlListPCBAStockDetails, m_Main.Params.ExportPCBAStockDetails,
                    m_Main.m_ActPCBAStockDetails.InitListPCBAStockDetailsButtonBottom(), m_Main.m_ActPCBAStockDetails.InitActionSqlListPCBA(), m_Main.m_ActPCBAStockDetails);
            else
                MessageBox.Show("PCBA not found, please select one in the list", "PCBA stock details", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public List<STParamsButton> InitListButtonTabPCBA()
        {
            List<STParamsButton> l_list = new List<STParamsButton>();
            // Index 0 is also what a double-click on the tab's list runs, because MainTab binds
            // the double-click to the button with index 0.
            l_list.Add(new STParamsButton
            {
                m_ActButton = () => ViewPCBA(m_Main.MTabPCBA.GetSelectedValue("PCB")),
                m_bEnable = true,
                m_iIndex = 0,
                m_strBtnText = "View PCBA (DClic)",
                m_strToolTipText = "Show the PCBA properties",
                m_icon = Resources.ViewDoc
            });
            l_list.Add(new STParamsButton
            {
                m_ActButton = () => m_Main.m_ActSearchPNinPCBA.PCBADetails(m_Main.MTabPCBA.GetSelectedValue("PCB")),
                m_bEnable = true,
                m_iIndex = 1,
                m_strBtnText = "View BOM",
                m_strToolTipText = "Show the PCBA details and its BOM",
                m_icon = Resources.ViewBOM
            });
            l_list.Add(new STParamsButton
            {
                m_ActButton = () => PCBAStockDetails(m_Main.MTabPCBA.GetSelectedValue("PCB")),
                m_bEnable = true,
                m_iIndex = 2,
                m_strBtnText = "Stock details",
                m_strToolTipText = "Show the stock of the PCBA's PNs",
                m_icon = Resources.Stock
            });
            l_list.Add(new STParamsButton
            {
                m_ActButton = () => m_Main.m_ActPCBAStockDetails.MfrOrderPCBA(m_Main.MTabPCBA.GetSelectedValue("PCB")),
                m_bEnable = true,
                m_iIndex = 3,
                m_strBtnText = "Manufacturing order",
                m_strToolTipText = "Open the manufacturing orders of the PCBA",
                m_icon = Resources.Manufacturing
            });
            return l_list;
        }
    }
}
