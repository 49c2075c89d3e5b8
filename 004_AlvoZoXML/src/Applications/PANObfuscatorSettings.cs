/*
 * Holds the application's user settings as one lazily created shared instance that is loaded from
 * and saved to an XML file. GetInstance reads from SettingsPath, which is resolved once on first
 * use. It points next to the running executable if a probe file can be created and deleted there,
 * and otherwise to a per-user application-data folder built from the entry assembly's company,
 * product, version and revision. If reading fails for any reason, an instance with the
 * constructor's defaults is used instead. Save drops empty recent entries and writes the object
 * back to the same path; AddMruEntry keeps the recent list newest first and capped at five.
 */
namespace AlvoZo.XML.Applications
{
    using global::Shared.Assembly;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Xml.Serialization;
    using Yaowi.Common.Serialization;

    [Serializable]
    public class PANObfuscatorSettings
    {
        /// <summary>
        /// Recent entries with the newest at index 0; AddMruEntry trims to five, but the setter and
        /// deserialization accept a list of any length.
        /// </summary>
        private List<string> _mruList;
        private float _obfuscateRadius;
        private float _obfuscateHeightFactor;
        private float _obfuscateRadiusSpeed;
        private ObfuscationType _obfuscateType;
        private GeometryType _obfuscateGeometry;
        private string _lastFilter;
        private float _zoomSpeed;
        private float _zoomMin;
        private float _zoomMax;
        private int _obfuscateColorR;
        private int _obfuscateColorG;
        private int _obfuscateColorB;
        private int _saveQuality;
        private float _imgBrightness;
        private float _imgGamma;
        private float _imgContrast;
        private bool _useColorCorrectionForOutput;
        /// <summary>
        /// Cached result of InitSettingsPath, filled on the first read of SettingsPath.
        /// </summary>
        private static string _settingsPath;
        /// <summary>
        /// The shared instance handed out by GetInstance; null until its first call.
        /// </summary>
        private static PANObfuscatorSettings _instance;

        /// <summary>
        /// These defaults apply to a fresh start and to any failed load in GetInstance; a
        /// successful load replaces them with the stored values.
        /// </summary>
        public PANObfuscatorSettings()
        {
            // Must be non-null, because AddMruEntry and Save index into it directly.
            this.MruList = new List<string>();
            this.ObfuscateType = ObfuscationType.Color;
            this.ObfuscateGeometry = GeometryType.Ellipse;
            this.ObfuscateRadius = 50f;
            this.ObfuscateHeightFactor = 1f;
            this.ObfuscateRadiusSpeed = 5f;
            this.LastFilter = "All|*.*";
            this.ZoomSpeed = 0.5f;
            this.ZoomMin = 1f;
            this.ZoomMax = 10f;
            // Together with G = 0xff and B = 0 this gives RGB (255, 255, 0), i.e. yellow.
            this.ObfuscateColorR = 0xff;
            this.ObfuscateColorG = 0xff;
            this.ObfuscateColorB = 0;
            this.SaveQuality = 90;
            this.ImgBrightness = 0f;
            this.ImgGamma = 1f;
            this.ImgContrast = 1f;
        }

        /// <summary>
        /// Moves an existing entry to the front instead of duplicating it; for example, adding c to
        /// [a,b,c,d,e] gives [c,a,b,d,e], and adding f gives [f,a,b,c,d,e], trimmed to [f,a,b,c,d].
        /// </summary>
        public void AddMruEntry(string strProject)
        {
            // Uses default string equality, which is case-sensitive, and removes only the first
            // match.
            this.MruList.Remove(strProject);
            this.MruList.Insert(0, strProject);
            if (this.MruList.Count > 5)
            {
                // Drops everything past index 4, so the list never ends this call with more than
                // five entries.
                this.MruList.RemoveRange(5, this.MruList.Count - 5);
            }
        }

        /// <summary>
        /// Tests whether the executable's folder is writable by creating and then deleting a
        /// throwaway file there.
        /// </summary>
        private static void InitSettingsPath()
        {
            try
            {
                var strAssemblyPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                var strFile = Path.Combine(strAssemblyPath, "test.write");

                // The empty using block closes the file handle at once, so the following Delete is
                // not blocked by the open handle.
                using (var file = File.Create(strFile))
                {
                }

                File.Delete(strFile);
                // Reached only when both the create and the delete succeeded.
                _settingsPath = Path.Combine(strAssemblyPath, "settings.xml");
            }
            catch (Exception)
            {
                // Any exception above falls back here, including missing write permission.
                // Segments are joined with backslashes, and this method does not create the
                // folder.
                _settingsPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + Paths.GetAssemblyCompany(Assembly.GetEntryAssembly()) + @"\" + Paths.GetAssemblyProduct(Assembly.GetEntryAssembly()) + @"\" + Paths.GetAssemblyVersion(Assembly.GetEntryAssembly(), false) + @"\" + Paths.GetAssemblyRevision(Assembly.GetEntryAssembly()).ToString() + @"\settings.xml";
            }
        }

        /// <summary>
        /// The first call loads or creates the instance; every later call returns the same object
        /// without rereading the file.
        /// </summary>
        public static PANObfuscatorSettings GetInstance()
        {
            if (_instance == null)
            {
                try
                {
                    using (var reader = new XmlDeserializer())
                    {
                        // Reading SettingsPath here is what triggers path resolution on first use.
                        _instance = (PANObfuscatorSettings)reader.Deserialize(SettingsPath);
                    }
                }
                catch (Exception)
                {
                    // A missing file on first run also lands here; the defaults are not written to
                    // disk until Save is called.
                    _instance = new PANObfuscatorSettings();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Writes to SettingsPath, the same location GetInstance reads from.
        /// </summary>
        public void Save()
        {
            try
            {
                // Removes null or empty entries in place; i advances only when nothing was
                // removed, so adjacent empties are all caught: [a,"","",b] becomes [a,b].
                int i = 0;
                while (i < this.MruList.Count)
                {
                    if (string.IsNullOrEmpty(this.MruList[i]))
                    {
                        this.MruList.RemoveAt(i);
                        continue;
                    }
                    i++;
                }
                using (var xwriter = new Yaowi.Common.Serialization.XmlSerializer())
                {
                    // Sets XmlIgnoreAttribute as the serializer's ignore marker.
                    xwriter.SerializationIgnoredAttributeType = typeof(XmlIgnoreAttribute);
                    xwriter.Serialize(this, SettingsPath);
                }
            }
            catch (Exception)
            {
                // Save errors are swallowed, so the settings simply stay unsaved; under an
                // attached debugger execution halts here instead.
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }
        }

        public List<string> MruList
        {
            get
            {
                return this._mruList;
            }
            set
            {
                this._mruList = value;
            }
        }

        public float ObfuscateRadius
        {
            get
            {
                return this._obfuscateRadius;
            }
            set
            {
                this._obfuscateRadius = value;
            }
        }

        public float ObfuscateHeightFactor
        {
            get
            {
                return this._obfuscateHeightFactor;
            }
            set
            {
                this._obfuscateHeightFactor = value;
            }
        }

        public float ObfuscateRadiusSpeed
        {
            get
            {
                return this._obfuscateRadiusSpeed;
            }
            set
            {
                this._obfuscateRadiusSpeed = value;
            }
        }

        public ObfuscationType ObfuscateType
        {
            get
            {
                return this._obfuscateType;
            }
            set
            {
                this._obfuscateType = value;
            }
        }

        public GeometryType ObfuscateGeometry
        {
            get
            {
                return this._obfuscateGeometry;
            }
            set
            {
                this._obfuscateGeometry = value;
            }
        }

        public string LastFilter
        {
            get
            {
                return this._lastFilter;
            }
            set
            {
                this._lastFilter = value;
            }
        }

        public float ZoomSpeed
        {
            get
            {
                return this._zoomSpeed;
            }
            set
            {
                this._zoomSpeed = value;
            }
        }

        public float ZoomMin
        {
            get
            {
                return this._zoomMin;
            }
            set
            {
                this._zoomMin = value;
            }
        }

        public float ZoomMax
        {
            get
            {
                return this._zoomMax;
            }
            set
            {
                this._zoomMax = value;
            }
        }

        public int ObfuscateColorR
        {
            get
            {
                return this._obfuscateColorR;
            }
            set
            {
                this._obfuscateColorR = value;
            }
        }

        public int ObfuscateColorG
        {
            get
            {
                return this._obfuscateColorG;
            }
            set
            {
                this._obfuscateColorG = value;
            }
        }

        public int ObfuscateColorB
        {
            get
            {
                return this._obfuscateColorB;
            }
            set
            {
                this._obfuscateColorB = value;
            }
        }

        public float ImgGamma
        {
            get
            {
                return this._imgGamma;
            }
            set
            {
                this._imgGamma = value;
            }
        }

        public float ImgBrightness
        {
            get
            {
                return this._imgBrightness;
            }
            set
            {
                this._imgBrightness = value;
            }
        }

        public float ImgContrast
        {
            get
            {
                return this._imgContrast;
            }
            set
            {
                this._imgContrast = value;
            }
        }

        public int SaveQuality
        {
            get
            {
                return this._saveQuality;
            }
            set
            {
                this._saveQuality = value;
            }
        }

        public bool UseColorCorrectionForOutput
        {
            get
            {
                return this._useColorCorrectionForOutput;
            }
            set
            {
                this._useColorCorrectionForOutput = value;
            }
        }

        /// <summary>
        /// Resolved through InitSettingsPath on the first read and then cached for the rest of the
        /// process.
        /// </summary>
        public static string SettingsPath
        {
            get
            {
                if (_settingsPath == null)
                {
                    InitSettingsPath();
                }
                return _settingsPath;
            }
        }
    }
}
