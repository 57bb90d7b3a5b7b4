using System;
using System.Drawing;

namespace Tools
{
    /// <summary>
    /// Description of one button of a CreateButtonArea: its action, state, slot, texts, extra
    /// width and icon.
    /// </summary>
    public struct STParamsButton
    {
        public Action m_ActButton;
        public bool m_bEnable;
        public int m_iIndex;
        public string m_strBtnText;
        public string m_strToolTipText;
        public int m_relWidth;
        public Icon m_icon;
        public bool m_bHide;
    }
}
