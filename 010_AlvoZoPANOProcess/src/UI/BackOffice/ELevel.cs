/*
 * Three levels in the order Info, Warning, Error, with underlying values 0, 1 and 2.
 */
using System.Windows.Forms;

namespace AlvoZo.PANOProcess.UI.BackOffice
{
    public enum ELevel
    {
        Info,
        Warning,
        Error
    }
}
