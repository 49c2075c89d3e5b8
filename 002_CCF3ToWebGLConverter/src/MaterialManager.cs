using System.Collections.Generic;
using System.Drawing;

namespace CCF3ToWebGLConverter
{
    /// <summary>
    /// Assigns each distinct color a stable index in order of first use, starting at 0.
    /// </summary>
    public class MaterialManager
    {
        readonly Dictionary<int, Color> _dicColors;
        readonly Dictionary<Color, int> _dicIndex;

        public int MaterialCount { get; set; }
        public int GeneratedMaterials { get; set; }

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
                // The next index equals the current count, so indices stay dense: the first three
                // new colors get 0, 1, 2.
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
