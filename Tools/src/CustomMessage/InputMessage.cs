/*
 * A modal dialog with a prompt, a text box and OK/Cancel buttons, shown through the static Show
 * only. When asked for a number, it filters keys and turns off OK until the text passes
 * Utils.CheckForNumber.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Tools.CustomMessage
{
    /// <summary>
    /// A dialog that asks for one value.
    /// </summary>
    public class InputMessage : Form
    {
        #region Components
        private Label m_lbPrompt;
        private TextBox m_TBValue;
        private Button m_BtnOK;
        private Button m_BtnCancel;
        #endregion

        #region Constructors & Destructors
        private InputMessage(string x_strPrompt, string x_strDefaultValue, string x_strTitle, bool x_bNumberOnly)
        {
            InitializeComponent();
            Text = x_strTitle;
            m_lbPrompt.Text = x_strPrompt;
            m_TBValue.Text = x_strDefaultValue;
            if (x_bNumberOnly)
            {
                // Setting Handled drops any key that is neither a digit nor a control character,
                // so letters and '-' are refused while Backspace still works.
                m_TBValue.KeyPress += (x_Sender, x_Args) => x_Args.Handled = !char.IsDigit(x_Args.KeyChar) && !char.IsControl(x_Args.KeyChar);
                // Pasting with Ctrl+V passes the key filter, so this check on each change disables
                // OK when the text is not a number.
                m_TBValue.TextChanged += (x_Sender, x_Args) => m_BtnOK.Enabled = Utils.CheckForNumber(m_TBValue.Text);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The typed value, or null on Cancel; x_bNumberOnly accepts only a whole number.
        /// </summary>
        public static string Show(string x_strPrompt, string x_strDefaultValue, string x_strTitle, bool x_bNumberOnly)
        {
            using (InputMessage l_Input = new InputMessage(x_strPrompt, x_strDefaultValue, x_strTitle, x_bNumberOnly))
            {
                // The OK button's DialogResult is what closes the dialog with OK. Cancel, Esc or
                // the window's close box return null. The text is read before the using disposes
                // the form.
                return l_Input.ShowDialog() == DialogResult.OK ? l_Input.m_TBValue.Text : null;
            }
        }

        private void InitializeComponent()
        {
            this.m_lbPrompt = new Label();
            this.m_TBValue = new TextBox();
            this.m_BtnOK = new Button();
            this.m_BtnCancel = new Button();
            this.SuspendLayout();
            // 
            // m_lbPrompt
            // 
            this.m_lbPrompt.Location = new Point(12, 9);
            this.m_lbPrompt.Name = "m_lbPrompt";
            this.m_lbPrompt.Size = new Size(360, 45);
            this.m_lbPrompt.TabIndex = 0;
            // 
            // m_TBValue
            // 
            this.m_TBValue.Location = new Point(12, 60);
            this.m_TBValue.Name = "m_TBValue";
            this.m_TBValue.Size = new Size(360, 20);
            this.m_TBValue.TabIndex = 1;
            // 
            // m_BtnOK
            // 
            this.m_BtnOK.DialogResult = DialogResult.OK;
            this.m_BtnOK.Location = new Point(216, 92);
            this.m_BtnOK.Name = "m_BtnOK";
            this.m_BtnOK.Size = new Size(75, 25);
            this.m_BtnOK.TabIndex = 2;
            this.m_BtnOK.Text = "OK";
            // 
            // m_BtnCancel
            // 
            this.m_BtnCancel.DialogResult = DialogResult.Cancel;
            this.m_BtnCancel.Location = new Point(297, 92);
            this.m_BtnCancel.Name = "m_BtnCancel";
            this.m_BtnCancel.Size = new Size(75, 25);
            this.m_BtnCancel.TabIndex = 3;
            this.m_BtnCancel.Text = "Cancel";
            // 
            // InputMessage
            // 
            this.AcceptButton = this.m_BtnOK;
            this.CancelButton = this.m_BtnCancel;
            this.ClientSize = new Size(384, 129);
            this.Controls.Add(this.m_lbPrompt);
            this.Controls.Add(this.m_TBValue);
            this.Controls.Add(this.m_BtnOK);
            this.Controls.Add(this.m_BtnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "InputMessage";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
