using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EPDB_GalbelorPartDataBase;
using GUI;

namespace EPDB.Tests
{
    /// <summary>
    /// The manufacturing order of the PCBA B1 (P1 twice, P2 and P3 once per board) for 10 boards:
    /// DN 1 sent with 25 P1, DN 2 not sent with 4 P2 in preparation and 3 P3 supplied by the
    /// manufacturer.
    /// </summary>
    public abstract class MfgOrderTestBase : AppTestBase
    {
        protected const string c_strPCBPath = "/tmp/epdb_tests/B1";

        protected MfgOrderTestBase()
        {
            if (Directory.Exists(c_strPCBPath))
                Directory.Delete(c_strPCBPath, true);
            Directory.CreateDirectory(c_strPCBPath);
            Insert("PartNumber", "Part Number=P1", "Short Description=Resistor 10k");
            Insert("PartNumber", "Part Number=P2", "Short Description=Capacitor");
            Insert("PartNumber", "Part Number=P3", "Short Description=Regulator");
            Insert("PCBAssembly", "PCB=B1", "Description=Board one", "Path=" + c_strPCBPath, "Protected=0");
            Insert("BOM", "PCB=B1", "Part Number=P1", "Reference=R1", "Quantity=1");
            Insert("BOM", "PCB=B1", "Part Number=P1", "Reference=R2", "Quantity=1");
            Insert("BOM", "PCB=B1", "Part Number=P2", "Reference=C1", "Quantity=1");
            Insert("BOM", "PCB=B1", "Part Number=P3", "Reference=U1", "Quantity=1");
            Insert("Stock", "ID=1", "Part Number=P1", "Cabinet/Shelf=A", "Drawer=1", "Box=1", "Stock=100");
            Insert("Stock", "ID=2", "Part Number=P2", "Cabinet/Shelf=B", "Drawer=2", "Box=2", "Stock=50");
            Insert("Stock", "ID=3", "Part Number=P3", "Cabinet/Shelf=C", "Drawer=3", "Box=3", "Stock=5");
            Insert("Stock", "ID=4", "Part Number=P3", "Cabinet/Shelf=Supplier", "Drawer=-", "Box=-", "Stock=20", "On Order=1");
            Insert("MFGorder", "MFG Order=1", "PCBA=B1", "Boards Qty=10", "MFG Name=Assembly Co", "Type=Proto", "Date=2026-12-01");
            Insert("BL", "DN N°=1", "MFG Order=1", "Sent=1", "Emission Date=2026-12-02");
            Insert("BL", "DN N°=2", "MFG Order=1", "Sent=0");
            Insert("BOMorder", "N°=1", "PN=P1", "DN N°=1", "Unitary Qty=2", "Delivered Qty=25", "Stock ID=1");
            Insert("BOMorder", "N°=2", "PN=P2", "DN N°=2", "Unitary Qty=1", "Delivered Qty=4", "Stock ID=2");
            Insert("BOMorder", "N°=3", "PN=P3", "DN N°=2", "Unitary Qty=1", "Delivered Qty=3", "SuppliedMFR=1");
        }

        protected ManufacturingOrder Order
        {
            get { return Main.FormManufacturingOrder; }
        }

        /// <summary>
        /// Starts the program and opens the order of B1 from the PCBA tab's button, on the given
        /// row of the orders and DNs list (0: DN 1, 1: DN 2).
        /// </summary>
        protected ManufacturingOrder OpenOrder(int x_iDNRow = 0)
        {
            StartMainForm();
            Click(ShowTab(Main.MTabPCBA), "Manufacturing order");
            SelectDN(x_iDNRow);
            return Order;
        }

        protected void SelectDN(int x_iRow)
        {
            Find<SqlList>(Order).Single(x_List => x_List.Name == "m_SqlListMfr").GoToRow(x_iRow, true);
            Application.DoEvents();
        }

        protected void QtyFilter(string x_strFilter)
        {
            Order.m_CBQtyFilter.Text = x_strFilter;
            Application.DoEvents();
        }

        /// <summary>
        /// The shown rows as "Part Number:value of the column", in Part Number order.
        /// </summary>
        protected string Rows(string x_strColumn)
        {
            DataTable l_Table = Order.m_SqlListDelivery.CurrentDataTable;
            return string.Join(" ", l_Table.Rows.Cast<DataRow>().Select(x_Row => x_Row["Part Number"] + ":" + (l_Table.Columns.Contains(x_strColumn) ? x_Row[x_strColumn] : "-")).OrderBy(x_Text => x_Text));
        }

        protected void SelectPN(string x_strPartNumber)
        {
            Select(Order.m_SqlListDelivery, "Part Number", x_strPartNumber);
        }
    }
}
