/*
 * Loads terrain points as x, y and height triples from a text file into the inherited list, then
 * moves each panorama picture's Z onto the nearest terrain height plus the camera's height above
 * ground. For each picture it writes a tab-separated line with its index, file name, height change
 * and timestamp to a log file, which is recreated on every call.
 */
using System;
using Shared.Formats.Panorama;
using Shared.Core.Common;
using AlvoZo.PANOProcess.Pointcloud;
using System.IO;
using System.Globalization;
using Shared.Core;

namespace AlvoZo.PANOProcess.Panorama
{
    public class PanoramaHeightCorrectorAndLogger : SimpleTerrainLevelProvider
    {
        private readonly string _pathPanoramaOut;


        public PanoramaHeightCorrectorAndLogger(string pathTerrinHeightsTxt, string pathPanoramaOut)
            :base(pathTerrinHeightsTxt)
        {
            _pathPanoramaOut = pathPanoramaOut;
        }

        public void CorrectAndLogHeights(PanoramaMetaData meta)
        {
            using (FileStream fs = new FileStream(_pathPanoramaOut, FileMode.Create))
            {
                StreamWriter sw = new StreamWriter(fs);

                foreach (PictureMeta pM in meta._Pictures)
                {
                    float newHeight = this.GetTerrainLevelFromClosestInRaster(pM.PositionX, pM.PositionY, 5.0, true, 10000.0);
                    // Taken before Z is overwritten, so it is terrain minus old Z without the
                    // camera height; terrain 100 and old Z 101.5 give -1.5.
                    double diff = newHeight - pM.PositionZ;
                    pM.PositionZ = newHeight + meta.CameraHeightAboveGround;

                    string dateString = pM.Date.ToString(@"yyyy-MM-dd-HH-mm-ss-fffffff");
                    // Invariant culture keeps the decimal separator a period.
                    sw.WriteLine(pM.Index + "\t" + pM.FileName + "\t" + diff.ToString(CultureInfo.InvariantCulture) + "\t" + dateString);
                }

                // The writer is never disposed, so without this flush the buffered lines would be
                // lost.
                sw.Flush();
            }

        }

        protected override void FillList()
        {
            using (FileStream fs = new FileStream(_strPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                StreamReader sr = new StreamReader(fs);
                Decimal[] arrReturn = null;
                int iLineNumber = 0;
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    iLineNumber++;
                    if (string.IsNullOrEmpty(line))
                        continue;

                    CoreTools.GetDecimals(line, ref arrReturn);
                    // Lines that do not hold exactly three numbers are skipped.
                    if (arrReturn.Length != 3)
                        continue;

                    _list.Add(new Pair<Pair<double>, float>(new Pair<double>((double)arrReturn[0], (double)arrReturn[1]), (float)arrReturn[2]));
                }
            }
        }
    }
}
