/*
 * Two serializable holders name a column by table and field, and OrderBy adds a descending flag;
 * each ToString lists only the names that are set.
 */
using System;

namespace Tools
{
    [Serializable]
    public class TableField
    {
        public override string ToString()
        {
            string rv = "";

            rv += (TableName == null ? "": string.Format(", TableName:{0}", TableName)) +
                  (Field == null ? "" : string.Format(", Field:{0}", Field));


            // Only the comma is trimmed, so TableName "T" with a null Field gives " TableName:T"
            // with a leading space, and two nulls give an empty string.
            return rv.TrimStart(',');
        }
        public string TableName { get; set; }
        public string Field { get; set; }

    }

    [Serializable]
    public class OrderBy
    {
        public override string ToString()
        {
            string rv = "";

            // Desc is always appended, so the result is never empty even when both names are null.
            rv += (TableName == null ? "" : string.Format(", TableName:{0}", TableName)) +
                  (Field == null ? "" : string.Format(", Field:{0}", Field)) + 
                  string.Format(", Desc:{0}", Desc);

            return rv.TrimStart(',');
        }
        public string TableName { get; set; }
        public string Field { get; set; }
        public bool Desc { get; set; } = false;
    }
}
