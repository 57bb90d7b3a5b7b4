/*
 * Checks the stock sums ManageStock reads from the Stock, BL and BOMorder tables. P1's stock is
 * split into 100 at PT/3/4, 20 at A and 50 on order, and P2's 7 share the PT/3/4 location. Each
 * test reads the constructor's fixture, and one updates BOMorder to see a returned DN drop out.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tools;
using Xunit;

namespace EPDB.Tests
{
    /// <summary>
    /// A PCBA B1 (P1 twice per board) ordered for 10 boards: DN 1 sent with 25 P1, DN 2 not sent
    /// with 3 P1 in preparation and 4 supplied by the manufacturer.
    /// </summary>
    public class ManageStockTests : TestDataBase
    {
        private ManageStock m_Stock;

        public ManageStockTests()
        {
            Insert("PartNumber", "Part Number=P1", "Short Description=Part one");
            Insert("PartNumber", "Part Number=P2", "Short Description=Part two");
            Insert("Stock", "Part Number=P1", "Cabinet/Shelf=PT", "Drawer=3", "Box=4", "Stock=100");
            Insert("Stock", "Part Number=P1", "Cabinet/Shelf=A", "Stock=20");
            Insert("Stock", "Part Number=P1", "Cabinet/Shelf=Supplier", "Stock=50", "On Order=1");
            Insert("Stock", "Part Number=P2", "Cabinet/Shelf=PT", "Drawer=3", "Box=4", "Stock=7");
            Insert("PCBAssembly", "PCB=B1", "Description=Board one");
            Insert("BOM", "PCB=B1", "Part Number=P1", "Quantity=2");
            Insert("MFGorder", "MFG Order=1", "PCBA=B1", "Boards Qty=10");
            Insert("BL", "DN N°=1", "MFG Order=1", "Sent=1");
            Insert("BL", "DN N°=2", "MFG Order=1", "Sent=0");
            Insert("BOMorder", "PN=P1", "DN N°=1", "Unitary Qty=2", "Delivered Qty=25");
            Insert("BOMorder", "PN=P1", "DN N°=2", "Unitary Qty=2", "Delivered Qty=3");
            Insert("BOMorder", "PN=P1", "DN N°=2", "Unitary Qty=2", "Delivered Qty=4", "SuppliedMFR=1");
            m_Stock = new ManageStock(DataBase);
        }

        [Fact]
        public void GetStock_SumsInStockOnOrderOrCountsRecords()
        {
            // The sum 100 + 20 = 120 leaves the on-order 50 out. The third argument gives the
            // on-order 50 alone, and true as the second argument counts the two in-stock rows
            // instead of summing them.
            Assert.Equal(120, m_Stock.GetStock("P1", false));
            Assert.Equal(50, m_Stock.GetStock("P1", false, true));
            Assert.Equal(2, m_Stock.GetStock("P1", true));
        }

        [Fact]
        public void GetStockPrep_CountsOnlyUnsentNotSuppliedPreparations()
        {
            // Only DN 2 is unsent. Of its two rows, the 4 supplied by the manufacturer are left
            // out, leaving 3 in one record.
            Assert.Equal(3, m_Stock.GetStockPrep("P1", false));
            Assert.Equal(1, m_Stock.GetStockPrep("P1", true));
        }

        [Fact]
        public void GetStockPotRet_IsSentMinusUsedUntilReturned()
        {
            // DN 1 sent 25 and the 10 boards use 10 × 2 = 20, so 5 may come back. Once DN 1 is
            // marked returned, nothing is left.
            Assert.Equal(5, m_Stock.GetStockPotRet("P1", false));

            Exec("UPDATE `BOMorder` SET `Returned`=1 WHERE `DN N°`=1");

            Assert.Equal(0, m_Stock.GetStockPotRet("P1", false));
        }

        [Fact]
        public void SumStockPN_SumsEachPartNumberAsTheOnOrderBoxSays()
        {
            string Sum(CheckState x_State) => string.Join(",", m_Stock.SumStockPN(new[] { "P1", "P2" }, x_State).Rows.Cast<DataRow>()
                .Select(x_Row => x_Row["Part Number"] + "=" + x_Row["Stock Qty"]).OrderBy(x_Text => x_Text));

            // Indeterminate adds all rows (P1: 100 + 20 + 50 = 170). Unchecked adds only in-stock
            // rows, and Checked only on-order rows, of which P2 has none.
            Assert.Equal("P1=170,P2=7", Sum(CheckState.Indeterminate));
            Assert.Equal("P1=120,P2=7", Sum(CheckState.Unchecked));
            Assert.Equal("P1=50", Sum(CheckState.Checked));
        }

        [Fact]
        public void GetStockIDNb_FindsAnotherRowAtTheSameLocation()
        {
            string l_strPartNumber;

            // With "1" passed as the ID, one of the two rows at PT/3/4 is counted, and it is P2's.
            // At box 5 no row matches, and all-empty arguments match none.
            Assert.Equal(1, ManageStock.GetStockIDNb(DataBase, "1", "PT", "3", "4", out l_strPartNumber));
            Assert.Equal("P2", l_strPartNumber);
            Assert.Equal(0, ManageStock.GetStockIDNb(DataBase, "1", "PT", "3", "5", out l_strPartNumber));
            Assert.Equal(0, ManageStock.GetStockIDNb(DataBase, "", "", "", "", out l_strPartNumber));
        }
    }
}
