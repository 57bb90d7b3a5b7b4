using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MySqlConnector;
using Tools.CustomMessage;

namespace Tools
{
    /// <summary>
    /// Connection to the MySQL/MariaDB database and execution of the requests.
    /// </summary>
    public class ManageDataBase
    {
        #region Members
        public enum Access
        {
            Read,
            Write
        }

        /// <summary>
        /// Name of the connected schema.
        /// </summary>
        public static string DataBaseName { get; private set; }

        private string m_strConnection;
        #endregion

        #region Constructors & Destructors
        /// <summary>
        /// Connects the database; throws when the server cannot be reached.
        /// </summary>
        public ManageDataBase(LogInDataBase x_LogIn)
        {
            m_strConnection = x_LogIn.ToString();
            using (MySqlConnection l_Connection = new MySqlConnection(m_strConnection))
            {
                l_Connection.Open();
            }
            DataBaseName = x_LogIn.Database;
            FillDataTableField();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Table -> columns of the connected database, read by MySQLRequestCreator.
        /// </summary>
        private void FillDataTableField()
        {
            Dictionary<string, List<string>> l_Fields = new Dictionary<string, List<string>>();
            foreach (DataRow l_Table in SendRequest(MySQLRequestCreator.GetTable()).Rows)
            {
                string l_strTable = l_Table[0].ToString();
                List<string> l_Columns = new List<string>();
                foreach (DataRow l_Column in SendRequest(MySQLRequestCreator.GetColumn(l_strTable)).Rows)
                    l_Columns.Add(l_Column["Field"].ToString());
                l_Fields[l_strTable] = l_Columns;
            }
            Global.DataTableField = l_Fields;
        }

        public DataTable SendRequest(string x_strRequest, Access x_Access = Access.Read)
        {
            return SendRequest(x_strRequest, new MySqlParameter[0], x_Access);
        }

        /// <summary>
        /// Runs a request; a write returns an empty table, an SQL error shows the request and
        /// returns an empty table.
        /// </summary>
        public DataTable SendRequest(string x_strRequest, MySqlParameter[] x_Parameters, Access x_Access = Access.Read)
        {
            DataTable l_Result = new DataTable();
            try
            {
                using (MySqlConnection l_Connection = new MySqlConnection(m_strConnection))
                using (MySqlCommand l_Command = new MySqlCommand(x_strRequest, l_Connection))
                {
                    l_Command.Parameters.AddRange(x_Parameters);
                    l_Connection.Open();
                    if (x_Access == Access.Write)
                        l_Command.ExecuteNonQuery();
                    else
                        new MySqlDataAdapter(l_Command).Fill(l_Result);
                }
            }
            catch (MySqlException l_Exception)
            {
                MessageDetails.Show("SQL error", l_Exception.Message, new[] { x_strRequest }, MessageBoxIcon.Error);
            }
            return l_Result;
        }
        #endregion
    }
}
