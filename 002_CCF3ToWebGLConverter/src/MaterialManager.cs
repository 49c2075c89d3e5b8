/*
 * Maps colours to material indices and back, loaded from an XML file of Style elements. The
 * constructor fills both dictionaries. When two styles share a colour, lookup by colour returns
 * the first index read. When two styles share an Index, that index keeps the last colour.
 * GetMaterialIndex then assigns new indices to unseen colours and counts them in
 * GeneratedMaterials and MaterialCount.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace CCF3ToWebGLConverter
{
    public class MaterialManager
    {
        readonly Dictionary<int, Color> _dicColors;
        readonly Dictionary<Color, int> _dicIndex;

        public int MaterialCount { get; set; }
        public int GeneratedMaterials { get; set; }

        /// <summary>
        /// Reads the materials of a model's styles.xml: each Style element gives its Index and
        /// its colour as R, G, B and (optional, else 255) A, 0..255.
        /// </summary>
        public MaterialManager(string strPathStyles)
        {
            _dicColors = new Dictionary<int, Color>();
            _dicIndex = new Dictionary<Color, int>();

            XmlDocument doc = new XmlDocument();
            doc.Load(strPathStyles);
            foreach (XmlElement style in doc.GetElementsByTagName("Style"))
            {
                // A missing component defaults to 255, so a Style without A is opaque. A
                // non-numeric value makes int.Parse throw, and a value outside 0..255 makes
                // Color.FromArgb throw.
                Func<string, int> value = name => style.HasAttribute(name) ? int.Parse(style.GetAttribute(name), CultureInfo.InvariantCulture) : 255;
                Color c = Color.FromArgb(value("A"), value("R"), value("G"), value("B"));
                int idx = int.Parse(style.GetAttribute("Index"), CultureInfo.InvariantCulture);
                _dicColors[idx] = c;
                if (!_dicIndex.ContainsKey(c))
                    _dicIndex.Add(c, idx);
            }
            MaterialCount = _dicColors.Count;
        }

        public Color GetColor(int idx)
        {
            return _dicColors[idx];
        }

        /// <summary>
        /// generates a new material if needed
        /// </summary>
        public int GetMaterialIndex(Color c)
        {
            int idx;
            if (!_dicIndex.TryGetValue(c, out idx))
            {
                // The new index is the current number of colours: with indices 0..4 read, the
                // first unseen colour gets 5 and the next gets 6.
                idx = _dicColors.Count;

                _dicIndex.Add(c, idx);

                if (!_dicColors.ContainsKey(idx))
                    _dicColors.Add(idx, c);

                GeneratedMaterials++;

                MaterialCount++;
            }

            return idx;
        }
    }
}
