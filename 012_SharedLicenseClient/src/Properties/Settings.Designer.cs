namespace Shared.LicenseClient.Properties
{
    using System.CodeDom.Compiler;
    using System.Configuration;
    using System.Runtime.CompilerServices;

    [CompilerGenerated, GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Settings()
        {
            defaultInstance = (Settings) Synchronized(new Settings());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Settings()
        {
        }

        public static Settings Default
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// The licence service that licence codes and renewals go to.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("https://hru96p553h.execute-api.eu-central-1.amazonaws.com/Prod/api/license/%2FprepareLicense")]
        public string LicenceServiceUrl
        {
            get { return (string) this["LicenceServiceUrl"]; }
        }

        /// <summary>
        /// The licence service that trial requests go to.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("https://tn6naj83fg.execute-api.eu-central-1.amazonaws.com/Prod/api/license/%2FprepareLicense")]
        public string TrialLicenceServiceUrl
        {
            get { return (string) this["TrialLicenceServiceUrl"]; }
        }
    }
}
