/*
 * Handles the PN and MPN tab buttons and three windows: PN details, PN stock view and the search
 * of a PN in the PCBAs. Each window opens only after PNExist confirms the part number, and a
 * message is shown otherwise. PNDetails and ViewStockPn carry the list that opened them. Their
 * navigation buttons call the same method again with the PN reached in that list and the same
 * opener, so Previous/Next keep walking the original list from window to window.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EPDB_GalbelorPartDataBase.Properties;
using GUI;
using Tools;

namespace EPDB_GalbelorPartDataBase
{
    /// <summary>
    /// Buttons of the PN and MPN tabs and the windows that they open: PN details, PN stock view
    /// and the search of a PN in the PCBAs.
    /// </summary>
    public class MainActionTabPN
    {
        private MainForm m_Main;

        public MainActionTabPN(MainForm x_Main)
        {
            m_Main = x_Main;
        }

        /// <summary>
        /// Opens the PN's details; Previous/Next/First/Last move through the list that opened it
        /// (null: disabled).
        /// </summary>
        public void PNDetails(string x_strPartNumber, SmartSqlList x_SqlListOpener)
        {
            // The details window is created without being stored on the main window.
            if (m_Main.RequestSimplifier.PNExist(x_strPartNumber))
                new PNDetails(m_Main.DVPELEC, x_strPartNumber, m_Main.Params.SqlListPNDetailsStock, m_Main.Params.SqlListPNDetailsMPN,
                    m_Main.m_ActSearchPNinPCBA.InitActionSelectInList(x_strPN => PNDetails(x_strPN, x_SqlListOpener), x_SqlListOpener, "Part Number"));
            else
                MessageBox.Show("PartNumber not found in the database\nPlease select a row", "PN details", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Opens the PN's stock view; its navigation follows the list that opened it.
        /// </summary>
        public void ViewStockPn(string x_strPartNumber, SmartSqlList x_SqlListOpener)
        {
            if (m_Main.RequestSimplifier.PNExist(x_strPartNumber))
            {
                // The stock view's own buttons come first.
                List<STParamsButton> l_Buttons = m_Main.m_ActStockView.InitListStockView();
                // The navigation buttons are appended with l_Buttons.Count passed in, so they
                // follow the stock view's buttons in the same panel.
                l_Buttons.AddRange(m_Main.m_ActSearchPNinPCBA.InitActionSelectInList(x_strPN => ViewStockPn(x_strPN, x_SqlListOpener), x_SqlListOpener, "Part Number", l_Buttons.Count));
                m_Main.FormViewStockPN = new PNStockView(m_Main.DVPELEC, x_strPartNumber, m_Main.Params.SqlListStockDetailsStock, l_Buttons, m_Main.m_ActStockView.InitActionList());
            }
            else
                MessageBox.Show("PartNumber not found in the database\nPlease select a row", "PN stock", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public void SearchPNinPCBA(string x_strPartNumber)
        {
            // Gets the condensed BOM table from the parameters along with the search list and
            // filter.
            if (m_Main.RequestSimplifier.PNExist(x_strPartNumber))
                m_Main.FormSearchPNinPCBA = new SearchPNinPCBA(m_Main.DVPELEC, x_strPartNumber, m_Main.Params.SqlListSearchPNinPCBA, m_Main.Params.FilterSearchPNinPCBA, m_Main.Params.BOMTableCondensed,
                    m_Main.m_ActSearchPNinPCBA.InitListSearchInPCBABottomBtn(), m_Main.m_ActSearchPNinPCBA.InitActionSqlListSearchPNinPCBA());
            else
                MessageBox.Show("PartNumber not found in the database\nPlease select a row", "Search PN in PCBA", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Three buttons. Index 0, PN details, is also the tab's double-click, and the first two
        /// use the PN tab's list as opener.
        /// </summary>
        public List<STParamsButton> InitListButtonTabPN()
        {
            List<STParamsButton> l_list = new List<STParamsButton>();
            l_list.Add(new STParamsButton
            {
                m_ActButton = () => PNDetails(m_Main.MTabPN.GetSelectedValue("Part Number"), m_Main.MTabPN.SmartSqlList),
                m_bEnable = true,
                m_iIndex = 0,
                m_strBtnText = "View PN/MPNs (DClic)",
                m_strToolTipText = "Show the MPNs of the selected PN",
                m_icon = Resources.ViewMPN
            });
            l_list.Add(new STParamsButton
            {
                m_ActButton = () => ViewStockPn(m_Main.MTabPN.GetSelectedValue("Part Number"), m_Main.MTabPN.SmartSqlList),
                m_bEnable = true,
                m_iIndex = 1,
                m_strBtnText = "Stock",
                m_strToolTipText = "Show the stock locations of the selected PN",
                m_icon = Resources.Stock
            });
            l_list.Add(new STParamsButton
            {
                m_ActButton = () => SearchPNinPCBA(m_Main.MTabPN.GetSelectedValue("Part Number")),
                m_bEnable = true,
                m_iIndex = 2,
                m_strBtnText = "Search PN in PCBA",
                m_strToolTipText = "Show the PCBAs whose BOM holds the selected PN",
                m_icon = Resources.Find
            });
            return l_list;
        }

        /// <summary>
        /// The MPN tab's rows give the "Part Number" column, so details open on the PN and
        /// navigation walks the MPN list.
        /// </summary>
        public List<STParamsButton> InitListButtonTabMPN()
        {
            List<STParamsButton> l_list = new List<STParamsButton>();
            l_list.Add(new STParamsButton
            {
                m_ActButton = () => PNDetails(m_Main.MTabMPN.GetSelectedValue("Part Number"), m_Main.MTabMPN.SmartSqlList),
                m_bEnable = true,
                m_iIndex = 0,
                m_strBtnText = "View PN/MPNs (DClic)",
                m_strToolTipText = "Show the PN of the selected MPN and its MPNs",
                m_icon = Resources.ViewMPN
            });
            return l_list;
        }
    }
}
