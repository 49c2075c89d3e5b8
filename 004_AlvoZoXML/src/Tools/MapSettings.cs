using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using AlvoZo.Shared.Classes;
using AlvoZo.Shared.Helpers;
using AlvoZo.XML.Serialization;
using AlvoZo.XML.Applications;

namespace AlvoZo.XML.Tools
{
    /// <summary>
    /// Die Einstellungen für die Visualisierung der Routenmessung in einer globalen Karte.
    /// </summary>
    [Serializable]
    public class MapSettings : ToolSettings
    {
        /// <summary>
        /// Verfügbare Dienste in der aktuellen Karte.
        /// Zugreifen bitte über die Settings.Services
        /// </summary>
        private List<ServiceListItem> _listServices;

        /// <summary>
        /// Liste der eingebetteten StyledLayerDescriptoren die aktuell in der Karte geladen sind.
        /// </summary>
        private List<Pair<string>> _listSelectedStyledLayers;

        /// <summary>
        /// Liste der Services zu den SLDs in _listSelectedStyledLayers
        /// </summary>
        private List<int> _listSelectedStyledLayersServices;

        /// <summary>
        /// Liste der ausgewählten Services für den Rollback aus den Konfigurationsdateien.
        /// </summary>
        private List<int> _selectedServices;

        /// <summary>
        /// Holt die Dienste des lokalen 3D Kartenmaterials.
        /// </summary>
        public List<ServiceListItem> Services
        {
            // Never returns null. If the list is null, for example after a null was assigned, an
            // empty list is created on first read and kept.
            get => _listServices ?? (_listServices = new List<ServiceListItem>());
            set => _listServices = value;
        }

        /// <summary>
        /// Art des lokalen 3D Kartenmaterials.
        /// </summary>
        public int LocalMapFormat { get; set; }

        /// <summary>
        /// Pfad zum lokalen 3D Kartenmaterial.
        /// </summary>
        public string LocalMapFile { get; set; }

        /// <summary>
        /// Index des ausgewählten Dienstes (wird beim Hinzufügen neuer Dienste angepasst).
        /// </summary>
        public int SelectedService { get; set; }

        /// <summary>
        /// Liste der Dienste der aktuell ausgewählten eingebetteten StyledLayerDescriptoren. (-1 => No Service)
        /// </summary>
        public List<int> SelectedStyledLayersServices
        {
            // Lazily created like Services. Entries run in parallel with SelectedStyledLayers by
            // index, and -1 at a position means that layer has no service.
            get => _listSelectedStyledLayersServices ?? (_listSelectedStyledLayersServices = new List<int>());
            set => _listSelectedStyledLayersServices = value;
        }

        /// <summary>
        /// Liste der aktuell ausgewählten eingebetteten StyledLayerDescriptoren.
        /// </summary>
        public List<Pair<string>> SelectedStyledLayers
        {
            // Lazily created, so callers can add pairs without a null check. Keep its count and
            // order in step with SelectedStyledLayersServices.
            get => _listSelectedStyledLayers ?? (_listSelectedStyledLayers = new List<Pair<string>>());
            set => _listSelectedStyledLayers = value;
        }

        /// <summary>
        /// Karte automatisch auf den Kartenbereich ausbreiten.
        /// </summary>
        public bool AutoCenterMap { get; set; }

        /// <summary>
        /// Hochaufgelöste Bildkacheln anfordern.
        /// </summary>
        public bool RequestHqImageTiles { get; set; }

        /// <summary>
        /// Zeige Kamerasymbole.
        /// </summary>
        public LocationSymbol CameraSymbol { get; set; }

        /// <summary>
        /// Zeige Panorama-Markierungen auf der Karte an.
        /// </summary>
        public bool ShowPanoramaImageMarkers { get; set; }

        /// <summary>
        /// Zeige Markierung für selektierte Objekte auf der Karte an.
        /// </summary>
        public bool ShowObjectSelection { get; set; }

        /// <summary>
        /// Hintergrundfarbe.
        /// </summary>
        public Color BackColor { get; set; }

        /// <summary>
        /// Größe der Panorama-Karten Markierungen in Prozent.
        /// </summary>
        public float PanoramaMarkerSize { get; set; }

        /// <summary>
        /// EPSG Code für Bildkachel-Dienste.
        /// 0 verwendet den Standard des Dienstes.
        /// </summary>
        public int ServiceSrid { get; set; }

        /// <summary>
        /// Größenmodus.
        /// </summary>
        public ScreenshotSizeMode ExportSizeMode { get; set; }

        /// <summary>
        /// Breite in cm.
        /// </summary>
        public float ExportWidthCm { get; set; }

        /// <summary>
        /// Höhe in cm.
        /// </summary>
        public float ExportHeightCm { get; set; }

        /// <summary>
        /// Layerliste
        /// </summary>
        public List<string> Layers { get; set; }

        /// <summary>
        /// Zeige Panorama-Markierungen Tooltip auf der Karte an.
        /// </summary>
        public bool ShowPanoramaTooltip { get; set; }

        /// <summary>
        /// Zeige die Messwerte an.
        /// </summary>
        public bool ShowMeasurementValues { get; set; }

        /// <summary>
        /// Messbalken-Farbe.
        /// </summary>
        public Color MeasurementColor { get; set; }

        /// <summary>
        /// Messbalken-Größe.
        /// </summary>
        public float MeasurementLineSize { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MapSettings"/> class.
        /// </summary>
        public MapSettings()
        {
            // This public parameterless constructor is what XmlSerializer uses to build the object
            // before it fills in the saved values. Any property missing from the XML therefore
            // keeps the default set here.
            LocalMapFile = string.Empty;
            Services = new List<ServiceListItem>();
            Layers = new List<string>();

            // The data path is taken from the shared Paths helper at construction time. It is not
            // given a fixed value.
            DataPath = Paths.DataPath;

            CameraSymbol = LocationSymbol.Frustum;
            RequestHqImageTiles = false;
            AutoCenterMap = true;
            // -1 means no service is selected. Code reading this index has to treat negative
            // values as "none" before it indexes into Services.
            SelectedService = -1;
            ShowPanoramaImageMarkers = true;
            BackColor = Color.White;
            // The size is a percentage, so 2.0 stands for 2 %.
            PanoramaMarkerSize = 2.0f;

            ExportSizeMode = ScreenshotSizeMode.Pixel;
            // The chained assignment sets both export dimensions to 2.0 cm. These values are only
            // relevant when ExportSizeMode is not Pixel.
            ExportWidthCm = ExportHeightCm = 2.0f;

            // 0 tells the tile services to use their own default EPSG code instead of a forced
            // one.
            ServiceSrid = 0;

            ShowPanoramaTooltip = true;
            ShowObjectSelection = true;

            ShowMeasurementValues = true;
            MeasurementColor = Color.Red;
            MeasurementLineSize = 1.5f;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MapSettings"/> class.
        /// </summary>
        /// <param name="strClassName">Name of the class.</param>
        public MapSettings(string strClassName) : base(strClassName)
        {
            // The named constructor repeats the defaults itself instead of chaining to the
            // parameterless one, so a new default has to be added in both places.
            LocalMapFormat = 1;
            LocalMapFile = string.Empty;
            Services = new List<ServiceListItem>();
            Layers = new List<string>();

            DataPath = Paths.DataPath;

            CameraSymbol = LocationSymbol.Frustum;
            RequestHqImageTiles = false;
            AutoCenterMap = true;
            SelectedService = -1;
            ShowPanoramaImageMarkers = true;
            BackColor = Color.White;
            PanoramaMarkerSize = 2.0f;
      
            ExportSizeMode = ScreenshotSizeMode.Pixel;
            ExportWidthCm = ExportHeightCm = 2.0f;

            ServiceSrid = 0;

            ShowPanoramaTooltip = true;

            ShowMeasurementValues = true;
            MeasurementColor = Color.Red;
            MeasurementLineSize = 1.5f;
        }

        /// <summary>
        /// Options for the display of the camera position on the map.
        /// </summary>
        public enum LocationSymbol
        {
            /// <summary>
            /// Keine
            /// </summary>
            None,

            /// <summary>
            /// Pyramide
            /// </summary>
            Frustum,

            /// <summary>
            /// Kreis
            /// </summary>
            Circle
        }

        /// <summary>
        /// Service List Item
        /// </summary>
        [Serializable]
        [System.ComponentModel.TypeConverter(typeof(GenericTypeConverter<ServiceListItem>))]
        public class ServiceListItem
        {
            /// <summary>
            /// Backing field for Opacity. Its value is held in the range 0..100 by the setter.
            /// </summary>
            private int _opacity;
            /// <summary>
            /// Darstellung im Dialog
            /// </summary>
            public string Title { get; set; }

            /// <summary>
            /// Inhalt im Konfigurationsbereich
            /// </summary>
            public string Value { get; set; }

            #region Credentials

            /// <summary>
            /// Gets a value indicating whether this instance has credentials.
            /// </summary>
            [XmlIgnore]
            public bool HasCredentials { get { return !string.IsNullOrEmpty(User) && !string.IsNullOrEmpty(Password); } }

            /// <summary>
            /// Gets or sets the user.
            /// </summary>
            public string User { get; set; }

            /// <summary>
            /// Gets or sets the password.
            /// </summary>
            public string Password { get; set; }

            /// <summary>
            /// Gets or sets the opacity.
            /// </summary>
            public int Opacity
            {
                get => _opacity;
                set
                {
                    // The value is stored first and then clamped, so out-of-range input is never
                    // rejected. For example, 150 becomes 100 and -5 becomes 0.
                    _opacity = value;
                    if (_opacity < 0) _opacity = 0;
                    if (_opacity > 100) _opacity = 100;
                }
            }
            #endregion

            /// <summary>
            /// SRID is stored per service. The parameterless constructor sets it to -1.
            /// </summary>
            public int SRID { get; set; }

            /// <summary>
            /// Initializes a new instance of the <see cref="ServiceListItem"/> class.
            /// </summary>
            public ServiceListItem()
            {
                // The value is assigned through the property setter, so the clamp applies. A
                // service built this way starts fully opaque.
                Opacity = 100;
                SRID = -1;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="ServiceListItem"/> class.
            /// </summary>
            /// <param name="strTitle">The title.</param>
            /// <param name="strValue">The value.</param>
            public ServiceListItem(string strTitle, string strValue)
            {
                // Only the title and value are set here. Opacity, SRID and the credentials keep
                // their field defaults.
                Title = strTitle;
                Value = strValue;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="ServiceListItem"/> class.
            /// </summary>
            /// <param name="strTitle">The title.</param>
            /// <param name="strValue">The value.</param>
            /// <param name="strUser">The user.</param>
            /// <param name="strPassword">The password.</param>
            /// <param name="opacity">The opacity.</param>
            public ServiceListItem(string strTitle, string strValue, string strUser, string strPassword, int opacity, int srid)
            {
                Title = strTitle;
                Value = strValue;
                User = strUser;
                Password = strPassword;
                // Assigning through the setter clamps whatever opacity the caller passes into
                // 0..100.
                Opacity = opacity;
                SRID = srid;
            }

            /// <summary>
            /// Returns a <see cref="string"/> that represents this instance.
            /// </summary>
            /// <returns>
            /// A <see cref="string"/> that represents this instance.
            /// </returns>
            public override string ToString()
            {
                // Lists and dialogs display the item by its title. A null Title gives a null
                // string.
                return Title;
            }
        }
    }

}
