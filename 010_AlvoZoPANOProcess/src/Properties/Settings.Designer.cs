namespace AlvoZo.PANOProcess.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// The geocoding service (Google geocode API form) the address search asks; the address is appended.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8022/maps/api/geocode/json?address=")]
        public string AddressSearchGoogleUrl {
            get {
                return ((string)(this["AddressSearchGoogleUrl"]));
            }
        }
        
        /// <summary>
        /// The geocoding service (Nominatim form) the address search asks; "/search?..." is appended.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8022")]
        public string AddressSearchOsmUrl {
            get {
                return ((string)(this["AddressSearchOsmUrl"]));
            }
        }
    }
}
