/*
 * Refreshing the selected data values simply delegates to GetSelectedDataValues and adds no logic
 * of its own.
 */
using AlvoZo.XML.Tools;

namespace AlvoZo.UI.Tools.VectorData
{
    public partial class VectorDataForm : TemplateToolControl
    {
        #region Internal relations

        private void RefreshSelectedDataValues()
        {
            GetSelectedDataValues();
        }

        #endregion
    }
}
