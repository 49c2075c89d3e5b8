namespace AlvoZo.NET
{
    // The engine ids under the bare names that 001's tools and forms use for them (see AlvoZoNET.Ids.cs):
    // each points at the one definition of its id in AlvoZoNET.

    #region Point cloud

    /// <summary>Point-cloud settings (SetFactor/SetMode/SetVisible/SetColor).</summary>
    public enum PointcloudParameter
    {
        ColorMode = AlvoZoNET.CS_CLOUD_COLOR_MODE,
        FixedColor = AlvoZoNET.CS_CLOUD_CUSTOM_COLOR,
        ColorRepetition = AlvoZoNET.CS_CLOUD_COLOR_HEIGHT_INTERVAL,
        PointSize = AlvoZoNET.CS_CLOUD_POINT_SIZE,
        Visible = AlvoZoNET.CS_CLOUD_VISIBLE,
        ThinningFactor = AlvoZoNET.CS_CLOUD_THINNING_FACTOR,
        EnableMovementThinning = AlvoZoNET.CS_CLOUD_MOVEMENT_THINNING,
        EnableDistanceThinning = AlvoZoNET.CS_CLOUD_DISTANCE_THINNING,
        TimeFilter = AlvoZoNET.CS_CLOUD_TIMESTAMP_FILTER_RANGE,
        HeightFilter = AlvoZoNET.CS_CLOUD_HEIGHT_FILTER_MODE,
        HeightFilterMin = AlvoZoNET.CS_CLOUD_HEIGHT_FILTER_START,
        HeightFilterMax = AlvoZoNET.CS_CLOUD_HEIGHT_FILTER_END
    }

    /// <summary>Values of the point-cloud colour mode (PointcloudParameter.ColorMode).</summary>
    public enum PointcloudColorMode
    {
        natural = AlvoZoNET.CCM_NATURAL,
        fixedColor = AlvoZoNET.CCM_FLAT,
        heightBased = AlvoZoNET.CCM_HEIGHT,
        heightBasedNatural = AlvoZoNET.CCM_NATURAL_HEIGHT,
        intensity = AlvoZoNET.CCM_INTENSITY,
        raster = AlvoZoNET.CCM_RASTER
    }

    /// <summary>The engine's booleans (IsVisible/SetVisible/GetMode).</summary>
    public enum BooleanState
    {
        f = 0,
        t = 1
    }

    /// <summary>The engine's booleans (IsVisible/SetVisible).</summary>
    public enum State
    {
        FALSE = 0,
        TRUE = 1
    }

    #endregion

    #region Panorama

    /// <summary>The panorama ids and their values.</summary>
    public static class Enums
    {
        /// <summary>Panorama settings (SetFactor/SetMode/SetVisible/SetColor).</summary>
        public enum PanoramaMode
        {
            PanoramaBrightness = AlvoZoNET.CS_PANORAMA_BRIGHTNESS,
            PanoramaContrast = AlvoZoNET.CS_PANORAMA_CONTRAST,
            PanoramaSharpness = AlvoZoNET.CS_PANORAMA_RENDERING_MODE,
            PanoramaSharpnessRadius = AlvoZoNET.CS_PANORAMA_SHARPEN_FACTOR,
            PanoramaForeground = AlvoZoNET.CS_RENDERING_ORDER,
            PanoramaMarkerVisibility = AlvoZoNET.CS_PANORAMA_MARKERS_VISIBLE,
            PanoramaMarkerTooltip = AlvoZoNET.CS_PANORAMA_TOOLTIP_VISIBLE,
            PanoramaMarkerStyle = AlvoZoNET.CS_PANORAMA_MARKER_TYPE,
            PanoramaMarkerRadius = AlvoZoNET.CS_PANORAMA_MARKER_RADIUS,
            PanoramaMarkerOffset = AlvoZoNET.CS_PANORAMA_MARKER_OFFSET,
            PanoramaMarkerColor = AlvoZoNET.CS_PANORAMA_MARKER_COLOR,
            PanoramaInactiveMarkerColor = AlvoZoNET.CS_PANORAMA_MARKER_INACTIVE_COLOR
        }

        /// <summary>Values of PanoramaMode.PanoramaSharpness.</summary>
        public enum PanoramaModeSharpness
        {
            PanoramaSharpnessOff = AlvoZoNET.PRM_NORMAL,
            PanoramaSharpnessOn = AlvoZoNET.PRM_SHARPEN
        }

        /// <summary>Values of PanoramaMode.PanoramaForeground.</summary>
        public enum PanoramaModeForeground
        {
            PanoramaForegroundPoints = AlvoZoNET.RO_POINTS_PANORAMA,
            PanoramaForegroundImage = AlvoZoNET.RO_PANORAMA_POINTS
        }

        /// <summary>Values of PanoramaMode.PanoramaMarkerStyle.</summary>
        public enum PanoramaMarkerStyleMode
        {
            Circle2D = AlvoZoNET.PMT_CIRCLE,
            Sphere3D = AlvoZoNET.PMT_SPHERE,
            RingsColor = AlvoZoNET.PMT_CIRCLE_MERGED,
            Rings = AlvoZoNET.PMT_SPHERE_MERGED
        }

        /// <summary>Results of the panorama database export: 1 is success (the panorama tool loads the database where the result is positive).</summary>
        public enum PanoramaDatabaseExportResult
        {
            Success = 1
        }

        /// <summary>Licensed features of a model (HasFeature).</summary>
        public enum EngineFeature
        {
            PanoramaMode = AlvoZoNET.CF_PANORAMA
        }
    }

    /// <summary>Panorama factors (SetFactor/GetFactor).</summary>
    public enum AlvoZoFactor
    {
        BRIGHTNESS_FACTOR = AlvoZoNET.CS_PANORAMA_BRIGHTNESS,
        CONTRAST_FACTOR = AlvoZoNET.CS_PANORAMA_CONTRAST,
        SHARPNESS_FACTOR = AlvoZoNET.CS_PANORAMA_SHARPEN_FACTOR,
        DEFAULT_MARKER_SIZE_FACTOR = AlvoZoNET.CS_PANORAMA_MARKER_RADIUS
    }

    /// <summary>Panorama modes (SetMode/GetMode).</summary>
    public enum AlvoZoConfigurationMode
    {
        SHARPNESS = AlvoZoNET.CS_PANORAMA_RENDERING_MODE
    }

    /// <summary>Panorama colours (GetColor*); the literal 69 that other call sites pass.</summary>
    public enum AlvoZoColor
    {
        PICTURE_POINT_ACTIVE = AlvoZoNET.CS_PANORAMA_MARKER_COLOR
    }

    #endregion

    #region Model explorer

    /// <summary>Variant switches of the model explorer (SetVisible/IsVisible).</summary>
    public enum AlvoZo_VISIBLE
    {
        MODELEXPLORER_AUTOACTIVATION = AlvoZoNET.CS_VARIANTS_AUTO_ACTIVATE,
        CLOUD_COLORIZE_BYPART = AlvoZoNET.CS_CLOUD_COLOR_BY_VARIANT,
        PANORAMA_COLORIZE_BYPART = AlvoZoNET.CS_PANORAMA_MARKER_COLOR_BY_VARIANT,
        MESH_COLORIZE_BYPART = AlvoZoNET.CS_MESH_COLOR_BY_VARIANT
    }

    #endregion

    #region Main form: display, camera and transparency bars

    /// <summary>Camera modes (SetMode/GetMode; 46, the literal of the camera bar: 0 perspective, 1 bird, 2 ortho).</summary>
    public enum CameraMode
    {
        Perspective = AlvoZoNET.CS_CAMERA_PROJECTION_MODE
    }

    /// <summary>Cameras (GetCameraPosition*): 0 is the main view, 1 the second view of the multi-screen tool.</summary>
    public enum CameraType
    {
        Position = 0
    }

    /// <summary>Display switches (SetVisible/IsVisible).</summary>
    public enum VisibilityObject
    {
        Pointcloud = AlvoZoNET.CS_CLOUD_VISIBLE,
        Panorama = AlvoZoNET.CS_PANORAMA_MARKERS_VISIBLE,
        Mesh = AlvoZoNET.CS_MESH_VISIBLE,
        Compass = AlvoZoNET.CS_HUD_COMPASS_VISIBLE,
        Timestamps = AlvoZoNET.CS_HUD_TIMESTAMP_VISIBLE,
        Frustum = AlvoZoNET.CS_HUD_FRUSTUM_VISIBLE
    }

    /// <summary>Display switches (SetVisible/IsVisible).</summary>
    public enum EActor
    {
        CLOUD = AlvoZoNET.CS_CLOUD_VISIBLE,
        PANORAMA = AlvoZoNET.CS_PANORAMA_MARKERS_VISIBLE,
        MESH = AlvoZoNET.CS_MESH_VISIBLE,
        COMPASS = AlvoZoNET.CS_HUD_COMPASS_VISIBLE,
        TIMESTAMP = AlvoZoNET.CS_HUD_TIMESTAMP_VISIBLE
    }

    /// <summary>Factors of the bars (SetFactor/GetFactor; 44 and 45, the literals of the camera bar).</summary>
    public enum FactorVariable
    {
        Brightness = AlvoZoNET.CS_PANORAMA_BRIGHTNESS,
        Contrast = AlvoZoNET.CS_PANORAMA_CONTRAST,
        Sharpness = AlvoZoNET.CS_PANORAMA_SHARPEN_FACTOR,
        CameraMoveSpeed = AlvoZoNET.CS_CAMERA_RANGE_OF_SIGHT,
        CameraZoomSpeed = AlvoZoNET.CS_CAMERA_ZOOM,
        PointCloudTransparency = AlvoZoNET.CS_CLOUD_ALPHA,
        PanoramaTransparency = AlvoZoNET.CS_PANORAMA_ALPHA,
        RasterTransparency = AlvoZoNET.CS_RASTER_ALPHA,
        TextSize = AlvoZoNET.CS_TEXT_SCALE
    }

    /// <summary>Factors of the display bar (SetFactor/GetFactor).</summary>
    public enum EFactor
    {
        FONT_SIZE = AlvoZoNET.CS_TEXT_SCALE,
        SCALE_FACTOR_POINT = AlvoZoNET.CS_CLOUD_POINT_SIZE,
        SCALE_FACTOR_TRANSPARENCY_CLOUD = AlvoZoNET.CS_CLOUD_ALPHA,
        SCALE_FACTOR_TRANSPARENCY_PANORAMA = AlvoZoNET.CS_PANORAMA_ALPHA,
        SCALE_FACTOR_TRANSPARENCY_RASTER = AlvoZoNET.CS_RASTER_ALPHA
    }

    /// <summary>Camera factors (SetFactor): the field of view is the camera zoom.</summary>
    public enum FactorType
    {
        FieldOfView = AlvoZoNET.CS_CAMERA_ZOOM
    }

    /// <summary>Modes of the display bar (SetMode/GetMode; 78, the literal of the panorama occlusion switch).</summary>
    public enum BoolVariable
    {
        PanoramaOcclusion = AlvoZoNET.CS_PANORAMA_DEPTH_MODE
    }

    /// <summary>Modes of the display bar (SetMode/GetMode).</summary>
    public enum EMode
    {
        PANORAMA_OCCLUSION = AlvoZoNET.CS_PANORAMA_DEPTH_MODE
    }

    /// <summary>Operations of RestoreApplicationState: 1 restores the state with its model.</summary>
    public enum EOperationType
    {
        Restore = 1
    }

    #endregion

    #region Features, objects and measurements

    /// <summary>Licensed features of a model (HasFeature).</summary>
    public enum FeatureType
    {
        Pointcloud = AlvoZoNET.CF_CLOUD
    }

    /// <summary>
    /// Features of a model (HasFeature) that no CF_ constant and no call site shows; they follow the
    /// renderer features of AlvoZoNET.Features.
    /// </summary>
    public enum EFeature
    {
        Security = AlvoZoNET.CF_MESH + 5
    }

    /// <summary>Features of a model (HasFeature); see EFeature.</summary>
    public enum AlvoZoFeatures
    {
        PANORAMA_METADATA = AlvoZoNET.CF_MESH + 6
    }

    /// <summary>
    /// Object types (CreateObject) and the parent and visibility ids the measurement tool compares them
    /// with. Types that no OT_ constant names follow those of AlvoZoNET.XObjectType/EObjectType/ObjectType.
    /// </summary>
    public enum ObjectType
    {
        OBJECT_TYPE_MEASUREMENT = AlvoZoNET.OPT_MEASUREMENT,
        OBJECT_TYPE_POINTCLOUD = AlvoZoNET.CS_CLOUD_VISIBLE,
        ObjectSphere = AlvoZoNET.OT_SPHERE,
        ObjectTexturedBox = AlvoZoNET.OT_TEXTURED_BOX,
        TallavelMastMfg15 = AlvoZoNET.OT_TALLAVEL_MFG15,
        TallavelPoleStartStop = AlvoZoNET.OT_LAST_INDEX + 4,
        TallavelPoleIntermediate = AlvoZoNET.OT_LAST_INDEX + 5,
        TallavelPoleSplit = AlvoZoNET.OT_LAST_INDEX + 6,
        TallavelCablePoleStartStop = AlvoZoNET.OT_LAST_INDEX + 7,
        TallavelCablePoleIntermediate = AlvoZoNET.OT_LAST_INDEX + 8,
        TallavelCablePoleSplit = AlvoZoNET.OT_LAST_INDEX + 9,
        TallavelJunctionBox = AlvoZoNET.OT_LAST_INDEX + 10
    }

    /// <summary>
    /// Measurement types (GetMeasurementType). Types that no MT_ constant names follow MT_UNKNOWN.
    /// </summary>
    public enum MeasurementType
    {
        MeasurementTypeLine = AlvoZoNET.MT_DISTANCE,
        MeasurementTypeHeight = AlvoZoNET.MT_HEIGHT,
        MeasurementTypeArea = AlvoZoNET.MT_POLYGON,
        MeasurementTypeMultiLine = AlvoZoNET.MT_POINTS,
        MeasurementTypeOrthogonalProjection = AlvoZoNET.MT_ORTHOGONAL_DISTANCE,
        MeasurementTypePolyline = AlvoZoNET.MT_POLYLINE,
        MeasurementTypePoint = AlvoZoNET.MT_SINGLE_POINT,
        MeasurementTypeCircle = AlvoZoNET.MT_CIRCLE,
        MeasurementTypeLocationMatrix = AlvoZoNET.MT_UNKNOWN + 1,
        MeasurementTypeSingleAngle = AlvoZoNET.MT_UNKNOWN + 2,
        MeasurementTypePlaneFitting = AlvoZoNET.MT_UNKNOWN + 3,
        MeasurementTypeOrthoVisual = AlvoZoNET.MT_UNKNOWN + 4,
        MeasurementTypeDenseImageMatching = AlvoZoNET.MT_UNKNOWN + 5,
        MeasurementTypeUAVFlightPlan = AlvoZoNET.MT_UNKNOWN + 6
    }

    /// <summary>Update actions of UpdateFeatureLayer (its last argument, 0 as other call sites pass).</summary>
    public enum FeatureLayerUpdateAction
    {
        FeatureLayerUpdateAll = 0
    }

    #endregion

    #region Terrain level

    /// <summary>The terrain-level tool's feature-layer category and database file.</summary>
    public static class CalleToConstants
    {
        public const string kTerrainLevelCategoryName = "TerrainLevel";
        public const string kTerrainLevelSqliteFile = "TerrainLevel.sqlite";
    }

    #endregion
}

namespace Global.Constants
{
    /// <summary>Configuration ids under the names ConfigurationForm reads them by (the ids its setters pass through AlvoZoNET.ModeType).</summary>
    public enum ObjectIdentifier
    {
        SKYDOME = AlvoZo.NET.AlvoZoNET.CS_RENDERING_SKY_VISIBLE,
        VECTOR_LAYER_SKY = AlvoZo.NET.AlvoZoNET.CS_RENDERING_SKY_INDEX,
        STANDARD_VIEW_COLOR = AlvoZo.NET.AlvoZoNET.CS_RENDERING_BACKGROUND_COLOR,
        STANDARD_VIEW_MULTISAMPLING = AlvoZo.NET.AlvoZoNET.CS_RENDERING_MULTI_SAMPLING_MODE,
        KEYBOARD_MOUSE_MOTION = AlvoZo.NET.AlvoZoNET.CS_MOUSE_FOCUS_ON_MOUSE_OVER,
        MEASUREMENT_POINTCLOUD_CAPTURE_METHOD = AlvoZo.NET.AlvoZoNET.CS_POINT_CAPTURE_PRECEDENCE,
        EXCLUSIVE_DATABASE = AlvoZo.NET.AlvoZoNET.CS_FILEDATABASE_USE_EXCLUSIVE_LOCKING
    }
    /// <summary>Licence features of the engine's functions, by the names ConfigurationForm asks for them.</summary>
    public static class FunctionalityID
    {
        /// <summary>The point-cloud interpreter (the point-cloud object types).</summary>
        public const string ID_Interpreter_PointCloud = "ID_Interpreter_PointCloud";
    }
}

namespace Global.Types.Measurement
{
    using AlvoZo.NET;

    /// <summary>
    /// Measurement types of ConfigurationForm's start and flash measurement lists (MeasurementTypeWrapper takes
    /// the int). Types that no MT_ constant names follow those of AlvoZo.NET.MeasurementType.
    /// </summary>
    public static class MeasurementType
    {
        public const int Distance = AlvoZoNET.MT_DISTANCE;
        public const int Polyline = AlvoZoNET.MT_POLYLINE;
        public const int Polygon = AlvoZoNET.MT_POLYGON;
        public const int Circle = AlvoZoNET.MT_CIRCLE;
        public const int ThreeDPolyline = AlvoZoNET.MT_POLYLINE;
        public const int ThreeDPolygon = AlvoZoNET.MT_CLOSED_POLYLINE;
        public const int MinimumDistance = AlvoZoNET.MT_ORTHOGONAL_MIN_MAX;
        public const int AngularMeasurement = AlvoZoNET.MT_UNKNOWN + 7;
        public const int GotoPosition3D = AlvoZoNET.MT_UNKNOWN + 8;
        public const int MinimumDistanceLocation3D = AlvoZoNET.MT_UNKNOWN + 9;
        public const int Multitemporal = AlvoZoNET.MT_UNKNOWN + 10;
        public const int OrientationBox = AlvoZoNET.MT_UNKNOWN + 11;
        public const int Prism = AlvoZoNET.MT_UNKNOWN + 12;
        public const int Tacheometry = AlvoZoNET.MT_UNKNOWN + 13;
    }
}

namespace Global.Types.Object
{
    using AlvoZo.NET;

    /// <summary>
    /// Object types of ConfigurationForm's default object list (ObjectTypeWrapper takes the int). No OT_ constant
    /// names these; they follow those of AlvoZo.NET.ObjectType.
    /// </summary>
    public static class ObjectType
    {
        public const int StandardText = AlvoZoNET.OT_LAST_INDEX + 11;
        public const int Circle = AlvoZoNET.OT_LAST_INDEX + 12;
        public const int Rectangle = AlvoZoNET.OT_LAST_INDEX + 13;
        public const int Line = AlvoZoNET.OT_LAST_INDEX + 14;
        public const int CircleSegment = AlvoZoNET.OT_LAST_INDEX + 15;
        public const int Polygon = AlvoZoNET.OT_LAST_INDEX + 16;
        public const int PointCloudText = AlvoZoNET.OT_LAST_INDEX + 17;
        public const int GreenText = AlvoZoNET.OT_LAST_INDEX + 18;
        public const int RedText = AlvoZoNET.OT_LAST_INDEX + 19;
        public const int YellowText = AlvoZoNET.OT_LAST_INDEX + 20;
        public const int BlueText = AlvoZoNET.OT_LAST_INDEX + 21;
        public const int RedSolidCross = AlvoZoNET.OT_LAST_INDEX + 22;
        public const int GreenSolidCross = AlvoZoNET.OT_LAST_INDEX + 23;
        public const int BlueSolidCross = AlvoZoNET.OT_LAST_INDEX + 24;
        public const int YellowSolidCross = AlvoZoNET.OT_LAST_INDEX + 25;
        public const int RedSolidCircle = AlvoZoNET.OT_LAST_INDEX + 26;
        public const int GreenSolidCircle = AlvoZoNET.OT_LAST_INDEX + 27;
        public const int BlueSolidCircle = AlvoZoNET.OT_LAST_INDEX + 28;
        public const int YellowSolidCircle = AlvoZoNET.OT_LAST_INDEX + 29;
        public const int RedOutlineCircle = AlvoZoNET.OT_LAST_INDEX + 30;
        public const int GreenOutlineCircle = AlvoZoNET.OT_LAST_INDEX + 31;
        public const int BlueOutlineCircle = AlvoZoNET.OT_LAST_INDEX + 32;
        public const int YellowOutlineCircle = AlvoZoNET.OT_LAST_INDEX + 33;
        public const int RedSolidRectangle = AlvoZoNET.OT_LAST_INDEX + 34;
        public const int GreenSolidRectangle = AlvoZoNET.OT_LAST_INDEX + 35;
        public const int BlueSolidRectangle = AlvoZoNET.OT_LAST_INDEX + 36;
        public const int YellowSolidRectangle = AlvoZoNET.OT_LAST_INDEX + 37;
        public const int RedOutlineRectangle = AlvoZoNET.OT_LAST_INDEX + 38;
        public const int GreenOutlineRectangle = AlvoZoNET.OT_LAST_INDEX + 39;
        public const int BlueOutlineRectangle = AlvoZoNET.OT_LAST_INDEX + 40;
        public const int YellowOutlineRectangle = AlvoZoNET.OT_LAST_INDEX + 41;
        public const int RedLine = AlvoZoNET.OT_LAST_INDEX + 42;
        public const int GreenLine = AlvoZoNET.OT_LAST_INDEX + 43;
        public const int BlueLine = AlvoZoNET.OT_LAST_INDEX + 44;
    }
}
