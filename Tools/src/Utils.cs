/*
 * Static helpers for the WinForms screens: they set the wait or default cursor, open files through
 * the shell (or xdg-open on Unix), copy text to the clipboard, parse whole numbers, and replace
 * wildcard tokens in export and list parameters. Failures when opening files or using the
 * clipboard are shown in message boxes and are not thrown. ChangeCharParamExportDeliveryNote gets
 * the DN's order and PCBA through RequestSimplifier and passes them as wildcards to
 * ChangeExcelParam.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Tools
{
    /// <summary>
    /// Small helpers shared by the screens: cursor, files, clipboard, numbers and the wildcards
    /// of the parameters.
    /// </summary>
    public static class Utils
    {
        #region Cursor
        public static void WaitCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public static void DefaultCursor()
        {
            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region Files
        public static void OpenFile(string x_strPath)
        {
            // Directories pass this check too, so a folder opens in the file manager; a null,
            // empty or missing path shows an error and starts no process.
            if (string.IsNullOrEmpty(x_strPath) || (!File.Exists(x_strPath) && !Directory.Exists(x_strPath)))
            {
                MessageBox.Show(string.Format("The file '{0}' does not exist", x_strPath), "Open file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // On Unix the path goes to xdg-open, wrapped in quotes so that a path with spaces
                // stays one argument; elsewhere UseShellExecute opens it with its associated
                // application.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    Process.Start(new ProcessStartInfo("xdg-open", "\"" + x_strPath + "\"") { UseShellExecute = false });
                else
                    Process.Start(new ProcessStartInfo(x_strPath) { UseShellExecute = true });
            }
            catch (Exception l_Exception)
            {
                MessageBox.Show(string.Format("Impossible to open '{0}'\n{1}", x_strPath, l_Exception.Message), "Open file", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static void OpenFileWithApp(string x_strFile, string x_strApp)
        {
            // Unlike OpenFile, only files are accepted here, not directories.
            if (string.IsNullOrEmpty(x_strFile) || !File.Exists(x_strFile))
            {
                MessageBox.Show(string.Format("The file '{0}' does not exist", x_strFile), "Open file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // x_strApp is the program started; the file is quoted so it reaches it as a single
                // argument.
                Process.Start(new ProcessStartInfo(x_strApp, "\"" + x_strFile + "\"") { UseShellExecute = false });
            }
            catch (Exception l_Exception)
            {
                MessageBox.Show(string.Format("Impossible to run '{0}'\n{1}", x_strApp, l_Exception.Message), "Open file", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Text
        public static void SafeClipboard(string x_strText)
        {
            try
            {
                // Null or empty text clears the clipboard, because Clipboard.SetText throws on
                // null or empty text.
                if (string.IsNullOrEmpty(x_strText))
                    Clipboard.Clear();
                else
                    Clipboard.SetText(x_strText);
            }
            catch (Exception l_Exception)
            {
                MessageBox.Show("Impossible to copy to the clipboard\n" + l_Exception.Message, "Clipboard", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 0 when the text is not a whole number.
        /// </summary>
        public static int StringToInt(string x_strText)
        {
            int l_iValue;
            // A missing or bad value and a real 0 give the same result: "12" gives 12, "12.5"
            // gives 0, and a SUM over no rows (DBNull, read as "" by RequestSimplifier) gives 0.
            return int.TryParse(x_strText, out l_iValue) ? l_iValue : 0;
        }

        public static bool CheckForNumber(string x_strText)
        {
            int l_iValue;
            // Same parse rules as StringToInt: "-3" passes, "3.0" and "" fail.
            return int.TryParse(x_strText, out l_iValue);
        }

        private static string ReplaceWildcards(string x_strText, Dictionary<string, string> x_Wildcards)
        {
            if (x_strText == null)
                return null;
            // Keys are replaced one after another, so text produced by an earlier key can be
            // changed again by a later key; a null value removes the key's text.
            foreach (KeyValuePair<string, string> l_Wildcard in x_Wildcards)
                x_strText = x_strText.Replace(l_Wildcard.Key, l_Wildcard.Value ?? "");
            return x_strText;
        }
        #endregion

        #region Parameters
        /// <summary>
        /// A copy of the export parameters with the wildcards of the titles and of the PDF
        /// headers and footers replaced.
        /// </summary>
        public static ExportExcel ChangeExcelParam(ExportExcel x_Params, Dictionary<string, string> x_Wildcards)
        {
            ExportExcel l_Params = (ExportExcel)x_Params.Clone();
            // A null title array is skipped; otherwise every cell of both dimensions of the 2-D
            // array is processed.
            if (l_Params.TitleText != null)
                for (int i = 0; i < l_Params.TitleText.GetLength(0); i++)
                    for (int j = 0; j < l_Params.TitleText.GetLength(1); j++)
                        l_Params.TitleText[i, j] = ReplaceWildcards(l_Params.TitleText[i, j], x_Wildcards);
            l_Params.RightHeaderPDF = ReplaceWildcards(l_Params.RightHeaderPDF, x_Wildcards);
            l_Params.LeftHeaderPDF = ReplaceWildcards(l_Params.LeftHeaderPDF, x_Wildcards);
            l_Params.RightFooterPDF = ReplaceWildcards(l_Params.RightFooterPDF, x_Wildcards);
            l_Params.LeftFooterPDF = ReplaceWildcards(l_Params.LeftFooterPDF, x_Wildcards);
            return l_Params;
        }

        /// <summary>
        /// A copy of the list parameters with the wildcards of their conditions replaced.
        /// </summary>
        public static SqlListParameters ChangeSqlListParameters(SqlListParameters x_Params, Dictionary<string, string> x_Wildcards)
        {
            // The JSON round trip builds new objects, so changing Restriction below leaves
            // x_Params unchanged.
            SqlListParameters l_Params = JsonConvert.DeserializeObject<SqlListParameters>(JsonConvert.SerializeObject(x_Params));
            // Walks the chain of UnionList links until one is null; a list without conditions is
            // treated as empty.
            for (ParamsSqlList l_List = l_Params.SqlList; l_List != null; l_List = l_List.UnionList)
                foreach (Condition l_Condition in l_List.Conditions ?? new Condition[0])
                    l_Condition.Restriction = ReplaceWildcards(l_Condition.Restriction, x_Wildcards);
            return l_Params;
        }

        /// <summary>
        /// The export parameters of a delivery note with the DN's own wildcards replaced.
        /// </summary>
        public static ExportExcel ChangeCharParamExportDeliveryNote(ExportExcel x_Params, string x_strDN, ManageDataBase x_DataBase)
        {
            RequestSimplifier l_Request = new RequestSimplifier(x_DataBase);
            // When the DN is unknown, the order is "", so every lookup built on it, including the
            // PCB, also gives "".
            string l_strMFGOrder = l_Request.GetMFGOrderOfDN(x_strDN);
            string l_strPCB = l_Request.GetMFGData(l_strMFGOrder, "PCBA");
            // $CurrentDNN° and $DNN° both take the DN number; the PCB description comes from the
            // PCBA found through the order.
            return ChangeExcelParam(x_Params, new Dictionary<string, string>
            {
                { "$CurrentDNN°", x_strDN },
                { "$DNN°", x_strDN },
                { "$MFGOrder", l_strMFGOrder },
                { "$MFGName", l_Request.GetMFGData(l_strMFGOrder, "MFG Name") },
                { "$AssemblyType", l_Request.GetMFGData(l_strMFGOrder, "Type") },
                { "$PCBQuantity", l_Request.GetMFGData(l_strMFGOrder, "Boards Qty") },
                { "$PCBDesc", l_Request.DataPCBA(l_strPCB, "Description") },
                { "$CurrentPCB", l_strPCB }
            });
        }
        #endregion
    }
}
