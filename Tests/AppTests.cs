/*
 * Starts the main window on a small data set and checks that every tab button opens its screen
 * with data. Message boxes would land in Messages, so an empty Messages means no error was shown.
 */
using System.Linq;
using System.Windows.Forms;
using EPDB_GalbelorPartDataBase;
using GUI;
using Xunit;

namespace EPDB.Tests
{
    /// <summary>
    /// The start of the program and the opening of each screen from its button.
    /// </summary>
    public class AppTests : AppTestBase
    {
        /// <summary>
        /// Two PNs, one MPN, one case, one PCBA with three BOM lines, two stock rows, one
        /// manufacturing order and one DN not yet sent.
        /// </summary>
        public AppTests()
        {
            Insert("Case", "Case=R0603", "Comment=Resistor 0603");
            Insert("PartNumber", "Part Number=R-0001", "Short Description=Resistor 10k", "Case=R0603");
            // C-0001 has no case, unlike R-0001.
            Insert("PartNumber", "Part Number=C-0001", "Short Description=Capacitor 100nF", "Case=NULL");
            Insert("MPN", "MPN=RC0603", "Manufacturer=Yageo", "Part Number=R-0001");
            Insert("PCBAssembly", "PCB=PCB-100", "Description=Motor board", "Path=/tmp/epdb_test/PCB-100");
            Insert("BOM", "PCB=PCB-100", "Part Number=R-0001", "Reference=R1", "Quantity=1");
            Insert("BOM", "PCB=PCB-100", "Part Number=R-0001", "Reference=R2", "Quantity=1");
            Insert("BOM", "PCB=PCB-100", "Part Number=C-0001", "Reference=C1", "Quantity=1");
            Insert("Stock", "Part Number=R-0001", "Cabinet/Shelf=A", "Stock=100");
            Insert("Stock", "Part Number=C-0001", "Cabinet/Shelf=B", "Stock=50");
            Insert("MFGorder", "MFG Order=1", "PCBA=PCB-100", "Boards Qty=10", "MFG Name=Assembly Co");
            Insert("BL", "DN N°=1", "MFG Order=1", "Sent=0");
        }

        [Fact]
        public void Start_OpensFourTabsListingTheRows()
        {
            MainForm l_Main = StartMainForm();

            Assert.Equal(new[] { "PN", "MPN", "Case", "PCBA" }, Find<TabControl>(l_Main).Single().TabPages.Cast<TabPage>().Select(x_Tab => x_Tab.Text));
            // Expected rows per tab: 2 PNs, 1 MPN, 1 case and 1 PCBA, matching the inserts in the
            // constructor.
            Assert.Equal(new[] { 2, 1, 1, 1 }, new[] { l_Main.MTabPN, l_Main.MTabMPN, l_Main.MTabCase, l_Main.MTabPCBA }.Select(x_Tab => x_Tab.SmartSqlList.TotalRow));
            Assert.Empty(Messages);
        }

        [Theory]
        [InlineData(0, "View PN/MPNs (DClic)", typeof(PNDetails))]
        [InlineData(0, "Stock", typeof(PNStockView))]
        [InlineData(0, "Search PN in PCBA", typeof(SearchPNinPCBA))]
        [InlineData(1, "View PN/MPNs (DClic)", typeof(PNDetails))]
        [InlineData(2, "View case (DClic)", typeof(AddInDataBase))]
        [InlineData(2, "Modify case", typeof(AddInDataBase))]
        [InlineData(3, "View PCBA (DClic)", typeof(AddInDataBase))]
        [InlineData(3, "View BOM", typeof(PCBADetails))]
        [InlineData(3, "Stock details", typeof(PCBAStockDetails))]
        [InlineData(3, "Manufacturing order", typeof(ManufacturingOrder))]
        public void TabButton_OpensItsScreenWithData(int x_iTab, string x_strButton, System.Type x_FormType)
        {
            MainForm l_Main = StartMainForm();
            // Index 0 to 3 selects the PN, MPN, Case or PCBA tab, in the same order as the
            // InlineData.
            MainTab l_Tab = ShowTab(new[] { l_Main.MTabPN, l_Main.MTabMPN, l_Main.MTabCase, l_Main.MTabPCBA }[x_iTab]);

            Click(l_Tab, x_strButton);

            Assert.Empty(Messages);
            // Takes the last open form of the expected type, which is the one the click just
            // opened.
            Form l_Form = Application.OpenForms.Cast<Form>().Last(x_Form => x_Form.GetType() == x_FormType);
            // A screen passes if some list in it has rows or some input field in it is filled.
            Assert.Contains(Find<SqlList>(l_Form).Concat(Find<ManageInsert>(l_Form).Cast<Control>()), x_List => (x_List as SqlList)?.TotalRow > 0 || (x_List as ManageInsert)?.InputTextBox.Any(x_Field => x_Field.Text != "") == true);
        }

        [Fact]
        public void ManufacturingOrder_OpensTheCheckAndReturnDialogs()
        {
            MainForm l_Main = StartMainForm();
            // Opens the manufacturing order form for PCB-100 directly, without going through a
            // tab.
            l_Main.m_ActPCBAStockDetails.MfrOrderPCBA("PCB-100");

            Click(l_Main.FormManufacturingOrder, "Check prepared PNs");

            Assert.NotNull(Opened<PNCheckBox>());
            // Marks DN 1 as sent and adds one delivered line to it: 25 delivered, at 2 per board,
            // on an order of 10 boards.
            Exec("UPDATE `BL` SET `Sent`=1");
            Insert("BOMorder", "PN=R-0001", "DN N°=1", "Unitary Qty=2", "Delivered Qty=25");
            // The list is refreshed after the database change and before the combo box is set to
            // "To return".
            l_Main.FormManufacturingOrder.RefreshMfrList(false, true);
            l_Main.FormManufacturingOrder.m_CBQtyFilter.Text = "To return";

            Click(l_Main.FormManufacturingOrder, "PNs return");

            Assert.NotNull(Opened<PNreturnBox>());
            Assert.Empty(Messages);
        }
    }
}
