/*
 * Drives the manufacturing order screen through its button texts, using an order 1 for PCBA B1
 * with DN 1 and an unsent DN 2 holding preparations. Each test opens the screen and may change
 * rows with SQL first. Where a confirmation follows, it queues a dialog answer; it then clicks and
 * checks the rows with Value or the messages shown.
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
    /// The orders and delivery notes of the manufacturing order screen, from their buttons.
    /// </summary>
    public class MfgOrderJobTests : MfgOrderTestBase
    {
        /// <summary>
        /// Sets one MFGorder field and sends the form. The same form is returned, so a refused send
        /// can be retried with another value.
        /// </summary>
        private AddInDataBase SendForm(AddInDataBase x_Form, string x_strField, string x_strValue)
        {
            x_Form.SetValue("MFGorder", x_strField, x_strValue);
            Send(x_Form);
            return x_Form;
        }

        [Fact]
        public void NewOrder_NeedsAnIntegerBoardQuantity()
        {
            OpenOrder();

            Click(Order, "New Order");
            // The new-order form comes prefilled with the PCBA of the open order.
            AddInDataBase l_Form = Main.FormAdd;
            Assert.Equal("B1", l_Form.GetValue("MFGorder", "PCBA"));
            SendForm(l_Form, "Boards Qty", "12.5");

            Assert.Contains(Messages, x_Text => x_Text.Contains("Boards quantity must be an integer"));
            // After the refusal, the table still holds just the existing order.
            Assert.Equal("1", Value("SELECT COUNT(*) FROM `MFGorder`"));

            // The same form is resent, and the new row gets order number 2.
            SendForm(l_Form, "Boards Qty", "12");

            Assert.Equal("12", Value("SELECT `Boards Qty` FROM `MFGorder` WHERE `MFG Order`=2"));
            Assert.Equal(3, Find<SqlList>(Order).Single(x_List => x_List.Name == "m_SqlListMfr").TotalRow);
        }

        [Fact]
        public void ModifyOrder_WritesTheSelectedOrder()
        {
            OpenOrder();

            Click(Order, "Modify Order");
            Assert.Equal("Assembly Co", Main.FormAdd.GetValue("MFGorder", "MFG Name"));
            SendForm(Main.FormAdd, "MFG Name", "Other Co");

            Assert.Equal("Other Co", Value("SELECT `MFG Name` FROM `MFGorder` WHERE `MFG Order`=1"));
        }

        [Fact]
        public void DeleteOrder_IsRefusedWhileTheOrderHasDNs()
        {
            OpenOrder();

            Click(Order, "Delete Order");

            // With DN rows present, the delete is refused. Once BL is emptied and the list
            // refreshed, OK is queued for the confirmation that the second click raises.
            Assert.Contains(Messages, x_Text => x_Text.Contains("Please delete the DN first"));
            Exec("DELETE FROM `BL`");
            Order.RefreshMfrList(false);
            Answer(DialogResult.OK);

            Click(Order, "Delete Order");

            Assert.Equal("0", Value("SELECT COUNT(*) FROM `MFGorder`"));
        }

        [Fact]
        public void ViewOffer_OpensTheOfferLinkOfTheOrder()
        {
            // Returns the path of a log where paths handed to the opener are recorded, read back
            // with ReadLog.
            string l_strLog = RecordOpener();
            File.WriteAllText(c_strPCBPath + "/offer.pdf", "");
            Insert("MFGorder", "MFG Order=2", "PCBA=B1", "Boards Qty=1", "Offer link=" + c_strPCBPath + "/offer.pdf");
            OpenOrder(2);

            Click(Order, "View Offer");
            // An existing offer opens with no message; a missing one gives a message naming its
            // path.
            Assert.Equal(new[] { c_strPCBPath + "/offer.pdf" }, ReadLog(l_strLog, 1));
            Assert.Empty(Messages);

            Exec("UPDATE `MFGorder` SET `Offer link`='/tmp/epdb_tests/no_offer.pdf' WHERE `MFG Order`=2");
            Click(Order, "View Offer");
            Assert.Contains(Messages, x_Text => x_Text.Contains("'/tmp/epdb_tests/no_offer.pdf' does not exist"));
        }

        [Fact]
        public void AddDN_AddsAnUnsentDNToTheOrder()
        {
            OpenOrder();
            Answer(DialogResult.OK);

            Click(Order, "Add Delivery Note");

            // The existing DNs are 1 and 2, so the new one is number 3, tied to order 1 and
            // unsent.
            Assert.Equal("1:0", Value("SELECT CONCAT(`MFG Order`, ':', `Sent`) FROM `BL` WHERE `DN N°`=3"));
        }

        [Fact]
        public void DeleteDN_DeletesItsPreparations()
        {
            OpenOrder(1);
            Answer(DialogResult.OK);

            Click(Order, "Delete Delivery Note");

            // DN 2 and its preparations go, while DN 1's preparations stay.
            Assert.Null(Value("SELECT 1 FROM `BL` WHERE `DN N°`=2"));
            Assert.Null(Value("SELECT 1 FROM `BOMorder` WHERE `DN N°`=2"));
            Assert.NotNull(Value("SELECT 1 FROM `BOMorder` WHERE `DN N°`=1"));
        }

        [Fact]
        public void SendDN_WritesTheDeliveryNoteAndMarksTheDNSent()
        {
            OpenOrder(1);

            Click(Order, "Send Delivery Note");

            Assert.Equal("True", Value("SELECT `Sent` FROM `BL` WHERE `DN N°`=2"));
            // Emission Date is compared with today's date by day only.
            Assert.Equal(System.DateTime.Now.ToString("yyyy-MM-dd"), ((System.DateTime)Query("SELECT `Emission Date` FROM `BL` WHERE `DN N°`=2").Rows[0][0]).ToString("yyyy-MM-dd"));
            string[] l_astrFiles = Directory.GetFiles(Path.Combine(c_strPCBPath, "Delivery_Notes")).Select(Path.GetFileName).OrderBy(x_File => x_File).ToArray();
            Assert.Contains("B1_ODR1_DN2.pdf", l_astrFiles);
            // Only the prefix is checked, so either an .xls or an .xlsx extension passes.
            Assert.Contains(l_astrFiles, x_File => x_File.StartsWith("B1_ODR1_DN2.xls"));
        }

        /// <summary>
        /// Each case breaks one precondition: DN 2 with no preparations, a preparation with
        /// delivered quantity 0, or a protected PCBA folder. Each gives its own message, and DN 2
        /// stays unsent.
        /// </summary>
        [Theory]
        [InlineData("DELETE FROM `BOMorder` WHERE `DN N°`=2", "has no associated PNs prepared")]
        [InlineData("UPDATE `BOMorder` SET `Delivered Qty`=0 WHERE `N°`=2", "delivered Qty = 0")]
        [InlineData("UPDATE `PCBAssembly` SET `Protected`=1", "The folder is protected")]
        public void SendDN_IsRefused(string x_strChange, string x_strMessage)
        {
            Exec(x_strChange);
            OpenOrder(1);

            Click(Order, "Send Delivery Note");

            Assert.Contains(Messages, x_Text => x_Text.Contains(x_strMessage));
            Assert.Equal("False", Value("SELECT `Sent` FROM `BL` WHERE `DN N°`=2"));
        }

        [Fact]
        public void ModifyDN_ResetsASentDNUntilAPNIsReturned()
        {
            // A returned preparation on DN 1 blocks the modify.
            Exec("UPDATE `BOMorder` SET `Returned`=1 WHERE `N°`=1");
            OpenOrder();

            Click(Order, "Modify Delivery Note");

            Assert.Contains(Messages, x_Text => x_Text.Contains("already returned"));
            Exec("UPDATE `BOMorder` SET `Returned`=0 WHERE `N°`=1");
            Answer(DialogResult.OK);

            Click(Order, "Modify Delivery Note");

            // "0:" means Sent is 0 and the emission date is cleared to NULL, which IFNULL reads as
            // empty.
            Assert.Equal("0:", Value("SELECT CONCAT(`Sent`, ':', IFNULL(`Emission Date`, '')) FROM `BL` WHERE `DN N°`=1"));
        }
    }
}
