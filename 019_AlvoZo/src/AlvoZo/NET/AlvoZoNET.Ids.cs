namespace AlvoZo.NET
{
    /// <summary>
    /// The engine ids under the names that 001's tools and forms use for them. Each name points at the
    /// one definition of its id: the CS_ setting ids, the MT_ measurement types, the OT_ object types,
    /// the CF_ features and the other constants of AlvoZoNET. Where no constant names an id, its value
    /// is the integer literal that other call sites pass, or, where none shows it, a value of its own
    /// outside the ranges of the constants.
    /// </summary>
    public static partial class AlvoZoNET
    {
        #region Factors, modes, colours and visibility

        /// <summary>Panorama display factors (SetFactor/GetFactor).</summary>
        public enum FactorType
        {
            Brightness = CS_PANORAMA_BRIGHTNESS,
            Contrast = CS_PANORAMA_CONTRAST,
            Sharpness = CS_PANORAMA_SHARPEN_FACTOR
        }

        /// <summary>Panorama marker factors (SetFactor/GetFactor).</summary>
        public enum Factor
        {
            MARKER_OFFSET = CS_PANORAMA_MARKER_OFFSET,
            MARKER_RADIUS = CS_PANORAMA_MARKER_RADIUS
        }

        /// <summary>Transparency of the point cloud, the panorama and the raster (SetFactor/GetFactor).</summary>
        public enum AlvoZoColorFactor
        {
            PANO3D_COLOR_POINTCLOUD = CS_CLOUD_ALPHA,
            PANO3D_COLOR_PANORAMA = CS_PANORAMA_ALPHA,
            PANO3D_COLOR_GEO_RASTER = CS_RASTER_ALPHA
        }

        /// <summary>Configuration modes (SetMode/GetMode).</summary>
        public enum ModeType
        {
            Antialiasing = CS_RENDERING_MULTI_SAMPLING_MODE,
            Sky = CS_RENDERING_SKY_INDEX,
            FocusOnMouseOver = CS_MOUSE_FOCUS_ON_MOUSE_OVER,
            PointCapture = CS_POINT_CAPTURE_PRECEDENCE,
            ExclusiveAccessToDatabase = CS_FILEDATABASE_USE_EXCLUSIVE_LOCKING,
            RasterForceSharpness = CS_RASTER_RENDERING_MODE,
            RasterInsertBG = CS_RASTER_RENDERING_ORDER
        }

        /// <summary>Panorama modes (SetMode/GetMode).</summary>
        public enum Mode
        {
            MARKER_TYPE = CS_PANORAMA_MARKER_TYPE,
            FOREGROUND_IMAGE = CS_RENDERING_ORDER
        }

        /// <summary>Values of the point-capture mode (ModeType.PointCapture).</summary>
        public enum PointCaptureMode
        {
            NearCursor = PCP_POINT_CLOSEST_TO_RAY,
            NearCamera = PCP_POINT_CLOSEST_TO_CAMERA,
            Interpolated = PCP_POINT_INTERPOLATED
        }

        /// <summary>Values of the panorama marker type (Mode.MARKER_TYPE).</summary>
        public enum MarkerType
        {
            CIRCLE = PMT_CIRCLE,
            SPOT = PMT_SPHERE,
            MERGED_CIRCLE = PMT_CIRCLE_MERGED,
            MERGED_SPOT = PMT_SPHERE_MERGED
        }

        /// <summary>Colours (SetColor/GetColor*).</summary>
        public enum Color
        {
            MARKER = CS_PANORAMA_MARKER_COLOR,
            MARKER_INACTIVE = CS_PANORAMA_MARKER_INACTIVE_COLOR
        }

        /// <summary>Colours of the configuration (SetColor).</summary>
        public enum ColorType
        {
            Background = CS_RENDERING_BACKGROUND_COLOR
        }

        /// <summary>Panorama marker visibility (SetVisible/IsVisible).</summary>
        public enum Visible
        {
            MARKER_VISIBLE = CS_PANORAMA_MARKERS_VISIBLE,
            MARKER_TOOLTIP_VISIBLE = CS_PANORAMA_TOOLTIP_VISIBLE
        }

        #endregion

        #region Objects, measurements and features

        /// <summary>
        /// Sky is a visibility id (SetVisible); Point is the object type of the surface profiler's point
        /// markers (CreateObject), which no OT_ constant names.
        /// </summary>
        public enum ObjectType
        {
            Sky = CS_RENDERING_SKY_VISIBLE,
            Point = OT_LAST_INDEX + 3
        }

        /// <summary>Object types that no OT_ constant names: the misc. marker that creates no object.</summary>
        public enum EObjectType
        {
            Misc = OT_LAST_INDEX + 2
        }

        /// <summary>Object types that no OT_ constant names: the map area, whose colour stays fixed.</summary>
        public enum XObjectType
        {
            xMapArea = OT_LAST_INDEX + 1
        }

        /// <summary>
        /// Measurement types with which objects are placed (StartMeasurement): the ones the objects tool's
        /// OnMeasurementStopped places an object from (at a point, along a line, at a point with offset).
        /// </summary>
        public enum XMeasurementMode
        {
            xMeasurementPoint = MT_POINTS,
            xMeasurementLine = MT_DISTANCE,
            xMeasurementCompass = MT_OFFSET_POINT
        }

        /// <summary>Measurement types (StartMeasurement, RestoreMeasurement, GetMeasurementType).</summary>
        public enum MeasurementType
        {
            measDistance = MT_DISTANCE,
            measHeight = MT_HEIGHT,
            measArea = MT_POLYGON,
            measPoints = MT_POINTS,
            measOrthogonalDistance = MT_ORTHOGONAL_DISTANCE,
            measPath = MT_POLYLINE,
            Path = MT_POLYLINE,
            measOrientedPoint = MT_ORIENTED_POINT,
            measClosedLine = MT_CLOSED_POLYLINE,
            measPoint = MT_SINGLE_POINT,
            measOffsetPoint = MT_OFFSET_POINT,
            measPlumbedPoint = MT_PLUMBED_SINGLE_POINT,
            measPlumbedDistance = MT_PLUMBED_DISTANCE,
            measRadialPoint = MT_RADIAL_POINT,
            measOrthogonalMinMax = MT_ORTHOGONAL_MIN_MAX,
            measCircle = MT_CIRCLE,
            measRectangle = MT_RECTANGLE
        }

        /// <summary>Parent types of feature layers (UpdateFeatureLayer, UpdateFeatures).</summary>
        public enum SceneGraphNodeType
        {
            Panorama = OPT_PANORAMA
        }

        /// <summary>Licensed features of a model (HasFeature).</summary>
        public enum EFeature
        {
            Objects = CF_OBJECT
        }

        /// <summary>
        /// Renderer features (HasFeature). No CF_ constant and no call site shows these ids; they follow
        /// the CF_ features.
        /// </summary>
        public enum Features
        {
            TEXT_RENDERER = CF_MESH + 1,
            TEXT_RENDERER_DOUBLE_BUFFER = CF_MESH + 2,
            POINT_COORDINATE_GRAB = CF_MESH + 3,
            VOLUME_WIREFRAME_RENDERER = CF_MESH + 4
        }

        #endregion
    }
}
namespace AlvoZo.NET
{
    public static partial class AlvoZoNET
    {
        #region Extra panoramas (the panorama tool's own 360° images)

        /// <summary>The feature category of the extra panoramas' layer (UpdateFeatureLayer, UpdateFeatures), the panorama tool's category.</summary>
        public const string FC_PANORAMA_EXTRA = "#PanoramaTool#";

        /// <summary>The table of the extra panoramas in their database.</summary>
        public const string TABLE_NAME_PANORAMAS_EXTRA = "panoramas_extra";

        /// <summary>The folder under the project's data path that the imported extra panoramas go to.</summary>
        public const string FN_DATA_PANORAMA_EXTRA = "panorama_extra";

        /// <summary>The start switches (/hotspotedit, /hotspotedit_extra; the start lower-cases them) that keep the panorama positions unmerged.</summary>
        public const string ARG_HOTSPOTEDIT = "hotspotedit";
        public const string ARG_HOTSPOTEDIT_EXTRA = "hotspotedit_extra";

        #endregion
    }

    /// <summary>The panorama category under the name the panorama tool's context menu compares with.</summary>
    public static class Common
    {
        public const string CATEGORY_PANORAMA = AlvoZoNET.FC_PANORAMA_EXTRA;
    }

    /// <summary>The extra panoramas' layer under the name the panorama tool reads its attributes with (its table).</summary>
    public static class Layers
    {
        public const string PANORAMAS_LAYER_ID = AlvoZoNET.TABLE_NAME_PANORAMAS_EXTRA;
    }
}

namespace AlvoZo.NET.Settings
{
    /// <summary>Panorama image factors (SetFactor/GetFactor) under the names the panorama tool uses.</summary>
    public enum Factors
    {
        IMAGE_GAMMA = AlvoZoNET.CS_PANORAMA_GAMMA,
        IMAGE_BRIGHTNESS = AlvoZoNET.CS_PANORAMA_BRIGHTNESS,
        IMAGE_CONTRAST = AlvoZoNET.CS_PANORAMA_CONTRAST,
        IMAGE_SHARPNESS = AlvoZoNET.CS_PANORAMA_SHARPEN_FACTOR
    }

    /// <summary>Panorama modes (SetMode): sharpening on (1, PRM_SHARPEN) or off (0, PRM_NORMAL).</summary>
    public enum Modes
    {
        PANORAMA_SHARPEN = AlvoZoNET.CS_PANORAMA_RENDERING_MODE
    }

    /// <summary>
    /// The picked object types of ObjectContextMenuRequested (OPT_) and, for the reference frame hidden on an
    /// image switch, its display switch (SetVisible/IsVisible: the camera frustum).
    /// </summary>
    public enum ObjectTypes
    {
        OBJECT_TYPE_PANORAMA = AlvoZoNET.OPT_PANORAMA,
        OBJECT_TYPE_VECTORDATA_FEATURE = AlvoZoNET.OPT_FEATURE,
        OBJECT_TYPE_REFERENCE_FRAME = AlvoZoNET.CS_HUD_FRUSTUM_VISIBLE
    }
}
