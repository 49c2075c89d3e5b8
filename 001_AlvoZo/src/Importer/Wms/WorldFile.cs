/*
 * Reads, builds and writes the six-coefficient affine transform that places a raster image in map
 * coordinates, and derives the image's bounding box from it. GetWorldFile finds the companion file
 * beside a texture by trying several naming schemes, and GetWorldFile_helper parses the one it
 * finds through the Stream constructor. Each coefficient is kept as a double in transform, and A,
 * D, E and F also keep a decimal copy that the property setters keep in step. A static field
 * remembers which naming scheme last succeeded, so later lookups try it first. GetBoundingBox
 * turns the pixel-centre origin and resolution into edge coordinates, and the WKT methods format
 * that box as text.
 */
using Shared.Classes;
using Shared.Core;
using Shared.Geo.Common;
using Shared.Geo.Interfaces;
using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace AlvoZo.Importer.Wms
{
    public class WorldFile
    {
        /// <summary>
        /// Shared by every lookup in the process. It holds the scheme that last found a file and is
        /// reset to UNKNOWN (the enum's zero value, which is also its starting value) after a full
        /// search finds nothing.
        /// </summary>
        private static WorldFile.WorldFileExtension m_LastWFExtUsage;
        private string m_Path;
        /// <summary>
        /// Decimal copies of transform[0] and transform[3]. Writing a or d directly does not touch
        /// transform, so any code that does so must also set the array entry or go through the A or
        /// D setter.
        /// </summary>
        protected decimal a;
        protected decimal d;
        /// <summary>
        /// Backing fields for E and F. Their setters also write transform[4] and transform[5].
        /// </summary>
        protected decimal e;
        protected decimal f;
        /// <summary>
        /// Order is A, B, C, D, E, F in slots 0 to 5. The array reference is readonly but its
        /// elements are not, so writing a slot directly leaves the matching decimal field stale.
        /// </summary>
        public readonly double[] transform;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetWorldExtensionFromTexture(string pathTexture)
        {
            char[] charArray = System.IO.Path.GetExtension(pathTexture).ToLower().ToCharArray();
            char[] chArray = new char[] { '.', charArray[1], charArray[charArray.Length - 1], 'w' };
            return new string(chArray);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static WorldFile GetWorldFile(string texturePath)
        {
            WorldFile worldFile;
            // Tries the remembered scheme first, because sibling textures usually share one naming
            // style. If that scheme misses, the full search runs, which probes the remembered
            // scheme once more before the others.
            switch (WorldFile.m_LastWFExtUsage)
            {
                case WorldFile.WorldFileExtension.UNKNOWN:
                    {
                        worldFile = WorldFile.TryGetWorldFile(texturePath);
                        break;
                    }
                case WorldFile.WorldFileExtension.FIRST_LAST_W:
                    {
                        worldFile = WorldFile.TryGetWorldFile(texturePath, WorldFile.WorldFileExtension.FIRST_LAST_W);
                        if (worldFile == null)
                        {
                            worldFile = WorldFile.TryGetWorldFile(texturePath);
                        }
                        break;
                    }
                case WorldFile.WorldFileExtension.REPLACE_LAST:
                    {
                        worldFile = WorldFile.TryGetWorldFile(texturePath, WorldFile.WorldFileExtension.REPLACE_LAST);
                        if (worldFile == null)
                        {
                            worldFile = WorldFile.TryGetWorldFile(texturePath);
                        }
                        break;
                    }
                case WorldFile.WorldFileExtension.APPEND_END:
                    {
                        worldFile = WorldFile.TryGetWorldFile(texturePath, WorldFile.WorldFileExtension.APPEND_END);
                        if (worldFile == null)
                        {
                            worldFile = WorldFile.TryGetWorldFile(texturePath);
                        }
                        break;
                    }
                case WorldFile.WorldFileExtension.WLD:
                    {
                        worldFile = WorldFile.TryGetWorldFile(texturePath, WorldFile.WorldFileExtension.WLD);
                        if (worldFile == null)
                        {
                            worldFile = WorldFile.TryGetWorldFile(texturePath);
                        }
                        break;
                    }
                default:
                    {
                        throw new Exception();
                    }
            }
            return worldFile;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static WorldFile TryGetWorldFile(string texturePath)
        {
            WorldFile worldFile = null;
            // The probe order sets which file wins when several candidate files exist. The first
            // one that exists is parsed, and that probe also updates the remembered scheme.
            worldFile = WorldFile.TryGetWorldFile(texturePath, WorldFile.WorldFileExtension.FIRST_LAST_W);
            if (worldFile != null)
            {
                return worldFile;
            }
            worldFile = WorldFile.TryGetWorldFile(texturePath, WorldFile.WorldFileExtension.REPLACE_LAST);
            if (worldFile != null)
            {
                return worldFile;
            }
            worldFile = WorldFile.TryGetWorldFile(texturePath, WorldFile.WorldFileExtension.APPEND_END);
            if (worldFile != null)
            {
                return worldFile;
            }
            worldFile = WorldFile.TryGetWorldFile(texturePath, WorldFile.WorldFileExtension.WLD);
            if (worldFile != null)
            {
                return worldFile;
            }
            // Clearing the cache means the next call starts with a full search rather than
            // favouring a scheme that just failed.
            WorldFile.m_LastWFExtUsage = WorldFile.WorldFileExtension.UNKNOWN;
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static WorldFile TryGetWorldFile(string texturePath, WorldFile.WorldFileExtension extType)
        {
            // If the separator is missing, iSeparator is -1. strBase is then empty and strFirstChar
            // is the first character of the path.
            int iSeparator = texturePath.LastIndexOf(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(148724));
            // strBase keeps everything up to and including the last separator. If the path ends
            // with that separator, the one-character Substring on the next line throws
            // ArgumentOutOfRangeException.
            string strBase = texturePath.Substring(0, iSeparator + 1);
            string strFirstChar = texturePath.Substring(iSeparator + 1, 1);
            string strLastChar = texturePath.Substring(texturePath.Length - 1, 1);
            switch (extType)
            {
                case WorldFile.WorldFileExtension.FIRST_LAST_W:
                    {
                        // Builds the candidate from the directory part, the file name's first
                        // character, the path's last character and a fixed suffix.
                        string strPath = string.Concat(strBase, strFirstChar, strLastChar, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(619544));
                        if (File.Exists(strPath))
                        {
                            WorldFile worldFile = WorldFile.GetWorldFile_helper(strPath);
                            WorldFile.m_LastWFExtUsage = WorldFile.WorldFileExtension.FIRST_LAST_W;
                            return worldFile;
                        }
                        return null;
                    }
                case WorldFile.WorldFileExtension.REPLACE_LAST:
                    {
                        // When the path already ends with the suffix, this scheme is skipped, so
                        // the texture itself is never opened as its own world file.
                        if (!texturePath.EndsWith(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(619544)))
                        {
                            // Drops only the final character of the path and appends the suffix in
                            // its place.
                            string strPath = string.Concat(texturePath.Substring(0, texturePath.Length - 1), e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(619544));
                            if (File.Exists(strPath))
                            {
                                WorldFile worldFile = WorldFile.GetWorldFile_helper(strPath);
                                WorldFile.m_LastWFExtUsage = WorldFile.WorldFileExtension.REPLACE_LAST;
                                return worldFile;
                            }
                            return null;
                        }
                        return null;
                    }
                case WorldFile.WorldFileExtension.APPEND_END:
                    {
                        // Appends the suffix to the full texture path, keeping the texture's own
                        // extension.
                        string strPath = string.Concat(texturePath, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(619544));
                        if (File.Exists(strPath))
                        {
                            WorldFile worldFile = WorldFile.GetWorldFile_helper(strPath);
                            WorldFile.m_LastWFExtUsage = WorldFile.WorldFileExtension.APPEND_END;
                            return worldFile;
                        }
                        return null;
                    }
                case WorldFile.WorldFileExtension.WLD:
                    {
                        // Uses a fixed file name in the texture's directory, so every texture in
                        // that directory shares the same candidate.
                        string strPath = string.Concat(strBase, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(619550));
                        if (File.Exists(strPath))
                        {
                            WorldFile worldFile = WorldFile.GetWorldFile_helper(strPath);
                            WorldFile.m_LastWFExtUsage = WorldFile.WorldFileExtension.WLD;
                            return worldFile;
                        }
                        return null;
                    }
                default:
                    {
                        // Only reachable if a new enum member is added without a matching case
                        // here.
                        throw new ArgumentOutOfRangeException("extType");
                    }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static WorldFile GetWorldFile_helper(string texturePath)
        {
            WorldFile worldFile;
            // FileShare.Read lets other readers keep the file open while it is parsed. The stream
            // is closed as soon as the constructor returns, and any parse failure arrives as a
            // WorldFileException.
            using (FileStream fileStream = new FileStream(texturePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                worldFile = new WorldFile(fileStream);
                // Records the world file's own path, not the texture's, despite the parameter
                // name.
                worldFile.Path = texturePath;
            }
            return worldFile;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WorldFile()
        {
            // Leaves every coefficient at zero, so the result has no scale until SetResolution and
            // E and F are set.
            this.transform = new double[6];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WorldFile(int imagePixelWidth, int imageImageHeight, IGeoBox boundingbox)
        {
            this.transform = new double[6];
            // Example: a box with X from 0 to 100 and Y from 0 to 50 on a 200×100 image gives a =
            // 0.5 and d = -0.5. Then E = 0.25 and F = 49.75, the centre of the upper-left pixel. A
            // zero width or height throws DivideByZeroException.
            this.a = (boundingbox.UpperRight.X - boundingbox.LowerLeft.X) / (decimal)imagePixelWidth;
            this.transform[0] = (double)this.a;
            // B and C stay zero, so the transform has no rotation or shear.
            this.B = 0;
            this.C = 0;
            // Negated so that Y decreases as the row number grows, which makes F, and not
            // LowerLeft.Y, the starting row.
            this.d = -(boundingbox.UpperRight.Y - boundingbox.LowerLeft.Y) / (decimal)imageImageHeight;
            this.transform[3] = (double)this.d;
            this.E = boundingbox.LowerLeft.X + this.a / new decimal(2);
            this.F = boundingbox.UpperRight.Y + this.d / new decimal(2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WorldFile(decimal a, double b, double c, decimal d, decimal e, decimal f)
        {
            this.transform = new double[6];
            try
            {
                // Sets each decimal field and then its double mirror, so both stores agree. Any
                // failure, such as a double that is out of decimal range, is rethrown as
                // WorldFileException.
                this.a = a;
                this.A = (double)a;
                this.B = b;
                this.C = c;
                this.d = d;
                this.D = (double)d;
                this.e = e;
                this.E = E;
                this.f = f;
                this.F = f;
            }
            catch (Exception exception)
            {
                throw new WorldFileException(exception.Message, exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WorldFile(Stream worldFile)
        {
            this.transform = new double[6];
            try
            {
                // Expects one coefficient per line in the order A, B, C, D, E, F. A stream with
                // fewer than six lines makes ReadLine return null, and the Replace call then
                // throws, which is wrapped below. The reader is not disposed, so the caller keeps
                // ownership of the stream.
                StreamReader streamReader = new StreamReader(worldFile);
                // Changing commas to dots lets a value such as "0,5" parse as 0.5 under the
                // invariant culture.
                string strLine = streamReader.ReadLine().Replace(',', '.');
                // A and D are parsed only as decimals here, so they must be plain decimal notation
                // for the parse to succeed.
                this.a = Convert.ToDecimal(strLine, CultureInfo.InvariantCulture);
                this.A = Convert.ToDouble(strLine, CultureInfo.InvariantCulture);
                strLine = streamReader.ReadLine().Replace(',', '.');
                this.B = Convert.ToDouble(strLine, CultureInfo.InvariantCulture);
                strLine = streamReader.ReadLine().Replace(',', '.');
                this.C = Convert.ToDouble(strLine, CultureInfo.InvariantCulture);
                strLine = streamReader.ReadLine().Replace(',', '.');
                this.d = Convert.ToDecimal(strLine, CultureInfo.InvariantCulture);
                this.D = Convert.ToDouble(strLine, CultureInfo.InvariantCulture);
                strLine = streamReader.ReadLine().Replace(',', '.');
                try
                {
                    // Convert.ToDecimal rejects exponent notation such as "4.5E+05". The fallback
                    // parses that as a double and casts it, so large origins in scientific form
                    // are still accepted.
                    this.E = Convert.ToDecimal(strLine, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    this.E = (decimal)Convert.ToDouble(strLine, CultureInfo.InvariantCulture);
                }
                strLine = streamReader.ReadLine().Replace(',', '.');
                try
                {
                    this.F = Convert.ToDecimal(strLine, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    this.F = (decimal)Convert.ToDouble(strLine, CultureInfo.InvariantCulture);
                }
            }
            catch (Exception exception)
            {
                throw new WorldFileException(exception.Message, exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WorldFile(string worldFileValues)
        {
            this.transform = new double[6];
            try
            {
                // Each match of the pattern is taken as one number, in the same A to F order as
                // the stream form. Any count other than six is rejected before anything is parsed.
                MatchCollection matchCollections = Regex.Matches(worldFileValues, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(619560), RegexOptions.Singleline);
                if (matchCollections.Count != 6)
                {
                    throw new ArgumentException(string.Concat(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(619644), worldFileValues));
                }
                else
                {
                    this.a = Convert.ToDecimal(matchCollections[0].ToString(), CultureInfo.InvariantCulture);
                    this.A = Convert.ToDouble(matchCollections[0].ToString(), CultureInfo.InvariantCulture);
                    this.B = Convert.ToDouble(matchCollections[1].ToString(), CultureInfo.InvariantCulture);
                    this.C = Convert.ToDouble(matchCollections[2].ToString(), CultureInfo.InvariantCulture);
                    this.d = Convert.ToDecimal(matchCollections[3].ToString(), CultureInfo.InvariantCulture);
                    this.D = Convert.ToDouble(matchCollections[3].ToString(), CultureInfo.InvariantCulture);
                    try
                    {
                        // Same decimal-first, double-fallback parse as the stream constructor,
                        // which accepts exponent notation only for E and F.
                        this.E = Convert.ToDecimal(matchCollections[4].ToString(), CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        this.E = (decimal)Convert.ToDouble(matchCollections[4].ToString(), CultureInfo.InvariantCulture);
                    }
                    try
                    {
                        this.F = Convert.ToDecimal(matchCollections[5].ToString(), CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        this.F = (decimal)Convert.ToDouble(matchCollections[5].ToString(), CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception exception)
            {
                throw new WorldFileException(exception.Message, exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WorldFile(string gmlReferencePoint, string gmlOrientation)
        {
            this.transform = new double[6];
            decimal[] numArray = null;
            try
            {
                // The reference point needs two or three numbers. Only the first two are used, as
                // the origin E and F, and a third is ignored.
                CoreTools.GetDecimals(gmlReferencePoint, ref numArray);
                if (numArray.Length != 3 && numArray.Length != 2)
                {
                    throw new ArgumentException(string.Concat(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(619734), gmlReferencePoint));
                }
                else
                {
                    this.E = numArray[0];
                    this.F = numArray[1];
                    // The four orientation values fill A, C, B, D in that order. The second value
                    // goes to C and the third to B, which differs from the six-value order. Only
                    // these four are read here; B and C are never given a decimal copy.
                    MatchCollection matchCollections = Regex.Matches(gmlOrientation, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(619560), RegexOptions.Singleline);
                    if (matchCollections.Count != 4)
                    {
                        throw new ArgumentException(string.Concat(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(619826), gmlOrientation));
                    }
                    else
                    {
                        this.a = Convert.ToDecimal(matchCollections[0].ToString(), CultureInfo.InvariantCulture);
                        this.A = Convert.ToDouble(matchCollections[0].ToString(), CultureInfo.InvariantCulture);
                        this.C = Convert.ToDouble(matchCollections[1].ToString(), CultureInfo.InvariantCulture);
                        this.B = Convert.ToDouble(matchCollections[2].ToString(), CultureInfo.InvariantCulture);
                        this.d = Convert.ToDecimal(matchCollections[3].ToString(), CultureInfo.InvariantCulture);
                        this.D = Convert.ToDouble(matchCollections[3].ToString(), CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception exception)
            {
                throw new WorldFileException(exception.Message, exception);
            }
        }

        public string Path
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_Path;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_Path = value;
            }
        }

        /// <summary>
        /// The getter reads the double slot, while the setter also casts the value into the decimal
        /// field a. A value outside decimal range throws at that cast.
        /// </summary>
        public double A
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.transform[0];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.a = (decimal)value;
                this.transform[0] = value;
            }
        }

        /// <summary>
        /// B and C exist only as doubles, so any decimal arithmetic that uses them must convert
        /// from transform.
        /// </summary>
        public double B
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.transform[1];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.transform[1] = value;
            }
        }

        public double C
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.transform[2];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.transform[2] = value;
            }
        }

        public double D
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.transform[3];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.d = (decimal)value;
                this.transform[3] = value;
            }
        }

        /// <summary>
        /// E and F keep the decimal as the primary value and mirror it into transform as a double,
        /// the reverse of A and D.
        /// </summary>
        public decimal E
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.e;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.e = value;
                this.transform[4] = (double)value;
            }
        }

        public decimal F
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.f;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.f = value;
                this.transform[5] = (double)value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Joins A, B, C, D, E and F with one shared separator. A, D, E and F use the same
            // format string under the invariant culture, while B and C use the default double
            // formatting.
            return this.a.ToString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(619926), CultureInfo.InvariantCulture) + e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34202) + this.B.ToString(CultureInfo.InvariantCulture) + e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34202) + this.C.ToString(CultureInfo.InvariantCulture) + e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34202) + this.d.ToString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(619926), CultureInfo.InvariantCulture) + e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34202) + this.E.ToString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(619926), CultureInfo.InvariantCulture) + e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34202) + this.F.ToString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(619926), CultureInfo.InvariantCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveWorldFile(string path)
        {
            FileStream s = null;
            try
            {
                s = new FileStream(path, FileMode.Create);
                StreamWriter streamWriter = new StreamWriter(s);
                // Writes the six values one per line in the order the Stream constructor reads
                // them. With the invariant culture this always uses a dot decimal mark, so a saved
                // file reloads to the same values. FileMode.Create replaces any existing file.
                streamWriter.WriteLine(this.a.ToString(CultureInfo.InvariantCulture));
                streamWriter.WriteLine(this.B.ToString(CultureInfo.InvariantCulture));
                streamWriter.WriteLine(this.C.ToString(CultureInfo.InvariantCulture));
                streamWriter.WriteLine(this.d.ToString(CultureInfo.InvariantCulture));
                streamWriter.WriteLine(this.e.ToString(CultureInfo.InvariantCulture));
                streamWriter.WriteLine(this.f.ToString(CultureInfo.InvariantCulture));
                // Closing the writer flushes the buffered text. Without it the file could be left
                // empty or cut short. The finally block disposes the stream if an exception
                // stopped it earlier.
                streamWriter.Close();
                s.Close();
            }
            finally
            {
                if (s != null)
                {
                    s.Dispose();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetResolution(out decimal geoResolutionX, out decimal geoResolutionY)
        {
            // Returns the decimal copies. For a north-up image built from a bounding box,
            // geoResolutionY is negative.
            geoResolutionX = this.a;
            geoResolutionY = this.d;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetResolution(decimal geoResolutionX, decimal geoResolutionY)
        {
            this.a = geoResolutionX;
            this.d = geoResolutionY;
            // The A and D setters cast the doubles back into a and d, so the stored decimals end
            // up as the double-converted values, and transform stays in step.
            this.A = (double)geoResolutionX;
            this.D = (double)geoResolutionY;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TransformGeoReference(GeoReference geoReference)
        {
            // Moves only the origin. Resolution and rotation are unchanged, so the whole image
            // shifts by the displacement.
            this.E = this.E + geoReference.m_DisplacementX;
            this.F = this.F + geoReference.m_DisplacementY;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetBoundingBox(int width, int height, out IVertex min, out IVertex max)
        {
            // Despite their names, lowerLeft holds the X start and lowerRight holds the Y start.
            decimal lowerLeft = this.E;
            decimal lowerRight = this.F;
            // E and F mark the centre of the upper-left pixel. This adds width·a plus height·C to
            // reach the far column edge in X. The rotation terms come from the double array,
            // because B and C have no decimal copy.
            decimal upperRight = this.E + (decimal)width * this.a + (decimal)height * (decimal)this.transform[2];
            // Far Y: F plus width·B plus height·d, the centre of the row one past the last.
            decimal upperLeft = this.F + (decimal)width * (decimal)this.transform[1] + (decimal)height * this.d;
            // Subtracting half a pixel turns pixel centres into outer edges. For a north-up image
            // (a > 0, d < 0) the X start moves left, the far X moves back to the right edge, and
            // with negative d the Y values move out to the bottom and top edges. Example: E =
            // 0.25, F = 49.75, a = 0.5, d = -0.5, and a 200×100 image give min (0, 0) and max
            // (100, 50), which matches the box the bounding-box constructor was built from.
            lowerLeft = lowerLeft - this.a / new decimal(2);
            upperRight = upperRight - this.a / new decimal(2);
            upperLeft = upperLeft - this.d / new decimal(2);
            lowerRight = lowerRight - this.d / new decimal(2);
            // min and max only hold the smaller and larger values when a is positive and d is
            // negative. Other signs swap the corners.
            min = new GeoVector3(lowerLeft, upperLeft, decimal.Zero);
            max = new GeoVector3(upperRight, lowerRight, decimal.Zero);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetBoundingBoxWKT(int width, int height)
        {
            IVertex min;
            IVertex max;
            this.GetBoundingBox(width, height, out min, out max);
            // Normalize removes trailing zeros, so 100.000 prints as 100.
            string strMinX = min.X.Normalize().ToString(CultureInfo.InvariantCulture);
            string strMinY = min.Y.Normalize().ToString(CultureInfo.InvariantCulture);
            string strMaxX = max.X.Normalize().ToString(CultureInfo.InvariantCulture);
            string strMaxY = max.Y.Normalize().ToString(CultureInfo.InvariantCulture);
            // Lists the corners (minX minY), (maxX minY), (maxX maxY), (minX maxY) and repeats the
            // first corner at the end to close the ring.
            return e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(619948) + strMinX + e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34202) + strMinY + e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(2086) + strMaxX + e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34202) + strMinY + e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(2086) + strMaxX + e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34202) + strMaxY + e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(2086) + strMinX + e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34202) + strMaxY + e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(2086) + strMinX + e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34202) + strMinY + e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(619970);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetBoundingBoxWKT(string path, int witdh, int height)
        {
            string boundingBoxWKT = null;
            try
            {
                // Any failure, such as a missing file, unreadable text or a bad size, is
                // swallowed, and the method then returns null. Callers must check for null and not
                // expect an exception.
                using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    boundingBoxWKT = (new WorldFile(fileStream)).GetBoundingBoxWKT(witdh, height);
                }
            }
            catch (Exception)
            {
            }
            return boundingBoxWKT;
        }

        /// <summary>
        /// Private, so callers cannot choose a scheme. The declared order does not set the probe
        /// order; the parameterless TryGetWorldFile does.
        /// </summary>
        private enum WorldFileExtension
        {
            UNKNOWN,
            FIRST_LAST_W,
            REPLACE_LAST,
            APPEND_END,
            WLD
        }
    }
}
