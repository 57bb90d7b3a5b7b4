/*
 * Writes a two-row table to an .xlsx file through ManageExcel, then reopens the file with EPPlus
 * to check cell text, fonts, column width and the page header.
 */
using System.Data;
using System.Drawing;
using System.IO;
using OfficeOpenXml;
using Tools;
using Xunit;

namespace EPDB.Tests
{
    public class ManageExcelTests
    {
        [Fact]
        public void WriteDataTable_WritesTitlesHeaderAndRows()
        {
            string l_strPath = Path.Combine(Path.GetTempPath(), "EPDB_ManageExcelTests.xlsx");
            // The file exists, empty, before Open is called on it.
            File.WriteAllText(l_strPath, "");
            DataTable l_Table = new DataTable();
            l_Table.Columns.Add("Part Number");
            l_Table.Columns.Add("Qty", typeof(long));
            l_Table.Rows.Add("P1", 3L);
            l_Table.Rows.Add("P2", 5L);
            ManageExcel l_Excel = new ManageExcel();

            l_Excel.Open(l_strPath);
            // The column list {"Qty", "Part Number"} sets the output order, so Qty lands in column
            // 1. The 1×2 title array fills row 1, the header row is row 3 and data starts at row
            // 4. The header style with ColumnIndex 1 matches the italic cell at row 1, column 2,
            // and "left" ends up as the odd header's left text.
            l_Excel.WriteDataTable(new[] { l_Table }, l_strPath, new float[] { 30, 10 }, new[,] { { "Delivery note", "DN 7" } },
                new[] { new ExcelHeaderStyle { ColumnIndex = 1, Style = new ExcelStyle { Italic = true } } }, new[] { "Qty", "Part Number" },
                new ExcelStyle { Bold = true, TextColor = Color.Red }, new ExcelStyle { Bold = true }, false, "right", "left", "page", "footer");
            l_Excel.Close();

            using (ExcelPackage l_Package = new ExcelPackage(new FileInfo(l_strPath)))
            {
                ExcelWorksheet l_Sheet = l_Package.Workbook.Worksheets[1];
                Assert.Equal("Delivery note", l_Sheet.Cells[1, 1].Text);
                Assert.True(l_Sheet.Cells[1, 2].Style.Font.Italic);
                Assert.True(l_Sheet.Cells[1, 1].Style.Font.Bold);
                Assert.Equal("Qty", l_Sheet.Cells[3, 1].Text);
                Assert.Equal("Part Number", l_Sheet.Cells[3, 2].Text);
                Assert.Equal("3", l_Sheet.Cells[4, 1].Text);
                Assert.Equal("P2", l_Sheet.Cells[5, 2].Text);
                // The first width, 30, applies to the first output column.
                Assert.Equal(30, l_Sheet.Column(1).Width, 0);
                Assert.Equal("left", l_Sheet.HeaderFooter.OddHeader.LeftAlignedText);
            }
        }
    }
}
