// Stand-in for GFramework.WinForm.GMarkupLabel, the label that shows marked-up text: here a plain
// WinForms label that shows its text as it is (the members 001 calls are those of Control).
using System.Windows.Forms;

namespace GFramework.WinForm
{
    /// <summary>
    /// A label of marked-up text, shown as plain text.
    /// </summary>
    public class GMarkupLabel : Label
    {
    }
}
