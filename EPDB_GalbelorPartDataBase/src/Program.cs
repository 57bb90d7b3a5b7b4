using System;
using System.Windows.Forms;

namespace EPDB_GalbelorPartDataBase
{
    static class Program
    {
        /// <summary>
        /// Runs the main window; a database that cannot be reached ends the program.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm l_MainForm = new MainForm();
            if (l_MainForm.DVPELEC != null)
                Application.Run(l_MainForm);
        }
    }
}
