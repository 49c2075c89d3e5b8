using System.Windows.Forms;
using DevExpress.XtraEditors;
using AlvoZo.UI.Tools.Map;
using AlvoZo.NET;
using GeoAPI.Geometries;
using Shared.Geo;
using Shared.UI.Forms;
using System.Drawing;
using AlvoZo.XML.Tools;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace AlvoZo.UI.Tools.Measurement
{
    public partial class MeasurementForm : TemplateToolControl
    {
    }
}
