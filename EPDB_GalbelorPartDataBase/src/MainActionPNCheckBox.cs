/*
 * Button actions for the PN check box used while preparing a manufacturing order, plus
 * CheckMfgOrder, a guard that the return box also uses. The text-box buttons pull stock quantities
 * into the check form. The right-hand buttons save, step to the next or previous part number, or
 * close. Each stepping button reads the check form's on-order state, closes the form, and confirms
 * that the manufacturing order form still exists. Only then does it read that form's next or
 * previous PN and selections and pass them to CheckPrepPN.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using EPDB_GalbelorPartDataBase.Properties;
using GUI;
using Tools;

namespace EPDB_GalbelorPartDataBase
{
    public class MainActionPNCheckBox
    {
        private MainForm m_Main;

        public MainActionPNCheckBox(MainForm x_Main)
        {
            m_Main = x_Main;
        }

        /// <summary>
        /// Returns false when the manufacturing order form reference is null. In that case it shows
        /// an error and closes both the check form and the return form. Callers must test this
        /// before reading FormManufacturingOrder.
        /// </summary>
        public bool CheckMfgOrder()
        {
            bool res = true;
            if (m_Main.FormManufacturingOrder == null)
            {
                MessageBox.Show("The form Manufacturing order has been closed\nPlease re-open it", "CheckPN", MessageBoxButtons.OK, MessageBoxIcon.Error);
                res = false;
                m_Main.FormPNCheckBox?.Close();
                m_Main.FormPNReturnBox?.Close();
            }
            return res;
        }
        /// <summary>
        /// Three buttons, indices 0 to 2, that fill the check form's quantity fields from stock.
        /// </summary>
        public List<STParamsButton> InitBtnPNCheckBoxTextBox()
        {
            List<STParamsButton> l_list = new List<STParamsButton>();
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () =>
                {
                    m_Main.FormPNCheckBox.InitValues();
                },
                m_bEnable = true,
                m_iIndex = 0,
                m_strBtnText = "Get just",
                m_strToolTipText = "Get just the required quantity from stock"
            });
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () =>
                {
                    m_Main.FormPNCheckBox.GetAll();
                },
                m_bEnable = true,
                m_iIndex = 1,
                m_strBtnText = "Get all",
                m_strToolTipText = "Get all the stock out"
            });
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () =>
                {
                    m_Main.FormPNCheckBox.GetBackAll();
                },
                m_bEnable = true,
                m_iIndex = 2,
                m_strBtnText = "Back all",
                m_strToolTipText = "Put back all the preparation in the stock"
            });
            return l_list;
        }
        public List<STParamsButton> InitBtnPNCheckBoxRight()
        {
            List<STParamsButton> l_list = new List<STParamsButton>();
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () =>
                {
                    // If UpdateStock returns false, nothing else happens and the form stays open.
                    if (m_Main.FormPNCheckBox.UpdateStock())
                    {
                        // The state is captured first because the form is closed on the next line.
                        CheckState l_OnOrderState = m_Main.FormPNCheckBox.OnOrderState;
                        m_Main.FormPNCheckBox?.Close();
                        // post, as BOM will be refreshed
                        if (CheckMfgOrder())
                        {
                            // Only after the guard passes are NextPN and the order selections
                            // read, along with the state captured before closing.
                            m_Main.m_ActMfrOrder.CheckPrepPN(m_Main.FormManufacturingOrder.NextPN, m_Main.FormManufacturingOrder.RemainQuantity, m_Main.FormManufacturingOrder.SelectedMFGOrder, m_Main.FormManufacturingOrder.SelectedDN, m_Main.FormManufacturingOrder.BOMorderID, l_OnOrderState);
                            // Only this save-and-next path refreshes the manufacturing list. Next
                            // and Previous move on without refreshing, because they save nothing.
                            m_Main.FormManufacturingOrder?.RefreshMfrList(true, false);
                        }
                    }
                },
                m_bEnable = true,
                m_iIndex = 0,
                m_strBtnText = "OK && Next",
                m_strToolTipText = "Set quantities & go to next PN of the list to be checked",
                m_icon = Resources.OkNext
            });
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () =>
                {
                    // Next skips UpdateStock, so quantities typed in the form are discarded.
                    CheckState l_OnOrderState = m_Main.FormPNCheckBox.OnOrderState;
                    m_Main.FormPNCheckBox?.Close();
                    // post, as BOM will be refreshed
                    if (CheckMfgOrder())
                    {
                        m_Main.m_ActMfrOrder.CheckPrepPN(m_Main.FormManufacturingOrder.NextPN, m_Main.FormManufacturingOrder.RemainQuantity, m_Main.FormManufacturingOrder.SelectedMFGOrder, m_Main.FormManufacturingOrder.SelectedDN, m_Main.FormManufacturingOrder.BOMorderID, l_OnOrderState);
                    }
                },
                m_bEnable = true,
                m_iIndex = 1,
                m_strBtnText = "Next",
                m_strToolTipText = "Go to next PN of the list to be checked (no quantities refreshed)",
                m_icon = Resources.Next
            });
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () =>
                {
                    CheckState l_OnOrderState = m_Main.FormPNCheckBox.OnOrderState;
                    m_Main.FormPNCheckBox?.Close();
                    // post, as BOM will be refreshed
                    if (CheckMfgOrder())
                    {
                        // Same as Next, but it steps to PreviousPN.
                        m_Main.m_ActMfrOrder.CheckPrepPN(m_Main.FormManufacturingOrder?.PreviousPN, m_Main.FormManufacturingOrder.RemainQuantity, m_Main.FormManufacturingOrder.SelectedMFGOrder, m_Main.FormManufacturingOrder.SelectedDN, m_Main.FormManufacturingOrder.BOMorderID, l_OnOrderState);
                    }
                },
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
                    // Saves and closes without moving on. The manufacturing list is refreshed only
                    // if its form is still open.
                    if (m_Main.FormPNCheckBox.UpdateStock())
                    {
                        m_Main.FormPNCheckBox?.Close();
                        m_Main.FormManufacturingOrder?.RefreshMfrList(true, false);
                    }
                },
                m_bEnable = true,
                m_iIndex = 3,
                m_strBtnText = "OK",
                m_strToolTipText = "Set quantities and close form",
                m_icon = Resources.Check
            });
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () =>
                {
                    // Passes true to GetPrep, matching the "Get 1st prep." label.
                    m_Main.FormPNCheckBox.GetPrep(true);
                },
                m_bEnable = true,
                m_iIndex = 4,
                m_strBtnText = "Get 1st prep.",
                m_strToolTipText = "Get the first associated preparation"
            });
            l_list.Add(new STParamsButton()
            {
                m_ActButton = () =>
                {
                    // Closes without calling UpdateStock.
                    m_Main.FormPNCheckBox.Close();
                },
                m_bEnable = true,
                m_iIndex = 5,
                m_strBtnText = "Cancel",
                m_strToolTipText = "Close form"
            });
            return l_list;
        }

    }
}
