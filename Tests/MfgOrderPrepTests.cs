/*
 * Drives the manufacturing order form of B1 through the preparation, MFR supply and return
 * dialogs, then checks the database rows those dialogs write. Each test starts from the order the
 * base class sets up and opens the order on a DN row. It then picks a quantity view and a PN,
 * clicks a named button, and reads back Stock and BOMorder values or the shown rows. After Next,
 * Previous or a second opening, tests fetch the current dialog again with Opened instead of
 * keeping the first reference.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EPDB_GalbelorPartDataBase;
using GUI;
using Xunit;

namespace EPDB.Tests
{
    /// <summary>
    /// Prepared PNs (check, delete, MFR supply), returns and the print of each view.
    /// </summary>
    public class MfgOrderPrepTests : MfgOrderTestBase
    {
        /// <summary>
        /// Opens the order on its second DN row, DN 2 (the unsent one), then opens the check dialog
        /// for the given PN of that DN's list.
        /// </summary>
        private PNCheckBox OpenCheck(string x_strPartNumber)
        {
            OpenOrder(1);
            SelectPN(x_strPartNumber);
            Click(Order, "Check prepared PNs");
            return Opened<PNCheckBox>();
        }

        /// <summary>
        /// Each dialog tested here holds one IntTextBox, the quantity to move; Single throws if
        /// there are none or several.
        /// </summary>
        private static IntTextBox Quantity(Form x_Form)
        {
            return Find<IntTextBox>(x_Form).Single();
        }

        [Fact]
        public void CheckPrepared_GetJustThenOKTakesTheQuantityIntoThePreparation()
        {
            // P2 needs 10 and DN 2 already holds 4, so Get just offers the missing 6. OK takes
            // them from location 2 (50 → 44) and adds them to preparation N°2 (4 → 10). This
            // brings P2's remainder to 0 and closes the dialog.
            PNCheckBox l_Check = OpenCheck("P2");

            Click(l_Check, "Get 1st prep.");
            Click(l_Check, "Get just");
            Assert.Equal(6, Quantity(l_Check).iValue);
            Click(l_Check, "OK");

            Assert.Equal("44", Value("SELECT `Stock` FROM `Stock` WHERE `ID`=2"));
            Assert.Equal("10:2", Value("SELECT CONCAT(`Delivered Qty`, ':', `Stock ID`) FROM `BOMorder` WHERE `N°`=2"));
            Assert.True(l_Check.IsDisposed);
            Assert.Equal("P1:-5 P2:0 P3:7", Rows("Remaining Qty to prepare"));
        }

        [Fact]
        public void CheckPrepared_GetAllWithoutPreparationMakesOne()
        {
            // P3's only existing row is the MFR-supplied N°3. Get all therefore moves the whole
            // content of location 3 (5 parts) into a new preparation row, N°4, with unitary
            // quantity 1.
            PNCheckBox l_Check = OpenCheck("P3");

            Click(l_Check, "Get all");
            Click(l_Check, "OK");

            Assert.Equal("0", Value("SELECT `Stock` FROM `Stock` WHERE `ID`=3"));
            Assert.Equal("5:3:1", Value("SELECT CONCAT(`Delivered Qty`, ':', `Stock ID`, ':', `Unitary Qty`) FROM `BOMorder` WHERE `N°`=4"));
        }

        [Fact]
        public void CheckPrepared_BackAllPutsThePreparationBack()
        {
            PNCheckBox l_Check = OpenCheck("P2");

            // Back all sets the quantity to minus the 4 prepared parts. OK returns them to
            // location 2 (50 + 4 = 54) and leaves preparation N°2 at zero.
            Click(l_Check, "Get 1st prep.");
            Click(l_Check, "Back all");
            Assert.Equal(-4, Quantity(l_Check).iValue);
            Click(l_Check, "OK");

            Assert.Equal("54", Value("SELECT `Stock` FROM `Stock` WHERE `ID`=2"));
            Assert.Equal("0", Value("SELECT `Delivered Qty` FROM `BOMorder` WHERE `N°`=2"));
        }

        [Fact]
        public void CheckPrepared_PartsOfASecondLocationGoBackWhereTheyWereTaken()
        {
            // A second P1 location holding 30 parts, so P1 can be taken from two places.
            Insert("Stock", "ID=5", "Part Number=P1", "Cabinet/Shelf=B", "Drawer=2", "Box=3", "Stock=30");
            PNCheckBox l_Check = OpenCheck("P1");
            Select(Find<SqlList>(l_Check).Single(), "ID", "5");
            Quantity(l_Check).iValue = 4;
            // The 4 parts leave location 5 (30 → 26) and go into a new P1 preparation of DN 2.
            Click(l_Check, "OK");
            SelectPN("P1");
            Click(Order, "Check prepared PNs");
            l_Check = Opened<PNCheckBox>();
            Click(l_Check, "Get 1st prep.");
            // The first preparation came from location 5, so taking 10 from location 1 yields a
            // separate row, as the 4:5 10:1 check below shows.
            Select(Find<SqlList>(l_Check).Single(), "ID", "1");
            Quantity(l_Check).iValue = 10;
            Click(l_Check, "OK");
            Assert.Equal("4:5 10:1", Value("SELECT GROUP_CONCAT(CONCAT(`Delivered Qty`, ':', `Stock ID`) ORDER BY `N°` SEPARATOR ' ') FROM `BOMorder` WHERE `PN`='P1' AND `DN N°`=2"));

            // Puts each of the two preparations, N°4 and N°5, back in turn from the In prep. view.
            QtyFilter("In prep. only");
            foreach (string l_strPreparation in new[] { "4", "5" })
            {
                Select(Order.m_SqlListDelivery, "N°", l_strPreparation);
                Click(Order, "Check prepared PNs");
                Click(Opened<PNCheckBox>(), "Back all");
                Select(Find<SqlList>(Opened<PNCheckBox>()).Single(), "ID", "1"); // a put-back ignores the selection
                Click(Opened<PNCheckBox>(), "OK");
            }

            // Both locations are back at their starting 100 and 30, so each preparation returned
            // to the location it came from, whatever location was selected.
            Assert.Equal("100:30", Value("SELECT GROUP_CONCAT(`Stock` ORDER BY `ID` SEPARATOR ':') FROM `Stock` WHERE `ID` IN (1, 5)"));
        }

        [Fact]
        public void CheckPrepared_RefusesWhatTheLocationOrThePreparationLacks()
        {
            PNCheckBox l_Check = OpenCheck("P2");
            Click(l_Check, "Get 1st prep.");

            // 51 exceeds the 50 held at location 2, and -5 exceeds the 4 prepared. Each refusal
            // adds one message, leaves the stock untouched and keeps the dialog open.
            Quantity(l_Check).iValue = 51;
            Click(l_Check, "OK");
            Quantity(l_Check).iValue = -5;
            Click(l_Check, "OK");

            Assert.Equal(2, Messages.Count);
            Assert.Contains("holds 50 part(s) only", Messages[0]);
            Assert.Contains("holds 4 part(s) only", Messages[1]);
            Assert.Equal("50", Value("SELECT `Stock` FROM `Stock` WHERE `ID`=2"));
            Assert.False(l_Check.IsDisposed);
            Click(l_Check, "Cancel");
            Assert.True(l_Check.IsDisposed);
        }

        [Fact]
        public void CheckPrepared_NextPreviousAndOKNextMoveThroughTheList()
        {
            PNCheckBox l_Check = OpenCheck("P2");

            // In DN 2's list P3 follows P2; the title tells which PN the current dialog holds.
            Click(l_Check, "Next");
            Assert.StartsWith("Check PN P3 ", Opened<PNCheckBox>().Text);
            Click(Opened<PNCheckBox>(), "Previous");
            Assert.StartsWith("Check PN P2 ", Opened<PNCheckBox>().Text);
            // No Get button was pressed in the reopened P2 dialog, yet OK takes 6 parts (50 → 44)
            // before moving on to P3.
            Click(Opened<PNCheckBox>(), "OK && Next");

            Assert.StartsWith("Check PN P3 ", Opened<PNCheckBox>().Text);
            Assert.Equal("44", Value("SELECT `Stock` FROM `Stock` WHERE `ID`=2"));
        }

        [Fact]
        public void DeletePreparedPN_DeletesTheSelectedPreparation()
        {
            OpenOrder(1);
            QtyFilter("In prep. only");
            SelectPN("P2");
            // Queues the reply to the confirmation box that the delete raises.
            Answer(DialogResult.OK);

            Click(Order, "Delete Prepared PN");

            Assert.Null(Value("SELECT 1 FROM `BOMorder` WHERE `N°`=2"));
            Assert.Equal("", Rows("In prep/Sent Qty"));
        }

        [Fact]
        public void MFRSupply_SetInRemainingResetInSuppliedByMFR()
        {
            OpenOrder(1);
            QtyFilter("Remaining");
            SelectPN("P2");

            // In the Remaining view P2 lacks 6 parts, so the MFR supply row gets 6 on the selected
            // DN 2.
            Click(Order, "Set MFR supply");

            Assert.Equal("6:2", Value("SELECT CONCAT(`Delivered Qty`, ':', `DN N°`) FROM `BOMorder` WHERE `PN`='P2' AND `SuppliedMFR`=1"));
            QtyFilter("Supplied by MFR");
            SelectPN("P3");
            Answer(DialogResult.OK);

            Click(Order, "Reset MFR supply");

            // Resetting removes the MFR supply row N°3 entirely rather than zeroing it.
            Assert.Null(Value("SELECT 1 FROM `BOMorder` WHERE `N°`=3"));
        }

        /// <summary>
        /// Sends 15 P2 in DN 1 against the 10 required, so P2 joins P1 (25 sent, 20 required) in
        /// the To return view with a surplus of 5 parts each.
        /// </summary>
        private PNreturnBox OpenReturn()
        {
            Insert("BOMorder", "N°=5", "PN=P2", "DN N°=1", "Unitary Qty=1", "Delivered Qty=15", "Stock ID=2");
            OpenOrder(0);
            QtyFilter("To return");
            SelectPN("P1");
            Click(Order, "PNs return");
            return Opened<PNreturnBox>();
        }

        [Fact]
        public void ReturnPNs_BackIntoAStockLocation()
        {
            PNreturnBox l_Return = OpenReturn();
            Assert.Equal(5, Quantity(l_Return).iValue);

            // The dialog holds more than one OK button; the one in m_PanelBtnTextBox returns the
            // parts into a stock location.
            Click(Find<Panel>(l_Return).Single(x_Panel => x_Panel.Name == "m_PanelBtnTextBox"), "OK");

            // Location 1 goes from 100 to 105, row N°1 is flagged returned, and only P2 is left to
            // return.
            Assert.Equal("105", Value("SELECT `Stock` FROM `Stock` WHERE `ID`=1"));
            Assert.Equal("True", Value("SELECT `Returned` FROM `BOMorder` WHERE `N°`=1"));
            Assert.Equal("P2:5", Rows("Potential returned Qty"));
        }

        [Fact]
        public void ReturnPNs_IntoThePreparationOfAnotherDN()
        {
            // A second board B2 needing 3 P1, with an order of one board and the unsent DN 3,
            // gives the return a destination in another order.
            Insert("PCBAssembly", "PCB=B2", "Path=/tmp/epdb_tests/B2");
            Insert("BOM", "PCB=B2", "Part Number=P1", "Reference=R9", "Quantity=3");
            Insert("MFGorder", "MFG Order=2", "PCBA=B2", "Boards Qty=1");
            Insert("BL", "DN N°=3", "MFG Order=2", "Sent=0");
            PNreturnBox l_Return = OpenReturn();
            ComboBox l_DN = Find<ComboBox>(l_Return).Single();
            Assert.Equal(new[] { "2" }, l_DN.Items.Cast<string>());

            // The 5 P1 go into a new row of DN 3 with B2's unitary quantity 3. Location 1 stays at
            // 100, and row N°1 is still flagged returned.
            l_Return.ReAffectDN("3", "B2");
            Click(Find<GroupBox>(l_Return).Single(), "OK");

            Assert.Equal("100", Value("SELECT `Stock` FROM `Stock` WHERE `ID`=1"));
            Assert.Equal("5:3:1:0", Value("SELECT CONCAT(`Delivered Qty`, ':', `Unitary Qty`, ':', `Stock ID`, ':', `Returned`) FROM `BOMorder` WHERE `DN N°`=3"));
            Assert.Equal("True", Value("SELECT `Returned` FROM `BOMorder` WHERE `N°`=1"));
        }

        [Fact]
        public void ReturnPNs_NextPreviousAndLocations()
        {
            PNreturnBox l_Return = OpenReturn();

            // The To return list holds P1 then P2, so Next and Previous switch between them.
            Click(l_Return, "Next");
            Assert.Equal("P2", Opened<PNreturnBox>().CurrentPartNumber);
            Click(Opened<PNreturnBox>(), "Previous");
            Assert.Equal("P1", Opened<PNreturnBox>().CurrentPartNumber);
            // New Location fills the add form with the current PN. Edit Location opens location 1,
            // the one the sent P1 came from.
            Click(Opened<PNreturnBox>(), "New Location");
            Assert.Equal("P1", Main.FormAdd.GetValue("Stock", "Part Number"));
            Main.FormAdd.Close();
            Click(Opened<PNreturnBox>(), "Edit Location");
            Assert.Equal("1", Main.FormAdd.GetValue("Stock", "ID"));
            Main.FormAdd.Close();
            Click(Find<Panel>(Opened<PNreturnBox>()).Single(x_Panel => x_Panel.Name == "m_PanelBtnTextBox"), "OK && Next");

            Assert.Equal("P2", Opened<PNreturnBox>().CurrentPartNumber);
            Assert.Equal("105", Value("SELECT `Stock` FROM `Stock` WHERE `ID`=1"));
            // Once the order form is closed, moving on closes the return dialog and reports it in
            // a message.
            Order.Close();
            Click(Opened<PNreturnBox>(), "Next");
            Assert.Null(Opened<PNreturnBox>());
            Assert.Contains("The form Manufacturing order has been closed", Messages.Last());
        }

        [Fact]
        public void ReturnPNs_ANewLocationTakesTheQuantity()
        {
            // P1's only location is marked On Order, so the quantity box starts disabled until a
            // new location is added.
            Exec("UPDATE `Stock` SET `On Order`=1 WHERE `ID`=1");
            PNreturnBox l_Return = OpenReturn();
            Assert.False(Quantity(l_Return).Enabled);

            Click(l_Return, "New Location");
            Main.FormAdd.SetValue("Stock", "Cabinet/Shelf", "C");
            Send(Main.FormAdd);

            Assert.True(Quantity(l_Return).Enabled);
        }

        [Theory]
        [InlineData("All", "B1_Stock_All_ODR1")]
        [InlineData("Stock only", "B1_Stock_ODR1")]
        [InlineData("Sent only (ALL DNs)", "B1_Stock_Sent_ODR1")]
        [InlineData("Sent only", "B1_Stock_Sent_DN1")]
        [InlineData("In prep. only", "B1_Stock_Prep_ODR1")]
        [InlineData("Supplied by MFR", "B1_Stock_Supplied_MFR_ODR1")]
        [InlineData("Remaining", "B1_Stock_Remain_ODR1")]
        [InlineData("Synthesis", "B1_Stock_Synth_ODR1")]
        [InlineData("To return", "B1_Stock_Return_ODR1")]
        [InlineData("Returned", "B1_Stock_Returned_ODR1")]
        public void Print_ExportsTheViewIntoTheStockFolder(string x_strFilter, string x_strFile)
        {
            // Flags N°1 returned and adds the P2 surplus, so the Returned and To return views have
            // rows to export.
            Exec("UPDATE `BOMorder` SET `Returned`=1 WHERE `N°`=1");
            Insert("BOMorder", "N°=5", "PN=P2", "DN N°=1", "Unitary Qty=1", "Delivered Qty=15", "Stock ID=2");
            OpenOrder();
            QtyFilter(x_strFilter);

            Click(Order, "Print...");

            // The base constructor recreates the board folder for each test, so the Stock
            // subfolder holds only this view's file. Every name carries ODR1 except Sent only,
            // which names DN 1.
            Assert.Equal(new[] { x_strFile + ".xls" }, Directory.GetFiles(Path.Combine(c_strPCBPath, "Stock")).Select(Path.GetFileName));
        }
    }
}
