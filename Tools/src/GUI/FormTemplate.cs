using System.Windows.Forms;

namespace GUI
{
    /// <summary>
    /// Base of the program's forms.
    /// </summary>
    public class FormTemplate : Form
    {
    }
}
