/*
 * Drives the search-PN-in-PCBA, case, PCBA details, PCBA view and PCBA stock screens through their
 * buttons and double-clicks. Each test reads back either the list contents, the opened form or the
 * database. Helpers open each screen the way a user would: start the main window, pick a row in a
 * tab, then click a button.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EPDB_GalbelorPartDataBase;
using GUI;
using Tools;
using Xunit;

namespace EPDB.Tests
{
    /// <summary>
    /// Search PN in PCBA, the case view and update, the PCBA view, details and stock details,
    /// from their buttons.
    /// </summary>
    public class CasePCBATests : CatalogTestBase
    {
        /// <summary>
        /// Opens the search through the PN tab button and returns the newest SearchPNinPCBA.
        /// </summary>
        private SearchPNinPCBA OpenSearch(string x_strPartNumber)
        {
            StartMainForm();
            ClickOnRow(Main.MTabPN, "Part Number", x_strPartNumber, "Search PN in PCBA");
            return Opened<SearchPNinPCBA>();
        }

        [Fact]
        public void SearchPNinPCBA_ListsFiltersAndCondenses()
        {
            SearchPNinPCBA l_Search = OpenSearch("R-0001");
            ManageInsert l_Filter = Find<ManageInsert>(l_Search).Single();

            // Plain mode: one row per BOM reference of R-0001, over every PCBA.
            Assert.Equal("R1,R10,R2", Column(l_Search.m_SmartSqlList, "Reference"));
            Click(l_Search, "Condensed list");
            // Condensed rows are joined as Reference:Qty and sorted. "R1, R2" with a quantity of 2
            // is one row, and R10 with 1 is another.
            Assert.Equal("R1, R2:2 R10:1", string.Join(" ", l_Search.m_SmartSqlList.CurrentDataTable.Rows.Cast<System.Data.DataRow>().Select(x_Row => x_Row["Reference"] + ":" + x_Row["Qty"]).OrderBy(x_Text => x_Text)));
            l_Filter.InputTextBox[0].Text = "PCB-2*";
            // Calls ActEnter directly, which refreshes with the filter's condition while the list
            // is still condensed.
            l_Filter.ActEnter();
            Assert.Equal("PCB-200", Column(l_Search.m_SmartSqlList, "PCB"));
            Click(l_Search, "Condensed list");
            // The second toggle returns to plain mode and keeps the "PCB-2*" condition, so only
            // R10 on PCB-200 is left.
            Assert.Equal("R10", Column(l_Search.m_SmartSqlList, "Reference"));
        }

        [Fact]
        public void SearchPNinPCBA_ButtonsAndDoubleClicksOpenTheirScreens()
        {
            SearchPNinPCBA l_Search = OpenSearch("R-0001");
            Select(l_Search.m_SmartSqlList, "PCB", "PCB-200");

            // Each button opens its screen for the selected row: PN details, the PCBA values, then
            // the BOM of PCB-200.
            Click(l_Search, "View PN/MPNs (C+DClic)");
            Assert.StartsWith("R-0001", Find<Label>(Opened<PNDetails>()).First().Text);
            Click(l_Search, "View PCBA (DClic)");
            Assert.Equal("PCB-200", Opened<AddInDataBase>().GetValue("PCBAssembly", "PCB"));
            Click(l_Search, "View BOM (S+DClic)");
            Assert.Equal("PCB-200", Opened<PCBADetails>().PCBASelected);

            int l_iForms = Application.OpenForms.Count;
            // Control, no key and Shift double-clicks open the same three screens as the
            // (C+DClic), (DClic) and (S+DClic) buttons.
            l_Search.m_SmartSqlList.DoubleClickAction(Keys.Control);
            l_Search.m_SmartSqlList.DoubleClickAction(Keys.None);
            l_Search.m_SmartSqlList.DoubleClickAction(Keys.Shift);
            // Skip counts on the new forms being appended to OpenForms in the order they were
            // opened.
            Assert.Equal(new[] { "PNDetails", "AddInDataBase", "PCBADetails" }, Application.OpenForms.Cast<Form>().Skip(l_iForms).Select(x_Form => x_Form.GetType().Name));
        }

        [Fact]
        public void SearchPNinPCBA_SearchBackTakesThePNOfThePNTab()
        {
            SearchPNinPCBA l_Search = OpenSearch("R-0001");
            // The selection is changed on the PN tab, not in the search window.
            Select(Main.MTabPN.SmartSqlList, "Part Number", "C-0001");

            // Search back takes the PN tab's selection, C-0001, which has only the BOM line C1.
            Click(l_Search, "Search back PN");

            Assert.Equal("C-0001", l_Search.PartNumberSelected);
            Assert.Equal("C1", Column(l_Search.m_SmartSqlList, "Reference"));
        }

        /// <summary>
        /// Opens the R0603 case row of the Case tab with the given button and returns the form it
        /// puts in FormAdd.
        /// </summary>
        private AddInDataBase OpenCase(string x_strButton)
        {
            StartMainForm();
            ClickOnRow(Main.MTabCase, "Case", "R0603", x_strButton);
            return Main.FormAdd;
        }

        [Fact]
        public void CaseView_OpensItsFilesAndCopiesItsTexts()
        {
            // RecordOpener puts a logging xdg-open first in PATH, so the files the buttons open
            // are written to the log.
            string l_strLog = RecordOpener();
            foreach (string l_strFile in new[] { "a.pdf", "b.pdf", "r0603.png" })
                File.WriteAllText(c_strFiles + "/" + l_strFile, "");
            AddInDataBase l_Case = OpenCase("View case (DClic)");

            Click(l_Case, "Datasheet");
            Click(l_Case, "Image");
            // Datasheet is expected to open both PDFs and Image the PNG. The log is sorted because
            // the opener may write the lines in any order.
            Assert.Equal(new[] { c_strFiles + "/a.pdf", c_strFiles + "/b.pdf", c_strFiles + "/r0603.png" }, ReadLog(l_strLog, 3).OrderBy(x_Line => x_Line));
            Assert.Empty(Messages);
            // Each pair is a button and the clipboard text it should leave.
            foreach (string[] l_Copy in new[] { new[] { "Clipboard Comment", "Resistor 0603" }, new[] { "Clipboard Image", c_strFiles + "/r0603.png" }, new[] { "Clipboard Path", c_strFiles + "/r0603.dra" }, new[] { "Clipboard Case", "R0603" } })
            {
                Click(l_Case, l_Copy[0]);
                Assert.Equal(l_Copy[1], Clipboard.GetText());
            }
        }

        [Fact]
        public void CaseView_OpensTheFootprintsInAllegro()
        {
            // This log sits in the stubs folder that StartMainForm sets as the Cadence install
            // directory.
            string l_strLog = Path.Combine(RootPath, "stubs", "opened.log");
            File.Delete(l_strLog);
            File.WriteAllText(c_strFiles + "/r0603.dra", "");
            File.WriteAllText(c_strFiles + "/r0603_alt.dra", "");
            AddInDataBase l_Case = OpenCase("View case (DClic)");

            foreach (string l_strButton in new[] { "Allegro view...", "Allegro ALT view...", "Allegro Edit...", "Allegro ALT Edit..." })
                Click(l_Case, l_strButton);

            // Keeps the third word of each log line and the file name of the fourth. The four
            // buttons are expected to give both programs once for each of the two .dra files.
            Assert.Equal(new[] { "allegro r0603.dra", "allegro r0603_alt.dra", "allegro_free_viewer r0603.dra", "allegro_free_viewer r0603_alt.dra" },
                ReadLog(l_strLog, 4).Select(x_Line => x_Line.Split(' ')[2] + " " + Path.GetFileName(x_Line.Split(' ')[3])).OrderBy(x_Line => x_Line));
        }

        [Fact]
        public void CaseUpdate_WritesTheCase()
        {
            AddInDataBase l_Case = OpenCase("View case (DClic)");

            Click(l_Case, "Modify");
            // Modify opens a new form, so FormAdd is read again here.
            AddInDataBase l_Update = Main.FormAdd;
            // The Case key field is read-only in the update form.
            Assert.True(l_Update.InsertFields.InputTextBox.Single(x_Field => x_Field.Params.Field == "Case").ReadOnly);
            l_Update.SetValue("Case", "Comment", "Resistor 0603 1%");
            Send(l_Update);

            // The new comment is checked both in the database and in the Case tab's selected row.
            Assert.Equal("Resistor 0603 1%", Value("SELECT `Comment` FROM `Case` WHERE `Case`='R0603'"));
            Select(Main.MTabCase.SmartSqlList, "Case", "R0603");
            Assert.Equal("Resistor 0603 1%", Main.MTabCase.GetSelectedValue("Comment"));
        }

        /// <summary>
        /// Opens the BOM of PCB-100 from the PCBA tab and returns the newest PCBADetails.
        /// </summary>
        private PCBADetails OpenDetails()
        {
            StartMainForm();
            ClickOnRow(Main.MTabPCBA, "PCB", "PCB-100", "View BOM");
            return Opened<PCBADetails>();
        }

        [Fact]
        public void PCBADetails_ShowsTheBOMCondensedAndFiltered()
        {
            PCBADetails l_Details = OpenDetails();

            // The BOM opens condensed. R1 and R2 of R-0001 share one row with a quantity of 2, and
            // C1 stands alone with 1.
            Assert.Equal("C-0001:C1:1 R-0001:R1, R2:2", string.Join(" ", l_Details.m_SqlListBOM.CurrentDataTable.Rows.Cast<System.Data.DataRow>().Select(x_Row => x_Row["Part Number"] + ":" + x_Row["Reference"] + ":" + x_Row["Qty"]).OrderBy(x_Text => x_Text)));
            ManageInsert l_Filter = Find<ManageInsert>(l_Details).Single();
            // The third filter field with "Cap*" leaves only C-0001.
            l_Filter.InputTextBox[2].Text = "Cap*";
            l_Filter.ActEnter();
            Assert.Equal("C-0001", Column(l_Details.m_SqlListBOM, "Part Number"));
        }

        [Fact]
        public void PCBADetails_ButtonsOpenTheirScreens()
        {
            PCBADetails l_Details = OpenDetails();
            Select(l_Details.m_SqlListBOM, "Part Number", "C-0001");

            // Each button acts on the selected C-0001, or on PCB-100 for the PCBA-level screens.
            // Next moves the details to PCB-200.
            Click(l_Details, "View PN/MPNs (DClic)");
            Assert.StartsWith("C-0001", Find<Label>(Opened<PNDetails>()).First().Text);
            Click(l_Details, "Stock (C+DClic)");
            Assert.Equal("C-0001", Opened<PNStockView>().m_strPartNumberSelected);
            Click(l_Details, "Stock details");
            Assert.Equal("PCB-100", Opened<PCBAStockDetails>().PCBASelected);
            Click(l_Details, "Manufacturing order");
            Assert.Equal("PCB-100", Main.FormManufacturingOrder.PCBASelected);
            Click(l_Details, "Next");
            Assert.Equal("PCB-200", Opened<PCBADetails>().PCBASelected);
        }

        [Fact]
        public void ViewPCBA_ShowsThePCBAsValues()
        {
            StartMainForm();
            ShowTab(Main.MTabPCBA);
            Select(Main.MTabPCBA.SmartSqlList, "PCB", "PCB-200");

            Click(Main.MTabPCBA, "View PCBA (DClic)");

            // The view reads PCB-200's Description from the PCBAssembly table.
            Assert.Equal("Sensor board", Main.FormAdd.GetValue("PCBAssembly", "Description"));
        }

        [Fact]
        public void PCBAStockDetails_ListsTheStockAndRunsItsButtons()
        {
            StartMainForm();
            ClickOnRow(Main.MTabPCBA, "PCB", "PCB-100", "Stock details");
            PCBAStockDetails l_Details = Opened<PCBAStockDetails>();

            // Rows are joined as PN:qty per board:stock qty and sorted, one row per PN of PCB-100.
            Assert.Equal("C-0001:1:1000 R-0001:2:600", string.Join(" ", l_Details.m_SqlListPCBAStock.CurrentDataTable.Rows.Cast<System.Data.DataRow>().Select(x_Row => x_Row["Part Number"] + ":" + x_Row["Qty per board"] + ":" + x_Row["Stock Qty"]).OrderBy(x_Text => x_Text)));
            Select(l_Details.m_SqlListPCBAStock, "Part Number", "R-0001");
            // After this button the list holds only R-0001.
            Click(l_Details, "get PN (S+DClic)");
            Assert.Equal("R-0001", Column(l_Details.m_SqlListPCBAStock, "Part Number"));
            // Lowers the stock row with ID 1 to 1. Refresh must then read 101 for R-0001, so the
            // figure comes from the database again and is not kept from the earlier load.
            Exec("UPDATE `Stock` SET `Stock`=1 WHERE `ID`=1");
            Click(l_Details, "Refresh");
            Assert.Equal("101", l_Details.m_SqlListPCBAStock.GetData("Stock Qty"));
            Click(l_Details, "View PN/MPNs (DClic)");
            Assert.StartsWith("R-0001", Find<Label>(Opened<PNDetails>()).First().Text);
            Click(l_Details, "Stock (C+DClic)");
            Assert.Equal("R-0001", Opened<PNStockView>().m_strPartNumberSelected);
            Click(l_Details, "Print...");
            // Print writes one .xls named after the PCBA into PCB-100/Stock.
            Assert.Equal(new[] { "PCB-100_Stock_Details.xls" }, Directory.GetFiles(c_strFiles + "/PCB-100/Stock").Select(Path.GetFileName));
            // Exporting the same table a second time, with "Again", is expected to return true.
            Assert.True(ManageStock.ExportTable(l_Details.m_SqlListPCBAStock.CurrentDataTable, new ExportExcel(), c_strFiles + "/PCB-100/Stock", false, "Again"));
            Click(l_Details, "Clear filter (S+DClic)");
            // Clearing the filter brings back both PNs of PCB-100.
            Assert.Equal(2, l_Details.m_SqlListPCBAStock.TotalRow);
            Click(l_Details, "Manufacturing order...");
            Assert.Equal("PCB-100", Main.FormManufacturingOrder.PCBASelected);
        }
    }
}
