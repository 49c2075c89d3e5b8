namespace AlvoZo.PANOProcess
{
    /// <summary>
    /// Processing switches of the panorama sources (written from its one caller, the TopScan CSV
    /// source, which reads picture names as the log gives them unless cropped pictures are used).
    /// </summary>
    public static class PANOProcessParams
    {
        /// <summary>Whether the panoramas were cropped, so their names differ from the log's.</summary>
        public static bool useCroppedPics = false;
    }
}
