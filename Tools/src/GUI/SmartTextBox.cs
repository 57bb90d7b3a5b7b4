/*
 * Places a caption label and a text box side by side in a 23-pixel-high control, with the caption
 * taking SpaceLbTb pixels and the box the rest. Text and ReadOnly pass through to the inner box,
 * and its KeyDown is re-raised as this control's own. Buttons added later take room from the right
 * side of the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Tools;

namespace GUI
{
    /// <summary>
    /// An input field: its caption and its text box, described by a ParamsTextBox.
    /// </summary>
    public class SmartTextBox : UserControl
    {
        #region Members
        private Label m_lbSearchText;
        private TextBox m_TextBox;
        private int m_iButtonsWidth = 0;

        public ParamsTextBox Params { get; private set; }
        #endregion

        #region Constructors & Destructors
        public SmartTextBox(ParamsTextBox x_Params, int x_iWidth)
        {
            Params = x_Params;
            m_lbSearchText = new Label { Text = x_Params.Description, Location = new Point(0, 3), Size = new Size(x_Params.SpaceLbTb, 20), AutoEllipsis = true };
            // A null DefaultValue becomes an empty text, which GetCondition treats as unfilled.
            m_TextBox = new TextBox { Location = new Point(x_Params.SpaceLbTb, 0), Text = x_Params.DefaultValue ?? "", ReadOnly = x_Params.ReadOnly };
            // Re-raised on the user control so that subscribers to its KeyDown see keys typed in
            // the box.
            m_TextBox.KeyDown += (x_Sender, x_Args) => OnKeyDown(x_Args);
            Controls.Add(m_lbSearchText);
            Controls.Add(m_TextBox);
            Size = new Size(x_iWidth, 23);
        }
        #endregion

        #region Accessors
        public string SearchText
        {
            get { return m_lbSearchText.Text; }
            set { m_lbSearchText.Text = value; }
        }

        public override string Text
        {
            get { return m_TextBox.Text; }
            set { m_TextBox.Text = value; }
        }

        public bool ReadOnly
        {
            get { return m_TextBox.ReadOnly; }
            set { m_TextBox.ReadOnly = value; }
        }
        #endregion

        #region Methods
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The check skips resizes that happen before the box exists. With width 250, SpaceLbTb
            // 100 and one button, the box gets 250 - 100 - 30 = 120 pixels, and never less than
            // 20.
            if (m_TextBox != null)
                m_TextBox.Width = Math.Max(Width - m_TextBox.Left - m_iButtonsWidth, 20);
        }

        /// <summary>
        /// Adds a small button at the right of the text box.
        /// </summary>
        internal void AddButton(string x_strText, Action x_Action)
        {
            // Each button reserves 30 pixels (28 plus a 2-pixel gap) from the right edge: the
            // first sits at Width - 30, the second at Width - 60, computed from the Width at the
            // time of the call.
            m_iButtonsWidth += 30;
            Button l_Button = new Button { Text = x_strText, Size = new Size(28, 21), Location = new Point(Width - m_iButtonsWidth, 0) };
            l_Button.Click += (x_Sender, x_Args) => x_Action();
            Controls.Add(l_Button);
            // Shrinks the box to leave room for the new button.
            OnResize(EventArgs.Empty);
        }
        #endregion
    }
}
