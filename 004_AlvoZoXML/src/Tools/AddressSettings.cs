namespace AlvoZo.XML.Tools {
    /// <summary>
    /// Settings for address search, choosing the search provider and holding the local database
    /// path and Google API key.
    /// </summary>
    public class AddressSettings : ToolSettings {
        public enum SearchProvider {
            OpenStreetMap,
            Google,
            LocalDb,
            OpenStreetMapDe,
            /// <summary>
            /// The names the search and lookup services and the vector-data tool use for the same
            /// providers: OSM and NOMINATIM are OpenStreetMap's Nominatim; OSMSearch and Any the
            /// other Nominatim host (OpenStreetMapDe); GOOGLE is Google. HERE has no service here.
            /// </summary>
            OSM = OpenStreetMap,
            NOMINATIM = OpenStreetMap,
            OSMSearch = OpenStreetMapDe,
            Any = OpenStreetMapDe,
            GOOGLE = Google,
            HERE
        }
        public SearchProvider Provider {
            get; set;
        }

        public string LocalDatabasePath {
            get; set;
        }

        public string GoogleAPIKey {
            get; set;
        }

        /// <summary>
        /// Both constructors default to OpenStreetMapDe, so a new or freshly created instance
        /// searches there until Provider is set.
        /// </summary>
        public AddressSettings()
            : base() {
            Provider = SearchProvider.OpenStreetMapDe;
        }

        public AddressSettings(string strClassName)
            : base(strClassName) {
            Provider = SearchProvider.OpenStreetMapDe;
        }
    }
}
