using System;

namespace AlvoZo.UI.Tools.VectorData
{
    public partial class VectorDataForm
    {
        #region Feature editing

        /// <summary>
        /// Opens the attribute edit form of a feature just made, with its row focused in the grid, as the
        /// feature attributes button does.
        /// </summary>
        private void StartEdit(FeatureWrapper feature)
        {
            if (FocusFeatureRow(Convert.ToInt32(feature.Id), feature.Layer.Name, feature.Layer.SourceAbs))
            {
                _gvData.ShowEditForm();
            }
        }

        #endregion
    }
}
