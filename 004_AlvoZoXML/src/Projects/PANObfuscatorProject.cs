using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Shared.Core;
using AlvoZo.XML.Applications;
using Yaowi.Common.Serialization;
using System.IO;
using XmlSerializer = Yaowi.Common.Serialization.XmlSerializer;

namespace AlvoZo.XML.Projects
{
    [Serializable]
    public class PANObfuscatorProject
    {
        [XmlIgnore]
        public readonly Dictionary<string, PANObfuscatorProjectObfuscationList> _dic;

        [XmlIgnore]
        public bool Dirty;

        public string InputDirectory { get; set; }

        public string OutputDirectory { get; set; }

        public string FileFilter { get; set; }

        public string LastImagePath { get; set; }

        public int LastJumpToIndex { get; set; }

        public List<string> ImagesReady { get; protected set; }

        public ImageSourceType ImageSourceType { get; set; }

        [XmlIgnore]
        public IList<string> Files { get; set; } 

        [XmlIgnore]
        public string Filename { get; private set; }

        [XmlIgnore]
        public string ObfuscationsDirectory { get; private set; }

        public PANObfuscatorProject()
        {
            ImagesReady = new List<string>();
            _dic = new Dictionary<string, PANObfuscatorProjectObfuscationList>();
            // A new project counts as unsaved until the first Save clears this flag.
            Dirty = true;
            LastJumpToIndex = 1;
        }

        public void Save(bool bSaveProjectFile)
        {
            // Relies on Filename, which is only set by an earlier Save(string, bool) or by
            // Restore.
            Save(this.Filename, bSaveProjectFile);
        }

        public void Save(string fileName, bool bSaveProjectFile)
        {
            // Cleared before any file work, so the flag reads false even if a later step throws.
            this.Dirty = false;

            if (bSaveProjectFile)
            {
                if (!Directory.Exists(Path.GetDirectoryName(fileName)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                }

                // The current file is moved aside before writing, e.g. "proj.xml" becomes
                // "proj.xml.backup", replacing any older backup.
                string strBackupFileName = fileName + ".backup";

                if (File.Exists(fileName))
                {
                    if (File.Exists(strBackupFileName))
                    {
                        File.Delete(strBackupFileName);
                    }
                    File.Move(fileName, strBackupFileName);
                }
                else
                {
                    // Null marks that no earlier file existed, so there is no backup to clean up.
                    strBackupFileName = null;
                }

                using (var xmlSer = new XmlSerializer())
                {
                    // Makes the serializer skip members marked XmlIgnore, such as the dictionary
                    // and the flags.
                    xmlSer.SerializationIgnoredAttributeType = typeof(System.Xml.Serialization.XmlIgnoreAttribute);
                    xmlSer.Serialize(this, fileName);
                }

                // File Size > 0 then we can delete our backup file
                if (!string.IsNullOrEmpty(strBackupFileName))
                {
                    FileInfo fi = new FileInfo(fileName);
                    // The backup stays on disk when the new file is missing or empty, so the
                    // previous content remains recoverable.
                    if (fi.Exists && 0 < fi.Length)
                    {
                        File.Delete(strBackupFileName);
                    }
                }
            }

            // save obfuscations
            ObfuscationsDirectory = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + ".pano");

            // Once the directory has been created here, this flag stops further existence checks
            // for the remaining lists.
            var bCreateDirectory = false;
            // Lists that are empty or unchanged are not written, e.g. for "C:\p\proj.xml" the
            // changed lists go to "C:\p\proj.pano".
            foreach (PANObfuscatorProjectObfuscationList ob in this._dic.Values.Where(ob => !CoreTools.IsEmpty(ob.List) && ob.Dirty))
            {
                if (!bCreateDirectory && !Directory.Exists(this.ObfuscationsDirectory))
                {
                    Directory.CreateDirectory(this.ObfuscationsDirectory);
                    bCreateDirectory = true;
                }

                ob.Save(this.ObfuscationsDirectory);
            }

            // Stored only at the end, so that Save(bool) writes to the same path next time.
            this.Filename = fileName;
        }

        public static PANObfuscatorProject Restore(string strFilename)
        {
            using (var xmlDes = new XmlDeserializer())
            {
                xmlDes.IgnoreCreationErrors = true;

                PANObfuscatorProject project = null;

                project = (PANObfuscatorProject)xmlDes.Deserialize(strFilename);

                // A null result from the deserializer is passed on to the caller instead of a
                // half-filled project.
                if (project == null)
                {
                    return null;
                }

                project.Filename = strFilename;
                project.ObfuscationsDirectory = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(strFilename), System.IO.Path.GetFileNameWithoutExtension(strFilename) + ".pano");

                return project;
            }
        }
    }
}
