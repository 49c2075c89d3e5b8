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
            OpenStreetMapDe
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
