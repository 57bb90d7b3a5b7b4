using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Tools.CustomMessage;

namespace Tools
{
    public class MySQLRequestCreator
    {
        /// <summary>
        /// Select all fields from a table
        /// </summary>
        /// <param name="x_strTable">Table name</param>
        /// <returns></returns>
        public static string SelectAllInTable(string x_strTable)
        {
            string l_strRequest = string.Format("SELECT * FROM `{0}`", x_strTable);
            return l_strRequest;
        }
        /// <summary>
        /// Select all fields from a table with condition
        /// </summary>
        /// <param name="x_strTable">Table name</param>
        /// <param name="x_strCond">Condition</param>
        /// <returns></returns>
        public static string SelectAllInTable(string x_strTable, string x_strCond)
        {
            string[] l_strFields = new string[] { "*" };
            return SelectInTable(x_strTable, l_strFields, x_strCond);
        }
        /// <summary>
        /// Select columns in a table
        /// </summary>
        /// <param name="x_strTable">Table name</param>
        /// <param name="x_astrField">Columns name</param>
        /// <param name="x_strCondition">Condition</param>
        /// <returns></returns>
        public static string SelectInTable(string x_strTable, string[] x_astrField, string x_strCondition)
        {
            Column[] l_tColumn = new Column[x_astrField.Length];
            string l_strRequest = "";
            if (x_astrField.Contains("*"))
                l_strRequest = string.Format("SELECT * FROM `{0}` WHERE {1}", x_strTable, x_strCondition);
            else
            {
                for (int i = 0; i < x_astrField.Length; i++)
                    l_tColumn[i] = new Column { Field = x_astrField[i] };
                l_strRequest = SelectInMultitable(new Table[] { new Table { TableName = x_strTable, Columns = l_tColumn } }, new string[0], x_strCondition, "");
            }
            return l_strRequest;
        }
        /// <summary>
        /// Select all columns in a table
        /// </summary>
        /// <param name="x_strTable">Table name</param>
        /// <param name="x_astrField">Columns name</param>
        /// <returns></returns>
        public static string SelectInTable(string x_strTable, string[] x_astrField)
        {
            return SelectInTable(x_strTable, x_astrField, "true");
        }
        /// <summary>
        /// Select columns in multiple table with default condition (1) and default group by (empty)
        /// </summary>
        /// <param name="x_tTable">Tables and associate informations</param>
        /// <param name="x_strAssociation">Relation for join in format : table1.field1=table2.field2</param>
        /// <returns>MySQL request</returns>
        public static string SelectInMultitable(Table[] x_tTable, string[] x_strAssociation)
        {
            return SelectInMultitable(x_tTable, x_strAssociation, "1", "");
        }
        /// <summary>
        /// Select columns in multiple table with condition and group by
        /// </summary>
        /// <param name="x_Infos">Séquence : Tables infos + Associations + Condition + GroupBy</param>
        /// <returns>MySQL Request</returns>
        public static string SelectInMultitable(ParamsSqlList x_Infos)
        {
            string l_strRequest = SelectInMultitable(x_Infos.Tables, x_Infos.Associations, x_Infos.Conditions, x_Infos.GroupBy);
            if (x_Infos.UnionList != null)
            {
                l_strRequest = l_strRequest.TrimEnd(';');
                l_strRequest += " UNION " + SelectInMultitable(x_Infos.UnionList.Tables, x_Infos.UnionList.Associations, x_Infos.UnionList.Conditions, x_Infos.UnionList.GroupBy);
            }
            return l_strRequest;
        }
        /// <summary>
        /// Select columns in multiple table with condition and group by
        /// </summary>
        /// <param name="x_Infos">Séquence : Tables infos + Associations + Condition + GroupBy</param>
        /// <param name="x_strCondition">Additional condition</param>
        /// <param name="x_strUnionCondition">Condition of union request</param>
        /// <returns>MySQL Request</returns>
        public static string SelectInMultitable(ParamsSqlList x_Infos, string x_strCondition, string x_strUnionCondition = null)
        {
            string l_strRequest = SelectInMultitable(x_Infos.Tables, x_Infos.Associations, x_Infos.Conditions, x_Infos.GroupBy, x_strCondition);
            if (x_Infos.UnionList != null)
            {
                l_strRequest = l_strRequest.TrimEnd(';');
                l_strRequest += " UNION " + SelectInMultitable(x_Infos.UnionList.Tables, x_Infos.UnionList.Associations, x_Infos.UnionList.Conditions, x_Infos.UnionList.GroupBy, x_strUnionCondition);
            }
            return l_strRequest;
        }
        /// <summary>
        /// Select columns in multiple table with condition and group by
        /// </summary>
        /// <param name="x_tTable">All tables involved</param>
        /// <param name="x_Association">Associations : left join</param>
        /// <param name="x_Condition">Conditions</param>
        /// <param name="x_GroupBy">Group by</param>
        /// <returns>MySQL Request</returns>
        public static string SelectInMultitable(Table[] x_tTable, Association[] x_Association, Condition[] x_Condition, Association[] x_GroupBy)
        {
            return SelectInMultitable(x_tTable, AssociationMultiTable(x_Association), x_Condition == null ? "1" : CreateCondition(x_Condition), CreateGroupBy(x_GroupBy));
        }
        /// <summary>
        /// Select columns in multiple table with condition and group by
        /// </summary>
        /// <param name="x_tTable">All tables involved</param>
        /// <param name="x_Association">Associations : left join</param>
        /// <param name="x_Condition">Conditions</param>
        /// <param name="x_GroupBy">Group by</param>
        /// <param name="x_strAdditionalCondition">Additional condition of the request</param>
        /// <returns></returns>
        public static string SelectInMultitable(Table[] x_tTable, Association[] x_Association, Condition[] x_Condition, Association[] x_GroupBy, string x_strAdditionalCondition)
        {
            return SelectInMultitable(x_tTable, AssociationMultiTable(x_Association), (x_strAdditionalCondition == null ? "" : x_strAdditionalCondition + (x_Condition == null ? "" : " AND ")) + (x_Condition == null ? (x_strAdditionalCondition == null ? "1" : "") : CreateCondition(x_Condition)), CreateGroupBy(x_GroupBy));
        }
        /// <summary>
        /// Select columns in multiple table with condition and default group by
        /// </summary>
        /// <param name="x_tTable">All tables involved</param>
        /// <param name="x_Association">Associations : left join</param>
        /// <param name="x_Condition">Conditions</param>
        /// <returns>MySQL Request</returns>
        public static string SelectInMultitable(Table[] x_tTable, Association[] x_Association, Condition[] x_Condition)
        {
            return SelectInMultitable(x_tTable, x_Association, x_Condition == null ? "1" : CreateCondition(x_Condition));
        }
        /// <summary>
        /// Select columns in multiple table with default group by
        /// </summary>
        /// <param name="x_tTable">All tables involved</param>
        /// <param name="x_Association">Associations : left join</param>
        /// <param name="x_strCondition">Condition</param>
        /// <returns>MySQL Request</returns>
        public static string SelectInMultitable(Table[] x_tTable, Association[] x_Association, string x_strCondition)
        {
            string[] l_strAssociation = null;
            if (x_Association != null)
            {
                l_strAssociation = new string[x_Association.Length];
                for (int i = 0; i < l_strAssociation.Length; i++)
                    l_strAssociation[i] = AssociationMultiTable(x_Association[i]);
            }
            return SelectInMultitable(x_tTable, l_strAssociation, x_strCondition, "");
        }

        /// <summary>
        /// Select columns in multiple table with condition and group by
        /// </summary>
        /// <param name="x_tTable">Tables infos</param>
        /// <param name="x_strAssociation">join with AND</param>
        /// <param name="x_strCondition">Condition</param>
        /// <param name="x_strGroupBy">Column to group by, if empty group by zero column (many by Join)</param>
        /// <returns>MySQL request</returns>
        public static string SelectInMultitable(Table[] x_tTable, string[] x_strAssociation, string x_strCondition, string x_strGroupBy)
        {
            int l_iAssociationIndex = 0;
            if (x_strCondition == "" || x_strCondition == null)
                x_strCondition = "1";
            string l_strRequest = "SELECT ";
            for (int i = 0; i < x_tTable.Length; i++)
            {
                if (x_tTable[i].TableName[0] != '$' && x_tTable[i].Columns != null)
                    for (int j = 0; j < x_tTable[i].Columns.Length; j++)
                    {
                        if (x_tTable[i].Columns[j].Field[0] != '$' && !CheckCharOperation(x_tTable[i].Columns[j].Field))
                            l_strRequest += string.Format("`{0}`.`{1}`", x_tTable[i].TableName, x_tTable[i].Columns[j].Field);
                        else if (CheckCharOperation(x_tTable[i].Columns[j].Field))
                            l_strRequest += ManageCharOperation(x_tTable[i].TableName, x_tTable[i].Columns[j].Field);
                        if (x_tTable[i].Columns[j].Field[0] != '$' || CheckCharOperation(x_tTable[i].Columns[j].Field))
                        {
                            if (x_tTable[i].Columns[j].Alias != "" && x_tTable[i].Columns[j].Alias != null)
                                l_strRequest += string.Format(" AS `{0}`", x_tTable[i].Columns[j].Alias);
                            l_strRequest += ",";
                        }
                    }
            }
            l_strRequest = l_strRequest.TrimEnd(',');
            l_strRequest += string.Format("FROM `{0}`", x_tTable[0].TableName);
            for (int i = 1; i < x_tTable.Length; i++)
            {
                try
                {
                    if (x_strAssociation[l_iAssociationIndex] != null)
                    {
                        if (x_tTable[i].TableName[0] != '$')
                        {
                            l_strRequest += string.Format("LEFT JOIN `{0}` ON {1}", x_tTable[i].TableName, x_strAssociation[l_iAssociationIndex]);
                            l_iAssociationIndex++;
                        }
                    }
                }
                catch (IndexOutOfRangeException ex)
                {
                    ThreadExceptionDialog l_Popup = new ThreadExceptionDialog(new Exception(ex.Message + "\nNot enough Association object as parameter\nApplication will exit"));
                    l_Popup.ShowDialog();
                    Environment.Exit(0);
                }
            }
            l_strRequest += string.Format(" WHERE {0}", x_strCondition);
            l_strRequest += string.IsNullOrEmpty(x_strGroupBy) ? "" : " " + x_strGroupBy;
            return l_strRequest + ";";
        }
        /// <summary>
        /// Check if the field given in database is true field or not ($/!$). Indicate the presence of operations
        /// </summary>
        /// <param name="x_strField">Field name</param>
        /// <returns></returns>
        public static bool CheckCharOperation(string x_strField)
        {
            return x_strField.Contains("(minus)") || x_strField.Contains("(add)") || x_strField.Contains("(multiply)") || x_strField.Contains("(divide)") || x_strField.Contains("(SUM)") || x_strField.Contains("(COUNT)") || x_strField.Contains("(DEFAULT)") || x_strField.Contains("(CONCAT)") || x_strField.Contains("(IF)");
        }
        /// <summary>
        /// Higher level of the next function ManageCharOperation(string x_strTable, string x_strField)
        /// Manage concat operation
        /// </summary>
        /// <param name="x_strTable"></param>
        /// <param name="x_strRequestWithConcat"></param>
        /// <returns></returns>
        public static string ManageConcat(string x_strTable, string x_strRequestWithConcat)
        {
            string l_strRequest = " CONCAT(";
            string l_strField = "";//SUM IF etc...
            if (CheckCharOperation(x_strRequestWithConcat.Split(new string[] { "(CONCAT)" }, StringSplitOptions.None)[0]))
                l_strField = x_strRequestWithConcat.Split(new string[] { "(CONCAT)" }, StringSplitOptions.None)[0];
            string[] l_strConcat = x_strRequestWithConcat.Substring(x_strRequestWithConcat.IndexOf("(CONCAT)")).Replace("(CONCAT)", "").Split(',');
            for (int i = 0; i < l_strConcat.Length; i++)
            {
                if (CheckCharOperation(l_strConcat[i]) || l_strConcat[i].Contains("."))
                    l_strRequest += ManageCharOperation(x_strTable, l_strConcat[i]);
                else
                    l_strRequest += string.Format("'{0}'", EscapeLiteral(l_strConcat[i]));
                if (i == l_strConcat.Length - 1)
                    l_strRequest += ")";
                else
                    l_strRequest += ",";
            }
            if (l_strField != "")
                l_strRequest = ManageCharOperation(x_strTable, l_strField + l_strRequest);
            return l_strRequest;
        }
        /// <summary>
        /// Manage the presence of the character "operation" in the data column
        /// </summary>
        /// <param name="x_strTable">Table name</param>
        /// <param name="x_strField">Field as operation</param>
        /// <returns>MySQL operation</returns>
        public static string ManageCharOperation(string x_strTable, string x_strField)
        {
            int l_iSUMIndex = x_strField.IndexOf("(SUM)");
            bool l_bIsEndSUM = false;
            string l_strManagedSum = "";
            if (l_iSUMIndex >= 0)
            {
                l_strManagedSum = "SUM(`";
                x_strField = x_strField.Remove(l_iSUMIndex, "(SUM)".Length);
                l_bIsEndSUM = !x_strField.Contains("(SUM)");
            }
            string[] l_strField;
            bool l_bEndDefault = false;
            string l_strManagedDefault = "";
            string l_strNextDefault = "";
            if (x_strField.Contains("(CONCAT)"))
                l_strManagedSum = ManageConcat(x_strTable, x_strField);
            else
            {
                if (x_strField.Contains("(DEFAULT)"))
                {
                    l_bEndDefault = true;
                    l_strManagedDefault = x_strField.Split(new string[] { "(DEFAULT)" }, StringSplitOptions.None)[1];
                    l_strManagedSum += "IFNULL(";
                    if (x_strField.Split(new string[] { "(DEFAULT)" }, StringSplitOptions.None).Length > 2)
                    {
                        l_strNextDefault = x_strField.Split(new string[] { "(DEFAULT)" }, StringSplitOptions.None)[2];
                        if (CheckCharOperation(l_strNextDefault))
                        {
                            l_strNextDefault = ManageCharOperation(x_strTable, l_strNextDefault);
                            l_strManagedSum += string.Format("`{0}`,{1})", x_strField.Split(new string[] { "(DEFAULT)" }, StringSplitOptions.None)[0], l_strManagedDefault);
                            x_strField = x_strField.Split(new string[] { "(DEFAULT)" }, StringSplitOptions.None)[2];
                            l_bEndDefault = false;
                        }
                    }
                    x_strField = x_strField.Split(new string[] { "(DEFAULT)" }, StringSplitOptions.None)[0];
                }
                if (x_strField.Contains("(COUNT)"))
                {
                    l_strField = x_strField.Split(new string[] { "(COUNT)" }, StringSplitOptions.None);
                    l_strManagedSum += CheckCharOperation(l_strField[0]) ? "`" : "";
                    if (CheckCharOperation(l_strField[1]))
                        l_strManagedSum += string.Format("{0}COUNT({1})", l_strField[0], ManageCharOperation(x_strTable, l_strField[1]));
                    else
                        l_strManagedSum += string.Format("{0}COUNT(`{1}.{2}`)", l_strField[0], x_strTable, l_strField[1]);
                    l_strManagedSum = l_strManagedSum.Replace("(COUNT)", "");
                    for (int i = 2; i < l_strField.Length; i++)
                        l_strManagedSum += ManageCharOperation(x_strTable, l_strField[i]);
                }
                else if (x_strField.Contains("(IF)"))
                {
                    l_strField = x_strField.Split(new string[] { "(IF)" }, StringSplitOptions.None)[1].Split(',');
                    if (x_strField.Split(new string[] { "(IF)" }, StringSplitOptions.None).Length > 2)
                        l_strField[2] = "(IF)" + x_strField.Split(new string[] { "(IF)" }, StringSplitOptions.None)[2];
                    for (int i = 0; i < 3; i++)
                    {
                        if (CheckCharOperation(l_strField[i]))
                            l_strField[i] = ManageCharOperation(x_strTable, l_strField[i]);
                        else
                        {
                            if (l_strField[i].Contains('=') && !l_strField[i].Split('=')[1].Contains('.') || //Si contient ToCharArray necesse d'ajouter '
                                l_strField[i].Contains('>') && !l_strField[i].Split('>')[1].Contains('.') ||
                                l_strField[i].Contains('<') && !l_strField[i].Split('<')[1].Contains('.'))
                            {
                                l_strField[i] = string.Format("`{0}'", l_strField[i]);
                                l_strField[i] = l_strField[i].Replace("=", "`='");
                                l_strField[i] = l_strField[i].Replace(">", "`>'");
                                l_strField[i] = l_strField[i].Replace("<", "`<'");
                            }
                            else if (l_strField[i].Contains('.'))
                            {
                                l_strField[i] = string.Format("`{0}`", l_strField[i]);
                                l_strField[i] = l_strField[i].Replace("=", "`=`");
                                l_strField[i] = l_strField[i].Replace(">", "`>`");
                                l_strField[i] = l_strField[i].Replace("<", "`<`");
                            }
                            else
                            {
                                if (!l_strField[i].Contains("CONCAT"))
                                    l_strField[i] = string.Format("'{0}'", l_strField[i]);
                            }
                        }
                        l_strField[i] = ManageCharCondition(l_strField[i]);
                    }
                    for (int i = 3; i < l_strField.Length; i++)
                        l_strField[2] += "," + l_strField[i];
                    l_strManagedSum += string.Format("IF({0},{1},{2})", l_strField[0], l_strField[1], l_strField[2]);
                }
                else if (l_strManagedSum.Contains("IFNULL"))
                    l_strManagedSum += "`" + (x_strField.Contains('.') ? "" : string.Format("{0}.", x_strTable)) + x_strField;
                else if (l_strManagedSum.Contains("SUM"))
                    l_strManagedSum += x_strField.Replace("(SUM)", "`)");
                else
                    l_strManagedSum += "`" + x_strField;
                l_strManagedSum = l_strManagedSum.Replace("(multiply)", "`*`");
                l_strManagedSum = l_strManagedSum.Replace("(minus)", "`-`");
                l_strManagedSum = l_strManagedSum.Replace("(add)", "`+`");
                l_strManagedSum = l_strManagedSum.Replace("(divide)", "`/`");
                l_strManagedSum = l_strManagedSum.Replace(".", "`.`");
                l_strManagedSum = l_strManagedSum.Replace("``", "`");
                l_strManagedSum = l_strManagedSum.Replace("`COUNT", "COUNT");
                l_strManagedSum = l_strManagedSum.Replace(")`", ")");
                l_strManagedSum = l_strManagedSum.Replace("`IFNULL", "IFNULL");
                if (l_strManagedSum[l_strManagedSum.Length - 1] != ')' && l_strManagedSum[l_strManagedSum.Length - 1] != '`')
                    l_strManagedSum += "`";
                if (l_bEndDefault)
                    l_strManagedSum += string.Format(",{0}){1}", l_strManagedDefault, l_strNextDefault);
                l_strManagedSum += l_strManagedSum.Contains("SUM") && l_bIsEndSUM ? ")" : "";
            }
            return l_strManagedSum;
        }

        /// <summary>
        /// Join condition of one association
        /// </summary>
        /// <param name="x_Association"></param>
        /// <returns></returns>
        public static string AssociationMultiTable(Association x_Association)
        {
            return AssociationMultiTable(x_Association.TableName1, x_Association.Field1, x_Association.TableName2, x_Association.Field2);
        }

        public static string[] AssociationMultiTable(Association[] x_Association)
        {
            string[] l_strConvertedAssociation = null;
            if(x_Association!=null)
            {
                l_strConvertedAssociation = new string[x_Association.Length];
                for (int i = 0; i < l_strConvertedAssociation.Length; i++)
                    l_strConvertedAssociation[i] = AssociationMultiTable(x_Association[i]);
            }
            return l_strConvertedAssociation;
        }

        /// <summary>
        /// Use to the request multi-table
        /// </summary>
        /// <param name="x_strTable1">Table name N</param>
        /// <param name="x_strField1">Field name N</param>
        /// <param name="x_strTable2">Table name N+1</param>
        /// <param name="x_strField2">Field name N+1</param>
        /// <returns>Association chain</returns>
        public static string AssociationMultiTable(string x_strTable1, string x_strField1, string x_strTable2, string x_strField2)
        {
            string l_strCondition = "";
            if (x_strTable1.Contains('+'))
            {
                for (int i = 0; i < x_strTable1.Split('+').Length; i++)
                {
                    l_strCondition += AssociationMultiTable(x_strTable1.Split('+')[i], x_strField1.Split('+')[i], x_strTable2.Split('+')[i], x_strField2.Split('+')[i]);
                    if (i != x_strTable1.Split('+').Length - 1) l_strCondition += " AND ";
                }
            }
            else
            {
                if (x_strTable1 != null && x_strField1 != null && x_strTable2 != null && x_strField2 != null)
                {
                    if (x_strTable1[0] == '$') //Check if one is operation and Macro
                    {
                        if (CheckCharOperation(x_strField1))
                            l_strCondition += ManageCharOperation(x_strTable1.TrimStart(new char[] { '$' }), x_strField1);
                        else
                            l_strCondition += string.Format("'{0}'", EscapeLiteral(x_strField1));
                    }
                    else
                        l_strCondition += string.Format("`{0}`.`{1}`", x_strTable1, x_strField1);
                    l_strCondition += "=";
                    if (x_strTable2[0] == '$')
                    {
                        if (CheckCharOperation(x_strField2))
                            l_strCondition += ManageCharOperation(x_strTable2.TrimStart(new char[] { '$' }), x_strField2);
                        else
                            l_strCondition += string.Format("'{0}'", EscapeLiteral(x_strField2));
                    }
                    else
                        l_strCondition += string.Format("`{0}`.`{1}`", x_strTable2, x_strField2);
                }
            }
            return l_strCondition;
        }

        /// <summary>
        /// Afficher toutes les tables
        /// </summary>
        /// <returns>MYSQL:SHOW TABLES</returns>
        public static string GetTable()
        {
            return "SHOW TABLES";
        }

        /// <summary>
        /// Afficher toutes les colonnes d'une table
        /// </summary>
        /// <param name="x_strTable">Nom de la table</param>
        /// <returns>MYSQL:SHOW COLUMNS FROM `table`</returns>
        public static string GetColumn(string x_strTable)
        {
            return string.Format("SHOW COLUMNS FROM `{0}`;", x_strTable);
        }


        /// <summary>
        /// Afficher les colonnes d'une table sans la clé primaire
        /// </summary>
        /// <param name="x_strTable">Nom de la table</param>
        /// <returns>MYSQL:SHOW COLUMNS FROM `table` WHERE `KEY` != 'PRI'</returns>
        public static string GetColumnWithoutPrimaryKey(string x_strTable)
        {
            return string.Format("SHOW COLUMNS FROM `{0}`  WHERE `KEY` != 'PRI'", x_strTable);
        }

        public static string GetColumn(string x_strTable, string x_strField)
        {
            return string.Format("SHOW COLUMNS FROM `{0}`  WHERE `Field` = '{1}'", x_strTable, EscapeLiteral(x_strField));
        }

        /// <summary>
        /// Case when it's void in DataBase
        /// </summary>
        /// <param name="x_strTable"></param>
        /// <returns></returns>
        public static string GetRows(string x_strTable)
        {
            return GetRows(x_strTable, "1");
        }

        /// <summary>
        /// Get the number of rows in a table, linked to a condition
        /// </summary>
        /// <param name="x_strTable">Table name</param>
        /// <param name="x_strCondition">Condition</param>
        /// <returns></returns>
        public static string GetRows(string x_strTable, string x_strCondition)
        {
            string l_strRequest = string.Format("SELECT COUNT(*) FROM `{0}` WHERE {1};", x_strTable, x_strCondition);
            return l_strRequest;
        }

        /// <summary>
        /// Indicate the value of a fields in the condition, if it has to be `field` or 'value'
        /// </summary>
        /// <param name="x_strCondition">Condition on a field</param>
        /// <returns></returns>
        public static string SetConditionField(string x_strCondition)
        {
            bool l_bIsField = false;
            if (x_strCondition.Contains('.') && x_strCondition.Split('.').Length == 2)
                if (Global.DataTableField != null && Global.DataTableField.Keys.Contains(x_strCondition.Split('.')[0]))
                    if (Global.DataTableField[x_strCondition.Split('.')[0]].Contains(x_strCondition.Split('.')[1]))
                        l_bIsField = true;
            return l_bIsField ? string.Format("`{0}`", x_strCondition.Replace(".", "`.`")) : string.Format("'{0}'", EscapeLiteral(x_strCondition));
        }

        /// <summary>
        /// Create a condition from a field and a value, accept character AND/OR
        /// </summary>
        /// <param name="x_strTable">Table of the field</param>
        /// <param name="x_strField">Name of the field</param>
        /// <param name="x_strCond">Filtering value</param>
        /// <returns>Condition in MySQL</returns>
        public static string CreateCondition(string x_strTable, string x_strField, string x_strCond)
        {
            string l_strCondition = "";
            bool l_bIsCharOperation = CheckCharOperation(x_strField);
            string l_strConditionTraduit = x_strCond == null ? "" : x_strCond;
            bool l_bVoidCond = l_strConditionTraduit.Contains("VOID");
            bool l_bNotVoidCond = l_strConditionTraduit.Contains("!VOID");
            if (l_bVoidCond && !l_bNotVoidCond)
                l_strConditionTraduit = l_strConditionTraduit.Replace("VOID", "VOID|");
            else if(l_bNotVoidCond)
                l_strConditionTraduit = l_strConditionTraduit.Replace("!VOID", "!VOID&!");
            string l_strField = "";
            if (x_strField.Contains('.'))
                if (Global.DataTableField != null && Global.DataTableField.Keys.Contains(x_strField.Split(new char[] { '.' })[0]))
                    if (Global.DataTableField[x_strField.Split(new char[] { '.' })[0]].Contains(x_strField.Split(new char[] { '.' })[1]))
                        l_strField = string.Format("`{0}`", x_strField.Replace(".", "`.`"));
            if (l_strField == "")
            {
                if (x_strTable == "")
                    l_strField = string.Format("`{0}`", x_strField);
                else
                    l_strField = string.Format("`{0}`.`{1}`", x_strTable, x_strField);
            }
            bool l_bIsNotFile = true;
            try
            {
                l_bIsNotFile = !File.Exists(x_strCond);
            }
            catch { }
            if (l_bIsNotFile)
            {
                int l_iNbCondition = l_strConditionTraduit.Split('&').Length;
                for (int i = 0; i < l_iNbCondition; i++)
                {
                    var l_strConditionAnalysing = l_strConditionTraduit.Split('&')[i];
                    if (l_strConditionAnalysing.Contains('|'))
                    {
                        string[] l_strParts1 = l_strConditionAnalysing.Split(new char[] { '|' });
                        for (int j = 0; j < l_strParts1.Length; j++)
                        {
                            if (j == 0)
                                l_strCondition += "(";
                            if (CheckCharOperation(l_strParts1[j]))
                                l_strCondition += string.Format("{0}={1}", l_strField, ManageCharOperation(x_strTable, l_strParts1[j]));
                            else
                                l_strCondition += ManageOthersCondParams(string.Format("{0}=", l_strField) + SetConditionField(l_strParts1[j]));
                            if (j == l_strParts1.Length - 1)
                            {
                                l_strCondition += ")";
                                if (i != l_iNbCondition - 1)
                                    l_strCondition += " AND ";
                            }
                            else
                                l_strCondition += " OR ";
                        }
                    }
                    else
                    {
                        if (CheckCharOperation(l_strConditionAnalysing))
                            l_strCondition += string.Format("{0}={1}", l_strField, ManageCharOperation(x_strTable, l_strConditionAnalysing));
                        else
                            l_strCondition += ManageOthersCondParams(string.Format("{0}=", l_strField) + SetConditionField(l_strConditionAnalysing));
                        if (i != l_iNbCondition - 1)
                            l_strCondition += " AND ";
                    }
                    if (l_bIsCharOperation)
                        l_strCondition = l_strCondition.Replace(l_strField, ManageCharOperation(x_strTable, x_strField));
                }
            }
            else
                l_strCondition = string.Format("{0}='{1}'", l_strField, EscapeLiteral(x_strCond));
            return l_strCondition;
        }

        /// <summary>
        /// Manage special character in condition MYSQL
        /// </summary>
        /// <param name="x_strRequest">Condition travaillé</param>
        /// <returns></returns>
        public static string ManageCharCondition(string x_strRequest)
        {
            string l_strRequest = x_strRequest;
            l_strRequest = l_strRequest.Replace("``", "`");
            l_strRequest = l_strRequest.Replace("'`", "'");
            l_strRequest = l_strRequest.Replace(">`=", ">=`");
            l_strRequest = l_strRequest.Replace("<`=", "<=`");
            l_strRequest = l_strRequest.Replace(">'=", ">='");
            l_strRequest = l_strRequest.Replace("<'=", "<='");
            l_strRequest = l_strRequest.Replace("'NULL'", "NULL");
            l_strRequest = l_strRequest.Replace("!`=", "`!=");
            l_strRequest = l_strRequest.Replace("=''", "='");
            return l_strRequest;
        }

        /// <summary>
        /// Create multiple conditions from multiple fields and values
        /// </summary>
        /// <param name="x_strTable">Table name</param>
        /// <param name="x_strCondition">Condition</param>
        /// <returns>Condition in MySQL</returns>
        public static string CreateCondition(string x_strTable, string[] x_strCondition)
        {
            string l_strCondition = "";
            string[] l_strSplitCondition;
            for (int i = 0; i < x_strCondition.Length; i++)
            {
                l_strSplitCondition = x_strCondition[i].Split('=');
                if (l_strSplitCondition.Length > 1)
                {
                    for (int j = 1; j < l_strSplitCondition.Length - 1; j++)
                        l_strSplitCondition[0] += string.Format("={0}", l_strSplitCondition[j]);
                    l_strCondition += CreateCondition(x_strTable, l_strSplitCondition[0], l_strSplitCondition[l_strSplitCondition.Length - 1]);
                    if (i != x_strCondition.Length - 1)
                        l_strCondition += " AND ";
                }
            }
            if (Global.DebugMode) {
                MessageDetails.ShowAsync("Debug mode", string.Format("Table : {0}\nSQL condition created : {1}\n{2}", x_strTable, l_strCondition, Global.CurrentDateTime), x_strCondition, MessageBoxIcon.Asterisk, false);
            }
            return l_strCondition;
        }

        /// <summary>
        /// Create a MySQL condition from conditions structure
        /// </summary>
        /// <param name="x_Condition">Conditions to agglomerate</param>
        /// <param name="x_bAND">True if conditions are concated by "AND", false if by "OR"</param>
        /// <returns>MySQL condition</returns>
        public static string CreateCondition(Condition[] x_Condition, bool x_bAND)
        {
            string l_strResult = "";
            string l_strSeparator = x_bAND ? "AND" : "OR";
            char[] l_cSeparator = l_strSeparator.ToCharArray();
            if (x_Condition != null)
            {
                for (int i = 0; i < x_Condition.Length; i++)
                {
                    if (x_Condition[i] != null)
                    {
                        l_strResult += CreateCondition(x_Condition[i].Table, new string[] { x_Condition[i].Restriction });
                        l_strResult += string.Format(" {0} ", l_strSeparator);
                    }
                }
            }
            return l_strResult.TrimEnd().TrimEnd(l_cSeparator).TrimEnd();
        }

        /// <summary>
        /// Convert Condition structure to MySQL condition. Same as CreateCondition(Condition[] x_Condition, true). Conditions are separated by "AND"
        /// </summary>
        /// <param name="x_Condition">Structure to convert</param>
        /// <returns>MySQL condition</returns>
        public static string CreateCondition(Condition[] x_Condition)
        {
            return CreateCondition(x_Condition, true);
        }

        /// <summary>
        /// Convert one Condition sturcture to a MySQL condition
        /// </summary>
        /// <param name="x_Condition">Structure to convert</param>
        /// <returns>MySQL condition</returns>
        public static string CreateCondition(Condition x_Condition)
        {
            return CreateCondition(x_Condition.Table, new string[] { x_Condition.Restriction });
        }

        /// <summary>
        /// Convert Association structure to a string for Group by operation in request of multiple tables
        /// </summary>
        /// <param name="x_GroupByAssociation">association structure to convert</param>
        /// <returns>MySQL string</returns>
        public static string CreateGroupBy(Association[] x_GroupByAssociation)
        {
            string l_strGroupBy = "";
            if (x_GroupByAssociation != null)
            {
                l_strGroupBy = "GROUP BY ";
                for (int i = 0; i < x_GroupByAssociation.Length; i++)
                {
                    if (x_GroupByAssociation[i].TableName1[0] == '$')
                    {
                        if (CheckCharOperation(x_GroupByAssociation[i].Field1))
                            l_strGroupBy += ManageCharOperation(x_GroupByAssociation[i].TableName1.TrimStart(new char[] { '$' }), x_GroupByAssociation[i].Field1);
                    }
                    else
                        l_strGroupBy += string.Format("`{0}`.`{1}`", x_GroupByAssociation[i].TableName1, x_GroupByAssociation[i].Field1);
                    l_strGroupBy += ", ";
                }
            }
            return l_strGroupBy.Trim().TrimEnd(',');
        }

        /// <summary>
        /// Manage the presence of operation like the others than equal in the SQL condition
        /// </summary>
        /// <param name="x_strConditionWithParam">SQL condition with the operation</param>
        /// <returns>Condition MySQL</returns>
        private static string ManageOthersCondParams(string x_strConditionWithParam)
        {
            if (x_strConditionWithParam.Contains('*'))
            {
                x_strConditionWithParam = x_strConditionWithParam.Replace("*", "%");
                if (x_strConditionWithParam.Contains('!'))
                {
                    x_strConditionWithParam = x_strConditionWithParam.Replace("!", "");
                    x_strConditionWithParam = x_strConditionWithParam.Replace("=", "NOT LIKE");
                }
                else
                    x_strConditionWithParam = x_strConditionWithParam.Replace("=", "LIKE");
            }
            else if(x_strConditionWithParam.Contains("VOID"))
            {
                if(x_strConditionWithParam.Contains("!"))
                {
                    x_strConditionWithParam = x_strConditionWithParam.Replace("!", "");
                    x_strConditionWithParam = x_strConditionWithParam.Replace("='VOID'", "IS NOT NULL");
                }
                else
                    x_strConditionWithParam = x_strConditionWithParam.Replace("='VOID'", "IS NULL");
            }
            else if (x_strConditionWithParam.Contains('!'))
            {
                x_strConditionWithParam = x_strConditionWithParam.Replace("!", "");
                x_strConditionWithParam = x_strConditionWithParam.Replace("=", "!=");
            }
            if (x_strConditionWithParam.Contains('>'))
            {
                x_strConditionWithParam = x_strConditionWithParam.Replace(">", "");
                x_strConditionWithParam = x_strConditionWithParam.Replace("=", ">");
            }
            else if (x_strConditionWithParam.Contains('<'))
            {
                x_strConditionWithParam = x_strConditionWithParam.Replace("<", "");
                x_strConditionWithParam = x_strConditionWithParam.Replace("=", "<");
            }
            return x_strConditionWithParam;
        }

        /// <summary>
        /// Update a row on a table
        /// </summary>
        /// <param name="x_strTable">Table name</param>
        /// <param name="x_FieldValueKeys">Keys
        /// 0 - Row to update
        /// 1 - New value</param>
        /// <param name="x_strCondition">Conditions more than KEY=VALUE</param>
        /// <returns></returns>
        public static string UpdateTable(string x_strTable, string[] x_FieldValueKeys, string x_strCondition)
        {
            string l_strRequest = string.Format("UPDATE `{0}` SET ", x_strTable);
            for (int i = 0; i < x_FieldValueKeys.Length; i++)
            {
                int j = x_FieldValueKeys[i].IndexOf('=');
                var l_strField = x_FieldValueKeys[i].Substring(0, j);
                var l_strValue = x_FieldValueKeys[i].Substring(j + 1);
                if (l_strValue == "NULL")
                    l_strRequest += string.Format("`{0}`={1},", l_strField, l_strValue);
                else
                    l_strRequest += string.Format("`{0}`='{1}',", l_strField, EscapeLiteral(l_strValue));
                if (i == x_FieldValueKeys.Length - 1)
                    l_strRequest = l_strRequest.TrimEnd(',');
            }
            l_strRequest += string.Format(" WHERE {0};", x_strCondition);
            return l_strRequest;
        }
        /// <summary>
        /// Update a field in a table
        /// </summary>
        /// <param name="x_strTable">Table name</param>
        /// <param name="x_strField">Field name</param>
        /// <param name="x_oldValue">Old value in database</param>
        /// <param name="x_newValue">New value to put in database</param>
        /// <returns></returns>
        public static string UpdateTable(string x_strTable, string x_strField, string x_oldValue, string x_newValue)
        {
            string l_strRequest = string.Format("UPDATE `{0}` SET `{1}`= {2} WHERE `{3}`", x_strTable, x_strField, x_newValue == "NULL" ? "NULL" : string.Format("'{0}'",EscapeLiteral(x_newValue)), x_strField);
            if (x_oldValue == "NULL")
                l_strRequest += "IS NULL;";
            else
                l_strRequest += string.Format("='{0}'; ", EscapeLiteral(x_oldValue));
            return l_strRequest;
        }

        /// <summary>
        /// Update a field considering tables information contitions. It respect the condition and update only the intersection.
        /// </summary>
        /// <param name="x_strSqlTable">Tables</param>
        /// <param name="x_Association">Relations between fields of the table</param>
        /// <param name="x_fieldsToUpdate">Fields to update, linked with x_strSqlTable by alias</param>
        /// <param name="x_strConditionString">Conditions on the request</param>
        /// <returns>The request needed</returns>
        public static string UpdateMultiTable(string[] x_strSqlTable, Association[] x_Association, Condition[] x_fieldsToUpdate, string x_strConditionString = "1")
        {
            string l_strRequest = string.Format("UPDATE `{0}` ", x_strSqlTable[0]);
            string[] l_strAssociation = AssociationMultiTable(x_Association);
            for (int i = 0; i < x_strSqlTable.Length; i++)
                if (!Global.DataTableField.ContainsKey(x_strSqlTable[i]))
                    throw new Exception("Table doesn't exist");
            if (x_Association.Length == x_strSqlTable.Length - 1)
                for (int i = 0; i < x_Association.Length; i++)
                    l_strRequest += string.Format("LEFT JOIN `{0}` ON {1} ", x_strSqlTable[i + 1], l_strAssociation[i]);
            else
                throw new Exception("Wrong association number");
            l_strRequest += "SET ";
            for (int i = 0; i < x_fieldsToUpdate.Length; i++)
            {
                l_strRequest += CreateCondition(x_fieldsToUpdate[i]);
                if (i != x_fieldsToUpdate.Length - 1) l_strRequest += ", ";
            }
            return l_strRequest + string.Format(" WHERE {0};", x_strConditionString);
        }

        public static string UpdateMultiTable(string x_strTable, ParamsSqlList x_Params, Condition[] x_HavingCondition, string x_strAlias, Association x_Association, string x_TableDotField, string x_newValue)
        {
            string l_strRequest = string.Format("UPDATE `{0}` INNER JOIN ({1} HAVING {2}) as `{3}`",
                x_strTable,
                SelectInMultitable(x_Params).TrimEnd(';'),
                CreateCondition(x_HavingCondition),
                x_strAlias);
            l_strRequest += string.Format(" ON {0} SET {1} = {2};", AssociationMultiTable(x_Association), x_TableDotField, x_newValue == "NULL" ? "NULL" : string.Format("'{0}'", EscapeLiteral(x_newValue)));
            return l_strRequest;
        }

        public static string InsertInTable(string x_strTable, DataTable x_DataToInsert)
        {
            string l_strRequest = string.Format("INSERT INTO `{0}` (", x_strTable);
            for (int j = 0; j < x_DataToInsert.Columns.Count; j++)
            {
                l_strRequest += string.Format("`{0}`,", x_DataToInsert.Columns[j].ColumnName);
            }
            l_strRequest = l_strRequest.TrimEnd(',') + ") VALUES ";
            for (int i = 0; i < x_DataToInsert.Rows.Count; i++)
            {
                l_strRequest += "(";
                for (int j = 0; j < x_DataToInsert.Columns.Count; j++)
                {
                    l_strRequest += string.Format("'{0}'", EscapeLiteral(x_DataToInsert.Rows[i][j].ToString()));
                    if (j != x_DataToInsert.Columns.Count - 1)
                        l_strRequest += ",";
                }
                l_strRequest += "),";
            }
            l_strRequest = l_strRequest.TrimEnd(',');
            return l_strRequest + ";";
        }

        /// <summary>
        /// Insert a row in a table
        /// </summary>
        /// <param name="x_strTable">Name of the table</param>
        /// <param name="x_ValueFieldKeys">Key-Value pair
        /// 0 - Field
        /// 1 - Value to insert
        /// </param>
        /// <returns></returns>
        public static string InsertInTable(string x_strTable, string[] x_ValueFieldKeys)
        {
            string l_strRequest = string.Format("INSERT INTO `{0}` (", x_strTable);
            var l_iEqualIndex = new int[x_ValueFieldKeys.Length];
            for (int i = 0; i < x_ValueFieldKeys.Length; i++)
            {
                l_iEqualIndex[i] = x_ValueFieldKeys[i].IndexOf('=');
                var l_strField = x_ValueFieldKeys[i].Substring(0, l_iEqualIndex[i]);
                l_strRequest += string.Format("`{0}`", l_strField.Replace("\n", " "));
                if (i < x_ValueFieldKeys.Length - 1)
                    l_strRequest += ",";
            }
            l_strRequest += ") VALUES (";
            for (int i = 0; i < x_ValueFieldKeys.Length; i++)
            {
                var l_strValue = x_ValueFieldKeys[i].Substring(l_iEqualIndex[i] + 1);
                if (l_strValue == "NULL")
                    l_strRequest += l_strValue;
                else
                    l_strRequest += string.Format("'{0}'", EscapeLiteral(l_strValue));
                if (i < x_ValueFieldKeys.Length - 1)
                    l_strRequest += ",";
            }
            l_strRequest += ");";
            return l_strRequest;
        }

        /// <summary>
        /// Delete a row in a table
        /// </summary>
        /// <param name="x_strTable">Name of the table</param>
        /// <param name="x_strFieldValue">Key-Value pair
        /// Field
        /// Value of the row to delete
        /// </param>
        /// <returns></returns>
        public static string DeleteTableRowFromFieldValue(string x_strTable, string x_strFieldValue)
        {
            string l_strRequest = string.Format("DELETE FROM `{0}` WHERE ", x_strTable);
            l_strRequest += CreateCondition(x_strTable, x_strFieldValue.Split(new char[] { '=' }, 2)[0], x_strFieldValue.Split(new char[] { '=' }, 2)[1]);
            return l_strRequest + ";";
        }
        public static string DeleteTableRowFromCond(string x_strTable, string x_strCondition)
        {
            string l_strRequest = string.Format("DELETE FROM `{0}` WHERE ", x_strTable);
            l_strRequest += x_strCondition;
            return l_strRequest + ";";
        }
        /// <summary>
        /// Delete a field
        /// </summary>
        /// <param name="x_strTable">Table name</param>
        /// <param name="x_strField">Field name</param>
        /// <returns>MYSQL:ALTER TABLE `x_strTable` DROP `x_strField`</returns>
        public static string DeleteField(string x_strTable, string x_strField)
        {
            return string.Format("ALTER TABLE `{0}` DROP `{1}`;", x_strTable, x_strField);
        }
        /// <summary>
        /// Delete a table
        /// </summary>
        /// <param name="x_strTable">Table name</param>
        /// <returns>MYSQL:DROP TABLE `x_strTable`</returns>
        public static string DeleteTable(string x_strTable)
        {
            return string.Format("DROP TABLE `{0}`", x_strTable);
        }
        /// <summary>
        /// Add a foreign key on a table
        /// </summary>
        /// <param name="x_strTable">Table name</param>
        /// <param name="x_strField">Field name, the value isn't present in the table reference</param>
        /// <param name="x_strRefTable">Reference table name</param>
        /// <param name="x_strRefField">Shared field with the other table</param>
        /// <returns>MYSQL:"ALTER TABLE `x_strTable` ADD CONSTRAINT fk_x_strRefTable(x_strTable) FOREIGN KEY (x_strField) REFERENCES `x_strRefTable` (x_strRefField) ON DELETE RESTRICT ON UPDATE CASCADE;</returns>
        public static string AddForeignKey(string x_strTable, string x_strField, string x_strRefTable, string x_strRefField)
        {
            string l_strRequest = "ALTER TABLE ";
            l_strRequest += string.Format("`{0}` ADD CONSTRAINT fk_{1}{2} FOREIGN KEY (`{3}`) REFERENCES `{4}` (`{5}`) ON DELETE RESTRICT ON UPDATE CASCADE;", x_strTable, x_strRefTable, x_strTable, x_strField, x_strRefTable, x_strRefField);
            return l_strRequest;
        }
        public static string AddForeignKey(Association x_Association)
        {
            return AddForeignKey(x_Association.TableName1, x_Association.Field1, x_Association.TableName2, x_Association.Field2);
        }
        /// <summary>
        /// Delete a foreign key in a table
        /// </summary>
        /// <param name="x_strTable">Table name</param>
        /// <param name="x_strFKName">Foreign key name</param>
        /// <returns>MYSQL:ALTER TABLE `x_strTable` DROP FOREIGN KEY x_strFKName;ALTER TABLE `x_strTable` DROP INDEX x_strFKName;</returns>
        public static string DeleteForeignKey(string x_strTable, string x_strFKName)
        {
            return string.Format("ALTER TABLE `{0}` DROP FOREIGN KEY `{1}`;ALTER TABLE `{2}` DROP INDEX `{3}`;", x_strTable, x_strFKName, x_strTable, x_strFKName);
        }
        /// <summary>
        /// Change the type of a field
        /// </summary>
        /// <param name="x_strTable">Table name</param>
        /// <param name="x_strField">Field name</param>
        /// <returns>MYSQL:ALTER TABLE `x_strTable` CHANGE `x_strField` `x_strField` INT NULL DEFAULT NULL;</returns>
        public static string ChangeFieldToInt(string x_strTable, string x_strField)
        {
            return string.Format("ALTER TABLE `{0}` CHANGE `{1}` `{2}` INT NULL DEFAULT NULL;", x_strTable, x_strField, x_strField);
        }
        /// <summary>
        /// Empty a table
        /// </summary>
        /// <param name="x_strTable">Table name</param>
        /// <returns>MYSQL:TRUNCATE `x_strTable`;</returns>
        public static string ClearTable(string x_strTable)
        {
            return string.Format("TRUNCATE `{0}`;", x_strTable);
        }
        /// <summary>
        /// Get the information of the primary keys
        /// </summary>
        /// <param name="x_strTable">Table name</param>
        /// <returns>MYSQL:SHOW INDEXES FROM `x_strTable` WHERE Key_name = 'PRIMARY';</returns>
        public static string GetInfoPrimaryKey(string x_strTable)
        {
            return string.Format("SHOW INDEXES FROM `{0}` WHERE Key_name = 'PRIMARY';", x_strTable);
        }
        /// <summary>
        /// Get the information of the foreign keys
        /// </summary>
        /// <param name="x_strTable">Table name</param>
        /// <returns>MYSQL:SHOW INDEXES FROM `x_strTable` WHERE Key_name != 'PRIMARY';</returns>
        public static string GetInfoForeignKey(string x_strTable)
        {
            return string.Format("SHOW INDEXES FROM `{0}` WHERE Key_name != 'PRIMARY';", x_strTable);
        }
        /// <summary>
        /// Get the information of all the indexes of a table
        /// </summary>
        /// <param name="x_strTable">Table name</param>
        /// <returns>MYSQL:SHOW INDEXES FROM `x_strTable`;</returns>
        public static string GetInfoRelation(string x_strTable)
        {
            return string.Format("SHOW INDEXES FROM `{0}`;", x_strTable);
        }
        /// <summary>
        /// Get the referenced table of the foreign key
        /// </summary>
        /// <param name="x_strFK">FK information</param>
        /// <returns>Information with the referenced table and the referenced field</returns>
        public static string GetReferenceTable(string x_strFK)
        {
            return string.Format("SELECT REFERENCED_TABLE_NAME, REFERENCED_COLUMN_NAME FROM INFORMATION_SCHEMA.KEY_COLUMN_USAGE WHERE REFERENCED_TABLE_SCHEMA = '{0}' AND CONSTRAINT_NAME = '{1}'", EscapeLiteral(ManageDataBase.DataBaseName), EscapeLiteral(x_strFK));
        }
        /// <summary>
        /// Get the reference table FK of x_strFK
        /// </summary>
        /// <param name="x_strFK">Foreign key name</param>
        /// <returns>MYSQL:</returns>
        public static string GetDetailsFK(string x_strFK)
        {
            return string.Format("SELECT * FROM INFORMATION_SCHEMA.KEY_COLUMN_USAGE WHERE REFERENCED_TABLE_SCHEMA ='{0}' AND CONSTRAINT_NAME = '{1}'", EscapeLiteral(ManageDataBase.DataBaseName), EscapeLiteral(x_strFK));
        }
        /// <summary>
        /// Add a field on a MySQL table
        /// </summary>
        /// <param name="x_strTable">Table name</param>
        /// <param name="x_strFieldName">Field name</param>
        /// <param name="x_strType">Field type (can be e.g. : VARCHAR(20) INT(6))</param>
        /// <param name="x_bAllowNull">Allowing NULL value or not</param>
        /// <param name="x_strDefault">Default value</param>
        public static string NewField(string x_strTable, string x_strFieldName, string x_strType, bool x_bAllowNull, string x_strDefault)
        {
            return string.Format("ALTER TABLE `{0}` ADD `{1}` {2} {3} DEFAULT {4};", x_strTable, x_strFieldName, x_strType, x_bAllowNull ? "NULL" : "NOT NULL", x_strDefault == "VOID" ? "NULL" : string.Format("'{0}'", EscapeLiteral(x_strDefault)));
        }
        /// <summary>
        /// Add a table to a database in MySQL
        /// </summary>
        /// <param name="x_strTableName">Table name</param>
        /// <param name="x_strFieldName">First field in the table</param>
        /// <param name="x_strType">Type of the first field</param>
        /// <param name="x_bAllowNull">Allowing NULL value or not</param>
        /// <param name="x_strDefault">Default value</param>
        public static string NewTable(string x_strTableName, string x_strFieldName, string x_strType, bool x_bAllowNull, string x_strDefault)
        {
            return string.Format("CREATE TABLE `{0}`({1})ENGINE=INNODB;", x_strTableName, NewField("Not important", x_strFieldName, x_strType, x_bAllowNull, x_strDefault).Split(new string[] { "ADD" }, 2, StringSplitOptions.None)[1].Trim().TrimEnd(';'));
        }
        /// <summary>
        /// Set the field auto increment
        /// </summary>
        /// <param name="x_strTable"></param>
        /// <param name="x_strField"></param>
        /// <returns></returns>
        public static string SetAutoIncrement(string x_strTable, string x_strField)
        {
            return string.Format("ALTER TABLE `{0}` CHANGE `{1}` `{2}` INT NOT NULL AUTO_INCREMENT ", x_strTable, x_strField, x_strField);
        }
        /// <summary>
        /// Escape a value placed inside a quoted MySQL string literal
        /// </summary>
        /// <param name="x_strValue">Value</param>
        /// <returns>Escaped value</returns>
        private static string EscapeLiteral(string x_strValue)
        {
            return x_strValue == null ? x_strValue : x_strValue.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
