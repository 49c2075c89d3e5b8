namespace Shared.Core
{
    /// <summary>
    /// Command-line switches of the viewer, stored lower case and without the leading '/'.
    /// </summary>
    public static class Constants
    {
        /// <summary>Opens the given model in view mode.</summary>
        public const string strArgView = "view";
        /// <summary>Merges the given model into the open project.</summary>
        public const string strArgMerge = "merge";
    }

    /// <summary>
    /// Names of the files and folders inside a processing project.
    /// </summary>
    public static class CoreConstants
    {
        public const string nm_filePanorama = "panorama";
        public const string nm_filePanoramaMeta = "panorama.metadata";
        public const string nm_filePointcloud = "pointcloud";
        public const string nm_filePointcloudMeta = "pointcloud.metadata";
        /// <summary>Route database file name; {0} stands for its part (callers list "route.*" files beside "route.INDEX.cus").</summary>
        public const string nm_fileRouteBase = "route.{0}.cus";
    }

    /// <summary>
    /// Global debug switches.
    /// </summary>
    public static class CoreSwitch
    {
        /// <summary>When set, coordinates are transformed in double through GeneralMatrix instead of decimal GeoMatrix.</summary>
        public static bool DEBUG_BIM360 = false;
    }
}
