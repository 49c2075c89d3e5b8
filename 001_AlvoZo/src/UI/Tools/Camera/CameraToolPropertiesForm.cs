using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.Camera
{
    /// <summary>
    /// Dialog of the camera tool's preferences, opened by its Preferences button. The camera's
    /// values (range, zoom, speeds, movement mode) are set in the tool itself, so the dialog
    /// holds nothing more than the template's title and buttons.
    /// </summary>
    public class CameraToolPropertiesForm : TemplateDialogForm
    {
    }
}
