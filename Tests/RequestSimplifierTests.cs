/*
 * Checks four RequestSimplifier queries against one small data set. The constructor writes the
 * rows each test reads, after the base class has emptied the tables. Each test then compares a
 * query's result with a value traced by hand from those rows.
 */
using Tools;
using Xunit;

namespace EPDB.Tests
{
    public class RequestSimplifierTests : TestDataBase
    {
        private RequestSimplifier m_Request;

        /// <summary>
        /// xUnit builds a new instance for each test, so these rows are written again before every
        /// test, on top of the empty tables the base constructor leaves.
        /// </summary>
        public RequestSimplifierTests()
        {
            Insert("PartNumber", "Part Number=P1");
            Insert("PCBAssembly", "PCB=B1");
            Insert("PCBAssembly", "PCB=B2");
            Insert("BOM", "PCB=B1", "Part Number=P1", "Quantity=1");
            // X9 has no PartNumber row, so these two BOM lines are the unknown part numbers; P1 on
            // the line above is known.
            Insert("BOM", "PCB=B1", "Part Number=X9", "Reference=R1", "Quantity=1");
            Insert("BOM", "PCB=B1", "Part Number=X9", "Reference=R2", "Quantity=1");
            Insert("MFGorder", "MFG Order=1", "PCBA=B1", "Boards Qty=1");
            Insert("MFGorder", "MFG Order=2", "PCBA=B1", "Boards Qty=1");
            Insert("MFGorder", "MFG Order=3", "PCBA=B2", "Boards Qty=1");
            // Order 1 has one sent delivery note (1) and one not sent (2). Orders 2 and 3 each
            // have one unsent note.
            Insert("BL", "DN N°=1", "MFG Order=1", "Sent=1");
            Insert("BL", "DN N°=2", "MFG Order=1", "Sent=0");
            Insert("BL", "DN N°=3", "MFG Order=2", "Sent=0");
            Insert("BL", "DN N°=4", "MFG Order=3", "Sent=0");
            Insert("BOMorder", "PN=P1", "DN N°=1", "Delivered Qty=6");
            Insert("BOMorder", "PN=P1", "DN N°=2", "Delivered Qty=4");
            Insert("BOMorder", "PN=P1", "DN N°=3", "Delivered Qty=100");
            m_Request = new RequestSimplifier(DataBase);
        }

        [Fact]
        public void IsDNSent_TellsSentNotSentAndMissing()
        {
            // Note 99 has no row, which gives -1 rather than 0.
            Assert.Equal(1, m_Request.IsDNSent("1"));
            Assert.Equal(0, m_Request.IsDNSent("2"));
            Assert.Equal(-1, m_Request.IsDNSent("99"));
        }

        [Fact]
        public void GetDNNotSent_OfTheOrderOrOfEveryOrderOfThePCBA()
        {
            // Only note 2 is unsent among order 1's notes 1 and 2.
            Assert.Equal(new[] { "2" }, m_Request.GetDNNotSent("B1", "1"));
            // With no order, every order of B1 counts (1 and 2), which gives notes 2 and 3. Note 4
            // belongs to order 3 of B2 and is left out.
            Assert.Equal(new[] { "2", "3" }, m_Request.GetDNNotSent("B1", ""));
        }

        [Fact]
        public void GetAllWrongSC_PN_ListsBOMPartNumbersUnknownToPartNumber()
        {
            // true keeps one X9 per BOM line (R1, R2); false gives X9 once.
            Assert.Equal(new[] { "X9", "X9" }, m_Request.GetAllWrongSC_PN("B1", true));
            Assert.Equal(new[] { "X9" }, m_Request.GetAllWrongSC_PN("B1", false));
        }

        [Fact]
        public void GetInPrepSentTot_SumsDeliveredQtyUnderTheCondition()
        {
            // The condition keeps notes 1 and 2, so P1 gives 6 + 4 = 10; the 100 of note 3 is left
            // out.
            Assert.Equal(10, m_Request.GetInPrepSentTot("P1", "`BOMorder`.`DN N°`in('1','2')"));
            // A part with no matching rows gives 0.
            Assert.Equal(0, m_Request.GetInPrepSentTot("P9", "`BOMorder`.`DN N°`in('1','2')"));
        }
    }
}
