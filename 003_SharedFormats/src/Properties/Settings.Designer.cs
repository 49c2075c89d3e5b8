namespace Shared.Formats.Properties
{
    using System.CodeDom.Compiler;
    using System.Configuration;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Names of the files in a panorama, point-cloud or mesh store (see FormatNamingConvention):
    /// the files database of a segment and the extension of the stored files.
    /// </summary>
    [CompilerGenerated, GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings) Synchronized(new Settings());

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>Panorama tiles are JPEG files; the extension without its dot.</summary>
        [ApplicationScopedSetting, DefaultSettingValue("jpg")]
        public string PanoramaFileExtension
        {
            get { return (string) this["PanoramaFileExtension"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue(Shared.Formats.Utils.FormatNamingConvention.PanoramaDbFile)]
        public string PanoramaFileName
        {
            get { return (string) this["PanoramaFileName"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue(Shared.Formats.Utils.FormatNamingConvention.PointCloudCpcFileExt)]
        public string PointcloudFileExtension
        {
            get { return (string) this["PointcloudFileExtension"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue(Shared.Formats.Utils.FormatNamingConvention.PointCloudDbFile)]
        public string PointcloudFileName
        {
            get { return (string) this["PointcloudFileName"]; }
        }
    }
}
