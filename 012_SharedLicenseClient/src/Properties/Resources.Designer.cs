namespace Shared.LicenseClient.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [CompilerGenerated, DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        [EditorBrowsable(EditorBrowsableState.Advanced), MethodImpl(MethodImplOptions.NoInlining)]
        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Shared.LicenseClient.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return resourceCulture;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                resourceCulture = value;
            }
        }

        internal static Icon icoApplicationCertificate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Icon) ResourceManager.GetObject("icoApplicationCertificate", resourceCulture);
            }
        }

        internal static Bitmap imgCertificate32
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap) ResourceManager.GetObject("imgCertificate32", resourceCulture);
            }
        }

        internal static Bitmap imgCertificateBroken32
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap) ResourceManager.GetObject("imgCertificateBroken32", resourceCulture);
            }
        }

        internal static Bitmap imgHourglass48
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap) ResourceManager.GetObject("imgHourglass48", resourceCulture);
            }
        }

        internal static string strAreaOfWorkMissing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strAreaOfWorkMissing", resourceCulture);
            }
        }

        internal static string strDefaultHost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strDefaultHost", resourceCulture);
            }
        }

        internal static string strHardwareDetails
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strHardwareDetails", resourceCulture);
            }
        }

        internal static string strPrivateCertificate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strPrivateCertificate", resourceCulture);
            }
        }

        internal static string strError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strError", resourceCulture);
            }
        }

        internal static string strExistingLicence
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strExistingLicence", resourceCulture);
            }
        }

        internal static string strExistingLicenceQ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strExistingLicenceQ", resourceCulture);
            }
        }

        internal static string strExpiration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strExpiration", resourceCulture);
            }
        }

        internal static string strExpirationLocalFormat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strExpirationLocalFormat", resourceCulture);
            }
        }

        internal static string strFeatures
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strFeatures", resourceCulture);
            }
        }

        internal static string strInputError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strInputError", resourceCulture);
            }
        }

        internal static string strJsonFileFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strJsonFileFilter", resourceCulture);
            }
        }

        internal static string strLicenceEndDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strLicenceEndDate", resourceCulture);
            }
        }

        internal static string strLicensed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strLicensed", resourceCulture);
            }
        }

        internal static string strLicenseFeatureRequired
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strLicenseFeatureRequired", resourceCulture);
            }
        }

        internal static string strLicenseInvalid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strLicenseInvalid", resourceCulture);
            }
        }

        internal static string strLicenseRequired
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strLicenseRequired", resourceCulture);
            }
        }

        internal static string strLicensingSuccessful
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strLicensingSuccessful", resourceCulture);
            }
        }

        internal static string strNoValidationPossible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strNoValidationPossible", resourceCulture);
            }
        }

        internal static string strRemove
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strRemove", resourceCulture);
            }
        }

        internal static string strRemoved
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strRemoved", resourceCulture);
            }
        }

        internal static string strRemoveQ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strRemoveQ", resourceCulture);
            }
        }

        internal static string strRequestProcessed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strRequestProcessed", resourceCulture);
            }
        }

        internal static string strSendingHardwareIdInfoHint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strSendingHardwareIdInfoHint", resourceCulture);
            }
        }

        internal static string strSendRequestByMail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strSendRequestByMail", resourceCulture);
            }
        }

        internal static string strServiceUnavailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strServiceUnavailable", resourceCulture);
            }
        }

        internal static string strSuccess
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strSuccess", resourceCulture);
            }
        }

        internal static string strUnlicensed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strUnlicensed", resourceCulture);
            }
        }

        internal static string strUnlimited
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strUnlimited", resourceCulture);
            }
        }

        internal static string strValidationFailed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strValidationFailed", resourceCulture);
            }
        }

        internal static string strValidEmailRequired
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strValidEmailRequired", resourceCulture);
            }
        }

        internal static string strWarning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strWarning", resourceCulture);
            }
        }

        internal static string strXmlFileFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("strXmlFileFilter", resourceCulture);
            }
        }
    }
}
