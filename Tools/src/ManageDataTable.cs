using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Tools
{
    /// <summary>
    /// Helpers on the DataTables that the requests return: column order, extra columns, merges
    /// and computed quantities.
    /// </summary>
    public static class ManageDataTable
    {
        #region Members
        private static readonly Type[] m_IntegerTypes = { typeof(byte), typeof(sbyte), typeof(short), typeof(ushort), typeof(int), typeof(uint), typeof(long), typeof(ulong), typeof(decimal) };
        #endregion

        #region Columns
        public static string[] GetColumnName(DataTable x_DataTable)
        {
            return x_DataTable.Columns.Cast<DataColumn>().Select(x_Column => x_Column.ColumnName).ToArray();
        }

        /// <summary>
        /// The selected columns of the tables (as SelectInMultitable selects them) by their
        /// Column.Index, each in a Table of its own.
        /// </summary>
        public static SortedDictionary<int, Table> InitDictionnary(Table[] x_Tables)
        {
            SortedDictionary<int, Table> l_Dictionnary = new SortedDictionary<int, Table>();
            foreach (Table l_Table in x_Tables.Where(x_Table => x_Table.TableName[0] != '$' && x_Table.Columns != null))
                foreach (Column l_Column in l_Table.Columns.Where(x_Column => x_Column.Field[0] != '$' || MySQLRequestCreator.CheckCharOperation(x_Column.Field)))
                    l_Dictionnary[l_Column.Index] = new Table { TableName = l_Table.TableName, Columns = new[] { l_Column } };
            return l_Dictionnary;
        }

        public static Table[] OrdereringTable(SortedDictionary<int, Table> x_Dictionnary)
        {
            return x_Dictionnary.Values.ToArray();
        }

        /// <summary>
        /// Adds a first column "#" numbering the rows from 1.
        /// </summary>
        public static void AddColumnIndex(DataTable x_DataTable)
        {
            DataColumn l_Column = x_DataTable.Columns.Add("#", typeof(int));
            l_Column.SetOrdinal(0);
            for (int i = 0; i < x_DataTable.Rows.Count; i++)
                x_DataTable.Rows[i][l_Column] = i + 1;
        }

        public static void AddEmptyColumn(DataTable x_DataTable, string x_strName, int x_iPosition)
        {
            DataColumn l_Column = x_DataTable.Columns.Add(x_strName, typeof(string));
            l_Column.SetOrdinal(Math.Min(x_iPosition, x_DataTable.Columns.Count - 1));
        }

        /// <summary>
        /// Runs the action only when the column exists.
        /// </summary>
        public static void SafeActionColumn(DataTable x_DataTable, string x_strColumn, Action x_Action)
        {
            if (x_DataTable.Columns.Contains(x_strColumn))
                x_Action();
        }

        /// <summary>
        /// Runs the action and ignores its failure.
        /// </summary>
        public static void SafeActionColumn(Action x_Action)
        {
            try
            {
                x_Action();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Name of the column in a request's result: its alias, else its field.
        /// </summary>
        public static string ColumnName(Column x_Column)
        {
            return string.IsNullOrEmpty(x_Column.Alias) ? x_Column.Field : x_Column.Alias;
        }

        /// <summary>
        /// Rows alike in the ColumnConsistence columns become one: their ColumnToCondense values
        /// joined, CoutingColumn their count.
        /// </summary>
        public static DataTable CondenseTable(DataTable x_DataTable, CondensedList x_Condensed)
        {
            string l_strCondense = ColumnName(x_Condensed.ColumnToCondense);
            string[] l_astrKeys = x_Condensed.ColumnConsistence.Select(ColumnName).Where(x_strColumn => x_DataTable.Columns.Contains(x_strColumn)).ToArray();
            DataTable l_Result = new DataTable();
            foreach (string l_strKey in l_astrKeys)
                l_Result.Columns.Add(l_strKey, x_DataTable.Columns[l_strKey].DataType);
            l_Result.Columns.Add(l_strCondense, typeof(string));
            l_Result.Columns.Add(ColumnName(x_Condensed.CoutingColumn), typeof(long));
            foreach (IGrouping<string, DataRow> l_Rows in x_DataTable.Rows.Cast<DataRow>().GroupBy(x_Row => string.Join("\u0001", l_astrKeys.Select(x_strKey => x_Row[x_strKey].ToString()))))
                l_Result.Rows.Add(l_astrKeys.Select(x_strKey => l_Rows.First()[x_strKey])
                    .Concat(new object[] { string.Join(", ", l_Rows.Select(x_Row => x_Row[l_strCondense].ToString())), (long)l_Rows.Count() }).ToArray());
            return l_Result;
        }

        public static string[] DataColumn(DataTable x_DataTable, string x_strColumn)
        {
            if (!x_DataTable.Columns.Contains(x_strColumn))
                return new string[0];
            return x_DataTable.Rows.Cast<DataRow>().Select(x_Row => x_Row[x_strColumn].ToString()).ToArray();
        }
        #endregion

        #region Values
        /// <summary>
        /// A copy whose integer and decimal columns are Int64, so that tables of different
        /// requests merge; the primary key is kept.
        /// </summary>
        public static DataTable ConvertToInt64(DataTable x_DataTable)
        {
            DataTable l_Result = x_DataTable.Clone();
            foreach (DataColumn l_Column in l_Result.Columns)
                if (m_IntegerTypes.Contains(l_Column.DataType))
                    l_Column.DataType = typeof(long);
            foreach (DataRow l_Row in x_DataTable.Rows)
                l_Result.Rows.Add(l_Row.ItemArray.Select((x_Value, i) => x_Value == DBNull.Value || l_Result.Columns[i].DataType != typeof(long) ? x_Value : Convert.ToInt64(x_Value)).ToArray());
            return l_Result;
        }

        public static DataTable RemoveRows(DataTable x_DataTable, string x_strColumn, string[] x_Values)
        {
            foreach (DataRow l_Row in x_DataTable.Rows.Cast<DataRow>().Where(x_Row => x_Values.Contains(x_Row[x_strColumn].ToString())).ToArray())
                x_DataTable.Rows.Remove(l_Row);
            return x_DataTable;
        }

        private static long ToLong(object x_Value)
        {
            return x_Value == DBNull.Value ? 0 : Convert.ToInt64(x_Value);
        }

        /// <summary>
        /// x_strNewColumn = x_strColumn minus the x_Columns (an empty value counts as 0).
        /// </summary>
        public static DataTable ComputeSubstract(DataTable x_DataTable, string x_strColumn, string[] x_Columns, string x_strNewColumn)
        {
            if (!x_DataTable.Columns.Contains(x_strNewColumn))
                x_DataTable.Columns.Add(x_strNewColumn, typeof(long));
            foreach (DataRow l_Row in x_DataTable.Rows)
                l_Row[x_strNewColumn] = ToLong(l_Row[x_strColumn]) - x_Columns.Where(x_Column => x_DataTable.Columns.Contains(x_Column)).Sum(x_Column => ToLong(l_Row[x_Column]));
            return x_DataTable;
        }

        /// <summary>
        /// x_strColumn = x_iValue - x_strColumn.
        /// </summary>
        public static DataTable ComputeSubstract(DataTable x_DataTable, string x_strColumn, long x_iValue)
        {
            foreach (DataRow l_Row in x_DataTable.Rows)
                l_Row[x_strColumn] = x_iValue - ToLong(l_Row[x_strColumn]);
            return x_DataTable;
        }

        /// <summary>
        /// An empty value of an integer column becomes 0.
        /// </summary>
        public static DataTable SetDefaultValue(DataTable x_DataTable)
        {
            foreach (DataColumn l_Column in x_DataTable.Columns.Cast<DataColumn>().Where(x_Column => m_IntegerTypes.Contains(x_Column.DataType)))
                foreach (DataRow l_Row in x_DataTable.Rows)
                    if (l_Row[l_Column] == DBNull.Value)
                        l_Row[l_Column] = 0;
            return x_DataTable;
        }
        #endregion
    }
}
