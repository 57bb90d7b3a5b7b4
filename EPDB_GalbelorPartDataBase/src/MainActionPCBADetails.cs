/*
 * Builds the list actions and button lists handed to the PCBA details form. Every lambda reads the
 * form's current selection at click time through m_Main.FormPCBADetails, not when the list is
 * built, so it follows whatever row is selected in the form registered on the main window. The
 * work itself goes to the other action objects reached through m_Main: ViewPCBA, PNDetails and
 * ViewStockPn on the tab actions, MfrOrderPCBA on the PCBA stock details actions.
 */
using System.Collections.Generic;
using EPDB_GalbelorPartDataBase.Properties;
using GUI;
using Tools;

namespace EPDB_GalbelorPartDataBase
{
    /// <summary>
    /// Actions and buttons of the PCBA details form (its row and its BOM).
    /// </summary>
    public class MainActionPCBADetails
    {
        private MainForm m_Main;

        public MainActionPCBADetails(MainForm x_Main)
        {
            // The main window is shared by every action object, and all other action objects and
            // open windows are reached through it.
            m_Main = x_Main;
        }

        /// <summary>
        /// A double-click on the PCBA's row shows its properties.
        /// </summary>
        public ActionSQlList InitActionSqlListPCBA()
        {
            // ViewPCBA checks that the PCBA exists and then opens its add form locked, or shows a
            // message.
            return new ActionSQlList
            {
                m_ActDClickSqlList = () => m_Main.m_ActTabPCBA.ViewPCBA(m_Main.FormPCBADetails.PCBASelected)
            };
        }

        /// <summary>
        /// A double-click on a BOM row shows the PN's details; with Control, its stock.
        /// </summary>
        public ActionSQlList InitActionSqlListBOM()
        {
            // The BOM list is passed as the opener, so Previous/Next in the PN windows walk the
            // BOM rows rather than a main tab.
            return new ActionSQlList
            {
                m_ActDClickSqlList = () => m_Main.m_ActTabPN.PNDetails(m_Main.FormPCBADetails.PartNumberSelected, m_Main.FormPCBADetails.m_SqlListBOM),
                m_ActDClickControlSqlList = () => m_Main.m_ActTabPN.ViewStockPn(m_Main.FormPCBADetails.PartNumberSelected, m_Main.FormPCBADetails.m_SqlListBOM)
            };
        }

        /// <summary>
        /// Previous/Next/First/Last over the PCBA tab's list, each opening that PCBA's details.
        /// </summary>
        public List<STParamsButton> InitListPCBADetailsButtonAreaTitle()
        {
            // The navigation is built over MTabPCBA's list using its "PCB" column. Each step calls
            // PCBADetails again with the value it reaches, which opens a new details form for that
            // PCBA.
            return m_Main.m_ActSearchPNinPCBA.InitActionSelectInList(x_strPCBA => m_Main.m_ActSearchPNinPCBA.PCBADetails(x_strPCBA), m_Main.MTabPCBA.SmartSqlList, "PCB");
        }

        /// <summary>
        /// Four bottom buttons with indices 0 to 3. The first two repeat the BOM double-click and
        /// Control+double-click actions, as their labels note.
        /// </summary>
        public List<STParamsButton> InitListPCBADetailsButtonAreaBottom()
        {
            List<STParamsButton> l_list = new List<STParamsButton>();
            l_list.Add(new STParamsButton
            {
                m_ActButton = () => m_Main.m_ActTabPN.PNDetails(m_Main.FormPCBADetails.PartNumberSelected, m_Main.FormPCBADetails.m_SqlListBOM),
                m_bEnable = true,
                m_iIndex = 0,
                m_strBtnText = "View PN/MPNs (DClic)",
                m_strToolTipText = "Show the MPNs of the selected PN",
                m_icon = Resources.ViewMPN
            });
            l_list.Add(new STParamsButton
            {
                m_ActButton = () => m_Main.m_ActTabPN.ViewStockPn(m_Main.FormPCBADetails.PartNumberSelected, m_Main.FormPCBADetails.m_SqlListBOM),
                m_bEnable = true,
                m_iIndex = 1,
                m_strBtnText = "Stock (C+DClic)",
                m_strToolTipText = "Show the current PN stock",
                m_icon = Resources.Stock
            });
            // Uses the PCBA of the form rather than a BOM row, so it works whatever BOM line is
            // selected.
            l_list.Add(new STParamsButton
            {
                m_ActButton = () => m_Main.m_ActTabPCBA.PCBAStockDetails(m_Main.FormPCBADetails.PCBASelected),
                m_bEnable = true,
                m_iIndex = 2,
                m_strBtnText = "Stock details",
                m_strToolTipText = "Show the stock of the PCBA's PNs",
                m_icon = Resources.Stock
            });
            l_list.Add(new STParamsButton
            {
                m_ActButton = () => m_Main.m_ActPCBAStockDetails.MfrOrderPCBA(m_Main.FormPCBADetails.PCBASelected),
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
