using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Shared.Assembly;
using Yaowi.Common.Serialization;

namespace AlvoZo.XML.Applications
{
    /// <summary>
    /// A singleton class to get read and store PANOm application settings directly from the xml config file provided.
    /// This settings are stored under %appdata%\[company]\[product]\PAN-Optimum.xml
    /// </summary>
    public class PANOmAppSettings
    {
        #region Attributes

        // static Attributes
        private static readonly string SettingsPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" +
                                                      Paths.GetAssemblyCompany(Assembly.GetEntryAssembly()) + @"\" +
                                                      Paths.GetAssemblyProduct(Assembly.GetEntryAssembly()) + @"\PAN-Optimum.xml";

        /// <summary>
        /// The _instance
        /// </summary>
        private static PANOmAppSettings _instance;

        /// <summary>
        /// The show address information
        /// </summary>
        private bool showAddressInformation;

        /// <summary>
        /// The screenshot to clipboard
        /// </summary>
        private bool screenshotToClipboard;

        /// <summary>
        /// The start capture shortcut
        /// </summary>
        private Keys startCaptureShortcut;

        /// <summary>
        /// The cycle layers shortcut
        /// </summary>
        private Keys cycleLayersShortcut;

        /// <summary>
        /// The cycle layer selection mode shortcut
        /// </summary>
        private Keys cycleLayerSelectionModeShortcut;

        /// <summary>
        /// The cycle capturing type shortcut
        /// </summary>
        private Keys cycleCapturingTypeShortcut;

        /// <summary>
        /// The increase global offset shortcut
        /// </summary>
        private Keys increaseGlobalOffsetShortcut;

        /// <summary>
        /// The decrease global offset shortcut
        /// </summary>
        private Keys decreaseGlobalOffsetShortcut;

        /// <summary>
        /// The next panoramic image shortcut
        /// </summary>
        private Keys nextPanoramicImageShortcut;

        /// <summary>
        /// The previous panoramic image shortcut
        /// </summary>
        private Keys previousPanoramicImageShortcut;

        /// <summary>
        /// The exit panoramic image shortcut
        /// </summary>
        private Keys exitPanoramicImageShortcut;

        /// <summary>
        /// The start measurement shortcut
        /// </summary>
        private Keys startMeasurementShortcut;

        /// <summary>
        /// The start measurement type
        /// </summary>
        private int startMeasurementType;

        /// <summary>
        /// The create object shortcut
        /// </summary>
        private Keys createObjectShortcut;

        /// <summary>
        /// The create object type
        /// </summary>
        private int createObjectType;

        /// <summary>
        /// The create object position
        /// </summary>
        private int createObjectPosition;

        /// <summary>
        /// The confirm delete features
        /// </summary>
        private bool confirmDeleteFeatures;

        /// <summary>
        /// The show tips on startup
        /// </summary>
        private bool showTipsOnStartup;

        /// <summary>
        /// The screenshot export format index
        /// </summary>
        private int screenshotExportFormatIndex;

        /// <summary>
        /// The screenshot quality
        /// </summary>
        private int screenshotQuality;

        /// <summary>
        /// The MRU list
        /// </summary>
        private List<string> mruList;

        #region GetInstance()

        /// <summary>
        /// Gets the instance of this container.
        /// </summary>
        /// <returns>the <see cref="PANOmAppSettings"/></returns>
        public static PANOmAppSettings GetInstance()
        {
            // The check and the assignment are not locked, so two threads that call this at the
            // same time can each build an instance. After the first call, every caller shares the
            // one object.
            if (_instance == null)
            {
                // The path is built from the entry assembly's company and product names when the
                // type is first used, so each product keeps its own settings file.
                try
                {
                    // The XmlDeserializer is disposed as soon as the single read finishes.
                    using (var settings = new XmlDeserializer())
                        _instance = (PANOmAppSettings)settings.Deserialize(SettingsPath);
                }
                catch (Exception)
                {
                    // Any failure, such as a missing file on first run, unreadable XML or a type
                    // mismatch, silently falls back to the constructor defaults. The file on disk
                    // is not changed until Save is called.
                    _instance = new PANOmAppSettings();
                }
            }
            // Changes made through the returned object reach the disk only when Save is called.
            return _instance;
        }
        #endregion // GetInstance()

        /// <summary>
        /// Gets or sets a value indicating whether [show address information].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show address information]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowAddressInformation { get => showAddressInformation; set => showAddressInformation = value; }

        /// <summary>
        /// Gets or sets a value indicating whether [screenshot to clipboard].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [screenshot to clipboard]; otherwise, <c>false</c>.
        /// </value>
        public bool ScreenshotToClipboard { get => screenshotToClipboard; set => screenshotToClipboard = value; }

        /// <summary>
        /// Gets or sets the start capture shortcut.
        /// </summary>
        /// <value>
        /// The start capture shortcut.
        /// </value>
        public Keys StartCaptureShortcut { get => startCaptureShortcut; set => startCaptureShortcut = value; }
        /// <summary>
        /// Gets or sets the cycle layers shortcut.
        /// </summary>
        /// <value>
        /// The cycle layers shortcut.
        /// </value>
        public Keys CycleLayersShortcut { get => cycleLayersShortcut; set => cycleLayersShortcut = value; }
        /// <summary>
        /// Gets or sets the cycle layer selection mode shortcut.
        /// </summary>
        /// <value>
        /// The cycle layer selection mode shortcut.
        /// </value>
        public Keys CycleLayerSelectionModeShortcut { get => cycleLayerSelectionModeShortcut; set => cycleLayerSelectionModeShortcut = value; }
        /// <summary>
        /// Gets or sets the cycle capturing type shortcut.
        /// </summary>
        /// <value>
        /// The cycle capturing type shortcut.
        /// </value>
        public Keys CycleCapturingTypeShortcut { get => cycleCapturingTypeShortcut; set => cycleCapturingTypeShortcut = value; }
        /// <summary>
        /// Gets or sets the increase global offset shortcut.
        /// </summary>
        /// <value>
        /// The increase global offset shortcut.
        /// </value>
        public Keys IncreaseGlobalOffsetShortcut { get => increaseGlobalOffsetShortcut; set => increaseGlobalOffsetShortcut = value; }
        /// <summary>
        /// Gets or sets the decrease global offset shortcut.
        /// </summary>
        /// <value>
        /// The decrease global offset shortcut.
        /// </value>
        public Keys DecreaseGlobalOffsetShortcut { get => decreaseGlobalOffsetShortcut; set => decreaseGlobalOffsetShortcut = value; }
        /// <summary>
        /// Gets or sets the next panoramic image shortcut.
        /// </summary>
        /// <value>
        /// The next panoramic image shortcut.
        /// </value>
        public Keys NextPanoramicImageShortcut { get => nextPanoramicImageShortcut; set => nextPanoramicImageShortcut = value; }
        /// <summary>
        /// Gets or sets the previous panoramic image shortcut.
        /// </summary>
        /// <value>
        /// The previous panoramic image shortcut.
        /// </value>
        public Keys PreviousPanoramicImageShortcut { get => previousPanoramicImageShortcut; set => previousPanoramicImageShortcut = value; }
        /// <summary>
        /// Gets or sets the exit panoramic image shortcut.
        /// </summary>
        /// <value>
        /// The exit panoramic image shortcut.
        /// </value>
        public Keys ExitPanoramicImageShortcut { get => exitPanoramicImageShortcut; set => exitPanoramicImageShortcut = value; }
        /// <summary>
        /// Gets or sets the start measurement shortcut.
        /// </summary>
        /// <value>
        /// The start measurement shortcut.
        /// </value>
        public Keys StartMeasurementShortcut { get => startMeasurementShortcut; set => startMeasurementShortcut = value; }
        /// <summary>
        /// Gets or sets the start measurement type.
        /// </summary>
        /// <value>
        /// The start measurement type.
        /// </value>
        public int StartMeasurementType { get => startMeasurementType; set => startMeasurementType = value; }
        /// <summary>
        /// Gets or sets the create object shortcut.
        /// </summary>
        /// <value>
        /// The create object shortcut.
        /// </value>
        public Keys CreateObjectShortcut { get => createObjectShortcut; set => createObjectShortcut = value; }
        /// <summary>
        /// Gets or sets the type of the create object.
        /// </summary>
        /// <value>
        /// The type of the create object.
        /// </value>
        public int CreateObjectType { get => createObjectType; set => createObjectType = value; }
        /// <summary>
        /// Gets or sets the create object position.
        /// </summary>
        /// <value>
        /// The create object position.
        /// </value>
        public int CreateObjectPosition { get => createObjectPosition; set => createObjectPosition = value; }

        /// <summary>
        /// Gets or sets a value indicating whether [confirm delete features].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [confirm delete features]; otherwise, <c>false</c>.
        /// </value>
        public bool ConfirmDeleteFeatures { get => confirmDeleteFeatures; set => confirmDeleteFeatures = value; }

        /// <summary>
        /// Gets or sets a value indicating whether [show tips on startup].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show tips on startup]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowTipsOnStartup { get => showTipsOnStartup; set => showTipsOnStartup = value; }

        /// <summary>
        /// Gets or sets the index of the screenshot export format.
        /// </summary>
        /// <value>
        /// The index of the screenshot export format.
        /// </value>
        public int ScreenshotExportFormatIndex { get => screenshotExportFormatIndex; set => screenshotExportFormatIndex = value; }
        /// <summary>
        /// Gets or sets the quality of the screenshot export.
        /// </summary>
        /// <value>
        /// The quality of the screenshot export.
        /// </value>
        public int ScreenshotQuality { get => screenshotQuality; set => screenshotQuality = value; }
        /// <summary>
        /// Gets or sets the MRU list.
        /// </summary>
        /// <value>
        /// The MRU list.
        /// </value>
        public List<string> MruList { get => mruList; set => mruList = value; }
        #endregion // Attributes

        #region PANOmAppSettings()

        /// <summary>
        /// Initializes a new instance of the <see cref="PANOmAppSettings" /> class.
        /// </summary>
        public PANOmAppSettings()
        {
            // Deserialization presumably starts from these defaults and then overwrites them, so a
            // setting missing from an older file keeps the value set here.
            StartCaptureShortcut = Keys.S;
            CycleLayersShortcut = Keys.L;
            CycleLayerSelectionModeShortcut = Keys.M;
            CycleCapturingTypeShortcut = Keys.T;
            // Add and Subtract are the numeric keypad plus and minus keys, not the main-keyboard
            // keys.
            IncreaseGlobalOffsetShortcut = Keys.Add;
            DecreaseGlobalOffsetShortcut = Keys.Subtract;

            NextPanoramicImageShortcut = Keys.Right;
            PreviousPanoramicImageShortcut = Keys.Left;
            ExitPanoramicImageShortcut = Keys.X;

            StartMeasurementShortcut = Keys.A;
            CreateObjectShortcut = Keys.O;

            // Quality is a plain int and nothing here keeps it within a range. 90 is only the
            // starting value.
            ScreenshotQuality = 90;

            // The bool defaults are set to true here because a bool field would otherwise start as
            // false.
            ConfirmDeleteFeatures = true;
            ShowTipsOnStartup = true;

            // The list starts empty rather than null, so AddMruEntry works on a fresh instance. If
            // a loaded file sets MruList to null, AddMruEntry throws NullReferenceException.
            MruList = new List<string>();
        }
        #endregion // PANOmAppSettings()

        #region AddMruEntry(string strProject)
        /// <summary>
        /// Adds the File to the mru list.
        /// </summary>
        /// <param name="strProject">the file to add</param>
        public void AddMruEntry(string strProject)
        {
            // Removing first keeps entries unique, so reopening a project moves it to the front
            // instead of adding a duplicate. The comparison is an exact, case-sensitive string
            // match, so two different spellings of the same path remain separate entries.
            MruList.Remove(strProject);
            // Index 0 is always the most recent entry.
            MruList.Insert(0, strProject);
            // The list holds at most 5 entries. For example, adding a sixth project gives 6
            // entries, and RemoveRange(5, 1) drops the oldest one.
            if (MruList.Count > 5)
            {
                MruList.RemoveRange(5, MruList.Count - 5);
            }
        }
        #endregion // AddMruEntry()

        #region Save()

        /// <summary>
        /// Saves this settings file to the xml path.
        /// </summary>
        public void Save()
        {
            try
            {
                using (var xs = new Yaowi.Common.Serialization.XmlSerializer())
                {
                    xs.SerializationIgnoredAttributeType = typeof(XmlIgnoreAttribute);
                    // Whether a missing company or product folder gets created depends on the
                    // serializer. Any failure to write is caught below, so the settings then stay
                    // only in memory.
                    xs.Serialize(this, SettingsPath);
                }
            }
            catch (Exception)
            {
                // Save failures never reach the caller. Under a debugger the code breaks here so
                // the exception can be inspected, and otherwise it continues silently.
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
        }
        #endregion
    }
}
