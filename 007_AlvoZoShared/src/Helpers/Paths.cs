using System;

namespace AlvoZo.Shared.Helpers
{
    /// <summary>
    /// Folders the tools start from.
    /// </summary>
    public static class Paths
    {
        /// <summary>
        /// The folder a tool's data is looked for in first: the user's documents folder.
        /// </summary>
        public static string DataPath
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments); }
        }
    }
}
