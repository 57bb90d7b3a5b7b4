/*
 * Handles the Case tab: its two buttons and the shared OpenCase routine. View and Modify differ
 * only in the button list placed in the form's panel and in the LockModify flag: view passes false
 * with the case-view buttons over the tab's list, modify passes true with the update buttons. The
 * selected case is read from the tab's "Case" column when the button is clicked.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using EPDB_GalbelorPartDataBase.Properties;
using GUI;
using Tools;

namespace EPDB_GalbelorPartDataBase
{
    /// <summary>
    /// Buttons of the Case tab: the case view and the case update form.
    /// </summary>
    public class MainActionTabCase
    {
        private MainForm m_Main;

        public MainActionTabCase(MainForm x_Main)
        {
            m_Main = x_Main;
        }

        /// <summary>
        /// The add form on the case in modify mode, with the given buttons in its panel.
        /// </summary>
        private void OpenCase(string x_strCase, List<STParamsButton> x_Buttons, bool x_bLockModify)
        {
            // The case must exist in Case.Case before any form is built; otherwise only a message
            // appears.
            if (m_Main.RequestSimplifier.FieldValueExists("Case", "Case", x_strCase))
            {
                // The new form replaces whatever FormAdd held.
                m_Main.FormAdd = new AddInDataBase(m_Main.DVPELEC, m_Main.Params.InsertFilterCase, null);
                m_Main.FormAdd.ChangeMode(x_strCase);
                m_Main.FormAdd.LockModify = x_bLockModify;
                CreateButtonArea l_BtnArea = new CreateButtonArea(m_Main.FormAdd.PanelButtonArea);
                // The buttons are created first and then given their parameters; both use the same
                // list so the counts match.
                l_BtnArea.CreateButton(x_Buttons.Count);
                l_BtnArea.ChangeParameter(x_Buttons);
                // The form only grows to fit the buttons. For example, a 500-pixel button area and
                // a 400-pixel form give 560, while a 700-pixel form stays 700.
                m_Main.FormAdd.Width = System.Math.Max(m_Main.FormAdd.Width, l_BtnArea.GetWidth() + 60);
                m_Main.FormAdd.PanelButtonArea.Width = l_BtnArea.GetWidth() + 20;
                // The closing handler captures this local copy, so it refers to this form even
                // after FormAdd is replaced or reads null.
                AddInDataBase l_Form = m_Main.FormAdd;
                l_Form.OnAfterClosing += () =>
                {
                    // Closing without sending anything leaves the tab's list as it was.
                    if (l_Form.HasBeenSentToDB)
                        m_Main.MTabCase.RefreshList();
                };
            }
            else
                MessageBox.Show("Case not found, please select one in the list", "Case", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public void ViewCase(string x_strCase)
        {
            OpenCase(x_strCase, m_Main.m_ActCaseView.InitButtonAreaCaseView(m_Main.MTabCase.SmartSqlList), false);
        }

        public void ModifyCase(string x_strCase)
        {
            OpenCase(x_strCase, m_Main.m_ActCaseView.InitButtonAreaCaseUpdate(), true);
        }

        public List<STParamsButton> InitListButtonTabCase()
        {
            List<STParamsButton> l_list = new List<STParamsButton>();
            l_list.Add(new STParamsButton
            {
                m_ActButton = () => ViewCase(m_Main.MTabCase.GetSelectedValue("Case")),
                m_bEnable = true,
                m_iIndex = 0,
                m_strBtnText = "View case (DClic)",
                m_strToolTipText = "Show the selected case",
                m_icon = Resources.ViewDoc
            });
            l_list.Add(new STParamsButton
            {
                m_ActButton = () => ModifyCase(m_Main.MTabCase.GetSelectedValue("Case")),
                m_bEnable = true,
                m_iIndex = 1,
                m_strBtnText = "Modify case",
                m_strToolTipText = "Modify the selected case",
                m_icon = Resources.EditDoc
            });
            return l_list;
        }
    }
}
