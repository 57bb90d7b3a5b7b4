/*
 * Writes one or more DataTables, under optional title rows, into a worksheet of an xlsx file
 * through EPPlus, and can then convert the saved file to PDF by running LibreOffice's soffice.
 * Calls go Open, then WriteDataTable, then Close: Open binds the package to the file,
 * WriteDataTable fills and saves it, and Close disposes it. The path given to WriteDataTable is
 * used only to find the file for the PDF conversion; the workbook itself is saved to the file
 * given to Open.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using OfficeOpenXml;

namespace Tools
{
    /// <summary>
    /// Writes tables into an xlsx workbook (EPPlus) and, on demand, its PDF through LibreOffice
    /// (soffice), which stands in for Excel's own export.
    /// </summary>
    public class ManageExcel
    {
        #region Members
        /// <summary>
        /// Null until Open and again after Close; WriteDataTable dereferences it, so it needs an
        /// opened package.
        /// </summary>
        private ExcelPackage m_Package;
        #endregion

        #region Methods
        public void Open(string x_strPath)
        {
            FileInfo l_File = new FileInfo(x_strPath);
            // an empty file (just created to check the access) is a new workbook
            if (l_File.Exists && l_File.Length == 0)
                l_File.Delete();
            // An existing non-empty file is loaded and overwritten in place on Save; a missing
            // file becomes a new workbook.
            m_Package = new ExcelPackage(l_File);
        }

        public void Close()
        {
            m_Package?.Dispose();
            m_Package = null;
        }

        private static void ApplyStyle(ExcelRange x_Cells, ExcelStyle x_Style)
        {
            if (x_Style == null)
                return;
            // Bold and italic are always set, so a later style with them unset turns them off; the
            // color changes only when a non-empty one is given, and underline is on exactly when
            // UnderlineTextColor is non-empty.
            x_Cells.Style.Font.Bold = x_Style.Bold;
            x_Cells.Style.Font.Italic = x_Style.Italic;
            if (!x_Style.TextColor.IsEmpty)
                x_Cells.Style.Font.Color.SetColor(x_Style.TextColor);
            x_Cells.Style.Font.UnderLine = !x_Style.UnderlineTextColor.IsEmpty;
        }

        /// <summary>
        /// Writes the titles, then each table with its header row, into the first sheet of the
        /// opened workbook and saves it; the four texts become the sheet's print header and
        /// footer.
        /// </summary>
        public void WriteDataTable(DataTable[] x_Tables, string x_strPath, float[] x_Widths, string[,] x_Titles, ExcelHeaderStyle[] x_TitleStyles, string[] x_ColumnNames, ExcelStyle x_StyleHeader, ExcelStyle x_StyleTableHeader, bool x_bExportToPdf, string x_strRightHeader, string x_strLeftHeader, string x_strRightFooter, string x_strLeftFooter)
        {
            // An existing sheet is reused and written over from row 1; otherwise a sheet named
            // Export is added.
            ExcelWorksheet l_Sheet = m_Package.Workbook.Worksheets.Count > 0 ? m_Package.Workbook.Worksheets[1] : m_Package.Workbook.Worksheets.Add("Export");
            int l_iRow = 1;

            if (x_Titles != null)
            {
                // Each title row fills one sheet row, with column j going into cell j + 1.
                for (int i = 0; i < x_Titles.GetLength(0); i++, l_iRow++)
                    for (int j = 0; j < x_Titles.GetLength(1); j++)
                    {
                        ExcelRange l_Cell = l_Sheet.Cells[l_iRow, j + 1];
                        l_Cell.Value = x_Titles[i, j];
                        ApplyStyle(l_Cell, x_StyleHeader);
                        // The header style is applied first and then every title style whose
                        // zero-based ColumnIndex matches, so a later match overrides earlier ones.
                        foreach (ExcelHeaderStyle l_Style in x_TitleStyles ?? new ExcelHeaderStyle[0])
                            if (l_Style.ColumnIndex == j)
                                ApplyStyle(l_Cell, l_Style.Style);
                    }
                // Leaves a blank row: with two title rows, the titles take rows 1 and 2, row 3
                // stays empty, and the first table header goes on row 4.
                l_iRow++;
            }

            foreach (DataTable l_Table in x_Tables)
            {
                // Every table gets the same header row from x_ColumnNames; the tables' own columns
                // are matched only by name.
                for (int j = 0; j < x_ColumnNames.Length; j++)
                {
                    l_Sheet.Cells[l_iRow, j + 1].Value = x_ColumnNames[j];
                    ApplyStyle(l_Sheet.Cells[l_iRow, j + 1], x_StyleTableHeader);
                }
                l_iRow++;
                foreach (DataRow l_Row in l_Table.Rows)
                {
                    for (int j = 0; j < x_ColumnNames.Length; j++)
                    {
                        // A name missing from the table gives an empty cell; dates are written as
                        // yyyy-MM-dd text and DBNull as empty.
                        object l_Value = l_Table.Columns.Contains(x_ColumnNames[j]) ? l_Row[x_ColumnNames[j]] : null;
                        l_Sheet.Cells[l_iRow, j + 1].Value = l_Value is DateTime ? ((DateTime)l_Value).ToString("yyyy-MM-dd") : (l_Value == DBNull.Value ? null : l_Value);
                    }
                    l_iRow++;
                }
                // A blank row separates the tables: a table of 3 rows with its header at row 4
                // fills rows 5 to 7, and the next header goes on row 9.
                l_iRow++;
            }

            // Width j applies to sheet column j + 1; a null array keeps the default widths.
            for (int j = 0; x_Widths != null && j < x_Widths.Length; j++)
                l_Sheet.Column(j + 1).Width = x_Widths[j];

            // Only the odd-page header and footer are set.
            l_Sheet.HeaderFooter.OddHeader.RightAlignedText = x_strRightHeader ?? "";
            l_Sheet.HeaderFooter.OddHeader.LeftAlignedText = x_strLeftHeader ?? "";
            l_Sheet.HeaderFooter.OddFooter.RightAlignedText = x_strRightFooter ?? "";
            l_Sheet.HeaderFooter.OddFooter.LeftAlignedText = x_strLeftFooter ?? "";

            // Saved before the conversion so that soffice reads the written workbook.
            m_Package.Save();

            if (x_bExportToPdf)
                ExportToPdf(x_strPath);
        }

        /// <summary>
        /// PDF of the workbook beside it, made by LibreOffice.
        /// </summary>
        private static void ExportToPdf(string x_strPath)
        {
            // the path as the system names it, for a program that Mono's path mapping does not reach
            x_strPath = Path.GetFullPath(x_strPath.Replace('\\', Path.DirectorySeparatorChar));
            try
            {
                // soffice writes the PDF into the workbook's folder under the same name with a pdf
                // extension; the paths are quoted so spaces survive.
                ProcessStartInfo l_Info = new ProcessStartInfo("soffice", string.Format("--headless --convert-to pdf --outdir \"{0}\" \"{1}\"", Path.GetDirectoryName(x_strPath), x_strPath))
                {
                    UseShellExecute = false,
                    CreateNoWindow = true
                };
                using (Process l_Process = Process.Start(l_Info))
                {
                    // Waits at most 120000 ms (two minutes) and returns either way; disposing the
                    // Process does not stop it.
                    l_Process.WaitForExit(120000);
                }
            }
            catch (Exception l_Exception)
            {
                // An exception, such as soffice not being found, is reported here and the export
                // then returns.
                MessageBox.Show("The PDF could not be made: LibreOffice (soffice) is needed\n" + l_Exception.Message, "Export PDF", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
