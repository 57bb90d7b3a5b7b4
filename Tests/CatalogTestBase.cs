/*
 * Rebuilds a fixed catalog before each test. The constructor empties the test folder, recreates
 * one PCBA folder and inserts rows table by table; each argument after the table name is a
 * "Column=Value" pair. Derived test classes query this data through the AppTestBase helpers, and
 * Column reads a list's column in sorted order so assertions don't depend on row order.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EPDB_GalbelorPartDataBase;

namespace EPDB.Tests
{
    /// <summary>
    /// Part numbers, their stock, MPNs and cases, and two PCBAs: PCB-100 (R-0001 twice,
    /// C-0001) ordered once with an unsent DN holding 5 R-0001, and PCB-200 (R-0001).
    /// </summary>
    public abstract class CatalogTestBase : AppTestBase
    {
        /// <summary>
        /// Root of every file path stored in the rows below. The constructor deletes it
        /// recursively, so nothing a previous test wrote there survives.
        /// </summary>
        protected const string c_strFiles = "/tmp/epdb_tests";

        protected CatalogTestBase()
        {
            if (Directory.Exists(c_strFiles))
                Directory.Delete(c_strFiles, true);
            // Only the PCB-100 folder exists afterwards. PCB-200's Path points at a folder that is
            // not created here, and neither are the case and datasheet files named below.
            Directory.CreateDirectory(c_strFiles + "/PCB-100");
            // The Datasheet value holds two paths separated by ';'.
            Insert("Case", "Case=R0603", "Comment=Resistor 0603", "Image=" + c_strFiles + "/r0603.png", "Path=" + c_strFiles + "/r0603.dra", "Alt Path=" + c_strFiles + "/r0603_alt.dra", "Datasheet=" + c_strFiles + "/a.pdf;" + c_strFiles + "/b.pdf");
            Insert("Case", "Case=C0603", "Comment=Capacitor 0603");
            Insert("PartNumber", "Part Number=R-0001", "Short Description=Resistor 10k", "Case=R0603");
            Insert("PartNumber", "Part Number=R-0002", "Short Description=Resistor 1k", "Case=R0603");
            Insert("PartNumber", "Part Number=C-0001", "Short Description=Capacitor", "Case=C0603");
            Insert("PartNumber", "Part Number=U-0001", "Short Description=MCU", "Case=NULL");
            Insert("MPN", "MPN=RC1", "Manufacturer=Yageo", "Part Number=R-0001");
            Insert("MPN", "MPN=RC2", "Manufacturer=Panasonic", "Part Number=R-0001");
            Insert("MPN", "MPN=CC1", "Manufacturer=Murata", "Part Number=C-0001");
            Insert("PCBAssembly", "PCB=PCB-100", "Description=Motor board", "Path=" + c_strFiles + "/PCB-100");
            Insert("PCBAssembly", "PCB=PCB-200", "Description=Sensor board", "Path=" + c_strFiles + "/PCB-200");
            Insert("BOM", "PCB=PCB-100", "Part Number=R-0001", "Reference=R1", "Quantity=1");
            Insert("BOM", "PCB=PCB-100", "Part Number=R-0001", "Reference=R2", "Quantity=1");
            Insert("BOM", "PCB=PCB-100", "Part Number=C-0001", "Reference=C1", "Quantity=1");
            Insert("BOM", "PCB=PCB-200", "Part Number=R-0001", "Reference=R10", "Quantity=1");
            // R-0001 sits in two stock rows, 500 at PT/3/4 and 100 at A/1/2, so any sum over
            // R-0001 adds both: 600.
            Insert("Stock", "ID=1", "Part Number=R-0001", "Cabinet/Shelf=PT", "Drawer=3", "Box=4", "Stock=500");
            Insert("Stock", "ID=2", "Part Number=R-0001", "Cabinet/Shelf=A", "Drawer=1", "Box=2", "Stock=100");
            Insert("Stock", "ID=3", "Part Number=R-0002", "Cabinet/Shelf=PT", "Drawer=3", "Box=5", "Stock=200");
            Insert("Stock", "ID=4", "Part Number=C-0001", "Cabinet/Shelf=B", "Stock=1000");
            // U-0001 has the only stock row flagged On Order.
            Insert("Stock", "ID=5", "Part Number=U-0001", "Cabinet/Shelf=Mouser", "Stock=20", "On Order=1");
            Insert("MFGorder", "MFG Order=1", "PCBA=PCB-100", "Boards Qty=10");
            Insert("BL", "DN N°=1", "MFG Order=1", "Sent=0");
            // The preparation of 5 R-0001 takes its parts from stock row ID 2, the A/1/2 location.
            Insert("BOMorder", "PN=R-0001", "DN N°=1", "Unitary Qty=2", "Delivered Qty=5", "Stock ID=2");
        }

        /// <summary>
        /// Sorts the column's values and joins them with commas, e.g. "C-0001,R-0001" for two rows
        /// listed in either order.
        /// </summary>
        protected static string Column(GUI.SqlList x_List, string x_strColumn)
        {
            return string.Join(",", x_List.GetColumn(x_strColumn).OrderBy(x_Value => x_Value));
        }
    }
}
