using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using AlvoZo.XML.Properties;
using AlvoZo.XML.Tools;
using Yaowi.Common.Serialization;

namespace AlvoZo.XML.Projects
{
    /// <summary>
    /// Holds the settings of one project and reads and writes them as a single XML file. Every
    /// public read-write property is stored unless it is marked XmlIgnore.
    /// </summary>
    [Serializable]
    public class PANOmAppProject
    {
        /// <summary>
        ///Reads a PANOmApp project stored at the given file from disk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PANOmAppProject Restore(string strFilename)
        {
            // The deserializer is disposed when reading ends, whether it succeeds or throws.
            using (XmlDeserializer serializer = new XmlDeserializer())
            {
                // The flag is set before Deserialize so it applies to this read; with it on,
                // object creation errors during reading are not reported to the caller.
                serializer.IgnoreCreationErrors = true;

                PANOmAppProject project = (PANOmAppProject)serializer.Deserialize(strFilename);
                // Deserialize can give back null, so the file name is only attached to a real
                // result and a null is passed on to the caller unchanged.
                if (project != null)
                {
                    // Filename is marked XmlIgnore and is never part of the stored XML, so it must
                    // be set after reading or a later Save would have no target file.
                    project.Filename = strFilename;
                }

                return project;
            }


        }

        private string _strFilename;

        /// <summary>
        /// Gets/sets the filename of the project.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Filename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _strFilename; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _strFilename = value; }
        }

        private bool _isDirty;

        /// <summary>
        /// Gets if the project settings have changed.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsDirty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isDirty; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _isDirty = value; }
        }

        private string _strDockStates;

        public string DockStates
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _strDockStates; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _strDockStates = value; }
        }

        private string _strName;

        /// <summary>
        /// Gets/sets the name of the project.
        /// </summary>
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _strName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _strName = value; }
        }

        private DateTime _dtLastSaved;

        /// <summary>
        /// Gets/sets the date when the project was last saved.
        /// </summary>
        public DateTime LastSaved
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dtLastSaved; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _dtLastSaved = value; }
        }

        private string _strStartPosition;

        /// <summary>
        /// Gets/sets the start position.
        /// </summary>
        public string StartPosition
        {
            get { return _strStartPosition; }
            set { _strStartPosition = value; }
        }

        private bool _bAutoSync;

        public bool AutoSync
        {
            get { return _bAutoSync; }
            set
            {
                _bAutoSync = value;
            }
        }

        private bool _bUseGlobalOffset;

        /// <summary>
        /// Gets/sets if the global position in Z axis should be applied to all objects.
        /// </summary>
        public bool UseGlobalOffset
        {
            get { return _bUseGlobalOffset; }
            set
            {
                _bUseGlobalOffset = value;
            }
        }

        private float _fGlobalOffset;

        /// <summary>
        /// Gets/sets the absolute height relative to the terrain or the scenario origin.
        /// </summary>
        public float GlobalOffset
        {
            get { return _fGlobalOffset; }
            set
            {
                _fGlobalOffset = value;
            }
        }

        private bool _bGlobalOffsetRelativeToTerrain;

        /// <summary>
        /// Gets/sets if the global height should be relative to the terrain or the scenario origin.
        /// </summary>
        public bool GlobalOffsetRelativeToTerrain
        {
            get { return _bGlobalOffsetRelativeToTerrain; }
            set { _bGlobalOffsetRelativeToTerrain = value; }
        }

        private bool _bUseGlobal3DOffset;

        /// <summary>
        /// Gets/sets if the global 3D offset should be applied to all objects.
        /// </summary>
        public bool UseGlobal3DOffset
        {
            get { return _bUseGlobal3DOffset; }
            set
            {
                _bUseGlobal3DOffset = value;
            }
        }

        private float _fGlobal3DOffset;

        /// <summary>
        /// Gets/sets the global 3D offset of the objects.
        /// </summary>
        public float Global3DOffset
        {
            get { return _fGlobal3DOffset; }
            set
            {
                _fGlobal3DOffset = value;
            }
        }        

        private bool _bGlobal3DOffsetRelativeToTerrain;

        /// <summary>
        /// Gets/sets if the global 3D offset should be relative to the terrain or the scenario origin.
        /// </summary>
        public bool Global3DOffsetRelativeToTerrain
        {
            get { return _bGlobal3DOffsetRelativeToTerrain; }
            set { _bGlobal3DOffsetRelativeToTerrain = value; }
        }

        private float _fYawOffset;

        /// <summary>
        /// Gets/sets the horizontal offset applied to all objects.
        /// </summary>
        public float YawOffset
        {
            get { return _fYawOffset; }
            set { _fYawOffset = value; }
        }

        private float _fPitchOffset;

        /// <summary>
        /// Gets/sets the vertical offset applied to all objects.
        /// </summary>
        public float PitchOffset
        {
            get { return _fPitchOffset; }
            set { _fPitchOffset = value; }
        }

        private float _fRollOffset;

        /// <summary>
        /// Gets/sets the rotation offset applied to all objects.
        /// </summary>
        public float RollOffset
        {
            get { return _fRollOffset; }
            set { _fRollOffset = value; }
        }

        private string _strModelPath;

        public string ModelPath
        {
            get { return _strModelPath; }
            set { _strModelPath = value; }
        }

        private string _strCalleToContext;

        /// <summary>
        /// Gets/sets the context of the currently opened CalleTo program.
        /// </summary>
        public string CalleToContext
        {
            get { return _strCalleToContext; }
            set { _strCalleToContext = value; }
        }

        /// <summary>
        /// Enumeration of possible modes of 3D object insertation in CalleTo.
        /// </summary>
        public enum ObjectInsertMode
        {
            InFrontOfCamera,
            AlongLine,
            AtPoint,
            AtPointWithOffset
        }

        private ObjectInsertMode _insertMode;

        /// <summary>
        /// Gets/sets the insertion mode according to which 3D objects are placed
        /// into the scenario.
        /// </summary>
        public ObjectInsertMode InsertMode
        {
            get { return _insertMode; }
            set { _insertMode = value; }
        }

        private int _iColorRed;

        /// <summary>
        /// Gets/sets the red component of the currently set insertion color.
        /// </summary>
        public int ColorRed
        {
            get { return _iColorRed; }
            set { _iColorRed = value; }
        }

        private int _iColorGreen;

        /// <summary>
        /// Gets/sets the green component of the currently set insertion color.
        /// </summary>
        public int ColorGreen
        {
            get { return _iColorGreen; }
            set { _iColorGreen = value; }
        }

        private int _iColorBlue;

        /// <summary>
        /// Gets/sets the blue component of the currently set insertion color.
        /// </summary>
        public int ColorBlue
        {
            get { return _iColorBlue; }
            set { _iColorBlue = value; }
        }

        private int _iColorAlpha;

        /// <summary>
        /// Gets/sets the alpha component of the currently set insertion color.
        /// </summary>
        public int ColorAlpha
        {
            get { return _iColorAlpha; }
            set { _iColorAlpha = value; }
        }

        private float _fScaleX;

        /// <summary>
        /// Gets/sets the scale of the objects in X direction.
        /// </summary>
        public float ScaleX
        {
            get { return _fScaleX; }
            set { _fScaleX = value; }
        }

        private float _fScaleY;

        /// <summary>
        /// Gets/sets the scale of the objects in Y direction.
        /// </summary>
        public float ScaleY
        {
            get { return _fScaleY; }
            set { _fScaleY = value; }
        }

        private float _fScaleZ;

        /// <summary>
        /// Gets/sets the scale of the objects in Z direction.
        /// </summary>
        public float ScaleZ
        {
            get { return _fScaleZ; }
            set { _fScaleZ = value; }
        }

        private int _iObjectType;

        /// <summary>
        /// Gets/sets the type of the objects to insert.
        /// </summary>
        public int ObjectType
        {
            get { return _iObjectType; }
            set { _iObjectType = value; }
        }

        private float _fDimensionX;

        /// <summary>
        /// Gets/sets the dimension of the objects to insert in X direction.
        /// </summary>
        public float DimensionX
        {
            get { return _fDimensionX; }
            set { _fDimensionX = value; }
        }

        private float _fDimensionY;

        /// <summary>
        /// Gets/sets the dimension of the objects to insert in Y direction.
        /// </summary>
        public float DimensionY
        {
            get { return _fDimensionY; }
            set { _fDimensionY = value; }
        }

        private float _fDimensionZ;

        /// <summary>
        /// Gets/sets the dimension of the objects to insert in Z direction.
        /// </summary>
        public float DimensionZ
        {
            get { return _fDimensionZ; }
            set { _fDimensionZ = value; }
        }

        private float _fInsertOffset;

        /// <summary>
        /// Gets/sets the insertation offset in case the insert mode
        /// was set to ObjectInsertMode.AtPointWithOffset.
        /// </summary>
        public float InsertOffset
        {
            get { return _fInsertOffset; }
            set { _fInsertOffset = value; }
        }

        private int _iNextPanoramaStep;

        /// <summary>
        /// Gets/sets the next panorama step.
        /// </summary>
        public int NextPanoramaStep
        {
            get { return _iNextPanoramaStep; }
            set { _iNextPanoramaStep = value; }
        }

        private int _iPreviousPanoramaStep;

        /// <summary>
        /// Gets/sets the previous panorama step.
        /// </summary>
        public int PreviousPanoramaStep
        {
            get { return _iPreviousPanoramaStep; }
            set { _iPreviousPanoramaStep = value; }
        }

        private List<ToolSettings> _listSettings;

        public List<ToolSettings> Settings
        {
            get { return _listSettings; }
            set
            {
                // A null value is ignored, so after construction Settings is never null, including
                // after reading a file that holds no list.
                if (value != null)
                    _listSettings = value;
            }
        }

        private List<Color> _listColors;

        /// <summary>
        ///List of user-selectable colors.
        /// </summary>
        public List<Color> ColorPalette
        {
            get { return _listColors; }
            set
            {
                // A null value is ignored, so the palette never becomes null; when a read supplies
                // no list, the four default colours from the constructor remain.
                if (value != null)
                    _listColors = value;
            }
        }

        /// <summary>
        /// Constructs a new project with default values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PANOmAppProject()
        {
            // Every new project starts with the new project text as its name; Save replaces an
            // empty name with the unnamed text.
            Name = Resources.strNewProject;

            AutoSync = true;
            // Chained assignment sets all three angle offsets to 0.
            PitchOffset = RollOffset = YawOffset = 0;
            GlobalOffset = 0;
            GlobalOffsetRelativeToTerrain = false;

            ObjectType = 0;
            InsertMode = ObjectInsertMode.InFrontOfCamera;
            // A scale of 1 on each axis leaves objects at their own size.
            ScaleX = ScaleY = ScaleZ = 1;
            // The default insertion colour is pure red with alpha 200 of 255, so it is slightly
            // transparent.
            ColorRed = 255;
            ColorGreen = 0;
            ColorBlue = 0;
            ColorAlpha = 200;
            DimensionX = DimensionY = DimensionZ = 1;
            NextPanoramaStep = PreviousPanoramaStep = 1;
            // The lists are created here because their setters ignore null, and the class relies
            // on them being present from the start.
            Settings = new List<ToolSettings>();
            ColorPalette = new List<Color>();
            // The default palette has four entries: grey, red, yellow and green.
            ColorPalette.Add(Color.FromArgb(170, 170, 170));
            ColorPalette.Add(Color.FromArgb(255, 0, 0));
            ColorPalette.Add(Color.FromArgb(255, 255, 0));
            ColorPalette.Add(Color.FromArgb(0, 255, 0));
        }

        /// <summary>
        ///Saves the PANOmApp project to disk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save()
        {
            // The serializer is disposed when the write ends, including when Serialize throws.
            using (XmlSerializer serializer = new XmlSerializer())
            {
                // LastSaved is set before writing so the file holds the time of this save; if
                // Serialize throws, the new time and a filled-in name stay on the object while
                // IsDirty keeps its old value.
                LastSaved = DateTime.Now;
                // A null or empty name is never written; it is replaced by the unnamed text and
                // that change stays on the object after saving.
                if (String.IsNullOrEmpty(Name))
                    Name = Resources.strUnnamed;

                // Members marked XmlIgnore, such as Filename and IsDirty, are left out of the
                // file; a new property that should not be stored needs this attribute.
                serializer.SerializationIgnoredAttributeType = typeof(System.Xml.Serialization.XmlIgnoreAttribute);
                // Filename must be set first, either by Restore or by SaveAs; a new project that
                // only used the constructor has no file name yet.
                serializer.Serialize(this, Filename);

                // This is only reached when Serialize returns without throwing, so IsDirty is
                // cleared only after a completed write.
                IsDirty = false;
            }
        }


        /// <summary>
        /// Saves the project to the specified path and sets the global
        /// project path to the new value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveAs(string strFilename)
        {
            // The new file name is kept even if Save fails, so later calls to Save target this
            // path.
            Filename = strFilename;
            // Save sets LastSaved, fills in an empty name and clears IsDirty, just as it does for
            // a plain save.
            Save();
        }
    }
}
