/*
 * Checks the rows and quantity columns the manufacturing order form shows for each quantity view,
 * criteria filter, On Order state and PN filter. Each test uses the order the base class sets up,
 * opened on DN 1. Expected strings are built by Rows, which pairs each Part Number with one
 * column's value and sorts the pairs; a view lacking that column gives '-'.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EPDB.Tests
{
    /// <summary>
    /// The views of the manufacturing order: quantity filters, criteria filters, the On Order box
    /// and get PN / clear filter.
    /// </summary>
    public class MfgOrderViewTests : MfgOrderTestBase
    {
        /// <summary>
        /// With 10 boards P1 needs 20, and P2 and P3 need 10 each; minus the 25, 4 and 3 already
        /// handled, this gives -5, 6 and 7. Remaining keeps only the positive remainders, and To
        /// return shows P1's surplus of 5. All lists each PN with a 0 row beside its order rows.
        /// </summary>
        [Theory]
        [InlineData("Synthesis", "Remaining Qty to prepare", "P1:-5 P2:6 P3:7")]
        [InlineData("Remaining", "Remaining Qty to prepare", "P2:6 P3:7")]
        [InlineData("To return", "Potential returned Qty", "P1:5")]
        [InlineData("Stock only", "Stock Qty", "P1:100 P2:50 P3:5")]
        [InlineData("Sent only (ALL DNs)", "In prep/Sent Qty", "P1:25")]
        [InlineData("Sent only", "In prep/Sent Qty", "P1:25")]
        [InlineData("In prep. only", "In prep/Sent Qty", "P2:4")]
        [InlineData("Supplied by MFR", "In prep/Sent Qty", "P3:3")]
        [InlineData("All", "In prep/Sent Qty", "P1:0 P1:25 P2:0 P2:4 P3:0 P3:3")]
        [InlineData("Returned", "In prep/Sent Qty", "")]
        public void QtyFilter_ShowsTheViewsQuantities(string x_strFilter, string x_strColumn, string x_strExpected)
        {
            OpenOrder();

            QtyFilter(x_strFilter);

            Assert.Equal(x_strExpected, Rows(x_strColumn));
            // No message box may appear while a view is built.
            Assert.Empty(Messages);
        }

        [Fact]
        public void QtyFilter_SynthesisComputesRequiredStockAndPrepared()
        {
            OpenOrder();

            // Synthesis is the view chosen on opening; Required Qty is the unitary quantity times
            // the 10 boards, so P1 with 2 per board needs 20.
            Assert.Equal("Synthesis", Order.m_CBQtyFilter.Text);
            Assert.Equal("P1:20 P2:10 P3:10", Rows("Required Qty"));
            Assert.Equal("P1:100 P2:50 P3:5", Rows("Stock Qty"));
            Assert.Equal("P1:25 P2:4 P3:3", Rows("In prep/Sent Qty"));
        }

        /// <summary>
        /// Qty OK keeps P1 and P2, whose stock of 100 and 50 covers their remainder. Qty KO keeps
        /// P3, with 5 in stock for 7 still needed. The Stock only view has no remainder column, so
        /// its row shows '-'.
        /// </summary>
        [Theory]
        [InlineData("Synthesis", "Part Number", "P2", "P2:6")]
        [InlineData("Synthesis", "Description", "Res*", "P1:-5")]
        [InlineData("Stock only", "Location", "B/2/2", "P2:-")]
        [InlineData("Synthesis", "Qty OK", "", "P1:-5 P2:6")]
        [InlineData("Synthesis", "Qty KO", "", "P3:7")]
        [InlineData("Synthesis", "Stock Level KO (>crit)", "0", "P3:7")]
        [InlineData("Synthesis", "Stock Level KO % (>crit)", "90", "P2:6 P3:7")]
        public void CriteriaFilter_SelectsTheRows(string x_strQtyFilter, string x_strFilter, string x_strCriteria, string x_strExpected)
        {
            OpenOrder();
            QtyFilter(x_strQtyFilter);
            ComboBox l_Filter = Find<ComboBox>(Order).Single(x_Combo => x_Combo.Name == "m_CBFilter");

            Find<TextBox>(Order).Single(x_Text => x_Text.Name == "m_TBCriteria").Text = x_strCriteria;
            // Switching to another entry first makes the next assignment a change even when
            // x_strFilter is already selected.
            l_Filter.Text = l_Filter.Text == "Description" ? "Part Number" : "Description";
            l_Filter.Text = x_strFilter;
            Application.DoEvents();

            Assert.Equal(x_strExpected, Rows("Remaining Qty to prepare"));
            Assert.Empty(Messages);
        }

        [Fact]
        public void OnOrderBox_ChoosesTheStockCounted()
        {
            OpenOrder();
            CheckBox l_OnOrder = Find<CheckBox>(Order).Single(x_Box => x_Box.Name == "m_CheckBoxOnOrder");

            // Checked counts only on-order locations (P3's supplier location, 20). Indeterminate
            // counts both kinds, so P3 shows 5 + 20 = 25.
            l_OnOrder.CheckState = CheckState.Checked;
            Application.DoEvents();
            Assert.Equal("P1:0 P2:0 P3:20", Rows("Stock Qty"));

            l_OnOrder.CheckState = CheckState.Indeterminate;
            Application.DoEvents();
            Assert.Equal("P1:100 P2:50 P3:25", Rows("Stock Qty"));
        }

        [Fact]
        public void GetPN_FiltersOnTheSelectedPNThenClears()
        {
            OpenOrder();
            SelectPN("P2");

            // Restricts the list to the selected P2; Clear filter below brings back all three PNs.
            Click(Order, "get PN(S+DClic)");

            Assert.Equal("P2:6", Rows("Remaining Qty to prepare"));

            Click(Order, "Clear filter (S+DClic)");

            Assert.Equal("P1:-5 P2:6 P3:7", Rows("Remaining Qty to prepare"));
        }
    }
}
