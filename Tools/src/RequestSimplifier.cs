using System;
using System.Data;
using System.Linq;
using MySqlConnector;

namespace Tools
{
    /// <summary>
    /// Short requests on the database that the screens need; a missing row gives "" (or 0, or
    /// an empty array).
    /// </summary>
    public class RequestSimplifier
    {
        #region Members
        private ManageDataBase m_ConnectedDataBase;
        #endregion

        #region Constructors & Destructors
        public RequestSimplifier(ManageDataBase x_DataBase)
        {
            m_ConnectedDataBase = x_DataBase;
        }
        #endregion

        #region Private methods
        private DataTable Request(string x_strRequest, params object[] x_Values)
        {
            MySqlParameter[] l_Parameters = new MySqlParameter[x_Values.Length];
            for (int i = 0; i < x_Values.Length; i++)
                l_Parameters[i] = new MySqlParameter("@p" + i, x_Values[i]);
            return m_ConnectedDataBase.SendRequest(x_strRequest, l_Parameters);
        }

        /// <summary>
        /// First value of the first row, as text; "" when there is none.
        /// </summary>
        private string Value(string x_strRequest, params object[] x_Values)
        {
            DataTable l_Result = Request(x_strRequest, x_Values);
            return l_Result.Rows.Count > 0 ? l_Result.Rows[0][0].ToString() : "";
        }

        private string[] Column(string x_strRequest, params object[] x_Values)
        {
            return Request(x_strRequest, x_Values).Rows.Cast<DataRow>().Select(x_Row => x_Row[0].ToString()).ToArray();
        }

        private string FieldOf(string x_strTable, string x_strColumn, string x_strKey, string x_strValue)
        {
            return Value(string.Format("SELECT `{0}` FROM `{1}` WHERE `{2}`=@p0 LIMIT 1", x_strColumn, x_strTable, x_strKey), x_strValue);
        }
        #endregion

        #region Methods
        public bool FieldValueExists(string x_strTable, string x_strField, string x_strValue)
        {
            return x_strValue != null && Request(string.Format("SELECT 1 FROM `{0}` WHERE `{1}`=@p0 LIMIT 1", x_strTable, x_strField), x_strValue).Rows.Count > 0;
        }

        public bool PNExist(string x_strPartNumber)
        {
            return FieldValueExists("PartNumber", "Part Number", x_strPartNumber);
        }

        public string PathPCBA(string x_strPCB)
        {
            return DataPCBA(x_strPCB, "Path");
        }

        public string DataPCBA(string x_strPCB, string x_strColumn)
        {
            return FieldOf("PCBAssembly", x_strColumn, "PCB", x_strPCB);
        }

        public string GetMFGData(string x_strMFGOrder, string x_strColumn)
        {
            return FieldOf("MFGorder", x_strColumn, "MFG Order", x_strMFGOrder);
        }

        /// <summary>
        /// A column of the order that the DN belongs to.
        /// </summary>
        public string GetMFGDataFromDN(string x_strDN, string x_strColumn)
        {
            return GetMFGData(GetMFGOrderOfDN(x_strDN), x_strColumn);
        }

        public string GetMFGOrderOfDN(string x_strDN)
        {
            return FieldOf("BL", "MFG Order", "DN N°", x_strDN);
        }

        public string GetPCBPathDN(string x_strDN)
        {
            return PathPCBA(GetMFGDataFromDN(x_strDN, "PCBA"));
        }

        /// <summary>
        /// 1 sent, 0 not sent, -1 no such DN.
        /// </summary>
        public int IsDNSent(string x_strDN)
        {
            string l_strSent = FieldOf("BL", "Sent", "DN N°", x_strDN);
            if (l_strSent == "")
                return -1;
            return l_strSent == bool.TrueString || l_strSent == "1" ? 1 : 0;
        }

        public int CountPNInPrep(string x_strDN)
        {
            return Utils.StringToInt(Value("SELECT COUNT(*) FROM `BOMorder` WHERE `DN N°`=@p0", x_strDN));
        }

        /// <summary>
        /// Number of the DN's prepared PNs whose delivered quantity is 0.
        /// </summary>
        public int CheckDeliveredQty(string x_strDN)
        {
            return Utils.StringToInt(Value("SELECT COUNT(*) FROM `BOMorder` WHERE `DN N°`=@p0 AND `Delivered Qty`=0", x_strDN));
        }

        public string BOMorderData(string x_strBOMorderID, string x_strColumn)
        {
            return FieldOf("BOMorder", x_strColumn, "N°", x_strBOMorderID);
        }

        public int GetUnitaryQty(string x_strPartNumber, string x_strPCBA)
        {
            return Utils.StringToInt(Value("SELECT SUM(`Quantity`) FROM `BOM` WHERE `Part Number`=@p0 AND `PCB`=@p1", x_strPartNumber, x_strPCBA));
        }

        /// <summary>
        /// Request of the DN's returned PNs.
        /// </summary>
        public string GetPNReturned(string x_strDN)
        {
            return MySQLRequestCreator.SelectAllInTable("BOMorder", MySQLRequestCreator.CreateCondition("BOMorder", new[] { "DN N°=" + x_strDN, "Returned=1" }));
        }

        /// <summary>
        /// Unsent DNs of the order, or of all the PCBA's orders when the order is "".
        /// </summary>
        public string[] GetDNNotSent(string x_strPCBA, string x_strMFGOrder)
        {
            if (string.IsNullOrEmpty(x_strMFGOrder))
                return Column("SELECT `BL`.`DN N°` FROM `BL` LEFT JOIN `MFGorder` ON `BL`.`MFG Order`=`MFGorder`.`MFG Order` WHERE `MFGorder`.`PCBA`=@p0 AND `BL`.`Sent`=0 ORDER BY `BL`.`DN N°`", x_strPCBA);
            return Column("SELECT `DN N°` FROM `BL` WHERE `MFG Order`=@p0 AND `Sent`=0 ORDER BY `DN N°`", x_strMFGOrder);
        }

        /// <summary>
        /// DNs of the order; x_strCondition is an SQL condition on BL added with AND.
        /// </summary>
        public string[] GetDNFromMfgOrder(string x_strMFGOrder, string x_strCondition)
        {
            return Column(string.Format("SELECT `DN N°` FROM `BL` WHERE `MFG Order`=@p0{0} ORDER BY `DN N°`", string.IsNullOrEmpty(x_strCondition) ? "" : " AND " + x_strCondition), x_strMFGOrder);
        }

        /// <summary>
        /// Sum of the delivered quantity of the PN in BOMorder under an SQL condition.
        /// </summary>
        public int GetInPrepSentTot(string x_strPartNumber, string x_strCondition)
        {
            return Utils.StringToInt(Value(string.Format("SELECT SUM(`Delivered Qty`) FROM `BOMorder` WHERE `PN`=@p0{0}", string.IsNullOrEmpty(x_strCondition) ? "" : " AND " + x_strCondition), x_strPartNumber));
        }

        /// <summary>
        /// Part numbers of the PCBA's BOM that the PartNumber table lacks: every BOM line with
        /// x_bAll, each part number once without.
        /// </summary>
        public string[] GetAllWrongSC_PN(string x_strPCBA, bool x_bAll)
        {
            return Column(string.Format("SELECT {0}`BOM`.`Part Number` FROM `BOM` LEFT JOIN `PartNumber` ON `BOM`.`Part Number`=`PartNumber`.`Part Number` WHERE `BOM`.`PCB`=@p0 AND `PartNumber`.`Part Number` IS NULL", x_bAll ? "" : "DISTINCT "), x_strPCBA);
        }

        public string DataCase(string x_strCase, string x_strColumn)
        {
            return FieldOf("Case", x_strColumn, "Case", x_strCase);
        }

        public string[] DataSheetCase(string x_strCase)
        {
            return DataCase(x_strCase, "Datasheet").Split(';');
        }

        public string GetCaseImagePathFromCase(string x_strCase)
        {
            return DataCase(x_strCase, "Image");
        }

        public string AltCasePath(string x_strCase)
        {
            return DataCase(x_strCase, "Alt Path");
        }
        #endregion
    }
}
