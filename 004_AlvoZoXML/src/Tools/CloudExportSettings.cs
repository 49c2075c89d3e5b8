/*
 * Stores an export region choice, either a radius or a region, plus a radius value; both
 * constructors start in radius mode with a radius of 20.
 */
using System;

namespace AlvoZo.XML.Tools {
    [Serializable]
    public class CloudExportSettings : ToolSettings {
        public enum ExportRegionMode {
            Radius, Region
        }
        public ExportRegionMode RegionMode {
            get; set;
        }
        public float Radius {
            get; set;
        }

        public CloudExportSettings()
            : base() {
            RegionMode = ExportRegionMode.Radius;
            Radius = 20f;
        }

        public CloudExportSettings(string strClassName)
            : base(strClassName) {
            RegionMode = ExportRegionMode.Radius;
            Radius = 20f;
        }
    }
}
