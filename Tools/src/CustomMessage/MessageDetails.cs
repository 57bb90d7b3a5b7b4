/*
 * Shows a title, a text, an optional system icon and a scrolling list of detail lines, either
 * modal through Show or modeless through ShowAsync. Both build the form through the same private
 * constructor. IconOf maps the MessageBoxIcon to a SystemIcons image. Only the modal path disposes
 * the form with a using block.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Tools.CustomMessage
{
    /// <summary>
    /// A message box with a list of details under its text.
    /// </summary>
    public class MessageDetails : Form
    {
        #region Components
        private PictureBox m_PictureIcon;
        private Label m_lbText;
        private ListBox m_LBDetails;
        private Button m_BtnOK;
        #endregion

        #region Constructors & Destructors
        private MessageDetails(string x_strTitle, string x_strText, string[] x_astrDetails, MessageBoxIcon x_Icon)
        {
            InitializeComponent();
            Text = x_strTitle;
            m_lbText.Text = x_strText;
            // A null detail array gives an empty list instead of an exception.
            m_LBDetails.Items.AddRange(x_astrDetails ?? new string[0]);
            // IconOf gives null for None and any other value it does not map, and the ?. then
            // leaves the picture empty.
            m_PictureIcon.Image = IconOf(x_Icon)?.ToBitmap();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Shows the message and waits until it is closed.
        /// </summary>
        public static DialogResult Show(string x_strTitle, string x_strText, string[] x_astrDetails, MessageBoxIcon x_Icon)
        {
            using (MessageDetails l_Message = new MessageDetails(x_strTitle, x_strText, x_astrDetails, x_Icon))
            {
                // Returns only after the form closes; the OK button carries DialogResult.OK.
                return l_Message.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the message without waiting; x_bTopMost keeps it above the other windows.
        /// </summary>
        public static void ShowAsync(string x_strTitle, string x_strText, string[] x_astrDetails, MessageBoxIcon x_Icon, bool x_bTopMost)
        {
            // No using here: Show returns at once, and a modeless form is disposed by WinForms
            // when it closes.
            MessageDetails l_Message = new MessageDetails(x_strTitle, x_strText, x_astrDetails, x_Icon);
            l_Message.TopMost = x_bTopMost;
            l_Message.Show();
        }

        /// <summary>
        /// Only these four values get an image.
        /// </summary>
        private static Icon IconOf(MessageBoxIcon x_Icon)
        {
            switch (x_Icon)
            {
                case MessageBoxIcon.Error:
                    return SystemIcons.Error;
                case MessageBoxIcon.Warning:
                    return SystemIcons.Warning;
                case MessageBoxIcon.Question:
                    return SystemIcons.Question;
                case MessageBoxIcon.Information:
                    return SystemIcons.Information;
                default:
                    return null;
            }
        }

        private void InitializeComponent()
        {
            this.m_PictureIcon = new PictureBox();
            this.m_lbText = new Label();
            this.m_LBDetails = new ListBox();
            this.m_BtnOK = new Button();
            this.SuspendLayout();
            // 
            // m_PictureIcon
            // 
            this.m_PictureIcon.Location = new Point(12, 12);
            this.m_PictureIcon.Name = "m_PictureIcon";
            this.m_PictureIcon.Size = new Size(32, 32);
            this.m_PictureIcon.TabIndex = 0;
            // 
            // m_lbText
            // 
            this.m_lbText.Location = new Point(56, 12);
            this.m_lbText.Name = "m_lbText";
            this.m_lbText.Size = new Size(416, 60);
            this.m_lbText.TabIndex = 1;
            // 
            // m_LBDetails
            // 
            this.m_LBDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_LBDetails.HorizontalScrollbar = true;
            this.m_LBDetails.Location = new Point(12, 80);
            this.m_LBDetails.Name = "m_LBDetails";
            this.m_LBDetails.Size = new Size(460, 160);
            this.m_LBDetails.TabIndex = 2;
            // 
            // m_BtnOK
            // 
            this.m_BtnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_BtnOK.DialogResult = DialogResult.OK;
            this.m_BtnOK.Location = new Point(397, 248);
            this.m_BtnOK.Name = "m_BtnOK";
            this.m_BtnOK.Size = new Size(75, 25);
            this.m_BtnOK.TabIndex = 3;
            this.m_BtnOK.Text = "OK";
            this.m_BtnOK.Click += (x_Sender, x_Args) => Close();
            // 
            // MessageDetails
            // 
            this.AcceptButton = this.m_BtnOK;
            this.ClientSize = new Size(484, 285);
            this.Controls.Add(this.m_PictureIcon);
            this.Controls.Add(this.m_lbText);
            this.Controls.Add(this.m_LBDetails);
            this.Controls.Add(this.m_BtnOK);
            this.Name = "MessageDetails";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
