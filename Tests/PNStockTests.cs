/*
 * Exercises the main window's tabs, the PN details window and the PN stock window through their
 * buttons, using the catalog from the base class. Tests check the shown rows, labels, messages and
 * the Stock table. The stock window is reached from the PN tab's Stock button on a chosen row. Its
 * add and edit actions open the shared FormAdd, which tests fill and send. One test talks to a
 * pater noster drive over a pseudo-terminal created by socat and set through a written ini file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EPDB_GalbelorPartDataBase;
using GUI;
using Tools;
using Xunit;

namespace EPDB.Tests
{
    /// <summary>
    /// The main tabs, the PN details and the PN stock view, from their buttons.
    /// </summary>
    public class PNStockTests : CatalogTestBase
    {
        /// <summary>
        /// Each case picks a tab by index and types into one of its filter fields. ActEnter runs
        /// the search, which uses the same *, ! and | syntax as the request creator.
        /// </summary>
        [Theory]
        [InlineData(0, 0, "R-*", "Part Number", "R-0001,R-0002")]
        [InlineData(1, 1, "!Yageo", "MPN", "CC1,RC2")]
        [InlineData(2, 0, "C0603|R0603", "Case", "C0603,R0603")]
        [InlineData(3, 1, "Sensor*", "PCB", "PCB-200")]
        public void Tab_SearchesThroughItsFilterFields(int x_iTab, int x_iField, string x_strValue, string x_strColumn, string x_strExpected)
        {
            StartMainForm();
            MainTab l_Tab = ShowTab(new[] { Main.MTabPN, Main.MTabMPN, Main.MTabCase, Main.MTabPCBA }[x_iTab]);
            ManageInsert l_Filter = Find<ManageInsert>(l_Tab).Single();

            l_Filter.InputTextBox[x_iField].Text = x_strValue;
            l_Filter.ActEnter();

            Assert.Equal(x_strExpected, Column(l_Tab.SmartSqlList, x_strColumn));
        }

        [Theory]
        [InlineData("All", "Case comment", "")]
        [InlineData("Design", "Case comment", "Capacitor 0603")]
        [InlineData("Stock", "In stock", "1000")]
        [InlineData("Quality", "MPN", "CC1")]
        public void PNTab_RadioChoicePicksItsList(string x_strChoice, string x_strColumn, string x_strExpected)
        {
            StartMainForm();
            ShowTab(Main.MTabPN);
            // Checks another radio first, so the wanted one always changes state, even when it was
            // already checked.
            Find<RadioButton>(Main.MTabPN).Single(x_Radio => x_Radio.Text == (x_strChoice == "All" ? "Stock" : "All")).Checked = true;

            Find<RadioButton>(Main.MTabPN).Single(x_Radio => x_Radio.Text == x_strChoice).Checked = true;
            Select(Main.MTabPN.SmartSqlList, "Part Number", "C-0001");

            Assert.Equal(x_strExpected, Main.MTabPN.GetSelectedValue(x_strColumn) ?? "");
            Assert.Equal(x_strChoice == "Quality" ? 5 : 4, Main.MTabPN.SmartSqlList.TotalRow);
        }

        [Fact]
        public void Tab_DoubleClickRunsItsFirstButton()
        {
            StartMainForm();
            ShowTab(Main.MTabCase);

            // A double click on the Case list opens the add form on case C0603, as the tab's first
            // button would.
            Main.MTabCase.SmartSqlList.DoubleClickAction(Keys.None);

            Assert.Equal("C0603", Opened<AddInDataBase>().GetValue("Case", "Case"));
        }

        [Fact]
        public void PNDetails_ShowsStockAndMPNsAndMovesThroughItsList()
        {
            StartMainForm();
            ShowTab(Main.MTabPN);
            Select(Main.MTabPN.SmartSqlList, "Part Number", "R-0001");

            Click(Main.MTabPN, "View PN/MPNs (DClic)");
            PNDetails l_Details = Opened<PNDetails>();

            Assert.StartsWith("R-0001 : Resistor 10k", Find<Label>(l_Details).First().Text);
            // Both lists of the details window hold two rows for R-0001. The window then moves
            // through the PN list in the order C-0001, R-0001, R-0002, U-0001.
            Assert.Equal(new[] { 2, 2 }, Find<SqlList>(l_Details).Select(x_List => x_List.TotalRow));
            Click(l_Details, "Next");
            Assert.StartsWith("R-0002", Find<Label>(Opened<PNDetails>()).First().Text);
            Click(Opened<PNDetails>(), "First");
            Assert.StartsWith("C-0001", Find<Label>(Opened<PNDetails>()).First().Text);
            Click(Opened<PNDetails>(), "Last");
            Assert.StartsWith("U-0001", Find<Label>(Opened<PNDetails>()).First().Text);
            Click(Opened<PNDetails>(), "Previous");
            Assert.StartsWith("R-0002", Find<Label>(Opened<PNDetails>()).First().Text);

            // Opened with a null list, the details window has nothing to move through, and all its
            // buttons are disabled.
            Main.m_ActTabPN.PNDetails("R-0001", null);

            Assert.All(Find<Button>(Opened<PNDetails>()), x_Button => Assert.False(x_Button.Enabled));
        }

        /// <summary>
        /// Clicks the Stock button of the PN tab on the row of the given PN and returns the window
        /// it opens.
        /// </summary>
        private PNStockView OpenStock(string x_strPartNumber)
        {
            ClickOnRow(Main.MTabPN, "Part Number", x_strPartNumber, "Stock");
            return Opened<PNStockView>();
        }

        [Fact]
        public void StockView_ShowsTheLocationsAndTheFourTotals()
        {
            // A sent DN 2 carrying 27 R-0001 feeds the totals shown in the label.
            Insert("BL", "DN N°=2", "MFG Order=1", "Sent=1");
            Insert("BOMorder", "PN=R-0001", "DN N°=2", "Unitary Qty=2", "Delivered Qty=27", "Stock ID=2");
            StartMainForm();

            PNStockView l_Stock = OpenStock("R-0001");

            Assert.Equal("1,2", Column(Find<SqlList>(l_Stock).Single(), "ID"));
            Assert.Contains("In stock : 600     In preparation : 5     Potential return : 7     On order : 0", Find<Label>(l_Stock).Select(x_Label => x_Label.Text));
            // U-0001's stock window reports its 20 on-order parts in the second label.
            Assert.Contains("On order : 20", Find<Label>(OpenStock("U-0001")).ElementAt(1).Text);
        }

        [Fact]
        public void AddStockLocation_WritesAValidLocation()
        {
            StartMainForm();
            PNStockView l_Stock = OpenStock("R-0001");

            Click(l_Stock, "Add stock location");
            AddInDataBase l_Add = Main.FormAdd;
            Assert.Equal("R-0001", l_Add.GetValue("Stock", "Part Number"));
            // Marking the location On Order relabels Cabinet/Shelf as Remarks, and clearing the
            // mark restores the label.
            l_Add.SetValue("Stock", "On Order", "1");
            Assert.Equal("Remarks :", l_Add.InsertFields.InputTextBox.Single(x_Field => x_Field.Params.Field == "Cabinet/Shelf").SearchText);
            l_Add.SetValue("Stock", "On Order", "0");
            Assert.Equal("Cabinet/Shelf :", l_Add.InsertFields.InputTextBox.Single(x_Field => x_Field.Params.Field == "Cabinet/Shelf").SearchText);
            l_Add.SetValue("Stock", "Cabinet/Shelf", "PT");
            l_Add.SetValue("Stock", "Drawer", "7");
            l_Add.SetValue("Stock", "Box", "1");
            l_Add.SetValue("Stock", "Stock", "10");
            Send(l_Add);

            // The new PT/7/1 location holds 10 parts, is not on order, and appears as a third row
            // in the open stock window.
            Assert.Equal("R-0001:10:False", Value("SELECT CONCAT(`Part Number`, ':', `Stock`, ':', IF(`On Order`, 'True', 'False')) FROM `Stock` WHERE `Drawer`='7'"));
            Assert.Equal(3, Find<SqlList>(l_Stock).Single().TotalRow);
        }

        /// <summary>
        /// A non-numeric Stock and an empty Planned Use are refused, and PT/3/5 is already used by
        /// R-0002. In each case the table keeps its 5 rows.
        /// </summary>
        [Theory]
        [InlineData("Stock", "ten", "'Stock' field is not a number")]
        [InlineData("Planned Use", "", "'Planned Use' field is not a number")]
        [InlineData("Box", "5", "also exists in PT for PN [R-0002]")]
        public void AddStockLocation_IsRefused(string x_strField, string x_strValue, string x_strMessage)
        {
            StartMainForm();
            Click(OpenStock("R-0001"), "Add stock location");
            Main.FormAdd.SetValue("Stock", "Cabinet/Shelf", "PT");
            Main.FormAdd.SetValue("Stock", "Drawer", "3");
            Main.FormAdd.SetValue("Stock", x_strField, x_strValue);

            Send(Main.FormAdd);

            Assert.Contains(Messages, x_Text => x_Text.Contains(x_strMessage));
            Assert.Equal("5", Value("SELECT COUNT(*) FROM `Stock`"));
        }

        [Fact]
        public void NewStockLocation_IsRefusedForAnUnknownPN()
        {
            StartMainForm();

            // An unknown PN gives a message and opens no add form.
            Main.m_ActStockView.NewStockPN("NOPE");

            Assert.Contains(Messages, x_Text => x_Text.Contains("PartNumber not found"));
            Assert.Null(Main.FormAdd);
        }

        [Fact]
        public void EditThenDeleteStockLocation()
        {
            StartMainForm();
            PNStockView l_Stock = OpenStock("R-0001");
            Select(Find<SqlList>(l_Stock).Single(), "ID", "2");

            Click(l_Stock, "Edit stock");
            // The ID field of the edit form is read-only.
            Assert.True(Main.FormAdd.InsertFields.InputTextBox.Single(x_Field => x_Field.Params.Field == "ID").ReadOnly);
            Main.FormAdd.SetValue("Stock", "Stock", "40");
            Send(Main.FormAdd);

            Assert.Equal("40", Value("SELECT `Stock` FROM `Stock` WHERE `ID`=2"));
            // Location 2 now holds 40, and the stock total drops from 600 to 540.
            Assert.Contains("In stock : 540", Find<Label>(l_Stock).ElementAt(1).Text);
            Select(Find<SqlList>(l_Stock).Single(), "ID", "2");
            // Queues Yes for the delete confirmation, whose text names the location and its 40
            // parts.
            Answer(DialogResult.Yes);

            Click(l_Stock, "Delete stock location");

            Assert.Null(Value("SELECT 1 FROM `Stock` WHERE `ID`=2"));
            Assert.Contains(Messages, x_Text => x_Text.Contains("delete the stock location 'A' with 40 part(s)"));
        }

        [Fact]
        public void PaterNosterDrive_SendsTheBoxAndDrawerToThePortOfTheIni()
        {
            string l_strOut = c_strFiles + "/pater_noster.out";
            string l_strPort = c_strFiles + "/ttyEPDB0";
            // socat creates a pseudo-terminal linked at l_strPort and copies whatever the program
            // writes to it into l_strOut.
            using (Process l_Socat = Process.Start(new ProcessStartInfo("socat", string.Format("-u pty,raw,echo=0,link={0} CREATE:{1}", l_strPort, l_strOut)) { UseShellExecute = false }))
            {
                // Waits up to 5 seconds (50 × 100 ms) for the link to appear before the program
                // opens the port.
                for (int i = 0; i < 50 && !File.Exists(l_strPort); i++)
                    Thread.Sleep(100);
                string l_strIni = c_strFiles + "/EPDB.ini";
                // Enables the drive on the socat port; StartMainForm reads these settings from the
                // ini file.
                File.WriteAllText(l_strIni, "[Hardware]\nSM902driveEnable=1\nSM902drivePort=" + l_strPort + "\n");
                StartMainForm(new IniParameters(l_strIni));
                PNStockView l_Stock = OpenStock("R-0001");
                Select(Find<SqlList>(l_Stock).Single(), "ID", "2");

                // Location 2 is not in PT, so it is refused with a message.
                Click(l_Stock, "Pater Noster Drive");
                Assert.Contains(Messages, x_Text => x_Text.Contains("should be 'PT'"));
                Select(Find<SqlList>(l_Stock).Single(), "ID", "1");
                Click(l_Stock, "Pater Noster Drive");

                // Waits, again for up to 5 seconds, until the expected 8 characters reach the
                // file.
                for (int i = 0; i < 50 && (!File.Exists(l_strOut) || File.ReadAllText(l_strOut).Length < 8); i++)
                    Thread.Sleep(100);
                // Stops socat before the output is read and compared.
                l_Socat.Kill();
                Assert.Equal("2L4\u00032A3\u0003", File.ReadAllText(l_strOut));
            }
        }

        [Fact]
        public void PaterNosterDrive_IsDisabledByDefault()
        {
            StartMainForm();

            // Without the ini setting, the drive button is disabled.
            Assert.False(Find<Button>(OpenStock("R-0001")).Single(x_Button => x_Button.Text == "Pater Noster Drive").Enabled);
        }

        [Fact]
        public void CheckPTStock_ReportsTwoPNsAtOnePTLocation()
        {
            StartMainForm();

            // The catalog's PT locations pass, with a message reporting 2 of them. Adding C-0001
            // at PT/3/4, where R-0001 already is, makes the check fail and report both PNs.
            Assert.True(ManageStock.CheckPTStock(DataBase));
            Insert("Stock", "Part Number=C-0001", "Cabinet/Shelf=PT", "Drawer=3", "Box=4", "Stock=1");

            Assert.False(ManageStock.CheckPTStock(DataBase));
            Assert.Contains("No error found in PT stock locations (2 locations found)", Messages[0]);
            Assert.Contains("PN [R-0001] at PT/3/4 same than PN [C-0001]", Messages[1]);
        }

        [Fact]
        public void Conditioning_GivesTheConditioningOfTheID()
        {
            Insert("Conditioning", "ID=1", "Conditioning=Reel");
            Insert("Conditioning", "ID=2", "Conditioning=Tray");

            // Conditioning returns the Conditioning text of the row with the given ID.
            Assert.Equal("Tray", new ManageStock(DataBase).Conditioning("2"));
        }
    }
}
