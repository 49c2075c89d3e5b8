using System.IO;

namespace AlvoZo.Shared.CCF3
{
    public static class CCF3Helper
    {
        /// <summary>
        /// These are built on each read from two string table entries joined with Path.Combine.
        /// </summary>
        public static string LegendPath { get { return Path.Combine(AppResources.StringTable.e8Z2cyNK3(3856), AppResources.StringTable.e8Z2cyNK3(3872)); } }
        public const string OverlayPath = "overlays";
        public const string OverlayUserPath = "overlays_user";
        public const string OverlayName = "overlays.cco";
        public const string OverlayTemp = "Temp";
        public const string ExtrasPath = "extras";
        public const string LegendFile = "legend.png";
        /// <summary>
        /// Search pattern of the company's own model files (the .ccf files the viewer opens), among
        /// the inputs a point-cloud conversion looks for in a folder.
        /// </summary>
        public const string CompanyNameFileExtension = "*.ccf";
        /// <summary>
        /// These two are mutable static fields, unlike the constants above, so other code can
        /// reassign them at runtime.
        /// </summary>
        public static string PointCoveragePath = "Terrain_PointCoverageMap";
        public static string ShapePath = "Terrain_ShapeMap";
    }

}
