using System;
using System.Collections.Generic;

namespace Tools
{
    /// <summary>
    /// Values shared by the whole program: the debug switch, the tables and columns of the
    /// connected database and the current date.
    /// </summary>
    public static class Global
    {
        #region Members
        public static bool DebugMode { get; set; } = false;

        /// <summary>
        /// Table name -> column names of the connected database, filled by ManageDataBase on
        /// connecting.
        /// </summary>
        public static Dictionary<string, List<string>> DataTableField { get; set; } = new Dictionary<string, List<string>>();
        #endregion

        #region Accessors
        public static string CurrentDateTime
        {
            get { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }
        }

        public static string CurrentSQLDate
        {
            get { return DateTime.Now.ToString("yyyy-MM-dd"); }
        }
        #endregion
    }
}
