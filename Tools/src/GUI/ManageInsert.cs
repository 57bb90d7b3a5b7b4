/*
 * Builds a panel of search inputs from a FilterParameters: each ParamsTextBox becomes a
 * SmartCheckBoxThreeState or a SmartTextBox, placed row by row across the filter's columns, and
 * the panel then sizes itself to enclose them. The two public lists keep the inputs in creation
 * order, and GetCondition later reads their values back to join one condition per filled input.
 * Enter in any text input calls ActEnter, which is read when the key is pressed, so it can be
 * assigned after construction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tools;

namespace GUI
{
    /// <summary>
    /// The input fields that a FilterParameters describes, laid out row by row in the columns of
    /// its ParamsFilter.
    /// </summary>
    public class ManageInsert : UserControl
    {
        #region Members
        /// <summary>
        /// Height of one row; the vertical step between rows is this plus VerticalSpace.
        /// </summary>
        private const int c_iFieldHeight = 23;

        public List<SmartTextBox> InputTextBox { get; } = new List<SmartTextBox>();
        public List<SmartCheckBoxThreeState> SmartCheckBox { get; } = new List<SmartCheckBoxThreeState>();

        /// <summary>
        /// Runs when Enter is pressed in a text field.
        /// </summary>
        public Action ActEnter { get; set; } = () => { };
        #endregion

        #region Constructors & Destructors
        public ManageInsert(FilterParameters x_Params)
        {
            ParamsFilter l_Filter = x_Params.Filter ?? new ParamsFilter();
            // A column count of zero or less is treated as one, so the modulo and division below
            // never divide by zero.
            int l_iNbColumn = Math.Max(l_Filter.NbColumn, 1);
            ParamsTextBox[] l_Fields = x_Params.TextBox ?? new ParamsTextBox[0];
            for (int i = 0; i < l_Fields.Length; i++)
            {
                // Fields fill rows left to right: field i goes to column i % n and row i / n, so
                // with n = 2 field 3 lands in column 1, row 1.
                int l_iColumn = i % l_iNbColumn;
                int l_iWidth = l_Filter.WidthColumn != null && l_iColumn < l_Filter.WidthColumn.Length ? l_Filter.WidthColumn[l_iColumn] : 250;
                // X is the left padding plus, for every earlier column, its width (250 when
                // WidthColumn has no entry) and HorizontalSpace; with padding 10, widths 200 and
                // 300 and spacing 5, column 1 starts at 10 + 200 + 5 = 215.
                int l_iX = l_Filter.HorizontalPaddingLeft + Enumerable.Range(0, l_iColumn).Sum(x_Column => (l_Filter.WidthColumn != null && x_Column < l_Filter.WidthColumn.Length ? l_Filter.WidthColumn[x_Column] : 250) + l_Filter.HorizontalSpace);
                int l_iY = i / l_iNbColumn * (c_iFieldHeight + l_Filter.VerticalSpace);
                Control l_Field;
                if (l_Fields[i].Type == ParamsTextBox.InputType.SmartCheckBox)
                {
                    SmartCheckBoxThreeState l_CheckBox = new SmartCheckBoxThreeState(l_Fields[i], l_iWidth);
                    SmartCheckBox.Add(l_CheckBox);
                    l_Field = l_CheckBox;
                }
                else
                {
                    SmartTextBox l_TextBox = new SmartTextBox(l_Fields[i], l_iWidth);
                    // SmartTextBox re-raises its inner box's KeyDown, so this sees keys typed in
                    // the input; check boxes get no Enter handler.
                    l_TextBox.KeyDown += (x_Sender, x_Args) =>
                    {
                        if (x_Args.KeyCode == Keys.Return)
                            ActEnter();
                    };
                    InputTextBox.Add(l_TextBox);
                    l_Field = l_TextBox;
                }
                l_Field.Location = new Point(l_iX, l_iY);
                Controls.Add(l_Field);
            }
            // The right and bottom edges of the farthest child plus a 5-pixel margin; with no
            // fields DefaultIfEmpty gives 0, so the panel is 5 by 5.
            Size = new Size(Controls.Cast<Control>().Select(x_Control => x_Control.Right).DefaultIfEmpty(0).Max() + 5, Controls.Cast<Control>().Select(x_Control => x_Control.Bottom).DefaultIfEmpty(0).Max() + 5);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Condition of the filled fields joined by AND ("" when none is filled).
        /// </summary>
        public string GetCondition()
        {
            // Text inputs come first, then check boxes, each in creation order; an empty text or
            // an indeterminate check box adds nothing, and with nothing filled Join returns an
            // empty string.
            IEnumerable<string> l_Conditions = InputTextBox.Where(x_Field => x_Field.Text != "").Select(x_Field => MySQLRequestCreator.CreateCondition(x_Field.Params.TableName, x_Field.Params.Field, x_Field.Text))
                .Concat(SmartCheckBox.Where(x_Field => x_Field.InputCheckBox != "").Select(x_Field => MySQLRequestCreator.CreateCondition(x_Field.Params.TableName, x_Field.Params.Field, x_Field.InputCheckBox)));
            return string.Join(" AND ", l_Conditions);
        }
        #endregion
    }
}
