#pragma warning disable 1591

namespace Shared.ProxyClient.Properties {

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Shared.ProxyClient.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Icon icoEarthNetwork {
            get {
                object obj = ResourceManager.GetObject("icoEarthNetwork", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static string strError {
            get {
                return ResourceManager.GetString("strError", resourceCulture);
            }
        }

        internal static string strInputError {
            get {
                return ResourceManager.GetString("strInputError", resourceCulture);
            }
        }

        internal static string strProxyBasicAuthWarning {
            get {
                return ResourceManager.GetString("strProxyBasicAuthWarning", resourceCulture);
            }
        }

        internal static string strProxyConfigurationUrlMissing {
            get {
                return ResourceManager.GetString("strProxyConfigurationUrlMissing", resourceCulture);
            }
        }

        internal static string strProxyHostOrPortMissing {
            get {
                return ResourceManager.GetString("strProxyHostOrPortMissing", resourceCulture);
            }
        }

        internal static string strProxyTestConnectionTest {
            get {
                return ResourceManager.GetString("strProxyTestConnectionTest", resourceCulture);
            }
        }

        internal static string strProxyTestCreatingRequest {
            get {
                return ResourceManager.GetString("strProxyTestCreatingRequest", resourceCulture);
            }
        }

        internal static string strProxyTestFailed {
            get {
                return ResourceManager.GetString("strProxyTestFailed", resourceCulture);
            }
        }

        internal static string strProxyTestSucceeded {
            get {
                return ResourceManager.GetString("strProxyTestSucceeded", resourceCulture);
            }
        }

        internal static string strProxyTestUrlMissing {
            get {
                return ResourceManager.GetString("strProxyTestUrlMissing", resourceCulture);
            }
        }

        internal static string strUsernameOrPasswordMissing {
            get {
                return ResourceManager.GetString("strUsernameOrPasswordMissing", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
