using DevExpress.XtraWaitForm;

namespace AlvoZo.UI.Forms
{
    /// <summary>
    /// The wait form that the dialogs' splash-screen managers show during long runs: the plain
    /// progress panel with caption and description.
    /// </summary>
    public class DefaultWaitForm : WaitForm
    {
    }
}
