/*
 * Bundles a vector-data layer, one feature, one field and a boolean option into a single object.
 * All four values are set only by the constructor and have private setters, so callers can read
 * them but cannot reassign them afterwards.
 */
#region Using directives

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Layout;
using GeoAPI.Geometries;
using NetTopologySuite.Geometries;
using AlvoZo.Shared;
using AlvoZo.XML.Tools;
using static AlvoZo.XML.Tools.VectorDataSettings;
using Shared;
using Shared.UI.Controls;

#endregion

namespace AlvoZo.UI.Tools.VectorData
{
    class FeatureOptionWrapper
    {
        #region Properties

        public global::AlvoZo.XML.Tools.VectorDataSettings.LayerWrapper Layer { get; private set; }
        public FeatureWrapper Feature { get; private set; }
        public global::AlvoZo.XML.Tools.VectorDataSettings.FieldWrapper Field { get; private set; }
        public bool Value { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the arguments as given, with no null checks, so any of the three references may
        /// be null.
        /// </summary>
        public FeatureOptionWrapper(global::AlvoZo.XML.Tools.VectorDataSettings.LayerWrapper layer, FeatureWrapper feature, global::AlvoZo.XML.Tools.VectorDataSettings.FieldWrapper field, bool bValue)
        {
            Layer = layer;
            Feature = feature;
            Field = field;
            Value = bValue;
        }

        #endregion
    }
}
