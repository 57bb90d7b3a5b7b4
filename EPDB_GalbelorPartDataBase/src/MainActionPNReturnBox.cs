/*
 * Button actions for the PN return box, where parts from a manufacturing order are put back. There
 * are three lists. Group-box buttons save with UpdateStock(false), as a new preparation per their
 * tooltips. Bottom buttons add or edit a stock location for the current part number. Text-box
 * buttons save with UpdateStock(true) or just step through the list. Moving to another part number
 * closes the return box and runs the check box's CheckMfgOrder guard. It then sets the order's
 * quantity filter to "To return" and calls ReturnPNs with the target PN and the order's
 * selections.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using EPDB_GalbelorPartDataBase.Properties;
using GUI;
using Tools;

namespace EPDB_GalbelorPartDataBase
{
    public class MainActionPNReturnBox
    {
        private MainForm m_Main;

        public MainActionPNReturnBox(MainForm x_Main)
        {
            m_Main = x_Main;
        }

        /// <summary>
        /// x_SmartSqlList is captured by the first button and supplies the next part number when
        /// that button runs.
        /// </summary>
        public List<STParamsButton> InitBtnPNReturnBoxGroupBox(SmartSqlList x_SmartSqlList)
        {
            List<STParamsButton> l_list = new List<STParamsButton>();
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () =>
                {
                    // This button runs the guard before saving, so nothing is saved when the
                    // manufacturing order form has been closed.
                    if (m_Main.m_ActPNCheckBox.CheckMfgOrder())
                    {
                        if (m_Main.FormPNReturnBox.UpdateStock(false))
                        {
                            m_Main.FormPNReturnBox.Close();
                            // The quantity filter is set to "To return" before the order's
                            // selections are read and passed to ReturnPNs. It is assigned only
                            // when the text differs.
                            if (m_Main.FormManufacturingOrder.m_CBQtyFilter.Text != "To return")
                            {
                                m_Main.FormManufacturingOrder.m_CBQtyFilter.Text = "To return";
                            }
                            // Here the next part number comes from the list's "Part Number"
                            // column, not from the order form's NextPN. If the list is null, null
                            // is passed.
                            m_Main.m_ActMfrOrder.ReturnPNs(x_SmartSqlList?.GetNextData("Part Number"), m_Main.FormManufacturingOrder.PCBASelected, m_Main.FormManufacturingOrder.PotentialReturned, m_Main.FormManufacturingOrder.SelectedDN, m_Main.FormManufacturingOrder.SelectedMFGOrder, x_SmartSqlList);
                            m_Main.FormManufacturingOrder?.RefreshMfrList(true, false);
                        }
                    }
                },
                m_bEnable = true,
                m_iIndex = 0,
                m_strBtnText = "OK && Next",
                m_strToolTipText = "Set quantities to a new preparation && go to next PN of the list to be checked",
                m_icon = Resources.OkNext
            });
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () =>
                {
                    // Saves and closes without the guard or any navigation. The list refresh is
                    // skipped if the order form is gone.
                    if (m_Main.FormPNReturnBox.UpdateStock(false))
                    {
                        m_Main.FormPNReturnBox.Close();
                        m_Main.FormManufacturingOrder?.RefreshMfrList(true, false);
                    }
                },
                m_bEnable = true,
                m_iIndex = 1,
                m_strBtnText = "OK",
                m_strToolTipText = "Set quantities to a new preparation and close form",
                m_icon = Resources.Check
            });
            return l_list;
        }
        public List<STParamsButton> InitBtnPNReturnBoxBottom()
        {
            List<STParamsButton> l_list = new List<STParamsButton>();
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () =>
                {
                    // Uses the return box's current part number when the click happens.
                    m_Main.m_ActStockView.NewStockPN(m_Main.FormPNReturnBox.CurrentPartNumber);
                },
                m_bEnable = true,
                m_iIndex = 0,
                m_strBtnText = "New Location",
                m_strToolTipText = "Add a new location for this PN",
                m_icon = Resources.Add
            });
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () =>
                {
                    // Edits the stock entry whose ID the return box currently holds, for its
                    // current part number.
                    m_Main.m_ActStockView.EditStockPN(m_Main.FormPNReturnBox.CurrentPartNumber, m_Main.FormPNReturnBox.strStockID);
                },
                m_bEnable = true,
                m_iIndex = 1,
                m_strBtnText = "Edit Location",
                m_strToolTipText = "Edit the current location",
                m_icon = Resources.EditDoc
            });
            return l_list;
        }
        public List<STParamsButton> InitBtnPNReturnBoxTextBox(SmartSqlList x_SmartSqlList)
        {
            List<STParamsButton> l_list = new List<STParamsButton>();
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () =>
                {
                    // If the save fails, the form stays open and nothing moves.
                    if (m_Main.FormPNReturnBox.UpdateStock(true))
                        GoNextPrevious(true, true, x_SmartSqlList);

                },
                m_bEnable = true,
                m_iIndex = 0,
                m_strBtnText = "OK && Next",
                m_strToolTipText = "Set quantities && go to next PN of the list to be checked",
                m_icon = Resources.OkNext
            });
            // Steps forward without saving and without refreshing the manufacturing list.
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () => GoNextPrevious(false, true, x_SmartSqlList),
                m_bEnable = true,
                m_iIndex = 1,
                m_strBtnText = "Next",
                m_strToolTipText = "Go to next PN of the list to be checked (no quantities refreshed)",
                m_icon = Resources.Next
            });
            // Steps back without saving and without refreshing.
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () => GoNextPrevious(false, false, x_SmartSqlList),
                m_bEnable = true,
                m_iIndex = 2,
                m_strBtnText = "Previous",
                m_strToolTipText = "Go to previous PN of the list to be checked (no quantities refreshed)",
                m_icon = Resources.Previous
            });
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () =>
                {
                    // Saves with true, like the text-box OK & Next, then closes and refreshes if
                    // the order form is still open.
                    if (m_Main.FormPNReturnBox.UpdateStock(true))
                    {
                        m_Main.FormPNReturnBox.Close();
                        m_Main.FormManufacturingOrder?.RefreshMfrList(true, false);
                    }
                },
                m_bEnable = true,
                m_iIndex = 3,
                m_strBtnText = "OK",
                m_strToolTipText = "Set quantities and close form",
                m_icon = Resources.Check
            });
            // A disabled, hidden button that fills index 4, so Cancel sits at index 5 as it does
            // in the check form's right-hand list.
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () =>
                {
                },
                m_bEnable = false,
                m_iIndex = 4,
                m_strBtnText = "Hidden button",
                m_bHide = true
            });
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () =>
                {
                    m_Main.FormPNReturnBox.Close();
                },
                m_bEnable = true,
                m_iIndex = 5,
                m_strBtnText = "Cancel",
                m_strToolTipText = "Close form"
            });
            return l_list;
        }
        /// <summary>
        /// x_next picks NextPN or PreviousPN from the order form. x_refresh is true only for the
        /// save-and-next path.
        /// </summary>
        private void GoNextPrevious(bool x_refresh, bool x_next, SmartSqlList x_SmartSqlList)
        {
            // As on the check form, the manufacturing order form is checked before it is read.
            m_Main.FormPNReturnBox.Close();
            if (!m_Main.m_ActPNCheckBox.CheckMfgOrder())
                return;
            if (m_Main.FormManufacturingOrder.m_CBQtyFilter.Text != "To return") m_Main.FormManufacturingOrder.m_CBQtyFilter.Text = "To return";
            // Unlike the group-box OK & Next, the target part number comes from the order form,
            // not from x_SmartSqlList.
            string l_strPartNumber = x_next ? m_Main.FormManufacturingOrder.NextPN : m_Main.FormManufacturingOrder.PreviousPN;
            m_Main.m_ActMfrOrder.ReturnPNs(l_strPartNumber, m_Main.FormManufacturingOrder.PCBASelected, m_Main.FormManufacturingOrder.PotentialReturned, m_Main.FormManufacturingOrder.SelectedDN, m_Main.FormManufacturingOrder.SelectedMFGOrder, x_SmartSqlList);
            // The list is refreshed only after a save.
            if (x_refresh) m_Main.FormManufacturingOrder?.RefreshMfrList(true, false);
        }
    }
}
