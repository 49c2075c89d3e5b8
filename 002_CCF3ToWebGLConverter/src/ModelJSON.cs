/*
 * Collects a 3D model's viewer settings and writes them as a JSON description file next to the
 * model data. A ModelJSON is first filled from a template or earlier file by the path constructor,
 * which overwrites only the keys present in that file. Save then writes the object by hand, one
 * member at a time: it renames some keys, derives a UTM offset and a look-at point, copies the
 * icon files into an Icons folder, and splices in the caller's materials text and the layer list
 * produced by LayerList.GetJSON. Clone gives an independent copy whose Min and Max arrays can be
 * changed without affecting the original.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Shared.Geo.Common;
using SlimMath;

namespace CCF3ToWebGLConverter
{
    /// <summary>
    /// The public fields hold the settings that Save writes, but Save picks the key names and
    /// layout itself, so a field's name and its key in the output can differ.
    /// </summary>
    public class ModelJSON
    {
        /// <summary>
        /// Layer tree for the viewer, serialized by Json.NET and inserted into the model file as
        /// members rather than as a whole object.
        /// </summary>
        public class LayerList
        {
            public List<LayerEntry> Layer { get; set; }


            public LayerList()
            {
                Layer = new List<LayerEntry>();
            }



            public LayerList(string strPath)
                : this()
            {
                LayerList layerList = JsonConvert.DeserializeObject<LayerList>(File.ReadAllText(strPath));

                System.Diagnostics.Debugger.Break();
            }

            public string GetJSON()
            {

                // Null members, such as an Entries list never set or an unset nullable flag, are
                // left out of the output instead of being written as null.
                JsonSerializerSettings sett = new JsonSerializerSettings();
                sett.NullValueHandling = NullValueHandling.Ignore;
                string strjson = JsonConvert.SerializeObject(
                    this, Formatting.Indented, sett);
                // Stripping the outer braces leaves a fragment such as "Layer": [ ... ] that
                // ModelJSON.Save can append after a comma inside its own object.
                strjson = strjson.TrimStart(new char[] { '{' });
                strjson = strjson.TrimEnd(new char[] { '}' });
                return strjson;

            }

            /// <summary>
            /// The file gets the brace-less fragment from GetJSON, not a complete JSON object.
            /// </summary>
            public void Save(string strPath)
            {
                if (!Directory.Exists(Path.GetDirectoryName(strPath)))
                    Directory.CreateDirectory(Path.GetDirectoryName(strPath));

                if (File.Exists(strPath))
                    File.Delete(strPath);

                File.WriteAllText(strPath, GetJSON());
            }


            public class LayerEntry
            {
                public enum LayerType
                {
                    Radio,
                    TerrainTexture,
                    TerrainTextureHidden,
                    Check,
                    Hidden,
                    MainGroup,
                    MainGroupHidden
                }

                /// <summary>
                /// Order fixes the sequence of properties in the output: Name, then Type, then
                /// Entries.
                /// </summary>
                [JsonProperty(Order = 1)]
                public string Name { get; set; }


                /// <summary>
                /// The enum is written by name, such as "Radio", instead of its number.
                /// </summary>
                [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
                [JsonProperty(Order = 2)]
                public LayerType Type { get; set; }

                [JsonProperty(Order = 3)]
                public List<Entry> Entries;

                public LayerEntry()
                {

                }

                public class Entry
                {
                    [JsonProperty(Order = 1)]
                    public string Name { get; set; }

                    /// <summary>
                    /// Nullable so that an unset flag is omitted by GetJSON rather than written as
                    /// false.
                    /// </summary>
                    [JsonProperty(Order = 2)]
                    public bool? InitiallyChecked { get; set; }

                    [JsonProperty(Order = 3)]
                    public bool? EnablesPreviewLayer { get; set; }

                    [JsonProperty(Order = 4)]
                    public string Url { get; set; }

                    public Entry()
                    {

                    }
                }
            }
        }


        public double WebCFFormatVersion;
        public string ModelName;
        public string ModelDescription;
        public bool IsZipped;
        public string DescriptionDisplayMode;
        public int SRID;
        public string SRIDDefinition;
        public decimal GeoOffsetX;
        public decimal GeoOffsetY;
        public decimal GeoOffsetZ;
        public decimal Blocksize;
        public int BlocksizePreviewFactor;
        public int[] Min;
        public int[] Max;

        public decimal? StartLocationGeoX;
        public decimal? StartLocationGeoY;
        public decimal? StartLocationGeoZ;
        public decimal? StartLocationGeoLookAtX;
        public decimal? StartLocationGeoLookAtY;
        public decimal? StartLocationGeoLookAtZ;
        public string LogoUrl;

        public string CompassUrl;
        public string LegendUrl;

        /// <summary>
        /// These default to true; a template that lacks a key keeps the default, because
        /// PopulateObject overwrites only the keys it finds.
        /// </summary>
        public bool MapToolEnabled = true;
        public bool MeasureToolEnabled = true;
        public bool ViewpointsToolEnabled = true;
        public bool NavigationToolEnabled = true;
        public bool AddressToolEnabled = true;
        public bool InformationToolEnabled = true;
        public bool DisableManualNavigation = false;
        public string Materials;

        public LayerList Entrys;

        public ModelJSON()
        {
        }

        /// <summary>
        /// Starts from a model description file (a template, or a model.json written before): the
        /// values it holds under the names of the fields are taken. Null: the defaults.
        /// </summary>
        public ModelJSON(string strPath)
        {
            // Keys present in the file overwrite the matching fields, and every other field keeps
            // its initializer value.
            if (strPath != null)
                JsonConvert.PopulateObject(File.ReadAllText(strPath), this);
        }
        

        /// <summary>
        /// The version argument, not the WebCFFormatVersion field, is what gets written. Every
        /// optional member writes its own leading comma, so the object never ends with a trailing
        /// comma.
        /// </summary>
        public void Save(string strPathModelJson, string materials, double version)
        {
            // When XToolCtrl.NoAdmin(4) is true the method returns before any file or folder is
            // touched.
            if (XToolCtrl.NoAdmin(4)) return;

            string modelsfolder = Path.GetDirectoryName(strPathModelJson);


            // FileMode.Create truncates an existing file. The folder must already exist, because
            // unlike Save_deprecated this method does not create it.
            using (FileStream fs = new FileStream(strPathModelJson,FileMode.Create))
            {


                StreamWriter s = new StreamWriter(fs);
                s.WriteLine("{");
                {
                    // The version is written as a quoted string with one decimal, so 2 becomes
                    // "2.0", whatever the current culture is.
                    string strversion = version.ToString("F1",System.Globalization.CultureInfo.InvariantCulture);
                    s.Write("\"WebCFFormatVersion\":");
                    s.Write("\"" + strversion +"\"");
                    s.WriteLine(",");
                }

                s.Write("\"ModelName\":");
                s.Write(JsonConvert.SerializeObject(ModelName));
                s.WriteLine(",");


                s.Write("\"SRID\":");
                s.Write(SRID);

                if (!string.IsNullOrEmpty(SRIDDefinition))
                {
                    s.WriteLine(",");
                    s.Write("\"SRIDDefinition\":");
                    // Written as a JSON string, like ModelName.
                    s.Write(JsonConvert.SerializeObject(SRIDDefinition));
                }
                
                s.WriteLine(",");
                s.Write("\"GeoOffset\": [");
                // Invariant culture with F6 gives a dot and six decimals, so 12.5 is written as
                // 12.500000.
                s.Write(GeoOffsetX.ToString("F6", System.Globalization.CultureInfo.InvariantCulture));
                s.Write(",");
                s.Write(GeoOffsetY.ToString("F6", System.Globalization.CultureInfo.InvariantCulture));
                s.Write(",");
                s.Write(GeoOffsetZ.ToString("F6", System.Globalization.CultureInfo.InvariantCulture));
                s.Write("]");

                s.WriteLine(",");
                s.Write("\"GeoOffset_TemplateUTM\": [");

                double utmX=0;
                double utmY=0;

                // The offset is mapped from the model's SRID back to WGS84 (EPSG 4326) by
                // inverting the 4326-to-SRID transform, and the resulting latitude and longitude
                // are passed to GeoUTMConverter. When SRID is 0 or less, or any step throws, the
                // exception is printed and 0,0 is written instead.
                if (SRID > 0)
                {
                    try
                    {
                        var transform = CoordinateTransformationService.GetTransformation(4326, SRID);
                        var locationToConvert = transform.GetInverse().Transform((double)GeoOffsetX, (double)GeoOffsetY, (double)GeoOffsetZ);

                        // The inverse transform returns longitude in X and latitude in Y, so the
                        // two are swapped here.
                        float latitude = System.Convert.ToSingle(locationToConvert.Y);
                        float longitude = System.Convert.ToSingle(locationToConvert.X);

                        var gc = new GeoUTMConverter();

                        gc.ToUTM(latitude, longitude);

                        utmX = gc.X;
                        utmY = gc.Y;
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine(ex);
                    }
                }




                s.Write(utmX.ToString("F6", System.Globalization.CultureInfo.InvariantCulture));
                s.Write(",");
                s.Write(utmY.ToString("F6", System.Globalization.CultureInfo.InvariantCulture));
                s.Write(",");
                // The third component is the unconverted GeoOffsetZ.
                s.Write(GeoOffsetZ.ToString("F6", System.Globalization.CultureInfo.InvariantCulture));
                s.Write("]");

                s.WriteLine(",");
                s.Write("\"ModelDescription\":");
                s.Write(JsonConvert.SerializeObject(ModelDescription));
                s.WriteLine(",");
                s.Write("\"DescriptionDisplayMode\":");
                s.Write("\"" + DescriptionDisplayMode + "\"");
                s.WriteLine(",");
                // The key written is ModelIsGZipped, not the field name IsZipped.
                s.Write("\"ModelIsGZipped\":");
                // bool.ToString gives "True" or "False", and lower-casing turns that into the JSON
                // literals true or false.
                s.Write(IsZipped.ToString().ToLower());

                // The icon is copied into an Icons folder next to the model file and referenced by
                // a relative path with forward slashes. For example, a LegendUrl of
                // C:\img\legend.png is copied to <folder>\Icons\legend.png and written as
                // "Icons/legend.png".
                if (!string.IsNullOrEmpty(LegendUrl))
                {
                    string strlocalfolder = Path.Combine(modelsfolder, "Icons");
                    if (!Directory.Exists(strlocalfolder))
                        Directory.CreateDirectory(strlocalfolder);

                    string filename = Path.GetFileName(LegendUrl);

                    string relativelegendUrl = Path.Combine("Icons", filename);

                    filename = Path.Combine(modelsfolder, relativelegendUrl);
                    // An icon that already exists in Icons is overwritten by the copy.
                    File.Copy(LegendUrl, filename, true);

                    s.WriteLine(",");
                    s.Write("\"LegendUrl\":");
                    s.Write("\""+relativelegendUrl.Replace("\\","/") + "\"");
                }

                if (!string.IsNullOrEmpty(CompassUrl))
                {
                    string strlocalfolder = Path.Combine(modelsfolder, "Icons");
                    if (!Directory.Exists(strlocalfolder))
                        Directory.CreateDirectory(strlocalfolder);

                    string filename = Path.GetFileName(CompassUrl);

                    string relativecompassUrl = Path.Combine("Icons", filename);

                    filename = Path.Combine(modelsfolder, relativecompassUrl);
                    // The copy is keyed only by file name, so a compass with the same file name as
                    // the legend replaces it, and both keys then point at that one file.
                    File.Copy(CompassUrl, filename, true);

                    s.WriteLine(",");
                    s.Write("\"CompassUrl\":");
                    s.Write("\"" + relativecompassUrl.Replace("\\", "/") + "\"");
                }

                if (!string.IsNullOrEmpty(LogoUrl))
                {
                    string strlocalfolder = Path.Combine(modelsfolder, "Icons");
                    if (!Directory.Exists(strlocalfolder))
                        Directory.CreateDirectory(strlocalfolder);

                    string filename = Path.GetFileName(LogoUrl);

                    string relativelogoUrl = Path.Combine("Icons", filename);

                    filename = Path.Combine(modelsfolder, relativelogoUrl);
                    File.Copy(LogoUrl, filename, true);

                    s.WriteLine(",");
                    s.Write("\"LogoUrl\":");
                    s.Write("\"" + relativelogoUrl.Replace("\\", "/") + "\"");
                }

                s.WriteLine(",");
                s.Write("\"MapToolEnabled\":");
                s.Write(MapToolEnabled.ToString().ToLower());
                s.WriteLine(",");
                s.Write("\"MeasureToolEnabled\":");
                s.Write(MeasureToolEnabled.ToString().ToLower());
                s.WriteLine(",");
                s.Write("\"ViewpointsToolEnabled\":");
                s.Write(ViewpointsToolEnabled.ToString().ToLower());
                s.WriteLine(",");
                s.Write("\"NavigationToolEnabled\":");
                s.Write(NavigationToolEnabled.ToString().ToLower());
                s.WriteLine(",");
                s.Write("\"AddressToolEnabled\":");
                s.Write(AddressToolEnabled.ToString().ToLower());
                s.WriteLine(",");
                s.Write("\"InformationToolEnabled\":");
                s.Write(InformationToolEnabled.ToString().ToLower());
                s.WriteLine(",");
                s.Write("\"DisableManualNavigation\":");
                s.Write(DisableManualNavigation.ToString().ToLower());


                s.WriteLine(",");
                s.Write("\"Blocksize\":");
                // Without a format string the decimal keeps its own scale, so 25.0m is written as
                // 25.0.
                s.Write(Blocksize.ToString(System.Globalization.CultureInfo.InvariantCulture));

                s.WriteLine(",");
                s.Write("\"BlocksizePreviewFactor\":");
                s.Write(BlocksizePreviewFactor.ToString(System.Globalization.CultureInfo.InvariantCulture));


                s.WriteLine(",");
                s.Write("\"Min\": [");
                // Only the first two elements are written, so Min and Max must be non-null and
                // hold at least two entries.
                s.Write(Min[0]);
                s.Write(",");
                s.Write(Min[1]);
                s.Write("]");

                s.WriteLine(",");
                s.Write("\"Max\": [");
                s.Write(Max[0]);
                s.Write(",");
                s.Write(Max[1]);
                s.Write("]");

                decimal startgeoX = GeoOffsetX;
                decimal startgeoY = GeoOffsetY;
                decimal startgeoZ = GeoOffsetZ;

                // The start point replaces the offset only when all three coordinates are set;
                // otherwise the viewpoint is GeoOffset itself.
                if (StartLocationGeoX != null 
                    && StartLocationGeoY != null 
                    && StartLocationGeoZ != null)
                {
                    startgeoX = StartLocationGeoX.Value;
                    startgeoY = StartLocationGeoY.Value;
                    startgeoZ = StartLocationGeoZ.Value;

                }
                else
                {
                    // This pauses only an attached debugger and does not change the values
                    // written.
                    if (System.Diagnostics.Debugger.IsAttached)
                        System.Diagnostics.Debugger.Break();
                }

                s.WriteLine(",");
                s.Write("\"GeoViewpoint\": [");
                s.Write(startgeoX.ToString("F6", System.Globalization.CultureInfo.InvariantCulture));
                s.Write(",");
                s.Write(startgeoY.ToString("F6", System.Globalization.CultureInfo.InvariantCulture));
                s.Write(",");
                s.Write(startgeoZ.ToString("F6", System.Globalization.CultureInfo.InvariantCulture));
                s.Write("]");

                decimal startgeolookX;
                decimal startgeolookY;
                decimal startgeolookZ;

                if (StartLocationGeoLookAtX != null
                    && StartLocationGeoLookAtY != null
                    && StartLocationGeoLookAtZ != null)
                {
                    startgeolookX = StartLocationGeoLookAtX.Value;
                    startgeolookY = StartLocationGeoLookAtY.Value;
                    startgeolookZ = StartLocationGeoLookAtZ.Value;

                }
                else
                {
                    // The default look-at is 15 units further along Y and 5 units lower, so a
                    // start of (100, 200, 10) looks at (100, 215, 5).
                    startgeolookX = startgeoX;
                    startgeolookY = startgeoY + 15;
                    startgeolookZ = startgeoZ - 5;
                }

                // A look-at below zero height is pulled back to one unit from the start along the
                // same direction. For a start of (0, 0, 2) and a look-at of (0, 15, -3), the
                // direction (0, 15, -5) normalizes to about (0, 0.949, -0.316), which gives (0,
                // 0.949, 1.684).
                if (startgeolookZ < 0)
                {
                    Vector3d c1 = new Vector3d((double)startgeoX,
                       (double)startgeoY,
                        (double)startgeoZ);

                    Vector3d c2 = new Vector3d((double)startgeolookX,
                       (double)startgeolookY,
                        (double)startgeolookZ);


                    Vector3d dif = c2 - c1;
                    dif.Normalize();

                    var newc2 = c1 + dif;


                    // If one unit along the direction still ends below zero, as it does from a
                    // start Z of 0.1, the original look-at is kept.
                    if (newc2.Z >= 0)
                    {
                        startgeolookX = (decimal)newc2.X;
                        startgeolookY = (decimal)newc2.Y;
                        startgeolookZ = (decimal)newc2.Z;
                    }

                }

                s.WriteLine(",");
                s.Write("\"GeoViewpointLookAt\": [");
                s.Write(startgeolookX.ToString("F6", System.Globalization.CultureInfo.InvariantCulture));
                s.Write(",");
                s.Write(startgeolookY.ToString("F6", System.Globalization.CultureInfo.InvariantCulture));
                s.Write(",");
                s.Write(startgeolookZ.ToString("F6", System.Globalization.CultureInfo.InvariantCulture));
                s.Write("]");


                // The materials text is written verbatim, so it has to be one or more complete
                // name/value members with no enclosing braces.
                if (!string.IsNullOrEmpty(materials))
                {
                    s.WriteLine(",");
                    s.Write(materials);
                }

                if(Entrys!=null)
                {
                    s.WriteLine(",");
                    s.Write(Entrys.GetJSON());
                }

                s.WriteLine();
                s.Write("}");
                // The StreamWriter is never disposed, so this flush is what pushes its buffer into
                // the stream before the using block closes it; without it the file could end up
                // incomplete.
                s.Flush();

               
            }

          

        }

        public void Save_deprecated(string strPath)
        {
            // This serializes every public field under its own name through Json.NET, which
            // differs from Save's key names, its derived members and its copying of icons.
            string strJSON = JsonConvert.SerializeObject(
               this, Formatting.Indented);
            if (!Directory.Exists(Path.GetDirectoryName(strPath)))
                Directory.CreateDirectory(Path.GetDirectoryName(strPath));
            File.WriteAllText(strPath, strJSON);
        }




        public ModelJSON Clone()
        {

            // MemberwiseClone is shallow, so Entrys and the string fields stay shared with the
            // original.
            ModelJSON clone = (ModelJSON)this.MemberwiseClone();

            // New arrays are built for Min and Max so that changing the clone's bounds leaves the
            // original unchanged; only their first two elements are copied.
            clone.Min = this.Min == null ? null : new int[] {
                this.Min[0],
                this.Min [1]};
            clone.Max = this.Max == null ? null : new int[] {
                this.Max[0],
                this.Max [1]};

            return clone;
        }

    }
}
