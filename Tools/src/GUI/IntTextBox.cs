using System;
using System.Windows.Forms;

namespace GUI
{
    /// <summary>
    /// A text box that holds a whole number.
    /// </summary>
    public class IntTextBox : TextBox
    {
        #region Members
        /// <summary>
        /// Runs when a negative value is typed.
        /// </summary>
        public Action m_ActNegativeValue = () => { };
        #endregion

        #region Accessors
        /// <summary>
        /// The value, 0 when the text is not a whole number.
        /// </summary>
        public int iValue
        {
            get
            {
                int l_iValue;
                return int.TryParse(Text, out l_iValue) ? l_iValue : 0;
            }
            set { Text = value.ToString(); }
        }
        #endregion

        #region Events
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != '-';
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (iValue < 0)
                m_ActNegativeValue();
        }
        #endregion
    }
}
