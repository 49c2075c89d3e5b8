using AlvoZo.NET;

namespace AlvoZo.XML.Tools
{
    /// <summary>
    /// Geometry kinds of a stored measurement (MeasurementWrapper.Type), which holds the engine's
    /// measurement type number (AlvoZoNET.MT_*).
    /// </summary>
    public static class enuGeomType
    {
        public const int enuGT_Line = AlvoZoNET.MT_DISTANCE;
        public const int enuGT_Height = AlvoZoNET.MT_HEIGHT;
        public const int enuGT_Area = AlvoZoNET.MT_POLYGON;
        public const int enuGT_Multi = AlvoZoNET.MT_POINTS;
        /// <summary>Three plane points and a fourth point.</summary>
        public const int enuGT_Tri = AlvoZoNET.MT_ORTHOGONAL_DISTANCE;
        public const int enuGT_Polyline = AlvoZoNET.MT_POLYLINE;
        public const int enuGT_PointA = AlvoZoNET.MT_ORIENTED_POINT;
        public const int enuGT_Point = AlvoZoNET.MT_SINGLE_POINT;
        public const int enuGT_PointB = AlvoZoNET.MT_OFFSET_POINT;
        public const int enuGT_Marker = AlvoZoNET.MT_PLUMBED_SINGLE_POINT;
        public const int enuGT_Profile = AlvoZoNET.MT_PLUMBED_DISTANCE;
        public const int enuGT_Quad = AlvoZoNET.MT_RECTANGLE;
    }
}
