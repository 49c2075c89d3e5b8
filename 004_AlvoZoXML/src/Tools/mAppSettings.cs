/*
 * Holds measurement category properties and layer settings keyed by layer name. Code uses the
 * keyed dictionary through LayerSettings, while XML carries the same layers as a flat list through
 * LayerSettingsInternal, which is rebuilt into the dictionary when read back.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using AlvoZo.XML.Projects;

namespace AlvoZo.XML.Tools {
    [Serializable]
    public class mAppSettings : ToolSettings {
        private MeasurementCategoryProperties _measurementCategoryProperties;
        private Dictionary<string, VectorDataSettings.LayerWrapper> _dicLayers;

        public MeasurementCategoryProperties MeasurementCategoryProperties {
            // Created on first read with the name Measurement; null assignments are ignored, so
            // the getter never returns null.
            get {
                if(_measurementCategoryProperties == null) {
                    _measurementCategoryProperties = new MeasurementCategoryProperties("Measurement");
                }
                return _measurementCategoryProperties;
            }
            set {
                if(value != null) {
                    _measurementCategoryProperties = value;
                }
            }
        }

        /// <summary>
        /// Returns the live dictionary; assignments are discarded, so layers are replaced only
        /// through LayerSettingsInternal.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, VectorDataSettings.LayerWrapper> LayerSettings {
            get { return _dicLayers; }
            set { }
        }

        public List<VectorDataSettings.LayerWrapper> LayerSettingsInternal {
            get {
                // Builds a new list on each read, so changes to the returned list do not reach the
                // dictionary.
                List<VectorDataSettings.LayerWrapper> retList = new List<VectorDataSettings.LayerWrapper>();
                if(_dicLayers != null) {
                    foreach(VectorDataSettings.LayerWrapper lw in _dicLayers.Values) {
                        retList.Add(lw);
                    }
                }
                return retList;
            }
            set {
                // Replaces the whole dictionary, leaving it empty for a null list; a repeated Name
                // makes Add throw.
                _dicLayers = new Dictionary<string, VectorDataSettings.LayerWrapper>();
                if(value != null) {
                    foreach(VectorDataSettings.LayerWrapper lw in value) {
                        _dicLayers.Add(lw.Name, lw);
                    }
                }
            }
        }

        public mAppSettings()
            : base() {
            _dicLayers = new Dictionary<string, VectorDataSettings.LayerWrapper>();
        }

        public mAppSettings(string strClassName)
            : base(strClassName) {
            _dicLayers = new Dictionary<string, VectorDataSettings.LayerWrapper>();
        }
    }
}
