/*
 * Keeps the sender's name, mail and report type between runs in one XML file under the user
 * settings folder. GetInstance loads the file once and keeps the result in a static field. If
 * loading fails, it uses empty settings instead. Save writes that same instance back over the
 * file.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml.Serialization;
using Shared.Assembly;

namespace Shared.FeedbackClient.XML
{
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.renrodor.de/COMPACT_FEEDBACK_SETTINGS")]
    [XmlRoot(Namespace = "http://www.renrodor.de/COMPACT_FEEDBACK_SETTINGS", IsNullable = false)]
    public class FeedbackSettings
    {
        private static string _SettingsFilename = null;

        private static string SettingsFilename
        {
            get
            {
                if (_SettingsFilename == null)
                {
                    // The path is built once and reused for both loading and saving.
                    _SettingsFilename = Paths.UserSettingsPath + "\\Compact_Feedback_Settings.xml";
                }
                return _SettingsFilename;
            }
        }

        public static FeedbackSettings GetInstance()
        {
            // Only the first call reads the disk; later calls return the same object even if the
            // file has changed since.
            if (s_Instance == null)
            {
                try
                {
                    using (FileStream fs = new FileStream(SettingsFilename, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        FeedbackSettingsSerializer xss = new FeedbackSettingsSerializer();
                        s_Instance = (FeedbackSettings) xss.Deserialize(fs);
                    }
                }
                catch (Exception)
                {
                    // Any read or parse error, not only a missing file, gives default settings:
                    // null name and mail, and type 0.
                    s_Instance = new FeedbackSettings();
                    // file not found, probably not created before, so just use the new instance
                }
            }
            return s_Instance;
        }

        private string m_strName;
        private string m_strMail;
        private int m_iType;

        private static FeedbackSettings s_Instance;

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public string Mail
        {
            get { return m_strMail; }
            set { m_strMail = value; }
        }

        public int Type
        {
            get { return m_iType; }
            set { m_iType = value; }
        }

        /// <summary>
        /// Protected so that callers get the shared instance through GetInstance.
        /// </summary>
        protected FeedbackSettings()
        {
        }

        public void Save()
        {
            try
            {
                // FileMode.Create truncates an existing file, and FileShare.None keeps other
                // readers out while it is written.
                using (FileStream fs = new FileStream(SettingsFilename, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    FeedbackSettingsSerializer xss = new FeedbackSettingsSerializer();
                    xss.Serialize(fs, this);
                }
            }
            catch (Exception)
            {
                // Save errors are swallowed; with a debugger attached, execution stops here so the
                // error can be inspected.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
            }
        }
    }
}
