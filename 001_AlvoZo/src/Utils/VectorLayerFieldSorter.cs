/*
 * Orders VectorDataSettings field wrappers by ascending Index, as the comparer for a sort.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Drawing;
using System.Linq;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;

using GeoAPI.Geometries;

using NetTopologySuite.Features;
using NetTopologySuite.Geometries;

using SharpMap.Data.Providers;
using SharpMap.Rendering;
using SharpMap.Rendering.Decoration;
using SharpMap.Rendering.Thematics;
using SharpMap.Styles;

using Color = System.Drawing.Color;

namespace AlvoZo.Utils
{
    internal class VectorLayerFieldSorter : IComparer<AlvoZo.XML.Tools.VectorDataSettings.FieldWrapper>
    {
        #region Methods
        
        public Int32 Compare(AlvoZo.XML.Tools.VectorDataSettings.FieldWrapper x, AlvoZo.XML.Tools.VectorDataSettings.FieldWrapper y)
        {
            // A null on either side counts as equal. For non-null wrappers, equal indexes return
            // 1, so two fields are never reported as equal.
            if (x == null || y == null) return 0;

            if (x.Index < y.Index) return -1;

            return 1;
        }

        #endregion
    }
}
