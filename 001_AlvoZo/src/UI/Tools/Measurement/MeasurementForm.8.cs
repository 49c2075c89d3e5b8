using System.Windows.Forms;
using DevExpress.XtraEditors;
using AlvoZo.UI.Tools.Map;
using AlvoZo.UI.Tools.TopView;
using AlvoZo.UI.Tools.Generic;
using AlvoZo.UI.Tools.ModelExplorer;
using AlvoZo.NET;
using AlvoZo.XML.Main;
using GeoAPI.Geometries;
using Shared.Geo;
using Shared.UI.Forms;
using System.Drawing;
using AlvoZo.Shared.Model;
using AlvoZo.XML.Tools;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace AlvoZo.UI.Tools.Measurement
{
    public partial class MeasurementForm : TemplateToolControl
    {
    }
}
