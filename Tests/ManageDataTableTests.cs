/*
 * Checks the ManageDataTable helpers step by step on a BOM B1 needing P1, P2 and P3, with 7 P1 in
 * stock and DN 1 delivering 4 P1, 8 P2 and 1 returned P3. The synthesis test merges BOM, stock and
 * sent quantities into one table keyed by part number, drops returned part numbers, then
 * subtracts. The second test checks how column specs are ordered into single-column tables.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tools;
using Xunit;

namespace EPDB.Tests
{
    public class ManageDataTableTests : TestDataBase
    {
        public ManageDataTableTests()
        {
            Insert("PartNumber", "Part Number=P1");
            Insert("PartNumber", "Part Number=P2");
            Insert("PartNumber", "Part Number=P3");
            Insert("BOM", "PCB=B1", "Part Number=P1", "Quantity=10");
            Insert("BOM", "PCB=B1", "Part Number=P2", "Quantity=5");
            Insert("BOM", "PCB=B1", "Part Number=P3", "Quantity=1");
            Insert("Stock", "Part Number=P1", "Stock=7");
            Insert("BL", "DN N°=1", "MFG Order=1");
            Insert("BOMorder", "PN=P1", "DN N°=1", "Delivered Qty=4");
            Insert("BOMorder", "PN=P2", "DN N°=1", "Delivered Qty=8");
            Insert("BOMorder", "PN=P3", "DN N°=1", "Delivered Qty=1", "Returned=1");
        }

        private static string Rows(DataTable x_Table, params string[] x_Columns)
        {
            // Renders each row as its chosen values joined by commas, sorts those strings and
            // joins them with ';', so the table's row order doesn't matter.
            return string.Join(";", x_Table.Rows.Cast<DataRow>().Select(x_Row => string.Join(",", x_Columns.Select(x_Column => x_Row[x_Column].ToString()))).OrderBy(x_Text => x_Text));
        }

        [Fact]
        public void MergeHelpers_ComputeTheSynthesisAsManufacturingOrderDoes()
        {
            ManageStock l_Stock = new ManageStock(DataBase);
            DataTable l_Table = Query(MySQLRequestCreator.SelectInMultitable(new[] { new Table { TableName = "BOM", Columns = new[] { new Column { Field = "Part Number" }, new Column { Field = "Quantity", Alias = "Required Qty" } } } }, new string[0]));
            // The primary keys on both sides let Merge match rows by part number instead of
            // appending them.
            l_Table.PrimaryKey = new[] { l_Table.Columns["Part Number"] };
            l_Table = ManageDataTable.ConvertToInt64(l_Table);

            // Indeterminate sums in-stock and on-order rows together.
            DataTable l_TbStock = l_Stock.SumStockPN(ManageDataTable.DataColumn(l_Table, "Part Number"), CheckState.Indeterminate);
            l_TbStock.PrimaryKey = new[] { l_TbStock.Columns["Part Number"] };
            l_Table.Merge(ManageDataTable.ConvertToInt64(l_TbStock), false, MissingSchemaAction.Add);
            // Inserting the Returned condition right after WHERE turns the sent/in-prep sum into
            // the list of part numbers with a returned row, here P3. RemoveRows then drops those
            // part numbers.
            string l_strReturned = l_Stock.SumSentInPrepRqst(ManageDataTable.DataColumn(l_Table, "Part Number")).Replace("WHERE", "WHERE `BOMorder`.`Returned`='1' AND ");
            l_Table = ManageDataTable.RemoveRows(l_Table, "Part Number", ManageDataTable.DataColumn(Query(l_strReturned), "Part Number"));
            DataTable l_TbSent = Query(l_Stock.SumSentInPrepRqst(ManageDataTable.DataColumn(l_Table, "Part Number")));
            l_TbSent.PrimaryKey = new[] { l_TbSent.Columns["Part Number"] };
            l_Table.Merge(ManageDataTable.ConvertToInt64(l_TbSent), false, MissingSchemaAction.Add);
            // Worked through: P1 gives 10 − 4 = 6 and P2 gives 5 − 8 = −3. P2 has no stock row,
            // and its Stock Qty reads 0 after SetDefaultValue.
            l_Table = ManageDataTable.ComputeSubstract(l_Table, "Required Qty", new[] { "In prep/Sent Qty" }, "Remaining Qty to prepare");
            l_Table = ManageDataTable.SetDefaultValue(l_Table);

            Assert.Equal("P1,10,7,4,6;P2,5,0,8,-3", Rows(l_Table, "Part Number", "Required Qty", "Stock Qty", "In prep/Sent Qty", "Remaining Qty to prepare"));

            // With 0 as the operand, each value becomes 0 minus itself: 6 gives −6 and −3 gives 3.
            l_Table = ManageDataTable.ComputeSubstract(l_Table, "Remaining Qty to prepare", 0);

            Assert.Equal("P1,-6;P2,3", Rows(l_Table, "Part Number", "Remaining Qty to prepare"));
        }

        [Fact]
        public void OrdereringTable_GivesTheSelectedColumnsByIndex()
        {
            Table[] l_Tables =
            {
                new Table { TableName = "BOMorder", Columns = new[] { new Column("Delivered Qty", 2, 50), new Column("PN", 0, 50, "Part Number") } },
                new Table { TableName = "$Macro", Columns = new[] { new Column("X", 1, 50) } },
                new Table { TableName = "BL", Columns = new[] { new Column("$Hidden", 3, 50), new Column("Sent", 1, 50) } }
            };

            // The result holds one single-column table per kept column, ordered by display index:
            // PN (0), Sent (1), Delivered Qty (2). The "$Macro" table and the "$Hidden" column are
            // left out, and PN keeps its field name rather than its alias.
            Table[] l_Ordered = ManageDataTable.OrdereringTable(ManageDataTable.InitDictionnary(l_Tables));

            Assert.Equal("PN,Sent,Delivered Qty", string.Join(",", l_Ordered.Select(x_Table => x_Table.Columns.Single().Field)));
        }
    }
}
