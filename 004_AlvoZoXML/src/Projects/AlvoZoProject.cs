/*
 * Holds a project's settings in one XML-serializable object: display and dock layout, insert mode,
 * object color and size, a color palette, per-tool settings, revisions, region and duorama values.
 * Restore reads a file and records its path in Filename. Save writes back to that path, SaveAs
 * first points Filename at a new one, and Backup writes the same content beside it under another
 * extension. Filename, IsDirty and IsDefault carry XmlIgnore, and both writers tell the serializer
 * to skip that attribute, so these three live only in memory. The three list properties ignore
 * null assignments, so a list is replaced only by another list.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Collections.Generic;

using Shared.Core;
using Yaowi.Common.Serialization;
using AlvoZo.NET;
using AlvoZo.XML.Tools;
using AlvoZo.XML.Properties;

namespace AlvoZo.XML.Projects
{
    [Serializable]
    public class AlvoZoProject
    {
        #region Revision Class
        /// <summary>
        /// A revision entry: an id, a comment, a user and a timestamp. The parameterless
        /// constructor leaves them at 0, null, null and DateTime.MinValue.
        /// </summary>
        public class Revision
        {
            #region Object Methods
            public Revision()
            {
            }
            public Revision(int iId, string strComment, string strUser, DateTime dtTimestamp)
            {
                Id = iId;
                Comment = strComment;
                User = strUser;
                Timestamp = dtTimestamp;
            }
            #endregion

            #region Object Properties
            public int Id { get; set; }
            public string Comment { get; set; }
            public string User { get; set; }
            public DateTime Timestamp { get; set; }
            #endregion

            #region Methods
            public override string ToString()
            {
                // Leaves out Comment. Id 3 with User "admin" gives "3 | " plus the timestamp text
                // plus " | admin".
                return this.Id.ToString() + " | " + this.Timestamp.ToString() + " | " + this.User;
            }
            #endregion
        }
        #endregion

        #region Constants
        /// <summary>
        /// Save and Backup stamp this into Version on every write; Restore does not compare it with
        /// what was read.
        /// </summary>
        public const int CurrentVersion = 1;
        #endregion

        #region Enums
        /// <summary>
        /// Most aliases share a value with one of the first four modes, so Line and AlongLine
        /// compare equal, and one switch cannot hold case labels for both names.
        /// </summary>
        public enum ObjectInsertMode: int
        {
            InFrontOfCamera = 0,
            AlongLine = 1,
            AtPoint = 2,
            AtPointWithOffset = 3,
            // The names the tools and the configuration dialog use: where a name means one of the
            // four modes above it carries its value; the others are modes of their own.
            FrontCamera = InFrontOfCamera,
            InsertInFrontOfCamera = InFrontOfCamera,
            CameraView = InFrontOfCamera,
            AddCopy = InFrontOfCamera,
            AlongSelectedMeasurementTrackline = AlongLine,
            Line = AlongLine,
            AtSelectedPoint = AtPoint,
            Point = AtPoint,
            AtSelectedPointWithOffset = AtPointWithOffset,
            Orientation = AtPointWithOffset,
            /// <summary>
            /// Values 4 to 9 are separate modes; InsertPosition below is another name for
            /// GeoCoordinate (6).
            /// </summary>
            Polygon = 4,
            Multiple = 5,
            GeoCoordinate = 6,
            InsertPosition = GeoCoordinate,
            LastMeasurement = 7,
            TwoMeasurements = 8,
            ThreeMeasurements = 9,
        };
        #endregion

        #region Static Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AlvoZoProject Restore(string strFilename)
        {
            using (XmlDeserializer xd = new XmlDeserializer())
            {
                xd.IgnoreCreationErrors = true;

                // A file whose root object is not an AlvoZoProject makes this cast throw; a null
                // result passes the cast and is handled below.
                AlvoZoProject project = (AlvoZoProject)xd.Deserialize(strFilename);

                if (project != null)
                {
                    // Filename is not stored in the file, so it is set from the path just read,
                    // and a later Save writes back to this same file.
                    project.Filename = strFilename;
                }

                return project;
            }
        }
        #endregion

        #region Object Properties
        [XmlIgnore()]
        public bool IsDirty { get; set; }

        [XmlIgnore()]
        public string Filename { get; set; }

        [XmlIgnore()]
        public bool IsDefault { get; set; }

        public int Version { get; set; }

        public string Name { get; set; }

        public string CalleToContext { get; set; }

        public string DisplayConfiguration { get; set; }

        public string ModelPath { get; set; }

        public DateTime LastSaved { get; set; }

        public string DockStates { get; set; }

        public string BarStates { get; set; }

        public int ObjectType { get; set; }

        public ObjectInsertMode InsertMode { get; set; }

        public int ColorRed { get; set; }

        public int ColorGreen { get; set; }

        public int ColorBlue { get; set; }

        public int ColorAlpha { get; set; }

        public float DimensionX { get; set; }

        public float DimensionY { get; set; }

        public float DimensionZ { get; set; }

        public float InsertOffset { get; set; }

        public int NextPanoramaStep { get; set; }

        public int PreviousPanoramaStep { get; set; }

        /// <summary>
        /// The getter returns the live list, so callers that add or remove entries change the
        /// project directly; assigning null keeps the current list.
        /// </summary>
        public List<ToolSettings> Settings
        {
            get
            {
                return _listSettings;
            }
            set
            {
                _listSettings = value ?? _listSettings;
            }
        }

        /// <summary>
        /// Same null rule as Settings; the constructor fills it with four default colors.
        /// </summary>
        public List<Color> ColorPalette
        {
            get
            {
                return _listColors;
            }
            set
            {
                _listColors = value ?? _listColors;
            }
        }

        public string Region { get; set; }

        public int RegionSrid { get; set; }

        public List<Revision> Revisions
        {
            get
            {
                return _listRevisions;
            }
            set
            {
                _listRevisions = value ?? _listRevisions;
            }
        }

        public string License { get; set; }

        public double DuoramaFrontMin { get; set; }

        public double DuoramaFrontMax { get; set; }

        public double DuoramaHysteresis { get; set; }

        public bool DuoramaEnabled { get; set; }

        public bool DuoramaPositionAsMerged { get; set; }
        #endregion

        #region Object Variables
        /// <summary>
        /// Backing lists for the three null-ignoring properties; the constructor assigns each one
        /// before any other use.
        /// </summary>
        private List<ToolSettings> _listSettings;
        private List<Color> _listColors;
        private List<Revision> _listRevisions;
        #endregion

        #region Object Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AlvoZoProject()
        {
            // Default values
            ObjectType = 0;
            InsertMode = ObjectInsertMode.InFrontOfCamera;
            // Default object color is pure red with alpha 200 out of 255.
            ColorRed = 255;
            ColorGreen = 0;
            ColorBlue = 0;
            ColorAlpha = 200;
            InsertOffset = 1.0f;
            // The chained assignment sets all three dimensions to 1.0.
            DimensionZ = DimensionY = DimensionX = 1.0f;
            NextPanoramaStep = PreviousPanoramaStep = 1;
            Settings = new List<ToolSettings>();
            ColorPalette = new List<Color>();
            // The palette defaults to gray, red, yellow and green. FromArgb with three components
            // makes each one fully opaque.
            ColorPalette.Add(Color.FromArgb(170, 170, 170));
            ColorPalette.Add(Color.FromArgb(255, 0, 0));
            ColorPalette.Add(Color.FromArgb(255, 255, 0));
            ColorPalette.Add(Color.FromArgb(0, 255, 0));
            Revisions = new List<Revision>();
            Region = string.Empty;
            RegionSrid = -1;
            DuoramaFrontMin = 310.0f;
            DuoramaFrontMax = 140.0f;
            DuoramaHysteresis = 2.5f;
            DuoramaEnabled = true;
            DuoramaPositionAsMerged = true;
        }
        #endregion

        #region Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ToolSettings GetSettings(Type type)
        {            
            // Matches on the stored ClassName string against type.FullName rather than on the
            // runtime type of the entry, and returns the first match. A null type throws when
            // FullName is read.
            foreach (ToolSettings toolSettings in _listSettings)
            {
                if (toolSettings.ClassName == type.FullName)
                {
                    return toolSettings;
                }
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T GetSettings<T>() where T: ToolSettings
        {
            foreach (ToolSettings toolSettings in _listSettings)
            {
                // `as` accepts the first entry assignable to T, subclasses included, while null
                // entries just give null and are passed over. GetSettingsByType below wants the
                // exact type instead.
                T val = toolSettings as T;

                if (val != null)
                {
                    return val;
                }
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ToolSettings GetSettingsByType(Type type)
        {
            foreach (ToolSettings toolSettings in _listSettings)
            {
                // Null entries are skipped, and a subclass of the requested type does not match.
                if (toolSettings != null && toolSettings.GetType() == type)
                {
                    return toolSettings;
                }
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Backup()
        {
            // Changes LastSaved, Version and possibly Name like Save does, but puts IsDirty back
            // afterwards, so a backup leaves the unsaved-changes state as it was.
            using (Yaowi.Common.Serialization.XmlSerializer xs = new Yaowi.Common.Serialization.XmlSerializer())
            {
                // Store dirty flag for restore
                bool bDirty = IsDirty;

                // Get timestamp
                LastSaved = DateTime.Now;

                // Assign name?
                if (String.IsNullOrEmpty(Name))
                {
                    Name = Resources.strUnnamed;
                }

                // Always save as backup file with extension .3ds-backup
                string strFilename = Path.ChangeExtension(Filename, ".3ds-backup");

                // The backup path swaps only the extension, so "site.xml" is written as
                // "site.3ds-backup" in the same folder.
                Version = CurrentVersion;

                // Serialize to file
                xs.SerializationIgnoredAttributeType = typeof(XmlIgnoreAttribute);
                // Because XmlIgnore members are skipped, Filename, IsDirty and IsDefault stay out
                // of the written XML.
                xs.Serialize(this, strFilename);

                // Restore dirty flag
                IsDirty = bDirty;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save()
        {
            using (Yaowi.Common.Serialization.XmlSerializer xs = new Yaowi.Common.Serialization.XmlSerializer())
            {
                // Get timestamp
                LastSaved = DateTime.Now;

                // Assign name?
                if (String.IsNullOrEmpty(Name))
                {
                    Name = Resources.strUnnamed;
                }

                // Version
                Version = CurrentVersion;

                // Serialize to file
                xs.SerializationIgnoredAttributeType = typeof(XmlIgnoreAttribute);
                // Overwrites the file at Filename. If this throws, the exception leaves Save
                // before IsDirty is cleared, so the project stays dirty.
                xs.Serialize(this, Filename);

                // Set access permissions to stream file?
                try
                {
                    // The file already exists at this point, so any failure in checking access or
                    // setting permissions is swallowed. It breaks into a debugger only when one is
                    // attached, and the save still counts as done.
                    CoreTools.TestFileAccess(Filename, false);
                    CoreTools.SetFullFilePermissions(Filename);
                }
                catch (Exception)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                }

                // Storage
                IsDirty = false;
            }
        }

        /// <summary>
        /// Filename and IsDefault must change before Save runs, since Save writes to whatever
        /// Filename holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SaveAs(string strFilename)
        {
            // Store new filename
            Filename = strFilename;

            // No longer default
            IsDefault = false;

            // Perform save
            Save();
        }
        #endregion
    }
}
