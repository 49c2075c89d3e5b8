namespace Shared.Formats.Files
{
    /// <summary>
    /// The file extensions that the viewer takes by drag and drop (written from 001's main form):
    /// textured models, COLLADA models and projects.
    /// </summary>
    public static class Path
    {
        public const string FileExtensionTextures = Shared.Core.Common.Constants.strModelExtension;
        public const string FileExtensionModelsDae = ".dae";
        public const string FileExtensionProjects = Shared.Core.Common.Constants.strProjectExtension;
    }
}
