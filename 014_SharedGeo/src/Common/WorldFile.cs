using System;
using DotSpatial.Projections;
using System.Drawing;
using System.Globalization;
using System.IO;
using Shared.Core;
using Shared.Geo;
using Shared.Geo.Interfaces;
using Shared.Geo.Image;
using Shared.Geo.Projections;

namespace Shared.Geo.Common
{
    public partial class WorldFile
    {
        enum WorldFileExtension
        {
            UNKNOWN, 
            FIRST_LAST_W,
            REPLACE_LAST,
            APPEND_END,
            WLD,
        }
        /// <summary>
        /// Static, so it is shared by every lookup in the process. Each successful probe writes it,
        /// and it starts as UNKNOWN because that is the enum's first member and so its default
        /// value.
        /// </summary>
        private static WorldFileExtension m_LastWFExtUsage;


        /// <summary>
        /// Builds a three-letter world-file extension from the image's extension: the first letter,
        /// the last letter and 'w'. For example, "photo.JPEG" gives ".jpeg", then ".jgw". The
        /// extension needs at least one character after the dot, because cc[1] is read; for ".j"
        /// the result is ".jjw".
        /// </summary>
        public static string GetWorldExtensionFromTexture(string pathTexture)
        {
            char[] cc = System.IO.Path.GetExtension(pathTexture).ToLower().ToCharArray();
            return new string(new char[] { '.', cc[1], cc[cc.Length - 1], 'w' });
        }

        /// <summary>
        /// Tries to find the World File corresponding to the paramater texturePath.
        /// If none is found, return null. 
        /// </summary>
        public static WorldFile GetWorldFile(string texturePath)
        {
            // The kind of name that matched last time is probed first. If it misses, the full
            // fixed-order probe runs, which repeats that probe once. The full probe resets the
            // remembered kind to UNKNOWN when nothing is found.
            switch (m_LastWFExtUsage)
            {
                case WorldFileExtension.FIRST_LAST_W:
                    {
                        WorldFile wf = TryGetWorldFile(texturePath, WorldFileExtension.FIRST_LAST_W);
                        if (wf != null)
                            return wf;
                        return TryGetWorldFile(texturePath);
                    }
                case WorldFileExtension.REPLACE_LAST:
                    {
                        WorldFile wf = TryGetWorldFile(texturePath, WorldFileExtension.REPLACE_LAST);
                        if (wf != null)
                            return wf;
                        return TryGetWorldFile(texturePath);
                    }
                case WorldFileExtension.APPEND_END:
                    {
                        WorldFile wf = TryGetWorldFile(texturePath, WorldFileExtension.APPEND_END);
                        if (wf != null)
                            return wf;
                        return TryGetWorldFile(texturePath);
                    }
                case WorldFileExtension.WLD:
                    {
                        WorldFile wf = TryGetWorldFile(texturePath, WorldFileExtension.WLD);
                        if (wf != null)
                            return wf;
                        return TryGetWorldFile(texturePath);
                    }
                case WorldFileExtension.UNKNOWN:
                    {
                        return TryGetWorldFile(texturePath);
                    }
                default:
                    {
                        // This is reached only when the static field holds a value outside the
                        // five named members.
                        throw new Exception();
                    }
            }
        }
        private static WorldFile TryGetWorldFile(string texturePath)
        {
            WorldFile wf = null;

            // Fixed probe order: first-and-last letter plus 'w', then the last letter replaced by
            // 'w', then 'w' appended, then the image name with ".wld". The first file that exists
            // wins.
            wf = TryGetWorldFile(texturePath, WorldFileExtension.FIRST_LAST_W);
            if (wf != null)
                return wf;
            wf = TryGetWorldFile(texturePath, WorldFileExtension.REPLACE_LAST);
            if (wf != null)
                return wf;
            wf = TryGetWorldFile(texturePath, WorldFileExtension.APPEND_END);
            if (wf != null)
                return wf;
            wf = TryGetWorldFile(texturePath, WorldFileExtension.WLD);
            if (wf != null)
                return wf;
            m_LastWFExtUsage = WorldFileExtension.UNKNOWN;
            return null;
        }
        private static WorldFile TryGetWorldFile(string texturePath, WorldFileExtension extType)
        {
            // With no separator in the path, LastIndexOf returns -1, so the directory part is
            // empty and the first character is taken from index 0. If the path ends with the
            // separator, the one-character Substring throws.
            int lastSeparetorIdx = texturePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            string pathDir = texturePath.Substring(0, lastSeparetorIdx + 1);
            string fileNameFirstChar = texturePath.Substring(lastSeparetorIdx + 1, 1);
            // The FIRST_LAST_W candidate takes its letters from the image extension, so for
            // "map.png" it is "map.pgw".
            string fileNameLastChar = texturePath.Substring(texturePath.Length - 1, 1);

            switch (extType)
            {
                case WorldFileExtension.FIRST_LAST_W:
                    {
                        // This is skipped when the image has no extension or only a dot, because
                        // GetWorldExtensionFromTexture indexes the second character.
                        if (System.IO.Path.GetExtension(texturePath).Length > 1)
                        {
                            string path = System.IO.Path.ChangeExtension(texturePath, GetWorldExtensionFromTexture(texturePath));
                            if (File.Exists(path))
                            {
                                WorldFile wf = GetWorldFile_helper(path);
                                // Records the matching kind so that the next GetWorldFile call
                                // probes this naming first.
                                m_LastWFExtUsage = WorldFileExtension.FIRST_LAST_W;
                                return wf;
                            }
                        }
                        break;
                    }
                case WorldFileExtension.REPLACE_LAST:
                    {
                        // For "map.png" the candidate is "map.pnw". The test is case-sensitive. A
                        // path already ending in "w" is skipped because replacing the last
                        // character would only give the image path again.
                        if (!texturePath.EndsWith("w"))
                        {
                            string path = texturePath.Substring(0, texturePath.Length - 1) + "w";
                            if (File.Exists(path))
                            {
                                WorldFile wf = GetWorldFile_helper(path);
                                m_LastWFExtUsage = WorldFileExtension.REPLACE_LAST;
                                return wf;
                            }
                        }
                        break;
                    }
                case WorldFileExtension.APPEND_END:
                    {
                        // For "map.png" the candidate is "map.pngw".
                        string path = texturePath + "w";
                        if (File.Exists(path))
                        {
                            WorldFile wf = GetWorldFile_helper(path);
                            m_LastWFExtUsage = WorldFileExtension.APPEND_END;
                            return wf;
                        }
                        break;
                    }
                case WorldFileExtension.WLD:
                    {
                        // The image's base name with the extension ".wld", so for "map.png" it is
                        // "map.wld".
                        string path = System.IO.Path.ChangeExtension(texturePath, ".wld");
                        if (File.Exists(path))
                        {
                            WorldFile wf = GetWorldFile_helper(path);
                            m_LastWFExtUsage = WorldFileExtension.WLD;
                            return wf;
                        }
                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("extType");
                    }
            }

            // Returns null when the candidate file does not exist or the probe was skipped. The
            // remembered kind is not changed in that case.
            return null;
        }
        /// <summary>
        /// The parameter is the path of the world file itself, not of the image. The file is opened
        /// read-only with FileShare.Read, and parsing is left to the stream constructor. Path is
        /// set after construction, so it names the world file that was read.
        /// </summary>
        private static WorldFile GetWorldFile_helper(string texturePath)
        {

            WorldFile worldFile = null;
            using (FileStream fs = new FileStream(texturePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {

                worldFile = new WorldFile(fs);
                worldFile.Path = texturePath;
            }
            return worldFile;
        }

        public WorldFile()
        {
            // transform must exist before any property setter runs, because every setter writes
            // into it.
            transform = new double[6];
        }

        public WorldFile(double a, double b, double c, double d, double e, double f)
        {
            transform = new double[6];
            // Convert.ToDecimal throws OverflowException for NaN, infinity or values beyond the
            // decimal range. That exception is rethrown as a WorldFileException with the original
            // as its inner exception.
            try
            {
                this.a = System.Convert.ToDecimal(a);
                this.A = a;
                this.B = b;
                this.C = c;
                this.d = System.Convert.ToDecimal(d);
                this.D = d;
                this.E = System.Convert.ToDecimal(e);
                this.F = System.Convert.ToDecimal(f);
            }
            catch (Exception ex)
            {
                throw new WorldFileException(ex.Message, ex);
            }
        }
        public WorldFile(decimal a, double b, double c, decimal d, decimal e, decimal f)
        {
            // The decimal arguments are stored exactly. The A and D setters then overwrite a and d
            // with the double cast converted back to decimal, so those two keep only double
            // precision.
            transform = new double[6];
            try
            {
                this.a = a;
                this.A = (double)a;
                this.B = b;
                this.C = c;
                this.d = d;
                this.D = (double)d;
                this.E = e;
                this.F = f;
            }
            catch (Exception ex)
            {
                throw new WorldFileException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Backing field for Path. In the shown code only GetWorldFile_helper sets it, so it is
        /// null for objects built directly.
        /// </summary>
        string dp;
        public string Path { get { return dp; } set { dp = value; } }

        /// <summary>
        /// A and D keep the decimal fields a and d in step with transform. B and C exist only as
        /// doubles. E and F are held as decimals with a double copy in transform.
        /// </summary>
        public double A { get { return transform[0]; } set { a = (decimal)value; transform[0] = value; } }
        public double B { get { return transform[1]; } set { transform[1] = value; } }
        public double C { get { return transform[2]; } set { transform[2] = value; } }
        public double D { get { return transform[3]; } set { d = (decimal)value; transform[3] = value; } }

        public decimal E { get { return e; } set { e = value; transform[4] = (double)value; } }
        public decimal F { get { return f; } set { f = value; transform[5] = (double)value; } }

        protected decimal a;
        protected decimal d;

        protected decimal e;
        protected decimal f;

        /// <summary>
        /// The reference is readonly but the elements are writable. They hold A, B, C, D, E, F in
        /// that order. Writing an element directly leaves a, d, e and f unchanged, so methods that
        /// read the decimals would not see the change.
        /// </summary>
        public readonly double[] transform;


        public override string ToString()
        {
            // The four decimal terms are rounded to four places, while B and C use the default
            // double format. The invariant culture keeps '.' as the decimal point, so commas only
            // separate the fields.
            return a.ToString("F4", CultureInfo.InvariantCulture) + "," +
                   B.ToString(CultureInfo.InvariantCulture) + "," +
                   C.ToString(CultureInfo.InvariantCulture) + "," +
                   d.ToString("F4", CultureInfo.InvariantCulture) + "," +
                   E.ToString("F4", CultureInfo.InvariantCulture) + "," +
                   F.ToString("F4", CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Writes the label, then one console line per matrix row with the entries separated by
        /// spaces. Each entry comes from Eval(i, j) over the rows and columns reported by Size.
        /// </summary>
        static void PrintExpr(string s, Shared.Core.MatrixMath.usingDouble.Expr e)
        {
            System.Console.WriteLine(s);
            Shared.Core.MatrixMath.usingDouble.OpSize size = e.Size;
            for (int i = 0; i < size.rows; ++i)
            {
                for (int j = 0; j < size.cols; ++j)
                {
                    System.Console.Write("{0} ", e.Eval(i, j));
                }
                System.Console.WriteLine("");
            }
        }
        /// <summary>
        /// Saves the world file.
        /// </summary>
        /// <param name="path">The path.</param>
        public void SaveWorldFile(string path)
        {
            // FileMode.Create overwrites an existing file. The six values go one per line in the
            // order a, B, C, d, e, f. The decimals keep full precision and B and C are written as
            // doubles.
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                StreamWriter sw = new StreamWriter(fs);
                sw.WriteLine(a.ToString(CultureInfo.InvariantCulture));
                sw.WriteLine(B.ToString(CultureInfo.InvariantCulture));
                sw.WriteLine(C.ToString(CultureInfo.InvariantCulture));
                sw.WriteLine(d.ToString(CultureInfo.InvariantCulture));
                sw.WriteLine(e.ToString(CultureInfo.InvariantCulture));
                sw.WriteLine(f.ToString(CultureInfo.InvariantCulture));
                // The writer is not in a using block, so this Close is what flushes buffered text
                // into the file before the stream closes.
                sw.Close();
                fs.Close();
            }
        }
        /// <summary>
        /// Gets the resolution.
        /// </summary>
        /// <param name="geoResolutionX">The geo resolution X.</param>
        /// <param name="geoResolutionY">The geo resolution Y.</param>
        public void GetResolution(out decimal geoResolutionX, out decimal geoResolutionY)
        {
            // Returns the decimal fields rather than the double properties.
            geoResolutionX = a;
            geoResolutionY = d;

        }
        /// <summary>
        /// Sets the resolution.
        /// </summary>
        /// <param name="geoResolutionX">The geo resolution X.</param>
        /// <param name="geoResolutionY">The geo resolution Y.</param>
        public void SetResolution(decimal geoResolutionX, decimal geoResolutionY)
        {
            this.a = geoResolutionX;
            this.d = geoResolutionY;
            // The A and D setters write a and d again from the doubles, so the stored resolutions
            // end up as the double round-trip of the inputs.
            this.A = Convert.ToDouble(geoResolutionX);
            this.D = Convert.ToDouble(geoResolutionY);
        }
        /// <summary>
        /// Transforms the geo reference.
        /// </summary>
        /// <param name="geoReference">The geo reference.</param>
        public void TransformGeoReference(GeoReference geoReference)
        {
            // Only the origin moves. Going through the E and F setters keeps transform[4] and
            // transform[5] in step, and pixel size and rotation are untouched.
            E += geoReference.m_DisplacementX;
            F += geoReference.m_DisplacementY;
        }
        /// <summary>
        /// Gets the bounding box.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public void GetBoundingBox(int width, int height, out IVertex min, out IVertex max)
        {
            // For example, take e=1000, f=2000, a=0.5, d=-0.5, B=C=0, width=100 and height=200.
            // Then maxX is 1000+100*0.5=1050 and minY is 2000+200*(-0.5)=1900.
            decimal minX = this.e;
            decimal maxY = this.f;
            decimal maxX = e +
                          Convert.ToDecimal(width) * a +
                          Convert.ToDecimal(height) * Convert.ToDecimal(transform[1]);
            decimal minY = f +
                          Convert.ToDecimal(width) * Convert.ToDecimal(transform[2]) +
                          Convert.ToDecimal(height) * d;
            // Half a pixel is subtracted on each axis. In the example this gives minX 999.75, maxX
            // 1049.75, minY 1900.25 and maxY 2000.25, because subtracting -0.25 raises Y. The min
            // and max labels fit only when a is positive and d is negative.
            minX -= a / 2m;
            maxX -= a / 2m;
            minY -= d / 2m;
            maxY -= d / 2m;

            min = new GeoVector3(minX, minY, decimal.Zero);
            max = new GeoVector3(maxX, maxY, decimal.Zero);
        }
        /// <summary>
        /// Gets the bounding box.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <returns></returns>
        public string GetBoundingBoxWKT(int width, int height)
        {
            IVertex min, max;
            GetBoundingBox(width, height, out min, out max);
            decimal minX =  min.X;
            decimal minY =  min.Y;
            decimal maxX = max.X;
            decimal maxY = max.Y;
            string minXn = minX.Normalize().ToString(CultureInfo.InvariantCulture);
            string minYn = minY.Normalize().ToString(CultureInfo.InvariantCulture);
            string maxXn = maxX.Normalize().ToString(CultureInfo.InvariantCulture);
            string maxYn = maxY.Normalize().ToString(CultureInfo.InvariantCulture);

            // The ring lists five points, min-min, max-min, max-max, min-max, and back to min-min,
            // so it is closed. X and Y are separated by a space and points by commas. Invariant
            // culture keeps '.' as the decimal point.
            string wkt = "POLYGON ((" +
                         minXn + " " + minYn + "," +
                         maxXn + " " + minYn + "," +
                         maxXn + " " + maxYn + "," +
                         minXn + " " + maxYn + "," +
                         minXn + " " + minYn + "))";
            return wkt;
        }
        /// <summary>
        /// Gets the bounding box WKT.
        /// </summary>
        /// <param name="witdh">The witdh.</param>
        /// <param name="height">The height.</param>
        /// <returns></returns>
        public static string GetBoundingBoxWKT(string path, int witdh, int height)
        {
            string shpContent = null;
            try
            {
                // The path must name the world file itself, not the image.
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {


                    WorldFile wf = new WorldFile(fs);


                    shpContent = wf.GetBoundingBoxWKT(witdh, height);

                }
            }
            catch (Exception)
            {

            }

            return shpContent;
        }

    }
}
