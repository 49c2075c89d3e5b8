/*
 * Stores an export region choice (radius or region), a radius and a resolution; both constructors
 * start in radius mode with radius 20 and resolution 0.04, whichever base constructor is used.
 */
using System;

namespace AlvoZo.XML.Tools {
    [Serializable]
    public class CloudMapExportSettings : ToolSettings {
        public enum ExportRegionMode {
            Radius, Region
        }
        public ExportRegionMode RegionMode {
            get; set;
        }
        public float Radius {
            get; set;
        }
        public double Resolution {
            get; set;
        }

        public CloudMapExportSettings()
            : base() {
            RegionMode = ExportRegionMode.Radius;
            Radius = 20f;
            Resolution = 0.04;
        }

        public CloudMapExportSettings(string strClassName)
            : base(strClassName) {
            RegionMode = ExportRegionMode.Radius;
            Radius = 20f;
            Resolution = 0.04;
        }
    }
}
