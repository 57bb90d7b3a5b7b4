/*
 * Reads, checks and exports stock data from a database connection held by the instance or passed
 * in to the static methods. Queries are built as strings by MySQLRequestCreator from table names,
 * column lists and restriction strings, then run through ManageDataBase.SendRequest in Read mode.
 * The quantity methods either count matching rows or sum a quantity column, depending on a record
 * flag. The two export methods share one sequence: pick a folder, show a save dialog, create the
 * file to test it, write the table through ManageExcel, then close it. SentDeliveryNote also marks
 * the delivery note as sent once its file is written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Tools
{
    public class ManageStock
    {
        #region Members
        /// <summary>
        /// Database connection shared by every instance query; it stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private ManageDataBase m_ConnectedDataBase;
        /// <summary>
        /// Helper built on the same connection and used only by SentDeliveryNote; it is null unless
        /// the database constructor ran.
        /// </summary>
        private RequestSimplifier m_RequestSimplifier;
        #endregion


        #region Constructors & Destructors
        /// <summary>
        /// Leaves both fields null, so only the static methods can be called on an instance built
        /// this way.
        /// </summary>
        public ManageStock()
        {

        }

        public ManageStock(ManageDataBase x_DataBase)
        {
            m_ConnectedDataBase = x_DataBase;
            // Built after the connection is stored so the helper wraps the same database instance.
            m_RequestSimplifier = new RequestSimplifier(m_ConnectedDataBase);
        }
        #endregion


        #region Methods
        /// <summary>
        /// Counts Stock rows that match every non-empty argument and returns the Part Number of the
        /// first match through x_pn. For example, a cabinet of "PT" and a drawer of "3", with empty
        /// id and box, gives two restrictions. If all four arguments are null or empty, it returns
        /// 0 without querying and x_pn stays "".
        /// </summary>
        public static int GetStockIDNb (ManageDataBase x_db, string x_id, string x_cabinet, string x_drawer, string x_box, out string x_pn)
        {
            // Set first so that x_pn is always assigned, even on the early return and when no row
            // matches.
            x_pn = "";
            List<string> Restrictions = new List<string>();
            string[] conditions;

            if (!string.IsNullOrEmpty(x_id))
                Restrictions.Add("ID=!" + x_id);
            if (!string.IsNullOrEmpty(x_cabinet))
                Restrictions.Add("Cabinet/Shelf=" + x_cabinet);
            if (!string.IsNullOrEmpty(x_drawer))
                Restrictions.Add("Drawer=" + x_drawer);
            if (!string.IsNullOrEmpty(x_box))
                Restrictions.Add("Box=" + x_box);

            if (Restrictions.Count == 0) return 0;

            conditions = Restrictions.ToArray();
            DataTable result = x_db.SendRequest(MySQLRequestCreator.SelectInTable("Stock", new[] { "Part Number" }, MySQLRequestCreator.CreateCondition("Stock", conditions)), ManageDataBase.Access.Read);

            if (result.Rows.Count > 0)
                x_pn = (string)result.Rows[0][0];

            return result.Rows.Count;
        }

        /// <summary>
        /// Looks up each Stock row in cabinet "PT" again by its own ID, drawer and box, and counts
        /// it as an error when that lookup returns any row. Every error line names the row's part
        /// number and the part number the lookup found. It reports the result in a message box
        /// either way and returns true only when no error was counted.
        /// </summary>
        public static bool CheckPTStock (ManageDataBase x_db)
        {
            DataTable PNInPT = x_db.SendRequest(MySQLRequestCreator.SelectAllInTable("Stock", MySQLRequestCreator.CreateCondition("Stock", new[] { "Cabinet/Shelf=PT" })), ManageDataBase.Access.Read);
            StringBuilder s = new StringBuilder();
            int Error = 0;
            foreach (DataRow row in PNInPT.Rows)
            {
                string DBPN;
                // These casts require Drawer and Box to be non-null strings; a DBNull value throws
                // an InvalidCastException.
                string Drawer = (string)row["Drawer"];
                string Box = (string)row["Box"];
                // ToString is used here because the ID column is not read as a string, unlike
                // Drawer and Box.
                string StockID = row["ID"].ToString();
                int res = GetStockIDNb(x_db, StockID, "PT", Drawer, Box, out DBPN);
                if (res > 0)
                {
                    Error++;
                    s.AppendLine(string.Format("PN [{0}] at PT/{1}/{2} same than PN [{3}]", (string)row["Part Number"], Drawer, Box, DBPN));
                }
            }
            if (Error > 0)
                MessageBox.Show(s.ToString(), string.Format("Error checking PT stock ({0} locations)", PNInPT.Rows.Count));
            else
                MessageBox.Show(string.Format("No error found in PT stock locations ({0} locations found)", PNInPT.Rows.Count),"checking PT stock");

            return Error == 0;    
        }
        /// <summary>
        /// Returns the Stock value of the first row whose ID matches, or 0 when no row matches.
        /// </summary>
        public int GetStock(string x_strStockID)
        {
            DataTable result = m_ConnectedDataBase.SendRequest(MySQLRequestCreator.SelectInTable("Stock", new[] { "Stock" }, MySQLRequestCreator.CreateCondition("Stock", "ID", x_strStockID)), ManageDataBase.Access.Read);
            return (result.Rows.Count > 0) ? Convert.ToInt32(result.Rows[0][0]) : 0;
        }
        /// <summary>
        /// With x_bRecord set, it returns how many Stock rows match the part number and on-order
        /// flag. Otherwise it returns the sum of their Stock column. For example, rows holding 4
        /// and 6 give 2 rows in record mode or 10 in sum mode.
        /// </summary>
        public int GetStock(string x_strPartNumber, bool x_bRecord, bool x_onOrder=false)
        {
            int returnValue = 0;
            // On Order is compared against "1" or "0", so the default false selects only stock
            // that is not on order.
            string isOnOrder = (x_onOrder ? "1" : "0");

            DataTable result = m_ConnectedDataBase.SendRequest(MySQLRequestCreator.SelectInTable("Stock", new[] { "Stock" }, MySQLRequestCreator.CreateCondition("Stock", new [] {"Part Number=" + x_strPartNumber, "On Order="+ isOnOrder })), ManageDataBase.Access.Read);
            if (!x_bRecord)
            {
                for (int i = 0; i < result.Rows.Count; i++)
                {
                    returnValue += Convert.ToInt32(result.Rows[i]["Stock"]);
                }
            }

            return (x_bRecord) ? result.Rows.Count : returnValue;
        }
        /// <summary>
        /// Returns the number of rows or the total Delivered Qty for the part number, from BOMorder
        /// joined to BL on DN N° and filtered by GetConditionStockPrep.
        /// </summary>
        public int GetStockPrep(string x_strPartNumber, bool x_bRecord)
        {
            int returnValue = 0;
            string condition = GetConditionStockPrep(x_strPartNumber);

            DataTable result = m_ConnectedDataBase.SendRequest(MySQLRequestCreator.SelectInMultitable(new[] { new Table() { TableName = "BOMorder", Columns = new[] { new Column() { Field = "Delivered Qty" } } }, new Table() { TableName = "BL", Columns = new[] { new Column() { Field = "Sent" } } } }, new[] { new Association() { TableName1 = "BOMorder", TableName2 = "BL", Field1 = "DN N°", Field2 = "DN N°" } }, condition), ManageDataBase.Access.Read);
            if (!x_bRecord)
            {
                for (int i = 0; i < result.Rows.Count; i++)
                {
                    returnValue += Convert.ToInt32(result.Rows[i]["Delivered Qty"]);
                }
            }

            return (x_bRecord) ? result.Rows.Count : returnValue;
        }
        /// <summary>
        /// Adds the part-number filter on BOMorder PN to the shared preparation condition, so all
        /// three filters are joined with AND.
        /// </summary>
        public string GetConditionStockPrep(string x_strPartNumber)
        {
            string condition = GetConditionStockPrep();
            condition += " AND " + MySQLRequestCreator.CreateCondition("BOMorder", "PN", x_strPartNumber);

            return condition;
        }
        /// <summary>
        /// Selects BL rows with Sent=0 and BOMorder rows with SuppliedMFR=0. The parameterless
        /// overload lets callers reuse these filters without a part number.
        /// </summary>
        public string GetConditionStockPrep()
        {
            string condition = MySQLRequestCreator.CreateCondition("BL", "Sent", "0");
            condition += " AND " + MySQLRequestCreator.CreateCondition("BOMorder", "SuppliedMFR", "0");

            return condition;
        }
        /// <summary>
        /// Joins BOMorder to BL on DN N° and MFGorder to BL on MFG Order, then nets the delivered
        /// quantity against the used quantity. For example, delivered 10 and 5 give 15, and used
        /// 2×3 plus 1×4 gives 10, so it returns 5. If the used total is 20, it returns 0, because
        /// the result is clamped and never goes negative. In record mode it returns the joined row
        /// count without this calculation.
        /// </summary>
        public int GetStockPotRet(string x_strPartNumber, bool x_bRecord)
        {
            int returnValue = 0;
            int isUsed = 0;
            string condition = GetConditionStockRet(x_strPartNumber);

            DataTable result = m_ConnectedDataBase.SendRequest(MySQLRequestCreator.SelectInMultitable(new[] {
                new Table() { TableName = "BOMorder", Columns = new[] {
                    new Column() { Field = "Delivered Qty" },
                    new Column() { Field = "Unitary Qty" } } },
                new Table() { TableName = "BL", Columns = new[] {
                    new Column() { Field = "MFG Order" } } },
                new Table() { TableName = "MFGorder", Columns = new[] {
                    new Column() { Field = "Boards Qty" } } }
                                        },
                                        new[] {
                new Association() { TableName1 = "BOMorder", TableName2 = "BL", Field1 = "DN N°", Field2 = "DN N°" },
                new Association() { TableName1 = "MFGorder", TableName2 = "BL", Field1 = "MFG Order", Field2 = "MFG Order" } },
                                        condition), ManageDataBase.Access.Read);
            if (!x_bRecord)
            {
                for (int i = 0; i < result.Rows.Count; i++)
                {
                    returnValue += Convert.ToInt32(result.Rows[i]["Delivered Qty"]);
                    // Used quantity per row is Unitary Qty times Boards Qty, taken from the joined
                    // MFGorder row.
                    isUsed += Convert.ToInt32(result.Rows[i]["Unitary Qty"]) * Convert.ToInt32(result.Rows[i]["Boards Qty"]);
                }

                returnValue = (returnValue > isUsed) ? (returnValue - isUsed) : 0;
            }

            return (x_bRecord) ? result.Rows.Count : returnValue;
        }

        /// <summary>
        /// Combines the BOMorder filters (Returned=0, SuppliedMFR=0, the part number and a computed
        /// quantity expression) with Sent=1 on BL. It is the counterpart of the preparation
        /// condition, which uses Sent=0.
        /// </summary>
        public string GetConditionStockRet(string x_strPartNumber)
        {
            // The last restriction is an arithmetic expression in the request builder's own
            // syntax, passed through unchanged.
            return MySQLRequestCreator.CreateCondition("BOMorder", new[] { "Returned=0", "SuppliedMFR=0", "PN=" + x_strPartNumber, "BOMorder.Delivered Qty(minus)BOMorder.Unitary Qty(multiply)MFGorder.Boards Qty=>0" }) +
                    " AND " + MySQLRequestCreator.CreateCondition("BL", new[] { "Sent=1"});
        }

        /// <summary>
        /// Returns the Conditioning text for an ID. The ID must exist, because reading Rows[0] on
        /// an empty result throws an IndexOutOfRangeException.
        /// </summary>
        public string Conditioning (string x_strID)
        {
            string returnValue = "";

            returnValue = m_ConnectedDataBase.SendRequest(MySQLRequestCreator.SelectInTable("Conditioning", new[] { "Conditioning" }, MySQLRequestCreator.CreateCondition("Conditioning", "ID", x_strID)), ManageDataBase.Access.Read).Rows[0][0].ToString();

            return returnValue;
        }

        #region Sum table
        /// <summary>
        /// Runs one grouped request over Stock for several part numbers and returns one row per
        /// part number, with the Stock Qty column. x_onOrder chooses the filter: Checked keeps only
        /// on-order rows, Unchecked keeps only rows not on order, and Indeterminate adds no On
        /// Order filter.
        /// </summary>
        public DataTable SumStockPN(string[] x_strPartNumber, CheckState x_onOrder)
        {
            DataTable returnValue = new DataTable();
            string strAllPN = "";
            string strRequest = "";

            // Joins the part numbers with "|" and no trailing separator. For example,
            // ["A","B","C"] becomes "A|B|C" and a single item stays as it is. An empty array gives
            // "", and a null array throws at Length.
            for (int i = 0; i < x_strPartNumber.Length; i++)
            {
                strAllPN += x_strPartNumber[i];
                if (i != x_strPartNumber.Length - 1)
                {
                    strAllPN += "|";
                }
            }

            List<Condition> lstConditions = new List<Condition>();
            lstConditions.Add(new Condition() { Table = "Stock", Restriction = "Part Number=" + strAllPN } );

            if (x_onOrder != CheckState.Indeterminate)
            {
                string strOnOrder = (x_onOrder == CheckState.Checked) ? "1" : "0";
                lstConditions.Add(new Condition() { Table = "Stock", Restriction = "On Order=" + strOnOrder });              
            }
            // The grouping association on Part Number lets the Stock Qty column be returned per
            // part number rather than as one total.
            strRequest = MySQLRequestCreator.SelectInMultitable(new[]
            {
                            new Table() { TableName = "Stock", Columns = new[] {
                            new Column() {Field = "(SUM)Stock(DEFAULT)0", Alias = "Stock Qty"  },
                            new Column() {Field = "Part Number"  }  } }
            }, null, lstConditions.ToArray(), new[] { new Association() { TableName1 = "Stock", Field1 = "Part Number" } });

            returnValue = m_ConnectedDataBase.SendRequest(strRequest, ManageDataBase.Access.Read);

            return returnValue;
        }
        /// <summary>
        /// Builds the grouped BOMorder request that sums Delivered Qty per PN, returning PN under
        /// the alias Part Number. It only returns the request string and does not run it.
        /// </summary>
        public string SumSentInPrepRqst(string[] x_strPartNumber)
        {
            string returnValue = "";
            string strAllPN = "";

            // Joins the part numbers with "|" in the same way as SumStockPN.
            for (int i = 0; i < x_strPartNumber.Length; i++)
            {
                strAllPN += x_strPartNumber[i];
                if (i != x_strPartNumber.Length - 1)
                {
                    strAllPN += "|";
                }
            }

            returnValue = MySQLRequestCreator.SelectInMultitable(new[]
                {
                            new Table() { TableName = "BOMorder", Columns = new[] {
                            new Column() {Field = "(SUM)Delivered Qty(DEFAULT)0", Alias = "In prep/Sent Qty"  },
                            new Column() {Field = "PN", Alias = "Part Number"  }  } }
                }, null, new[] { new Condition() { Table = "BOMorder", Restriction = "PN=" + strAllPN } }, new[] { new Association() {TableName1 = "BOMorder", Field1 = "PN"}});

            return returnValue;
        }

        #endregion

        #endregion


        #region Static methods
        /// <summary>
        /// Exports a DataTable to an Excel file chosen in a save dialog that opens in x_strPath. It
        /// returns true only when the write succeeds, and false on cancel, on a directory failure
        /// or on a write failure.
        /// </summary>
        public static bool ExportTable (DataTable x_DataTable, ExportExcel x_Params, string x_strPath, bool x_bCreateDirectory, string x_strFileName, bool x_bExportToPDF = false)
        {
            bool bReturnValue = false;
            SaveFileDialog SaveFileDialog = new SaveFileDialog();
            ManageExcel ManageExcel = new ManageExcel();
            FileStream FileCreationVerify = null;

            // The single & evaluates both operands; the directory is created only when it is
            // missing and creation was requested.
            if (!Directory.Exists(x_strPath) & x_bCreateDirectory)
            {
                try
                {
                    Directory.CreateDirectory(x_strPath);
                }
                catch (Exception e)
                {
                    MessageBox.Show("Impossible to create the directory, the PCBA might be protected/archived", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            SaveFileDialog.InitialDirectory = x_strPath;
            SaveFileDialog.FileName = x_strFileName;
            SaveFileDialog.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm|All files|*.*";
            if (SaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // From here on, x_strPath holds the full file path chosen by the user, not the
                // starting folder.
                x_strPath = SaveFileDialog.FileName;
                try
                {
                    //Verify if file can be create or not in use by another process
                    FileCreationVerify = File.Create(x_strPath);
                    // File.Create makes or empties the file and the handle is closed at once. A
                    // locked or unwritable path fails here, before any Excel work starts.
                    FileCreationVerify.Close();

                    try
                    {
                        ManageExcel.Open(x_strPath);
                        ManageExcel.WriteDataTable(new[] { x_DataTable }, x_strPath, x_Params.WidthColumn, x_Params.TitleText, x_Params.StyleTitle, ManageDataTable.GetColumnName(x_DataTable), x_Params.StyleHeader, x_Params.StyleHeaderTable, x_bExportToPDF, x_Params.RightHeaderPDF, x_Params.LeftHeaderPDF, x_Params.RightFooterPDF, x_Params.LeftFooterPDF);
                        ManageExcel.Close();
                        bReturnValue = true;
                    }
                    catch
                    {
                        MessageBox.Show("Can't write in the excel file\nCheck if it's not already open", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Closed on failure too, so a failed write does not leave the Excel
                        // instance open.
                        ManageExcel.Close();
                    }
                }
                catch
                {
                    // The handle can still be null here when File.Create itself threw.
                    if(FileCreationVerify != null)
                        FileCreationVerify.Close();
                    MessageBox.Show("Can't create the excel file\nCheck if it's not already open or if the PCBA is protected/archived", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return bReturnValue;
        }

        /// <summary>
        /// Writes the delivery note to Excel and then sets BL Sent=1 with the current emission
        /// date. It stops with false if no part number is prepared, if any prepared delivered
        /// quantity is 0, or if the PCBA is protected. It also returns false on cancel and on any
        /// file failure, and the BL row is updated only after a successful write.
        /// </summary>
        public bool SentDeliveryNote (string x_strDN, ExportExcel x_Params)
        {
            bool bReturnValue = false;
            // Evaluated up front but only consulted after the prepared-PN check has passed.
            int nbNullDeliveryNote = m_RequestSimplifier.CheckDeliveredQty(x_strDN);
            string deliveryNotePath = "";
            SaveFileDialog SaveFileDialog = new SaveFileDialog();
            ManageExcel ManageExcel = new ManageExcel();
            FileStream FileCreationVerify = null;
            DataTable content = null;
            ExportExcel Params = x_Params;
            string strRequest = "";

            //Verify if the delivery note has PN prepared, else nothing to export
            if (m_RequestSimplifier.CountPNInPrep(x_strDN) == 0)
            {
                MessageBox.Show(String.Format("The DN n°{0} has no associated PNs prepared, impossible to sent", x_strDN), "Error Send Delivery Note", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            //Check in prepared delivery notes if there is 0, then cannot create the delivery note
            else if (nbNullDeliveryNote > 0)
            {
                MessageBox.Show(String.Format("{0} prepared PN(s) have a delivered Qty = 0\nPlease delete {1} before !", nbNullDeliveryNote, (nbNullDeliveryNote > 1) ? "them" : "it"), "Error Send Delivery Note", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            deliveryNotePath = m_RequestSimplifier.GetPCBPathDN(x_strDN);

            // The protection check and the Delivery_Notes subfolder apply only when the PCBA
            // folder exists. Otherwise the dialog just starts in the path returned by the helper.
            if (Directory.Exists(deliveryNotePath))
            {
                if (m_RequestSimplifier.DataPCBA(m_RequestSimplifier.GetMFGDataFromDN(x_strDN, "PCBA"), "Protected") == "1")
                {
                    MessageBox.Show("The folder is protected, you must unprotect or unarchive before to sent the DN", "Error Send Delivery Note", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                deliveryNotePath = deliveryNotePath.TrimEnd('\\') + "\\Delivery_Notes";

                if (!Directory.Exists(deliveryNotePath))
                {
                    try
                    {
                        Directory.CreateDirectory(deliveryNotePath);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("Impossible to create the directory, the PCBA might be protected/archived", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }

            SaveFileDialog.InitialDirectory = deliveryNotePath;
            // The default file name takes the form PCBA_ODRorder_DNnumber, built from the MFG data
            // of the delivery note.
            SaveFileDialog.FileName = String.Format("{0}_ODR{1}_DN{2}", m_RequestSimplifier.GetMFGDataFromDN(x_strDN, "PCBA"), m_RequestSimplifier.GetMFGOrderOfDN(x_strDN), x_strDN);
            SaveFileDialog.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm|All files|*.*";

            if (SaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                deliveryNotePath = SaveFileDialog.FileName;
                try
                {
                    //Verify if file can be create or not in use by another process
                    FileCreationVerify = File.Create(deliveryNotePath);
                    FileCreationVerify.Close();

                    //Open the DN excel with selected params
                    try
                    {                   
                        // Substitutes delivery-note specific values into the export parameters
                        // before the request is built from their BOMTable.
                        Params = Utils.ChangeCharParamExportDeliveryNote(Params, x_strDN, m_ConnectedDataBase);
                        // The "$CurrentDNN°" placeholder in the generated request is replaced by
                        // the delivery note number.
                        strRequest = MySQLRequestCreator.SelectInMultitable(Params.BOMTable).Replace("$CurrentDNN°", x_strDN);
                        content = m_ConnectedDataBase.SendRequest(strRequest, ManageDataBase.Access.Read);
                        Table[] OrderedTables = ManageDataTable.OrdereringTable(ManageDataTable.InitDictionnary(Params.BOMTable.Tables));
                        //Ordering Column
                        string[] columns = new string[content.Columns.Count];
                        // Moves the first column of each ordered table to position i, finding it
                        // by alias when one is set or by field otherwise. The column names are
                        // recorded in the same order, so the Excel headers match the reordered
                        // data.
                        for (int i = 0; i < OrderedTables.Length; i++)
                        {
                            content.Columns[(OrderedTables[i].Columns[0].Alias == null) ? OrderedTables[i].Columns[0].Field : OrderedTables[i].Columns[0].Alias].SetOrdinal(i);
                            columns[i] = content.Columns[i].ColumnName;
                        }

                        ManageExcel.Open(deliveryNotePath);
                        // Unlike ExportTable, this always passes true for the PDF export flag.
                        ManageExcel.WriteDataTable(new[] { content }, deliveryNotePath, Params.WidthColumn, Params.TitleText, Params.StyleTitle, columns, Params.StyleHeader, Params.StyleHeaderTable, true, Params.RightHeaderPDF, Params.LeftHeaderPDF, Params.RightFooterPDF, Params.LeftFooterPDF);
                        ManageExcel.Close();
                    }
                    catch
                    {
                        MessageBox.Show("Can't write in the excel file\nCheck if it's not already open", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ManageExcel.Close();
                        return false;
                    }
                }
                catch (Exception e)
                {
                    if (FileCreationVerify != null)
                        FileCreationVerify.Close();
                    MessageBox.Show("Can't create the excel file\nCheck if it's not already open", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                //Change BL status to Sent
                m_ConnectedDataBase.SendRequest(MySQLRequestCreator.UpdateTable("BL", new[] { "Sent=1", "Emission Date=" + Global.CurrentSQLDate }, MySQLRequestCreator.CreateCondition("BL", "DN N°", x_strDN)), ManageDataBase.Access.Write);

                bReturnValue = true;
            }

            return bReturnValue;
        }
        #endregion
    }
}
