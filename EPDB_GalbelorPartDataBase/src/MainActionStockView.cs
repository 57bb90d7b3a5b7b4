/*
 * Implements the stock-location actions of the PN stock view: adding, editing and deleting a
 * location, and driving PaterNoster to it. NewStockPN opens m_Main.FormAdd on the Stock table,
 * with validation in OnBeforeUpdate. Once a change has been sent to the database,
 * ActionRefreshStock reloads the PN tab and each open form of six listed types. EditStockPN reuses
 * NewStockPN and then switches the form to an existing row. The selection comes from
 * m_Main.FormViewStockPN, and the button list and double-click actions at the end wire these
 * methods to that view.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tools;
using static Tools.ManageDataBase;
using GUI;

namespace EPDB_GalbelorPartDataBase
{
    public class MainActionStockView
    {
        private MainForm m_Main;

        public MainActionStockView (MainForm x_Main)
        {
            m_Main = x_Main;
        }

        public void NewStockPN(string x_strPartNumber)
        {
            // Refuses unknown or empty part numbers before any form is built, so m_Main.FormAdd is
            // replaced only when the PN exists.
            if (m_Main.RequestSimplifier.PNExist(x_strPartNumber))
            {
                // Replaces m_Main.FormAdd, and the handlers below are attached to this new
                // instance. EditStockPN relies on this assignment before it calls ChangeMode.
                m_Main.FormAdd = new AddInDataBase(m_Main.DVPELEC, m_Main.Params.InsertFilterStock, null);
                m_Main.FormAdd.SetValue("Stock", "Part Number", x_strPartNumber);
                m_Main.FormAdd.OnAfterClosing += () =>
                {
                    // allow to refresh if not simply close
                    if (m_Main.FormAdd.HasBeenSentToDB)
                    {
                        ActionRefreshStock ();
                    }
                };
                // Ignores its argument and returns OnBeforeUpdate's result, which covers both the
                // numeric checks and the PT location collision check.
                m_Main.FormAdd.OnBeforeUpdate += (x_multi) =>
                {
                    return OnBeforeUpdate();
                };
                // change field texts when the part is on order
                ManageInsert l_fields = m_Main.FormAdd.InsertFields;
                // If the form has no "On Order" checkbox, no handler is attached and the labels
                // never switch.
                SmartCheckBoxThreeState l_onOrderChk = l_fields.SmartCheckBox.Find(x_s => x_s.Params.Field == "On Order");
                if (null != l_onOrderChk)
                {
                    l_onOrderChk.ActStateChanged = () =>
                    {
                        // Only the string "1" counts as on order; any other value restores the
                        // normal location labels.
                        bool l_bOnOrder = (l_onOrderChk.InputCheckBox == "1");
                        SmartTextBox l_txtTxtFields = l_fields.InputTextBox.Find(x_s => x_s.Params.Field == "Cabinet/Shelf");
                        // Each field label swaps between its location meaning and its on-order
                        // meaning, and any text box that is not found is skipped.
                        if (null != l_txtTxtFields) l_txtTxtFields.SearchText = l_bOnOrder ? "Remarks :" : "Cabinet/Shelf :";
                        l_txtTxtFields = l_fields.InputTextBox.Find(x_s => x_s.Params.Field == "Drawer");
                        if (null != l_txtTxtFields) l_txtTxtFields.SearchText = l_bOnOrder ? "Distributor :" : "Drawer :";
                        l_txtTxtFields = l_fields.InputTextBox.Find(x_s => x_s.Params.Field == "Box");
                        if (null != l_txtTxtFields) l_txtTxtFields.SearchText = l_bOnOrder ? "User :" : "Box :";
                        l_txtTxtFields = l_fields.InputTextBox.Find(x_s => x_s.Params.Field == "Remark");
                        if (null != l_txtTxtFields) l_txtTxtFields.SearchText = l_bOnOrder ? "PCBA prod. :" : "Remark :";
                    };
                }
                m_Main.FormAdd.Height -= 200;
            }
            else
            {
                MessageBox.Show("PartNumber not found in the database\nPlease select a row", "New stock", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Before adding a PN in the database check if PT location is alread registered.
        /// </summary>
        bool OnBeforeUpdate()
        {
            // control if modif generates a double location
            bool l_bOK = true;
            // Both numeric checks run before the location test and return false at the first
            // failure. An error in Stock therefore hides one in Planned Use until the next
            // attempt.
            string l_strText = m_Main.FormAdd.GetValue("Stock", "Stock");
            if (!Utils.CheckForNumber (l_strText))
            {
                MessageBox.Show("'Stock' field is not a number.\nPlease correct it...", "Add/Modify stock", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            l_strText = m_Main.FormAdd.GetValue("Stock", "Planned Use");
            if (!Utils.CheckForNumber(l_strText))
            {
                MessageBox.Show("'Planned Use' field is not a number.\nPlease correct it...", "Add/Modify stock", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // go on plenty stock location error detection
            string l_strPNExisting = "";
            string l_strCabShelfDest = m_Main.FormAdd.GetValue("Stock", "Cabinet/Shelf");
            // if not in 'PT' no test to carry out
            if (l_strCabShelfDest != "PT") return true;
            string l_strDrawerDest = m_Main.FormAdd.GetValue("Stock", "Drawer");
            string l_strBoxDest = m_Main.FormAdd.GetValue("Stock", "Box");
            string l_strStockID = m_Main.FormAdd.GetValue("Stock", "ID");
            // Passes the edited row's ID so that a record only collides with other rows; a
            // non-zero count means another row already holds this drawer and box, and its part number
            // comes back in the out string.
            l_bOK = (ManageStock.GetStockIDNb (m_Main.DVPELEC, l_strStockID, l_strCabShelfDest, l_strDrawerDest, l_strBoxDest, out l_strPNExisting) == 0);
            // The message names the part number returned through GetStockIDNb's out parameter, so
            // the user can find the conflicting row.
            if (!l_bOK)
            {
                MessageBox.Show(string.Format ("Stock Location for this PN located in PT also exists in PT for PN [{0}].\nPlease select another PT location...", l_strPNExisting), "Add/Modify stock", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return l_bOK;
        }

        public void EditStockPN(string x_strPartNumber, string x_strStockID)
        {
            // parameter control and PN found
            if(
                m_Main.RequestSimplifier.FieldValueExists ("Stock", "ID", x_strStockID) &&
                m_Main.RequestSimplifier.PNExist(x_strPartNumber)
                )
            {
                // Order matters here: NewStockPN builds a fresh FormAdd, and only after that can
                // ChangeMode switch it to the existing row and LockModify be set on it.
                NewStockPN(x_strPartNumber);
                m_Main.FormAdd.ChangeMode(x_strStockID);
                m_Main.FormAdd.LockModify = true;
            }
            else
                MessageBox.Show("Please select a PN in the list\nOr add a new location if the list is empty", "Edit stock is impossible", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Drive the Pater Noster to the selected stock location
        /// </summary>
        private void DrivePaterNoster(string x_strStockID)
        {
            // The ID is only checked for existence. Cabinet/Shelf, drawer and box are read from
            // the row selected in FormViewStockPN, not looked up by that ID.
            if(m_Main.RequestSimplifier.FieldValueExists("Stock", "ID", x_strStockID))
            {
                string l_strLocationType = m_Main.FormViewStockPN.GetInfoSelected("Cabinet/Shelf");
                string l_strDrawer = m_Main.FormViewStockPN.GetInfoSelected("Drawer");
                string l_strBox = m_Main.FormViewStockPN.GetInfoSelected("Box");
                // Only "PT" locations are driven, with the drawer, the box and the configured
                // SM902drivePort passed to PaterNoster.Drive.
                if (l_strLocationType == "PT")
                    PaterNoster.Drive(l_strDrawer, l_strBox, m_Main.IniParameters.Hardware.SM902drivePort);
                else
                    MessageBox.Show("The 'Cabinet/Shelf' location should be 'PT' in order to drive the Pater Noster", "Drive Pater Noster", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
                MessageBox.Show("Please select a PN Location in the list\nOr add a new location if the list is empty", "Drive Pater Noster", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private void ActionRefreshStock()
        {
            // MTabPN may be null, hence the ?. operator. Each loop below finds every open form of
            // one type through Application.OpenForms and reloads it.
            m_Main.MTabPN?.RefreshList();
            // update for PNDetails
            foreach (PNDetails f in Application.OpenForms.OfType<PNDetails>())
            {
                f.InitData();
            }
            // refresh open return box forms
            foreach(PNreturnBox f in Application.OpenForms.OfType<PNreturnBox>())
            {
                f?.RefreshData();
            }
            // update stock view forms
            foreach (PNStockView f in Application.OpenForms.OfType<PNStockView>())
            {
                f?.RefreshAll();
            }
            // update PCBA forms
            foreach (PCBAStockDetails f in Application.OpenForms.OfType<PCBAStockDetails>())
            {
                f?.UpdateParams();
            }
            // update manufacturing order forms
            foreach (ManufacturingOrder f in Application.OpenForms.OfType<ManufacturingOrder>())
            {
                f?.RefreshMfrList(false, true);
            }
            foreach (PNCheckBox f in Application.OpenForms.OfType<PNCheckBox>())
            {
                f?.RefreshData();
            }
        }

        /// <summary>
        /// Delete the selected stock location after confirmation.
        /// </summary>
        private void DeleteStockLocation(string x_strStockID)
        {
            // Reads the location and count to show in the confirmation. Zero rows means the ID is
            // empty or not in the table.
            DataTable l_dT = m_Main.DVPELEC.SendRequest(MySQLRequestCreator.SelectInTable ("Stock", new[] { "Cabinet/Shelf", "Stock", "Part Number" }, MySQLRequestCreator.CreateCondition("Stock", "ID", x_strStockID)));
            if(l_dT.Rows.Count > 0)
            {
                // For example, a row with Stock "12" and Cabinet/Shelf "PT" asks whether to delete
                // 'PT' with 12 part(s).
                int l_iStock = Utils.StringToInt(l_dT.Rows[0]["Stock"].ToString());
                DialogResult l_dRes = MessageBox.Show(string.Format("Do you want to delete the stock location '{0}' with {1} part(s) in stock ?", l_dT.Rows[0]["Cabinet/Shelf"], l_iStock), "Delete stock", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (l_dRes != DialogResult.Yes) return;
                // delete 
                int l_iStockID;
                // Only an ID that parses as an integer is placed in the "ID=" condition. Otherwise
                // the method returns without a message, even after the user answered Yes.
                if (!int.TryParse(x_strStockID, out l_iStockID)) return;
                m_Main.DVPELEC.SendRequest(MySQLRequestCreator.DeleteTableRowFromFieldValue("Stock", "ID=" + l_iStockID), Access.Write);
                // Refreshes the stock views only after the delete request has been sent.
                ActionRefreshStock();
            }
            else
            {
                MessageBox.Show("Stock not found\nPlease select a PN's stock in the list", "Delete stock", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Five buttons at indexes 0 to 4. Only the drive button's enabled state depends on
        /// configuration, through IniParameters.Hardware.SM902driveEnable.
        /// </summary>
        public List<STParamsButton> InitListStockView()
        {
            List<STParamsButton> l_list = new List<STParamsButton>();
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    // PNDetails receives null instead of a SmartSqlList from this view.
                    m_Main.m_ActTabPN.PNDetails(m_Main.FormViewStockPN.m_strPartNumberSelected, null);
                },
                m_bEnable = true,
                m_iIndex = 0,
                m_strBtnText = "View PN/MPNs (C+DClic)",
                m_icon = Properties.Resources.ViewMPN
            }
                );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    DeleteStockLocation(m_Main.FormViewStockPN.GetInfoSelected("ID"));
                },
                m_bEnable = true,
                m_iIndex = 1,
                m_strBtnText = "Delete stock location",
                m_icon = Properties.Resources.Remove
            }
                );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    NewStockPN(m_Main.FormViewStockPN.m_strPartNumberSelected);
                },
                m_bEnable = true,
                m_iIndex = 2,
                m_strBtnText = "Add stock location",
                m_icon = Properties.Resources.Add
            }
                );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    EditStockPN(m_Main.FormViewStockPN.m_strPartNumberSelected, m_Main.FormViewStockPN.GetInfoSelected("ID"));
                },
                m_bEnable = true,
                m_iIndex = 3,
                m_strBtnText = "Edit stock",
                m_icon = Properties.Resources.EditDoc
            }
                );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    DrivePaterNoster(m_Main.FormViewStockPN.GetInfoSelected("ID"));
                },
                m_bEnable = m_Main.IniParameters.Hardware.SM902driveEnable,
                m_iIndex = 4,
                m_strBtnText = "Pater Noster Drive",
                m_icon = Properties.Resources.DriveSM902
            }
            );
            return l_list;
        }
        public ActionSQlList InitActionList()
        {
            ActionSQlList l_list = new ActionSQlList();
            // The control double-click opens PN details as button 0 does, and a plain double-click
            // edits the selected location as button 3 does.
            l_list.m_ActDClickControlSqlList = () =>
            {
                m_Main.m_ActTabPN.PNDetails(m_Main.FormViewStockPN.m_strPartNumberSelected, null);
            };
            l_list.m_ActDClickSqlList = () =>
            {
                EditStockPN(m_Main.FormViewStockPN.m_strPartNumberSelected, m_Main.FormViewStockPN.GetInfoSelected("ID"));
            };
            return l_list;
        }
    }
}
