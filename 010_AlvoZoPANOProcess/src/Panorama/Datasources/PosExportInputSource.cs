/*
 * Reads a tab-separated position export and passes one PictureMeta per data line to a callback.
 * Read goes through the file line by line, and SkipLine drops empty lines and the preamble and
 * checks the header. Each kept line is paired with a fixed list of column names before the
 * filename, easting, northing, height, time and heading are parsed. All pictures share route 0,
 * get no flips or angle offsets, and report a true-XYZ sphere.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Shared.Core;
using Shared.Core.Common;

using Shared.Formats.Panorama;

namespace AlvoZo.PANOProcess.Panorama.Datasources {
    class PosExportInputSource : IPanoramaInputSource {
        public int GetRouteNumber(PictureMeta picLast, PictureMeta picCurrent) {
            return 0;
        }
        public bool FlipYaw {
            get { return false; }
        }
        public bool FlipPitch {
            get { return false; }
        }
        public bool FlipRoll {
            get { return false; }
        }
        public double YawOffset_degree {
            get { return 0; }
        }
        public double PitchOffset_degree { get { return 0; } }
        public double RollOffset_degree { get { return 0; } }
        public float GetCameraHeightAboveGround() {
            return 2.8f;
        }
        public PanoramaMetaData.SphereType GetSphereType() {
            return PanoramaMetaData.SphereType.SphereTrueXYZ;
        }

        /// <summary>
        /// iLine counts every line read, skipped ones included, while iPicture counts only emitted
        /// pictures, so picture numbers run 0, 1, 2 without gaps.
        /// </summary>
        public void Read(string path, Action<PictureMeta> pictureCallback) {
            char delimiter = '\t';
            string line;
            int iLine = 0;
            // These are the column names in file order. "Init_height (m)" appears at indexes 4 and
            // 7, and IndexOf returns the first, so PositionZ comes from column 4.
            List<string> columns = new List<string>() {
                "image_filename","Init_time (UTCs)","Init_easting (m)", "Init_northing (m)", "Init_height (m)","Init_Lat (Deg)","Init_Long (Deg)","Init_height (m)","Lat (Deg)","Long (Deg)","Height (m)","Heading (Deg)","Roll (Deg)","Pitch (Deg)","delta_Lat (Deg)","delta_Long (Deg)","delta_Height (m)"
            };
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read)) {

                StreamReader tr = new StreamReader(fs);

                int iPicture = 0;
                while (!tr.EndOfStream) {
                    line = tr.ReadLine();
                    if (SkipLine(iLine++, line))
                        continue;
                    string[] valuesAll = line.Split(delimiter);

                    List<Pair<string>> values = new List<Pair<string>>();
                    if (valuesAll.Length == columns.Count) {
                        int iValue = 0;
                        foreach (string w in columns) {
                            values.Add(new Pair<string>(w, valuesAll[iValue++]));
                        }
                    }

                    PictureMeta pic = new PictureMeta(iPicture++);

                    pic.FileName = values[columns.IndexOf("image_filename")].V2;

                    // Commas become dots before invariant parsing, so "1234,56" and "1234.56" both
                    // give 1234.56.
                    pic.PositionX = double.Parse(values[columns.IndexOf("Init_easting (m)")].V2.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                    pic.PositionY = double.Parse(values[columns.IndexOf("Init_northing (m)")].V2.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                    pic.PositionZ = double.Parse(values[columns.IndexOf("Init_height (m)")].V2.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);

                    pic.Date = CoreTools.DateTimeFromGPSTime(double.Parse(values[columns.IndexOf("Init_time (UTCs)")].V2.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture), true);

                    // Heading is the only attitude value read. It is converted from degrees to
                    // radians, so 90 becomes about 1.5708, and the roll and pitch columns are
                    // ignored.
                    pic.Yaw = float.Parse(values[columns.IndexOf("Heading (Deg)")].V2.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                    pic.Yaw = SlimMath.MathHelper.DegreesToRadians(pic.Yaw);

                    pictureCallback(pic);
                }
            }
        }
        /// <summary>
        /// The empty-line check comes first, so an empty line at index 20 is skipped without the
        /// header test. Indexes 0 to 19 are skipped, index 20 must start with "image_filename" or
        /// an exception is thrown, and later lines are data.
        /// </summary>
        private bool SkipLine(int i, string line) {
            if (String.IsNullOrEmpty(line))
                return true;
            if (i < 20)
                return true;
            if (i == 20) {
                if (!line.StartsWith("image_filename"))
                    throw new Exception("sOpenCreator:PosExportInputsource - header not found");
                return true;
            }
            return false;
        }
    }
}
