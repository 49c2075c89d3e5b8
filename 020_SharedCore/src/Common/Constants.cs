namespace Shared.Core.Common
{
    /// <summary>
    /// File extensions of the viewer's documents (the same literals as AlvoZo.Utils.RegistryHelper).
    /// </summary>
    public static class Constants
    {
        /// <summary>Model file.</summary>
        public const string strModelExtension = ".ccf";
        /// <summary>Streaming (level of detail) model file.</summary>
        public const string strModelLODExtension = ".zcf";
        /// <summary>Project file.</summary>
        public const string strProjectExtension = ".p3dp";
        /// <summary>Solution file.</summary>
        public const string strSolutionExtension = ".p3dsln";
        /// <summary>glTF model file.</summary>
        public const string strGltfModelExtension = ".gltf";
    }
}
