/*
 * Gives each test a shared MySQL database in a known state. The first test instance of the run
 * drops and re-creates the database from the schema script found under the repository root. Every
 * later instance reuses that connection. Every constructor call empties the tables, so tests read
 * only the rows they insert. The assembly attribute below turns off parallel runs, because all
 * tests share one static database.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
using Tools;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EPDB.Tests
{
    /// <summary>
    /// The test database DVPELEC_TEST, made once from the schema; each test empties it and
    /// writes its own rows.
    /// </summary>
    public abstract class TestDataBase
    {
        public const string c_strTestDataBase = "DVPELEC_TEST";
        /// <summary>
        /// Static, so the drop-and-create runs only while this is still null, once per test
        /// process.
        /// </summary>
        private static ManageDataBase s_DataBase;

        protected ManageDataBase DataBase { get; }

        public static string RootPath
        {
            get
            {
                string l_strPath = AppContext.BaseDirectory;
                // Walks up from the build output folder until a parent holds the project folder,
                // so the schema path does not depend on where the tests run.
                while (!Directory.Exists(Path.Combine(l_strPath, "EPDB_GalbelorPartDataBase")))
                    l_strPath = Path.GetDirectoryName(l_strPath.TrimEnd(Path.DirectorySeparatorChar));
                return l_strPath;
            }
        }

        public static LogInDataBase LogIn(string x_strDataBase)
        {
            return new LogInDataBase { Server = "127.0.0.1", Port = "3306", Database = x_strDataBase, User = "db_user", Password = "epdb_pass" };
        }

        protected TestDataBase()
        {
            if (s_DataBase == null)
            {
                // The Replace removes the text naming the test database from the connection
                // string. That database is dropped and re-created by the command below, so the
                // connection cannot point at it yet.
                using (MySqlConnection l_Connection = new MySqlConnection(LogIn(c_strTestDataBase).ToString().Replace("DATABASE = " + c_strTestDataBase + ";", "")))
                {
                    l_Connection.Open();
                    string l_strSchema = File.ReadAllText(Path.Combine(RootPath, "EPDB_GalbelorPartDataBase", "Database", "DVPELEC.sql"));
                    // One batch drops any old copy, creates the database in utf8mb4, selects it,
                    // then runs the whole schema script.
                    new MySqlCommand(string.Format("DROP DATABASE IF EXISTS `{0}`; CREATE DATABASE `{0}` CHARACTER SET utf8mb4; USE `{0}`; {1}", c_strTestDataBase, l_strSchema), l_Connection).ExecuteNonQuery();
                }
                s_DataBase = new ManageDataBase(LogIn(c_strTestDataBase));
            }
            DataBase = s_DataBase;
            // Each table named in Global.DataTableField is truncated, so rows from an earlier test
            // never reach the next one.
            foreach (string l_strTable in Global.DataTableField.Keys)
                Exec(string.Format("TRUNCATE `{0}`", l_strTable));
        }

        protected void Exec(string x_strRequest)
        {
            DataBase.SendRequest(x_strRequest, ManageDataBase.Access.Write);
        }

        /// <summary>
        /// Inserts one row given as "Field=Value" pairs.
        /// </summary>
        protected void Insert(string x_strTable, params string[] x_astrFieldValues)
        {
            // The pairs go to MySQLRequestCreator.InsertInTable unchanged; an unquoted text like
            // "Quantity=1" is passed through as written.
            Exec(MySQLRequestCreator.InsertInTable(x_strTable, x_astrFieldValues));
        }

        /// <summary>
        /// Writes the add/modify form.
        /// </summary>
        protected static void Send(GUI.AddInDataBase x_Form)
        {
            ((Button)x_Form.Controls.Find("m_BtnSend", true).Single()).PerformClick();
            // Processes pending window messages, so whatever the click started, such as the form
            // closing, has run before the test checks the database.
            Application.DoEvents();
        }

        protected DataTable Query(string x_strRequest)
        {
            return DataBase.SendRequest(x_strRequest);
        }
    }
}
