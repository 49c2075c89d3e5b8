using System;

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
        /// included in backups, and data under Markers\Images_360\.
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
            DataPath = @"Markers\Images_360\";
        }

        public GeoImagerSettings(string strClassName)
            : base(strClassName) {
            MarkerSize = 2f;
            LabelsVisible = true;
            RelativeToTerrain = false;
            HeightOffset = 0.0;
            TooltipVisible = true;
            IncludeInBackup = true;
            DataPath = @"Markers\Images_360\";
        }

    }
}
