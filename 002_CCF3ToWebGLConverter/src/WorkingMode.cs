using System;

namespace CCF3ToWebGLConverter
{
    /// <summary>
    /// The operation modes of the converter: the writers ask whether a mode is set before each
    /// step. A normal conversion runs with the default modes (model.json, texture table, object
    /// ids, mesh types, cluster boundaries); the others switch parts of the output off for
    /// special runs.
    /// </summary>
    public static class WorkingMode
    {
        [Flags]
        public enum OperationMode
        {
            None = 0,
            MODELJSON = 1 << 0,
            SPARSE_APPEARANCE = 1 << 1,
            OBJECT_IDX = 1 << 2,
            SPARSE_MESHTYPE = 1 << 3,
            CLUSTERS_WRITE_BOUNDARYJSON = 1 << 4,
            PARANOID_CHECK = 1 << 5,
            CLUSTERS_BATCHCREATION_DEEP = 1 << 6,
            PUREMODEL_CREATION_THREADING_MODE = 1 << 7,
            GEOMETRY_LOCALIZATION = 1 << 8,
            XRAY_MATERIAL = 1 << 9,
            PURE_VERTEX = 1 << 10,
            NO_MATERIAL = 1 << 11,
            NORMALS_EXPORT = 1 << 12,
            TEXTURES_EXPORT = 1 << 13,
            NO_MODEL_GZIP = 1 << 14,
            NO_PREVIEW = 1 << 15
        }

        /// <summary>
        /// The modes set for this process.
        /// </summary>
        public static OperationMode Modes = OperationMode.MODELJSON | OperationMode.SPARSE_APPEARANCE | OperationMode.OBJECT_IDX
            | OperationMode.SPARSE_MESHTYPE | OperationMode.CLUSTERS_WRITE_BOUNDARYJSON;

        public static bool CheckOperationMode(OperationMode mode)
        {
            return (Modes & mode) == mode;
        }
    }

    /// <summary>
    /// File names of the converter's output.
    /// </summary>
    public static class CSCore
    {
        /// <summary>The model description the viewer opens, in each model folder.</summary>
        public const string USE_MODEL_JSON = "model.json";
        /// <summary>The outline of the written blocks, in each model folder.</summary>
        public const string BOUNDARY_USE_JSON = "bbox.json";
        /// <summary>The merged model description of a set of clusters.</summary>
        public const string MODEL_JSON = "model.cluster.json";
        /// <summary>The merged outline of a set of clusters.</summary>
        public const string BOUNDARY_JSON = "bbox.cluster.json";
    }
}
