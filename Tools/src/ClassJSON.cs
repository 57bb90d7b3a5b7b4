/*
 * Holds plain settings objects for a database application: login details, tool and document paths,
 * and for each screen the query, filter, import and Excel/PDF export descriptions, all grouped as
 * properties of JSONParameters. A query list is a ParamsSqlList of tables with their columns,
 * field-pair associations, per-table restrictions, grouping and an optional nested union list. A
 * filter pairs a layout grid with an array of input box descriptions. ExportExcel copies itself by
 * a JSON round trip, and Table, Column, Association and LogInDataBase build text forms of their
 * contents.
 */
using System;
using Newtonsoft.Json;

namespace Tools
{
    /// <summary>
    /// Root object with one property per list, filter, insert form and export used by the
    /// application. Properties are independent and any may be null when not set.
    /// </summary>
    public class JSONParameters
    {
        public LogInDataBase LogInInformation       { get; set; }
        public Applications  Applications           { get; set; }

        public SqlListParameters SqlListPNDesign    { get; set; }
        public SqlListParameters SqlListPNAll { get; set; }
        public SqlListParameters SqlListPNStock { get; set; }
        public SqlListParameters SqlListPNQuality { get; set; }


        public FilterParameters FilterPN { get; set; }

        public SqlListParameters SqlListMPN         { get; set; }
        public FilterParameters  FilterMPN          { get; set; }
        public SqlListParameters SqlListCase        { get; set; }
        public FilterParameters  FilterCase         { get; set; }
        public SqlListParameters SqlListPCBA        { get; set; }
        public FilterParameters  FilterPCBA         { get; set; }

        public FilterParameters InsertFilterPartNumber { get; set; }
        public FilterParameters InsertFilterStock      { get; set; }
        public FilterParameters InsertFilterCase       { get; set; }
        public FilterParameters InsertFilterPCBA       { get; set; }


        public SqlListParameters SqlListPNDetailsStock  { get; set; }
        public SqlListParameters SqlListPNDetailsMPN    { get; set; }

        public SqlListParameters SqlListStockDetailsStock   { get; set; }
        public SqlListParameters SqlListStockDetailsInPrep  { get; set; }
        public SqlListParameters SqlListStockDetailsPotRet  { get; set; }
        public SqlListParameters SqlListStockDetailsOnOrder { get; set; }

        public SqlListParameters SqlListSearchPNinPCBA  { get; set; }

        public SqlListParameters SqlListPCBADetails     { get; set; }

        public FilterParameters  FilterPCBADetails      { get; set; }

        public SqlListParameters SqlListPCBADetailsBOM { get; set; }
        public CondensedList BOMTableCondensed         { get; set; }

        public ImportBomParameters ImportBOM         { get; set; }
        public ExportExcel ExportBOM                 { get; set; }
        public ExportExcel ExportBOMAssembly         { get; set; }


        public SqlListParameters SqlListPCBAStockDetails        { get; set; }
        public SqlListParameters SqlListPCBAStockDetailsAll     { get; set; }
        public SqlListParameters SqlListPCBAStockDetailsDetails { get; set; }
        public SqlListParameters SqlListPCBAStockDetailsSum     { get; set; }
        public SqlListParameters SqlListPCBAStockDetailsInPrep  { get; set; }
        public SqlListParameters SqlListPCBAStockDetailsPotRet  { get; set; }

        public SqlListParameters SqlListMfrOrderMfr               { get; set; }
        public SqlListParameters SqlListMfrOrderDeliveryStockOnly { get; set; }
        public SqlListParameters SqlListMfrOrderDeliverySentOnly  { get; set; }
        public SqlListParameters SqlListMfrOrderDeliveryInPrep    { get; set; }
        public SqlListParameters SqlListMfrOrderDeliverySuppliedByMfr { get; set; }
        public SqlListParameters SqlListMfrOrderDeliverySynthesis { get; set; }
        public SqlListParameters SqlListMfrOrderDeliveryStockAll { get; set; }
        public SqlListParameters SqlListMfrOrderDeliveryReturned { get; set; }

        public FilterParameters InsertFilterMFGOrder              { get; set; }

        public ExportExcel ExportDeliveryNote                     { get; set; }
        public ExportExcel ExportDeliveryNoteAll                  { get; set; }
        public ExportExcel ExportDeliveryNoteReturned             { get; set; }
        public ExportExcel ExportDeliveryNoteSynthesis          { get; set; }
        public ExportExcel ExportDeliveryNoteSuppliedByMfr        { get; set; }
        public ExportExcel ExportDeliveryNoteInPrep               { get; set; }
        public ExportExcel ExportDeliveryNoteSentOnly             { get; set; }
        public ExportExcel ExportDeliveryNoteSentOnlyAll          { get; set; }
        public ExportExcel ExportDeliveryNoteStockOnly            { get; set; }
        public ExportExcel ExportDeliveryNoteRemaining            { get; set; }
        public ExportExcel ExportDeliveryNoteToReturn             { get; set; }

        public SqlListParameters SqlListStockPNCheckBox { get; set; }
        public ExportExcel ExportPCBAStockDetails       { get; set; }
        public ExportExcel ExportPCBAStockSum           { get; set; }
        public ExportExcel ExportPCBAStockInPrep        { get; set; }
        public ExportExcel ExportPCBAStockPotRet        { get; set; }
        public ExportExcel ExportPCBAStockAll { get; set; }

        public FilterParameters InsertBOMReference { get; set; }

        public FilterParameters FilterSearchPNinPCBA { get; set; }
        public FilterParameters InsertMPN { get; set; }

        public SqlListParameters SqlListMPNDetails { get; set; }

        public SqlListParameters SqlListSearchCaseInPN { get; set; }

        public SqlListParameters SqlListMatesDetails { get; set; }



        /// <summary>
        /// MemberwiseClone copies only the property references, so the clone shares every nested
        /// SqlListParameters, FilterParameters, ExportExcel and other object with the original.
        /// Changing a nested object through the clone changes the original too. Only assigning a
        /// new object to a property of the clone leaves the original untouched.
        /// </summary>
        public JSONParameters Clone()
        {
            return (JSONParameters)MemberwiseClone();
        }
    }


    /// <summary>
    /// Export settings for one table or document; WidthColumn, TitleText and StyleTitle describe
    /// the sheet layout, and the PDF strings give header and footer text for each side.
    /// </summary>
    [Serializable]
    public class ExportExcel : ICloneable
    {
        public float[]          WidthColumn { get; set; }
        public string [,]       TitleText   { get; set; }
        /// <summary>
        /// Each entry ties a style to a column through ExcelHeaderStyle.ColumnIndex rather than by
        /// its position in this array.
        /// </summary>
        public ExcelHeaderStyle[] StyleTitle  { get; set; }
        public ExcelStyle       StyleHeader { get; set; } 
        public ExcelStyle       StyleHeaderTable { get; set; }
        public ParamsSqlList    BOMTable    { get; set; }
        public CondensedList    BOMTableCondensed { get; set; }
        public ParamsSqlList    TableToExport { get; set; }
        public string           RightHeaderPDF { get; set; }
        public string           LeftHeaderPDF { get; set; }
        public string           RightFooterPDF { get; set; }
        public string           LeftFooterPDF { get; set; }


        /// <summary>
        /// Deep copy made by serializing this object to a JSON string with Newtonsoft.Json and
        /// reading it back as a new ExportExcel. Nested arrays, styles and ParamsSqlList trees are
        /// rebuilt, so the copy shares no objects with the source. Values come back only as far as
        /// the serializer can write and read them. The result is typed object, so callers cast it
        /// to ExportExcel.
        /// </summary>
        public object Clone()
        {
                string serialized = JsonConvert.SerializeObject(this);

                return JsonConvert.DeserializeObject<ExportExcel>(serialized);
        }
    }

    /// <summary>
    /// Groups three Column descriptions used together: the column to condense, the columns that
    /// make it up and the counting column, named CoutingColumn as it stands.
    /// </summary>
    [Serializable]
    public class CondensedList
    {
        public Column ColumnToCondense { get; set; }
        public Column[] ColumnConsistence { get; set; }
        public Column CoutingColumn { get; set; }
    }


    /// <summary>
    /// Font flags and two colours applied to exported text; both colours are System.Drawing.Color
    /// values.
    /// </summary>
    [Serializable]
    public class ExcelStyle
    {
        public bool Bold { get; set; }

        public bool Italic { get; set; }

        public System.Drawing.Color TextColor { get; set; }

        public System.Drawing.Color UnderlineTextColor { get; set; }

    }

    [Serializable]
    public class ExcelHeaderStyle
    {
        public int ColumnIndex { get; set; }

        public ExcelStyle Style { get; set; }
    }

    /// <summary>
    /// Import settings for a BOM: two string arrays of field values, and the per-field checks that
    /// compare part number data with BOM data.
    /// </summary>
    public class ImportBomParameters
    {
        public string[] CountValues { get; set; }
        public string[] CheckValues { get; set; }
        public CheckInfoPN[] CheckInfoPN  { get; set; }
    }

    /// <summary>
    /// One check: the field name on the part number side, the matching BOM field name, and the
    /// ErrorType value carried by TErrorBOM.
    /// </summary>
    public class CheckInfoPN
    {
        public string PNFieldName { get; set; }
        public string BOMFieldName { get; set; }
        public ErrorType TErrorBOM { get; set; }
}

    /// <summary>
    /// Pairs a query description (SqlList) with the display settings for its list (SmartSqlList);
    /// either may be null if not set.
    /// </summary>
    public class SqlListParameters
    {
        public ParamsSqlList SqlList { get; set; }
        public ParamsSmartSqlList SmartSqlList { get; set; }
    }

    /// <summary>
    /// Filter is the grid layout, and TextBox holds one description per input box placed in that
    /// grid.
    /// </summary>
    public class FilterParameters
    {
        public ParamsFilter   Filter    { get; set; }
        public ParamsTextBox[]TextBox   { get; set; }
    }

    /// <summary>
    /// Display settings for a list: header height and label spacing as integers, plus a text to
    /// show.
    /// </summary>
    public class ParamsSmartSqlList
    {
        public int HeaderHeight         { get; set; }
        public int SpaceBetweenLabel    { get; set; }
        public string TextToDisplay { get; set; }
    }

    /// <summary>
    /// Describes one query. Tables and Columns name what is selected, Associations link
    /// TableName1.Field1 to TableName2.Field2, Conditions attach a restriction text to a table, and
    /// GroupBy reuses the Association type.
    /// </summary>
    [Serializable]
    public class ParamsSqlList
    {
        public Table[]          Tables          { get; set; }
        public Association[]    Associations    { get; set; }
        public Condition[]      Conditions      { get; set; }
        public Association[]    GroupBy         { get; set; }
        /// <summary>
        /// UnionList has the same type as its parent, so a chain of lists can be nested to any
        /// depth and ends where UnionList is null.
        /// </summary>
        public ParamsSqlList    UnionList       { get; set; } // There can be many JOINTable, & may be a GROUP BY
    }


    /// <summary>
    /// Callbacks for list events, grouped in one object.
    /// </summary>
    public class ActionSQlList
    {
        /// <summary>
        /// Each field starts as an empty lambda, so invoking one that was never assigned does
        /// nothing instead of throwing a NullReferenceException; assigning null would remove that
        /// guarantee.
        /// </summary>
        public System.Action m_ActDClickSqlList = () => { };
        public System.Action m_ActDClickControlSqlList = () => { };
        public System.Action m_ActDClickShiftSqlList = () => { };
        public System.Action m_ActDataBinded = () => { };
        public System.Action m_ActSelectedIndexChanged = () => { };
    }

    /// <summary>
    /// Describes one input box in a filter: the field and table it maps to, which kind of control
    /// it is, its label and spacing, and whether it serves a search or an insert.
    /// </summary>
    public class ParamsTextBox
    {
        public enum Fonction
        {
            Search,
            Insert
        };

        public enum InputType
        {
            SmartTextBox,
            SmartList,
            SmartCheckBox
        };

        public string       Field           { get; set; }
        public string       TableName       { get; set; }
        /// <summary>
        /// Chooses among the three InputType kinds: text box, list or check box.
        /// </summary>
        public InputType    Type            { get; set; }
        public string       Description     { get; set; }
        public int          SpaceLbTb       { get; set; }
        public bool[]       Enabled         { get; set; }
        public bool         ReadOnly        { get; set; }
        public bool         IsDateTime      { get; set; } = false;
        public bool         GhostCharAllowed { get; set; } = false;
        public bool         AutoGetColorEnabled { get; set; } = false;
        public Fonction     TFonction       { get; set; }

        // To display on the TextBox, "DefaultValue" is not conserved after a search
        public string       DefaultValue    { get; set; }

        // Attributes below are not mandatory and should be use for Update and Delete queries
        public string       FieldDest       { get; set; }
        public string       TableNameDest   { get; set; }
    }

    /// <summary>
    /// Grid layout for a filter: box count, column count, spacing, left padding, and one width per
    /// column in WidthColumn.
    /// </summary>
    public class ParamsFilter
    {
        public int      NbTextBox   { get; set; }
        public int      NbColumn    { get; set; }
        public int      VerticalSpace   { get; set; }
        public int      HorizontalSpace   { get; set; }
        public int      HorizontalPaddingLeft   { get; set; }
        public int[]    WidthColumn { get; set; }
    }

    /// <summary>
    /// Names a table and lists the columns used from it.
    /// </summary>
    [Serializable]
    public class Table
    {
        public string       TableName   { get; set; }
        public Column[]     Columns     { get; set; }

        /// <summary>
        /// Builds "TableName:" followed by the columns in braces, separated by "/". A table "PN"
        /// with columns (Ref, 0, 50) and (Qty, 1, 30) gives
        /// "TableName:PN{Field:Ref,Index:0,Width:50/Field:Qty,Index:1,Width:30}".
        /// </summary>
        public string ToString()
        {
            string str = string.Format("TableName:{0}", TableName);

            // When Columns is null, Columns?.Length is null and the comparison is false, so the
            // loop is skipped. A null or empty array gives just "TableName:PN" with no braces.
            for (int i = 0; i < Columns?.Length; i++)
            {
                if (i == 0)
                    str += "{";

                str += Columns[i].ToString();

                if (i == Columns.Length - 1)
                    str += "}";
                else
                    str += "/";
            }

            return str;
        }

        /// <summary>
        /// Same layout as ToString(), but passes the flag to each column, so the braces hold only
        /// field and alias text (true) or only index and width (false).
        /// </summary>
        public string ToString(bool x_bColStringOnly)
        {
            string str = string.Format("TableName:{0}", TableName);

            for (int i = 0; i < Columns?.Length; i++)
            {
                if (i == 0)
                    str += "{";

                str += Columns[i].ToString(x_bColStringOnly);

                if (i == Columns.Length - 1)
                    str += "}";
                else
                    str += "/";
            }

            return str;
        }
    }

    /// <summary>
    /// One column of a table: Field is its name, Alias an optional other name, Index and Width give
    /// its place and size.
    /// </summary>
    [Serializable]
    public class Column
    {
        public string   Field   { get; set; }
        public int      Index   { get; set; }
        public int      Width   { get; set; }
        public string   Alias   { get; set; }

        /// <summary>
        /// Lets a Column be created first and have its properties set afterwards.
        /// </summary>
        public Column()
        {

        }

        /// <summary>
        /// Alias defaults to null, and the ToString methods then leave it out.
        /// </summary>
        public Column(string x_field, int x_index, int x_width, string x_alias = null)
        {
            Field   = x_field;
            Index   = x_index;
            Width   = x_width;
            Alias   = x_alias;
        }

        /// <summary>
        /// Each part starts with a comma and the leading comma is trimmed at the end. Field and
        /// Alias are skipped when null, but Index and Width are always written. Field "Ref", no
        /// alias, Index 2, Width 80 gives "Field:Ref,Index:2,Width:80"; with Field null it gives
        /// "Index:2,Width:80". An empty Field still writes "Field:".
        /// </summary>
        public string ToString()
        {
            string str = ((Field    == null) ? "" : string.Format(",Field:{0}"    , Field))
                        +((Alias    == null) ? "" : string.Format(",Alias:{0}"     , Alias))
                        +string.Format(",Index:{0}"                         , Index)
                        +string.Format(",Width:{0}"                         , Width);

            return str.TrimStart(',');
        }

        /// <summary>
        /// True keeps only the text parts (Field, Alias) and false only the numbers (Index, Width).
        /// With true and both texts null the result is "".
        /// </summary>
        public string ToString(bool x_bStringOnly)
        {
            string str = "";

            if (x_bStringOnly)
            {
                str = ((Field    == null) ? "" : string.Format(",Field:{0}"    , Field))
                        + ((Alias    == null) ? "" : string.Format(",Alias:{0}"    , Alias));
            }
            else
            {
                str = string.Format(",Index:{0}", Index)
                    + string.Format(",Width:{0}", Width);
            }

            return str.TrimStart(',');
        }
    }

    [Serializable]
    public class Condition
    {
        public string   Table       { get; set; }
        public string   Restriction { get; set; }
    }

    /// <summary>
    /// Links two table fields; ParamsSqlList uses it both for Associations and for GroupBy.
    /// </summary>
    [Serializable]
    public class Association
    {
        public string   TableName1  { get; set; }
        public string   Field1      { get; set; }
        public string   TableName2  { get; set; }
        public string   Field2      { get; set; }

        /// <summary>
        /// Follows the Column pattern: null parts are dropped, each kept part gets a leading comma,
        /// and the first comma is trimmed. When all four values are null the result is "".
        /// </summary>
        public string ToString()
        {
            string str = ((TableName1   == null) ? "" : string.Format(",TableName1:{0}"    , TableName1))
                        + ((Field1       == null) ? "" : string.Format(",Field1:{0}"       , Field1))
                        + ((TableName2   == null) ? "" : string.Format(",TableName2:{0}"    , TableName2))
                        + ((Field2       == null) ? "" : string.Format(",Field2:{0}"       , Field2));
            

            return str.TrimStart(',');
        }
    }

    /// <summary>
    /// Connection settings. Database, User and Password start with built-in defaults, while Server
    /// and Port start as null.
    /// </summary>
    public class LogInDataBase
    {
        public string Server { get; set; }
        public string Port { get; set; }

        private string m_Database = "DVPELEC";
        public string Database
        {
            get
            {
                return m_Database;
            }
            set
            {
                // Null or "" keeps the current value, so a setting left out or blanked cannot
                // erase the default. User and Password below follow the same rule.
                m_Database = (value != null && value != "") ? value : m_Database;
            }
        }

        private string m_User = "db_user";
        public string User
        {
            get
            {
                return m_User;
            }
            set
            {
                m_User = (value != null && value != "") ? value : m_User;
            }
        }

        private string m_Password = "YOUR_DB_PASSWORD";
        public string Password
        {
            get
            {
                return m_Password;
            }
            set
            {
                m_Password = (value != null && value != "") ? value : m_Password;
            }
        }

        /// <summary>
        /// Produces a "KEY = value;" connection string in the order server, port, database, user,
        /// password. A null Server or Port is written as nothing after the equals sign, because
        /// string.Format writes null arguments as empty text.
        /// </summary>
        public string ToString()
        {
            return string.Format("SERVER = {0}; PORT = {1}; DATABASE = {2}; UID = {3}; PASSWORD = {4};"
                                , Server
                                , Port
                                , Database
                                , User
                                , Password);
        }
    }

    /// <summary>
    /// Holds external program, document and default folder paths as plain strings; the comment
    /// above each property gives its use.
    /// </summary>
    public class Applications
    {
        // Cadence Install directory
        public string CadenceInstallDir { get; set; }
        // Allegro file path
        public string Allegro { get; set; }
        // Allegro viewer path
        public string AllegroViewer { get; set; }
        // Capture application path
        public string Capture { get; set; }
        // Paster file path
        public string SM902Path { get; set; }
        // Temporary path needed for file management
        public string TempPath { get; set; }
        // Manually created small apps 
        public string PCBtools { get; set; }
        // User Guide pdf file path
        public string UserGuide { get; set; }
        // Bug Report pdf file path
        public string BugReport { get; set; }
        // Versions Report pdf file path
        public string Versions { get; set; }
        // SSH file path
        public string SSHPath { get; set; }
        // Linux project file path
        public string LinuxProjectPath { get; set; }
        // Default image path
        public string DefaultImagePath { get; set; }
        // Default datasheet path
        public string DefaultDatasheetPath { get; set; }
        // Default project path
        public string DefaultProjectPath { get; set; }
        // Default Schematic Lib path
        public string DefaultSchematicLibPath { get; set; }
        // Default Case path
        public string DefaultCasePath { get; set; }
    }
}
