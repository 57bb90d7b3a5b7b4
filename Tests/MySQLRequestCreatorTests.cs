/*
 * Runs the SQL built by MySQLRequestCreator against a small PartNumber and Stock data set and
 * checks the rows it returns. The constructor gives one PN an empty Case and one a NULL Case. It
 * also gives one stock location a Cabinet/Shelf equal to its own PN. This lets the VOID syntax and
 * column-to-column comparisons be told apart.
 */
using System.Data;
using System.Linq;
using Tools;
using Xunit;

namespace EPDB.Tests
{
    public class MySQLRequestCreatorTests : AppTestBase
    {
        public MySQLRequestCreatorTests()
        {
            Insert("PartNumber", "Part Number=R-001", "Short Description=Resistor 10k", "Case=R0603");
            Insert("PartNumber", "Part Number=R-002", "Short Description=Resistor 1k", "Case=");
            Insert("PartNumber", "Part Number=C-001", "Short Description=Capacitor", "Case=NULL");
            Insert("Stock", "Part Number=R-001", "Cabinet/Shelf=A", "Stock=10");
            Insert("Stock", "Part Number=R-001", "Cabinet/Shelf=B", "Stock=5");
            Insert("Stock", "Part Number=R-002", "Cabinet/Shelf=R-002", "Stock=2");
        }

        /// <summary>
        /// Selects the Part Number of each PartNumber row meeting the condition and sorts the
        /// results, so expected lists can be written in a fixed order.
        /// </summary>
        private string[] PartNumbers(string x_strCondition)
        {
            return Query(MySQLRequestCreator.SelectInTable("PartNumber", new[] { "Part Number" }, x_strCondition) + "")
                .Rows.Cast<DataRow>().Select(x_Row => x_Row[0].ToString()).OrderBy(x_Pn => x_Pn).ToArray();
        }

        /// <summary>
        /// * matches any ending, ! negates, and | and &amp; combine terms. VOID matches both the
        /// empty and the NULL Case. &gt; and &lt; compare as text, so R-002 comes after R-001 and
        /// C-001 before it.
        /// </summary>
        [Theory]
        [InlineData("Part Number", "R-*", "R-001,R-002")]
        [InlineData("Part Number", "!R-001", "C-001,R-002")]
        [InlineData("Part Number", "!R-*", "C-001")]
        [InlineData("Part Number", "R-001|C-001", "C-001,R-001")]
        [InlineData("Part Number", "R-*&!R-002", "R-001")]
        [InlineData("Case", "VOID", "C-001,R-002")]
        [InlineData("Case", "!VOID", "R-001")]
        [InlineData("Part Number", ">R-001", "R-002")]
        [InlineData("Part Number", "<R-001", "C-001")]
        public void CreateCondition_SyntaxSelectsTheRightRows(string x_strField, string x_strValue, string x_strExpected)
        {
            Assert.Equal(x_strExpected, string.Join(",", PartNumbers(MySQLRequestCreator.CreateCondition("PartNumber", x_strField, x_strValue))));
        }

        [Fact]
        public void CreateCondition_TableDotFieldValueComparesTwoColumns()
        {
            // A value naming Table.Field compares two columns, so only the location whose
            // Cabinet/Shelf is R-002, the same as its PN, is returned.
            string l_strRequest = MySQLRequestCreator.SelectInTable("Stock", new[] { "Part Number" }, MySQLRequestCreator.CreateCondition("Stock", "Cabinet/Shelf", "Stock.Part Number"));

            DataTable l_Result = Query(l_strRequest);

            Assert.Equal("R-002", Assert.Single(l_Result.Rows.Cast<DataRow>()).ItemArray[0]);
        }

        [Fact]
        public void SelectInMultitable_SumsWithDefaultAndGroupBy()
        {
            // (SUM) adds R-001's 10 and 5 into 15. (DEFAULT) replaces only missing values: C-001's
            // NULL Case becomes none and its absent stock becomes 0, while R-002's empty Case
            // stays empty. The last argument groups by Part Number, and the condition is null.
            string l_strRequest = MySQLRequestCreator.SelectInMultitable(
                new[]
                {
                    new Table { TableName = "PartNumber", Columns = new[] { new Column { Field = "Part Number" }, new Column { Field = "Case(DEFAULT)'none'", Alias = "Case" } } },
                    new Table { TableName = "Stock", Columns = new[] { new Column { Field = "(SUM)Stock(DEFAULT)0", Alias = "Stock Qty" } } }
                },
                new[] { new Association { TableName1 = "PartNumber", Field1 = "Part Number", TableName2 = "Stock", Field2 = "Part Number" } },
                null,
                new[] { new Association { TableName1 = "PartNumber", Field1 = "Part Number" } });

            DataTable l_Result = Query(l_strRequest);

            Assert.Equal("C-001=none=0,R-001=R0603=15,R-002==2", string.Join(",", l_Result.Rows.Cast<DataRow>().Select(x_Row => x_Row["Part Number"] + "=" + x_Row["Case"] + "=" + x_Row["Stock Qty"]).OrderBy(x_Text => x_Text)));
        }

        [Fact]
        public void SelectInMultitable_JoinsOnAConstantHoldingAnApostrophe()
        {
            // An apostrophe in the data must survive quoting inside the join.
            Exec("UPDATE `Stock` SET `Cabinet/Shelf`='Lab''s' WHERE `Cabinet/Shelf`='B'");
            // Fields joined by + pair up one by one, and the $ before Stock makes Lab's a
            // constant. The join therefore needs the PN to match and the location to be Lab's. The
            // IS NOT NULL condition drops PNs with no such location, leaving R-001 with 5.
            string l_strRequest = MySQLRequestCreator.SelectInMultitable(
                new[]
                {
                    new Table { TableName = "PartNumber", Columns = new[] { new Column { Field = "Part Number" } } },
                    new Table { TableName = "Stock", Columns = new[] { new Column { Field = "Stock" } } }
                },
                new[] { new Association { TableName1 = "PartNumber+$Stock", Field1 = "Part Number+Lab's", TableName2 = "Stock+Stock", Field2 = "Part Number+Cabinet/Shelf" } },
                "`Stock`.`Stock` IS NOT NULL");

            DataTable l_Result = Query(l_strRequest);

            Assert.Equal("R-001=5", string.Join(",", l_Result.Rows.Cast<DataRow>().Select(x_Row => x_Row["Part Number"] + "=" + x_Row["Stock"])));
        }

        [Fact]
        public void DeleteTableRowFromFieldValue_KeepsAnEqualsSignOfTheValue()
        {
            // The value itself contains '=', so only the first '=' splits field from value. The
            // condition "1" below lists all rows, showing that C-002 alone was deleted.
            Insert("PartNumber", "Part Number=C-002", "Short Description=C=1u");

            Exec(MySQLRequestCreator.DeleteTableRowFromFieldValue("PartNumber", "Short Description=C=1u"));

            Assert.Equal("C-001,R-001,R-002", string.Join(",", PartNumbers("1")));
        }

        [Fact]
        public void TableFieldAndOrderBy_ReadTheSameThroughAnObject()
        {
            // Both types format through string.Format as a leading space followed by their fields
            // in order.
            Assert.Equal(" TableName:BOM, Field:PCB", string.Format("{0}", new TableField { TableName = "BOM", Field = "PCB" }));
            Assert.Equal(" Field:PCB, Desc:True", string.Format("{0}", new OrderBy { Field = "PCB", Desc = true }));
        }
    }
}
