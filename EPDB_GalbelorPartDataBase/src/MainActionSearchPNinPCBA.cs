/*
 * Supplies the button lists and mouse actions for the form that searches a part number across PCB
 * assemblies. It also provides a reusable set of Previous/Next/First/Last buttons for any
 * SmartSqlList. Buttons and double-click actions read the current selection from
 * m_Main.FormSearchPNinPCBA when triggered. They forward it to the PN tab, the PCBA tab, or
 * PCBADetails here, which opens the BOM detail form only after confirming the assembly exists. The
 * three InitActionSelectInList overloads all funnel into the last one, each filling in default
 * indexes and width.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Tools;
using GUI;

namespace EPDB_GalbelorPartDataBase
{
    public class MainActionSearchPNinPCBA
    {
        private MainForm m_Main;

        public MainActionSearchPNinPCBA (MainForm x_Main)
        {
            m_Main = x_Main;
        }

        public void PCBADetails(string x_strPCBA)
        {
            // Checks the "PCB" column of "PCBAssembly" for the value before building anything, so
            // an empty or unknown selection ends with a message instead of a new form.
            if (m_Main.RequestSimplifier.FieldValueExists ("PCBAssembly", "PCB", x_strPCBA))
            {
                // The new form is stored in m_Main.FormPCBADetails, replacing any reference held
                // there. Its SQL lists and filters come from Params, and its action lists and both
                // button areas come from m_ActPCBADetails.
                m_Main.FormPCBADetails = new PCBADetails (m_Main.DVPELEC, x_strPCBA, m_Main.Params.SqlListPCBADetails, m_Main.m_ActPCBADetails.InitActionSqlListPCBA (), m_Main.Params.FilterPCBADetails, m_Main.Params.SqlListPCBADetailsBOM, m_Main.Params.BOMTableCondensed, m_Main.m_ActPCBADetails.InitActionSqlListBOM (), m_Main.m_ActPCBADetails.InitListPCBADetailsButtonAreaTitle (), m_Main.m_ActPCBADetails.InitListPCBADetailsButtonAreaBottom());
            }
            else
            {
                MessageBox.Show("PCBA not found, please select a PCBA a list", "PCBADetails", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public List<STParamsButton> InitActionSelectInList(Action<string> x_ActionWithString, SmartSqlList x_SqlListChoice, string x_strColumnToSelect)
        {
            // Defaults to start index 0 and relative width 0, which places the four buttons at
            // indexes 0 to 3.
            return InitActionSelectInList (x_ActionWithString, x_SqlListChoice, x_strColumnToSelect, 0, 0);
        }

        public List<STParamsButton> InitActionSelectInList(Action<string> x_ActionWithString, SmartSqlList x_SqlListChoice, string x_strColumnToSelect, int x_iStartIndex, int x_relativeWidth = 0)
        {
            // Places the four buttons at consecutive indexes from x_iStartIndex. For example, a
            // start of 4 gives Previous 4, Next 5, First 6 and Last 7.
            return InitActionSelectInList (x_ActionWithString, x_SqlListChoice, x_strColumnToSelect, x_iStartIndex, 1 + x_iStartIndex, 2 + x_iStartIndex, 3 + x_iStartIndex, x_relativeWidth);
        }

        public List<STParamsButton> InitActionSelectInList(Action<string> x_ActionWithString, SmartSqlList x_SqlListChoice, string x_strColumnToSelect, int x_iIndexPrevious, int x_iIndexNext, int x_iIndexFirst, int x_iIndexLast, int x_relativeWidth = 0)
        {
            List<STParamsButton> l_list = new List<STParamsButton>();

            // Navigation is enabled only when the list exists and has at least two rows, since a
            // one-row list has nowhere to move. If a button is still invoked with a null list, the
            // ?. calls below pass null to x_ActionWithString.
            bool l_isValid = (null != x_SqlListChoice) && (x_SqlListChoice.TotalRow > 1);
            l_list.Add (new STParamsButton
            {
                m_ActButton = () =>
                {
                    x_ActionWithString.Invoke (x_SqlListChoice?.GetPreviousData (x_strColumnToSelect));
                },
                m_bEnable = l_isValid,
                m_iIndex = x_iIndexPrevious,
                m_strBtnText = "Previous",
                m_strToolTipText = "Go to the previous row of the list",
                m_relWidth = x_relativeWidth,
                m_icon = Properties.Resources.Previous
            });

            l_list.Add (new STParamsButton
            {
                m_ActButton = () =>
                {
                    x_ActionWithString.Invoke (x_SqlListChoice?.GetNextData (x_strColumnToSelect));
                },
                m_bEnable = l_isValid,
                m_iIndex = x_iIndexNext,
                m_strBtnText = "Next",
                m_strToolTipText = "Go to the next row of the list",
                m_relWidth = x_relativeWidth,
                m_icon = Properties.Resources.Next
            });

            l_list.Add (new STParamsButton
            {
                m_ActButton = () =>
                {
                    x_ActionWithString.Invoke (x_SqlListChoice?.GetFirstData (x_strColumnToSelect));
                },
                m_bEnable = l_isValid,
                m_iIndex = x_iIndexFirst,
                m_strBtnText = "First",
                m_strToolTipText = "Go to the first row of the list",
                m_relWidth = x_relativeWidth,
                m_icon = Properties.Resources.First
            });

            l_list.Add (new STParamsButton
            {
                m_ActButton = () =>
                {
                    x_ActionWithString.Invoke (x_SqlListChoice?.GetLastData (x_strColumnToSelect));
                },
                m_bEnable = l_isValid,
                m_iIndex = x_iIndexLast,
                m_strBtnText = "Last",
                m_strToolTipText = "Go to the last row of the list",
                m_relWidth = x_relativeWidth,
                m_icon = Properties.Resources.Last
            });
            return l_list;
        }

        /// <summary>
        /// Six entries at indexes 0 to 5. The three view buttons perform the same calls as the
        /// double-click actions in InitActionSqlListSearchPNinPCBA, which their labels name.
        /// </summary>
        public List<STParamsButton> InitListSearchInPCBABottomBtn()
        {
            List<STParamsButton> l_list = new List<STParamsButton>();
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    m_Main.FormSearchPNinPCBA.CondenseList();
                },
                m_bEnable = true,
                m_iIndex = 0,
                m_strBtnText = "Condensed list",
                m_strToolTipText = "View a PN condensed list",
                m_icon = Properties.Resources.ViewCondensed
            }
            );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    // Passes both the selected PN and the search form's own m_SmartSqlList to
                    // PNDetails. The stock view, by contrast, passes null for the list.
                    m_Main.m_ActTabPN.PNDetails(m_Main.FormSearchPNinPCBA.PartNumberSelected, m_Main.FormSearchPNinPCBA.m_SmartSqlList);
                },
                m_bEnable = true,
                m_iIndex = 1,
                m_strBtnText = "View PN/MPNs (C+DClic)",
                m_strToolTipText = "View the attached MPNs of the selected PN",
                m_icon = Properties.Resources.ViewMPN
            }
                );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    m_Main.m_ActTabPCBA.ViewPCBA(m_Main.FormSearchPNinPCBA.SelectedPCBA);
                },
                m_bEnable = true,
                m_iIndex = 2,
                m_strBtnText = "View PCBA (DClic)",
                m_strToolTipText = "View the PCBA properties",
                m_icon = Properties.Resources.ViewDoc
            }
                );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    PCBADetails(m_Main.FormSearchPNinPCBA.SelectedPCBA);
                },
                m_bEnable = true,
                m_iIndex = 3,
                m_strBtnText = "View BOM (S+DClic)",
                m_strToolTipText = "View the PCBA BOM",
                m_icon = Properties.Resources.ViewBOM
            }
                );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    // Resets the search to the PN currently selected in the main PN tab's "Part
                    // Number" column, then reruns the search with RefreshList(null).
                    m_Main.FormSearchPNinPCBA.PartNumberSelected = m_Main.MTabPN.GetSelectedValue("Part Number");
                    m_Main.FormSearchPNinPCBA.RefreshList(null);
                },
                m_bEnable = true,
                m_iIndex = 4,
                m_strBtnText = "Search back PN",
                m_strToolTipText = "Search back from the initial selected PN",
                m_icon = Properties.Resources.Find
            }
                );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                },
                m_bEnable = false,
                m_iIndex = 5,
                m_strBtnText = "Hidden button",
                m_bHide = true,
            }
                );
            return l_list;
        }

        public ActionSQlList InitActionSqlListSearchPNinPCBA()
        {
            ActionSQlList actList = new ActionSQlList();
            // Maps mouse gestures onto the same actions as the bottom buttons: the control
            // double-click opens PN details, a plain double-click views the PCBA, and the shift
            // double-click opens the BOM.
            actList.m_ActDClickControlSqlList = () =>
                {
                    m_Main.m_ActTabPN.PNDetails(m_Main.FormSearchPNinPCBA.PartNumberSelected, m_Main.FormSearchPNinPCBA.m_SmartSqlList);
                };
            actList.m_ActDClickSqlList = () =>
            {
                m_Main.m_ActTabPCBA.ViewPCBA(m_Main.FormSearchPNinPCBA.SelectedPCBA);
            };
            actList.m_ActDClickShiftSqlList = () =>
            {
                // Calls PCBADetails through m_Main.m_ActSearchPNinPCBA rather than directly on
                // this object, unlike the View BOM button, which calls it here.
                m_Main.m_ActSearchPNinPCBA.PCBADetails(m_Main.FormSearchPNinPCBA.SelectedPCBA);
            };
            return actList;
        }
    }
}
