using System;
using System.IO;

namespace AlvoZo.XML.Tools {
    /// <summary>
    /// Settings for image markers: size, label and tooltip display, height placement and inclusion
    /// in backups.
    /// </summary>
    [Serializable]
    public class GeoImagerSettings : ToolSettings {
        public float MarkerSize {
            get; set;
        }

        public bool LabelsVisible {
            get; set;
        }

        public bool TooltipVisible
        {
            get; set;
        }

        public bool RelativeToTerrain {
            get; set;
        }

        public double HeightOffset {
            get; set;
        }

        public bool IncludeInBackup {
            get; set;
        }

        /// <summary>
        /// Defaults are marker size 2, labels and tooltips shown, absolute height with no offset,
        /// included in backups, and data in the folder Markers, Images_360 (joined with the path separator:
        /// SQLite and the engine open the photo database natively, where a backslash is no separator).
        /// </summary>
        public GeoImagerSettings()
            : base() {
            MarkerSize = 2f;
            LabelsVisible = true;
            RelativeToTerrain = false;
            HeightOffset = 0.0;
            TooltipVisible = true;
            IncludeInBackup = true;
            // DataPath is a relative path; both constructors set the same value.
            DataPath = Path.Combine("Markers", "Images_360") + Path.DirectorySeparatorChar;
        }

        public GeoImagerSettings(string strClassName)
            : base(strClassName) {
            MarkerSize = 2f;
            LabelsVisible = true;
            RelativeToTerrain = false;
            HeightOffset = 0.0;
            TooltipVisible = true;
            IncludeInBackup = true;
            DataPath = Path.Combine("Markers", "Images_360") + Path.DirectorySeparatorChar;
        }

    }
}
