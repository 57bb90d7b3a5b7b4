using System.Windows.Forms;
using System.IO.Ports;

namespace Tools
{
    public class PaterNoster
    {
        /// <summary>
        /// Drive the Pater Noster (serial port) in order to eject the right component
        /// </summary>
        /// <param name="x_drawer"> drawer of the pater Noster (1..42)</param>
        /// <param name="x_box"> box of the pater noster (1..12)</param>
        /// <param name="x_port"> port to use to drive the Pater Noster(ex : COM1,COM2...)</param>
        /// <returns> true if it's able to drive the Pater noster </returns>
        public static bool Drive(string x_drawer,string x_box,string x_port)
        {
            bool bRet = false;

            ushort iDrawer;
            ushort iBox;

            // Rejects anything outside 1..42, including text that is not a whole number, before
            // the port is ever opened.
            if(ushort.TryParse(x_drawer, out iDrawer) == false || iDrawer > 42 || iDrawer < 1)
            {
                MessageBox.Show(string.Format("The drawer '{0}' is not compatible with the Pater Noster format (integer range = [1..42])", x_drawer), "Drive Pater Noster", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }             
            if (ushort.TryParse(x_box, out iBox) == false || iBox > 12 || iBox < 1)
            {
                MessageBox.Show(string.Format("The box '{0}' is not compatible with the Pater Noster format (integer range = [1..12])", x_box), "Drive Pater Noster", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The port settings are fixed at 2400 baud, 8 data bits, no parity, two stop bits.
            SerialPort serialPortPN = new SerialPort(x_port, 2400, Parity.None, 8, StopBits.Two);
            
            try
            {
                //---- Connecting and writing to Pater Noster :
                //---------------------------
                serialPortPN.Open();

                // The original strings are sent instead of the parsed numbers, so input such as "
                // 5" or "05" goes to the cabinet exactly as typed. Char 3 closes each command.
                string sDrawer = "2A" + x_drawer + (char)3;
                string sDrawerbox = "2L" + x_box + (char)3;

                // The box command is sent first and the drawer command second, with a 200 ms pause
                // between them.
                serialPortPN.Write(sDrawerbox);
                System.Threading.Thread.Sleep(200);

                serialPortPN.Write(sDrawer);
                bRet = true;
            }
            catch
            {
                MessageBox.Show(string.Format("The serial port '{0}' used to drive the Pater Noster reports an error (already used or wrong port ?)", x_port), "Drive Pater Noster", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                //Ensure the port is closed after opening it.
                if (serialPortPN.IsOpen) serialPortPN.Close();
            }

            return bRet;
        }

        /// <summary>
        /// Not called by Drive, which writes each whole command with a single Write call.
        /// </summary>
        private static void write(SerialPort x_port,string x_str)
        {
            // Write character by character slowly in case the connexion is quite slow
            for (int i = 0; i < x_str.Length; i++)
            {
                x_port.Write(x_str[i].ToString());
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
