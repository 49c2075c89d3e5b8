using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using AlvoZo.XML.Applications;
using Shared.Core;
using Yaowi.Common.Serialization;
using System.Drawing;
using System.Xml.Serialization;
using XmlSerializer = Yaowi.Common.Serialization.XmlSerializer;

namespace AlvoZo.XML.Projects
{
    [Serializable]
    public class PANObfuscatorProjectObfuscationList
    {
        private string _name;
        private List<Obfuscation> _list;
        private List<Obfuscation> _listDeletedImageRecognition;
        private float _brigthness;
        private float _gamma;
        private float _contrast;
        private bool _dirty;

        public override string ToString()
        {
            return "[" + this.List.Count.ToString() + " obfuscations] " + this.Name;
        }

        public string Name { get => _name; set => _name = value; }

        public List<Obfuscation> List { get => _list; set => _list = value; }

        public List<Obfuscation> ListDeletedImageRecognition { get => _listDeletedImageRecognition; set => _listDeletedImageRecognition = value; }

        public float Brightness { get => _brigthness; set => _brigthness = value; }

        public float Gamma { get => _gamma; set => _gamma = value; }

        public float Contrast { get => _contrast; set => _contrast = value; }

        /// <summary>
        /// Not written to the file; Save clears it whether or not anything was written.
        /// </summary>
        [XmlIgnore]
        public bool Dirty { get => _dirty; set => _dirty = value; }

        public PANObfuscatorProjectObfuscationList()
        {
            this.List = new List<Obfuscation>();
            this.ListDeletedImageRecognition = new List<Obfuscation>();
            Brightness = -999; // init out of possible slider range
            Gamma = -999; // init out of possible slider range
            Contrast = -999; // init out of possible slider range
        }

        public PANObfuscatorProjectObfuscationList(string strName) : this()
        {
            this.Name = strName;
        }

        public void Save(string dir)
        {
            if (this.Dirty)
            {
                // E.g. dir "C:\p\proj.pano" and Name "img1" give "C:\p\proj.pano\img1.pano".
                string strFile = Path.Combine(dir, this.Name + ".pano");
                if (!Directory.Exists(Path.GetDirectoryName(strFile)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(strFile));
                }

                // List is swapped for a filtered copy just for serialization and put back
                // afterwards, so the in-memory list keeps its image-recognition entries.
                List<Obfuscation> oldList = this.List;
                this.List = new List<Obfuscation>();
                foreach (Obfuscation ob in oldList)
                {
                    if (ob.Origin != Origin.ImageRecognition)
                    {
                        this.List.Add(ob);
                    }
                }

                using (var xmlSer = new XmlSerializer())
                {
                    xmlSer.SerializationIgnoredAttributeType = typeof(System.Xml.Serialization.XmlIgnoreAttribute);
                    xmlSer.Serialize(this, strFile);
                }

                this.List = oldList;
            }

            this.Dirty = false;
        }

        public static PANObfuscatorProjectObfuscationList Restore(string name, string strFilename)
        {
            // Color given to every entry generated from a PNG file.
            Color colorImageRecognition = Color.DodgerBlue;

            PANObfuscatorProjectObfuscationList ob = null;

            if (File.Exists(strFilename))
            {
                using (var xmlDes = new XmlDeserializer())
                {
                    xmlDes.IgnoreCreationErrors = true;
                    ob = (PANObfuscatorProjectObfuscationList)xmlDes.Deserialize(strFilename);
                }
            }

            string directory;

            // Also true when the file exists but deserializes to null.
            bool bNoObfuscation = ob == null;
            if (bNoObfuscation)
            {
                ob = new PANObfuscatorProjectObfuscationList(name);
                // A directory path is used as is; otherwise the extension is stripped, e.g.
                // "C:\p\proj.pano\img1.pano" becomes "C:\p\proj.pano\img1".
                directory = CoreTools.IsDirectory(strFilename) ? strFilename : strFilename.Substring(0, strFilename.Length - System.IO.Path.GetExtension(strFilename).Length);
            }
            else
            {
                directory = strFilename.Substring(0, strFilename.Length - System.IO.Path.GetExtension(strFilename).Length);

                // we add NEW unedited image recognition data, so remove the image recognition 
                // data for new jpeg files
                List<Obfuscation> listToRemoved = new List<Obfuscation>();
                // Matches are collected first and removed afterwards, because removing from List
                // while enumerating it would throw.
                foreach (Obfuscation o in ob.List)
                {
                    if (o.Origin == Origin.ImageRecognition)
                    {
                        listToRemoved.Add(o);
                    }
                }

                foreach (Obfuscation o in listToRemoved)
                {
                    ob.List.Remove(o);
                }
            }

            if (Directory.Exists(directory))
            {
                // Helper images whose names contain "_threshold" or "_converted_gray" are ignored.
                foreach (string file in Directory.GetFiles(directory, "*.png"))
                {
                    if (!System.IO.Path.GetFileNameWithoutExtension(file).Contains("_threshold") &&
                        !System.IO.Path.GetFileNameWithoutExtension(file).Contains("_converted_gray"))
                    {
                        Obfuscation obfuscation = new Obfuscation(Origin.ImageRecognition);                        

                        // Only names with at least four space-separated parts are used, and
                        // int.Parse throws if any of the first four is not an integer. E.g. "10 20
                        // 31 40" gives CenterX (int)(10+15.5)=25, CenterY 40, RadiusX 31, RadiusY
                        // 40.
                        string[] arr = System.IO.Path.GetFileNameWithoutExtension(file).Split(new char[] { ' ' });

                        // thats the old style with x,y,w and h only on the files
                        if (4 <= arr.Length)
                        {
                            int x = int.Parse(arr[0]);
                            int y = int.Parse(arr[1]);
                            int w = int.Parse(arr[2]);
                            int h = int.Parse(arr[3]);

                            obfuscation.CenterX = (int)(x+(double)w/2);
                            obfuscation.CenterY = (int)(y + (double)h/2);
                            obfuscation.RadiusX = w;
                            obfuscation.RadiusY = h;

                            obfuscation.ColorA = colorImageRecognition.A;
                            obfuscation.ColorR = colorImageRecognition.R;
                            obfuscation.ColorG = colorImageRecognition.G;
                            obfuscation.ColorB = colorImageRecognition.B;
                            // Every generated entry gets the list name followed by " (#)".
                            obfuscation.Name = name + " (#)";
                            obfuscation.OriginalFileName = file;
                            obfuscation.GeometryType = GeometryType.automatic;

                            ob.List.Add(obfuscation);
                        }
                    }
                }

                // When the directory exists but produced no entries at all, null is returned. If
                // the directory does not exist, a new empty list can still be returned.
                if (ob.List.Count == 0)
                {
                    ob = null;
                }
            }

            if (ob != null)
            {
                // The name argument replaces any name read from the file.
                ob.Name = name;

                // bei AddRange wird (GetType() == pAlreadyExistingObfuscation.GetType()) nicht geprüft
                // da kann es sein das 2 Obfuscations, die unterschiedlichen
                // Typen haben trotzdem als gleich erkannt werden und damit
                // immer nur ein Element in der Liste übrig bleibt.
                HashSet<Obfuscation> set = new HashSet<Obfuscation>();
                foreach (Obfuscation _ob in ob.List)
                {
                    bool bA = _ob.Equals(ob.List[0]);
                    set.Add(_ob);
                }

                // The list is replaced only when duplicates were found; the rebuilt list follows
                // the set's enumeration order, not the original order.
                if (set.Count != ob.List.Count)
                {
                    // es wären mehr Elemente in this.List
                    ob.List = set.ToList();
                }
            }
            return ob;
        }
    }
}
