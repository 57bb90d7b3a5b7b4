/*
 * Wraps a three-state CheckBox that starts indeterminate and exposes its state as the strings "1",
 * "0" or "", so that it can be read like a text input when conditions are built.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Tools;

namespace GUI
{
    /// <summary>
    /// A three-state check box field: "1" checked, "0" unchecked, "" indeterminate.
    /// </summary>
    public class SmartCheckBoxThreeState : UserControl
    {
        #region Members
        private CheckBox m_CheckBox;

        public ParamsTextBox Params { get; private set; }

        /// <summary>
        /// Runs when the state changes.
        /// </summary>
        public Action ActStateChanged { get; set; } = () => { };
        #endregion

        #region Constructors & Destructors
        public SmartCheckBoxThreeState(ParamsTextBox x_Params, int x_iWidth)
        {
            Params = x_Params;
            // The box starts at SpaceLbTb so it lines up with the inputs of SmartTextBox, and it
            // takes the rest of the width with a 20-pixel floor; a read-only field is disabled.
            m_CheckBox = new CheckBox { Text = x_Params.Description, ThreeState = true, CheckState = CheckState.Indeterminate, Location = new Point(x_Params.SpaceLbTb, 0), Size = new Size(Math.Max(x_iWidth - x_Params.SpaceLbTb, 20), 23), Enabled = !x_Params.ReadOnly };
            m_CheckBox.CheckStateChanged += (x_Sender, x_Args) => ActStateChanged();
            Controls.Add(m_CheckBox);
            Size = new Size(x_iWidth, 23);
            // The default is applied after the handler is attached, but ActStateChanged is still
            // its empty delegate at this point, so nothing outside is notified.
            if (!string.IsNullOrEmpty(x_Params.DefaultValue))
                InputCheckBox = x_Params.DefaultValue;
        }
        #endregion

        #region Accessors
        public string InputCheckBox
        {
            get { return m_CheckBox.CheckState == CheckState.Checked ? "1" : m_CheckBox.CheckState == CheckState.Unchecked ? "0" : ""; }
            // Matching is exact: "1" or "True" checks the box, "0" or "False" unchecks it, and
            // anything else, such as "true", gives indeterminate.
            set { m_CheckBox.CheckState = value == "1" || value == bool.TrueString ? CheckState.Checked : value == "0" || value == bool.FalseString ? CheckState.Unchecked : CheckState.Indeterminate; }
        }
        #endregion
    }
}
