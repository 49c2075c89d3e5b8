namespace AlvoZo.XML.Design
{
    /// <summary>
    /// Folders the tool settings start from.
    /// </summary>
    public static class Environment
    {
        /// <summary>
        /// The user's desktop folder.
        /// </summary>
        public static string UserDesktopFolder
        {
            get { return System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory); }
        }
    }
}
