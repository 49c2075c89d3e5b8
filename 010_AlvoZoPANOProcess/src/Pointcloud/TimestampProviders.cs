using Shared.Formats.Panorama;

namespace AlvoZo.PANOProcess.Pointcloud
{
    // The timestamp providers that the back office's point-cloud conversion chooses between
    // (PANOProcessForm: "no timestamp", "set date", or the panorama metadata beside the output).

    /// <summary>
    /// Gives every point the stamp 0: the points carry the timestamp field but no time.
    /// </summary>
    public class NoTimestampProvider : TimestampProviderBase
    {
        public override int GetTimeStamp(double gpsTime)
        {
            return 0;
        }
    }

    /// <summary>
    /// Sets the stamps from the dates of the panorama pictures in the given metadata file.
    /// </summary>
    public class SetTimestampProvider : PanoramaMetadataTimestampProvider
    {
        public SetTimestampProvider(string strPanoramaMetadata) : base(strPanoramaMetadata)
        {
        }
    }

    /// <summary>
    /// Sets the stamps from the panorama metadata of a conversion's output, which is kept either
    /// as a file or in the panorama files database (<paramref name="bFilesDb"/>); the metadata
    /// file is read the same way in both cases.
    /// </summary>
    public class DatabaseTimestampProvider : PanoramaMetadataTimestampProvider
    {
        public DatabaseTimestampProvider(string strPanoramaMetadata, bool bFilesDb) : base(strPanoramaMetadata)
        {
        }
    }
}
