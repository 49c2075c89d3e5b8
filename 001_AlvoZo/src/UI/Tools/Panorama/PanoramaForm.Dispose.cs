/*
 * Releases the designer-created components container, when one exists, and then hands the rest of
 * disposal to the base tool control.
 */
namespace AlvoZo.UI.Tools.Panorama
{
    internal partial class PanoramaForm : TemplateToolControl
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
