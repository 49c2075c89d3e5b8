/*
 * Holds file names, folder names and extensions as const strings; const values are built into each
 * assembly that reads them, so a change needs those assemblies rebuilt.
 */
using GeoAPI.Geometries;
using Shared.Core;
using SlimMath;

namespace Shared.Formats.Utils
{
    /// <summary>
    /// Class to make sure naming convention between packager
    /// and uploader & client is same.
    /// </summary>
    public static class FormatNamingConvention
    {
        /// <summary>
        /// Each format group pairs a .metadata name with a .zmetadata zipped one, a .files name and
        /// a bare folder name.
        /// </summary>
        public const string PointCloudFile = @"pointcloud.metadata";
        public const string PointCloudFileZipped = @"pointcloud.zmetadata";
        public const string PointCloudDbFile = @"pointcloud.files";
        public const string PointCloudPath = @"pointcloud";

        /// <summary>
        /// Extensions carry the leading dot.
        /// </summary>
        public const string PointCloudCpcFileExt = @".cpc";
        public const string PointCloudZpcFileExt = @".zpc";

        public const string PanoramaFile = @"panorama.metadata";
        public const string PanoramaFileZipped = @"panorama.zmetadata";
        public const string PanoramaDbFile = @"panorama.files";
        public const string PanoramaPath = @"panorama";

        public const string MeshFile = @"mesh.metadata";
        public const string MeshFileZipped = @"mesh.zmetadata";
        public const string MeshDbFile = @"mesh.files";
        public const string MeshPath = @"mesh";

        /// <summary>
        /// Mesh extensions include the dot, like the point-cloud ones.
        /// </summary>
        public const string MeshCtrFileExt = @".ctr";
        public const string MeshZtrFileExt = @".ztr";

        public const string ModelCcf = @"model.ccf";
    }
}
