/*
 * Gives every point the stored timestamp of the picture whose file is being processed, ignoring
 * GPS time. The constructor indexes the loaded pictures by lower-cased file name without
 * extension. OnNextFile looks up each new file the same way and must run before GetTimeStamp,
 * which answers 0 until then.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Shared.Formats.Panorama
{
    /// <summary>
    /// Timestamp provider which returns the stored timestamp of the picture belonging to the current file
    /// </summary>
    public class StationaryTimestampProvider : TimestampProviderBase
    {
        public StationaryTimestampProvider(string path)
        {
            _panoramaMeta = new PanoramaMetaData();
            _panoramaMeta.Load(path);
            _dicTimeStamps = new Dictionary<string, PictureMeta>();

            foreach (PictureMeta pm in _panoramaMeta._Pictures)
            {
                // Add throws when two pictures have names that match after the extension and case
                // are dropped, such as IMG1.jpg and img1.png.
                _dicTimeStamps.Add(Path.GetFileNameWithoutExtension(pm.FileName).ToLower(), pm);
            }
        }

        private int _iFile;
        private readonly PanoramaMetaData _panoramaMeta;
        private readonly Dictionary<string, PictureMeta> _dicTimeStamps;
        private int _curTimestamp;
        private PictureMeta _curPic;

        public override int GetTimeStamp(double gpsTime)
        {
            return _curTimestamp;
        }

        public override void Offset(ref double x, ref double y, ref double z)
        {
        }

        public override void OnNextFile(string strFile)
        {
            // A name missing from the metadata throws rather than keeping the previous picture's
            // timestamp.
            if (!_dicTimeStamps.TryGetValue(Path.GetFileNameWithoutExtension(strFile).ToLower(), out _curPic))
            {
                throw new Exception("Timestamp for file " + strFile + " not found in panorma meta info!");
            }
            _curTimestamp = _curPic.Timestamp;
            _iFile++;
        }
    }
}
