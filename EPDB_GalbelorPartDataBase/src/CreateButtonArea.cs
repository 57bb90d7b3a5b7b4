/*
 * Builds a grid of WinForms buttons inside either a GroupBox or a Panel, and sends each click to
 * an action kept in a parallel list of STParamsButton entries. CreateButton must run first. It
 * creates the buttons with red placeholder text and a do-nothing action, and every other method
 * indexes into ButtonCreated. ChangeParameter later swaps in the entry for an index, and because
 * the click handler looks that entry up on each click, new actions take effect without rewiring
 * events. GetWidth and GetSize report how much room the grid needs.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GUI;
using Tools;

namespace EPDB_GalbelorPartDataBase
{
    public class CreateButtonArea
    {
        private GroupBox m_GroupBox;
        private Panel m_Panel;
        public Button[] ButtonCreated { get; set; }
        private ToolTip m_ToolTip = new ToolTip();
        /// <summary>
        /// One entry per created button, at the same index as the button; the click handler finds
        /// an entry through the button's TabIndex.
        /// </summary>
        private List<STParamsButton> m_STParamsButton = new List<STParamsButton>();
        public int PaddingVertical { get; set; } = 5;
        public int PaddingHorizontal { get; set; } = 15;
        public int WidthButton { get; set; } = 180;
        public int HeightButton { get; set; } = 25;
        /// <summary>
        /// Buttons fill a column from top to bottom, up to this many, before a new column starts to
        /// the right.
        /// </summary>
        public int NbBtnPerCol { get; set; } = 3;

        public CreateButtonArea(GroupBox x_GroupBox)
        {
            m_GroupBox = x_GroupBox;
        }

        public CreateButtonArea(Panel x_Panel)
        {
            m_Panel = x_Panel;
            // In debug mode the panel gets a visible border so the button area's bounds can be
            // seen.
            if (Global.DebugMode)
            {
                m_Panel.BorderStyle = BorderStyle.FixedSingle;
            }
        }
        /// <summary>
        /// Only the container given to the constructor receives the buttons. Each button's click is
        /// wired once here, and later behaviour comes only from m_STParamsButton.
        /// </summary>
        public void CreateButton(int x_iNbButton)
        {
            ButtonCreated = new Button[x_iNbButton];
            for (int i = 0; i < ButtonCreated.Length; i++)
            {
                // A do-nothing placeholder action, so a click before ChangeParameter runs only
                // changes the cursor and focus.
                m_STParamsButton.Add(new STParamsButton() { m_ActButton = () => { } });
                ButtonCreated[i] = OneButton(i);
                // The click handler uses TabIndex as the key into m_STParamsButton. Changing it
                // elsewhere would send clicks to another entry's action.
                ButtonCreated[i].TabIndex = i;
                if (m_GroupBox != null)
                {
                    m_GroupBox.Controls.Add(ButtonCreated[i]);
                }
                if (m_Panel != null)
                {
                    m_Panel.Controls.Add(ButtonCreated[i]);
                }
                ButtonCreated[i].Show();
                // Shows the wait cursor, moves focus to the container, runs the entry's action,
                // then restores the default cursor.
                ButtonCreated[i].Click += (x_sender, e) =>
                {
                    Button CurrentBtn = (Button)x_sender;
                    Utils.WaitCursor();
                    if (m_Panel != null)
                    {
                        m_Panel.Focus();
                    }
                    if (m_GroupBox != null)
                    {
                        m_GroupBox.Focus();
                    }
                    m_STParamsButton[CurrentBtn.TabIndex].m_ActButton();
                    Utils.DefaultCursor();
                };
            }
        }
        private Button OneButton(int x_iIndex)
        {
            Button l_Button = new Button();
            l_Button.Name = "m_Button" + x_iIndex.ToString();
            l_Button.Text = "Not initialized";
            l_Button.ForeColor = Color.Red;
            l_Button.UseVisualStyleBackColor = true;
            l_Button.Size = new Size(WidthButton, HeightButton);
            l_Button.TabIndex = x_iIndex;
            // x = column × (width + horizontal padding) + padding, and y = row × (height +
            // vertical padding) + height/4 + vertical padding. With the defaults, index 4 gives
            // column 4/3 = 1 and row 4%3 = 1, so x = 195 + 15 = 210 and y = 30 + 6 + 5 = 41.
            l_Button.Location = new Point(
                x_iIndex / NbBtnPerCol * (l_Button.Size.Width + PaddingHorizontal) + PaddingHorizontal,
                x_iIndex % NbBtnPerCol * (l_Button.Size.Height + PaddingVertical) + l_Button.Size.Height / 4 + PaddingVertical);
            return l_Button;
        }
        /// <summary>
        /// Each entry goes to the button named by its m_iIndex, not by its position in the list. An
        /// index at or above the button count is skipped. The entry also replaces the stored one,
        /// so its m_ActButton becomes the click action.
        /// </summary>
        public void ChangeParameter(List<STParamsButton> x_ParamsButton)
        {
            for (int i = 0; i < x_ParamsButton.Count; i++)
            {
                if (x_ParamsButton[i].m_iIndex < ButtonCreated.Length)
                {
                    int index = x_ParamsButton[i].m_iIndex;
                    m_STParamsButton[index] = x_ParamsButton[i];
                    Button RefButton = ButtonCreated[index];
                    RefButton.Text = x_ParamsButton[i].m_strBtnText;
                    RefButton.Enabled = x_ParamsButton[i].m_bEnable;
                    RefButton.Visible = !x_ParamsButton[i].m_bHide;
                    // Black replaces the red placeholder colour, which marks the button as
                    // configured.
                    RefButton.ForeColor = Color.Black;
                    // m_relWidth is added to the current width, so applying the same parameters
                    // twice widens the button twice.
                    RefButton.Width += x_ParamsButton[i].m_relWidth;
                    m_ToolTip.SetToolTip(RefButton, x_ParamsButton[i].m_strToolTipText);
                    if (x_ParamsButton[i].m_icon != null)
                    {
                        // When there is an icon, it is drawn on the right and the text is moved to
                        // the left so the two do not overlap.
                        RefButton.Image = x_ParamsButton[i].m_icon.ToBitmap();
                        RefButton.ImageAlign = ContentAlignment.MiddleRight;
                        RefButton.TextAlign = ContentAlignment.MiddleLeft;
                    }
                }
            }
        }
        /// <summary>
        /// Flags are matched to buttons by position. Extra flags beyond the button count are
        /// ignored, and buttons with no flag keep their state.
        /// </summary>
        public void EnableButton(bool[] x_bEnable)
        {
            for (int i = 0; i < x_bEnable.Length; i++)
            {
                if (i < ButtonCreated.Length)
                {
                    ButtonCreated[i].Enabled = x_bEnable[i];
                }
            }
        }

        /// <summary>
        /// An index outside the created buttons is ignored silently.
        /// </summary>
        public void EnableButton(int x_index, bool x_en)
        {
            if (x_index >= 0 && x_index < ButtonCreated.Length)
                ButtonCreated[x_index].Enabled = x_en;
        }
        
        public void EnableAllButton()
        {
            for (int i = 0; i < ButtonCreated.Length; i++)
            {
                ButtonCreated[i].Enabled = true;
            }
        }
        public void DisableAllButton()
        {
            for (int i = 0; i < ButtonCreated.Length; i++)
            {
                ButtonCreated[i].Enabled = false;
            }
        }
        /// <summary>
        /// Like the other single-button setters, an out-of-range index does nothing.
        /// </summary>
        public void ChangeText(int x_iIndex, string x_strText)
        {
            if (x_iIndex >= 0 && x_iIndex < ButtonCreated.Length)
                ButtonCreated[x_iIndex].Text = x_strText;
        }
        public void ChangeColor(int x_iIndex, Color x_Color)
        {
            if (x_iIndex >= 0 && x_iIndex < ButtonCreated.Length)
                ButtonCreated[x_iIndex].ForeColor = x_Color;
        }
        public void ChangeFont(int x_iIndex, Font x_Font)
        {
            if (x_iIndex >= 0 && x_iIndex < ButtonCreated.Length)
                ButtonCreated[x_iIndex].Font = x_Font;
        }
        /// <summary>
        /// The column count is rounded up, then multiplied by the width plus padding of one column.
        /// For example, 7 buttons with 3 per column give 7%3 = 1, so 7/3 + 1 = 3 columns, and 3 ×
        /// (15 + 180) = 585.
        /// </summary>
        public int GetWidth()
        {
            return (PaddingHorizontal + WidthButton) * ((ButtonCreated.Length % NbBtnPerCol) == 0 ? ButtonCreated.Length / NbBtnPerCol : ButtonCreated.Length / NbBtnPerCol + 1);
        }
        public Size GetSize()
        {
            // The row count is the smaller of NbBtnPerCol and the button count, and each row takes
            // height + height/4 + vertical padding. With the defaults and 5 buttons, that is 3 ×
            // (25 + 6 + 5) = 108.
            return new Size(GetWidth(), (NbBtnPerCol < ButtonCreated.Length ? NbBtnPerCol : ButtonCreated.Length) * (HeightButton + HeightButton / 4 + PaddingVertical));
        }
    }
}
