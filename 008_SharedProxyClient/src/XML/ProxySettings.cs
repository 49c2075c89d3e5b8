/*
 * Holds the user's proxy configuration, saves it as XML and builds HttpWebRequest objects that go
 * through the chosen proxy. One shared instance is loaded lazily. GetInstance reads it from the
 * file, while GetInstanceEx also checks it with a live test request and falls back first to a
 * ProxyForm dialog and then to defaults. GetWebRequest finds a proxy for each host and port from
 * an IBrowserProxy, the current user's WinHTTP configuration and its PAC script, or the custom
 * host fields. It caches that proxy until Dirty is set and also writes it to the process-wide
 * WebRequest.DefaultWebProxy. GetTestWebRequest applies candidate values only through that global
 * default and then sets Dirty, so the two paths share state through Dirty, _proxyInfo and the
 * static WebRequest settings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Cache;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Shared.ProxyClient.Forms;
using Yaowi.Common.Serialization;

namespace Shared.ProxyClient.XML
{
    /// <summary>
    /// The public read/write properties are what gets saved to XML; Dirty is left out of the file.
    /// </summary>
    [Serializable()]
    public class ProxySettings
    {
        /// <summary>
        /// Path of the XML settings file; null until first read, then filled with the default under
        /// the user settings folder.
        /// </summary>
        private static string _SettingsFilename;
        /// <summary>
        /// The shared instance returned by GetInstance and GetInstanceEx; null means the next call
        /// loads or builds it again.
        /// </summary>
        private static ProxySettings _instance;

        public static string SettingsFilename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The null-coalescing assignment only fills in the default when nothing was set,
                // so a path assigned earlier through the setter wins.
                _SettingsFilename ??= Shared.Assembly.Paths.UserSettingsPath + @"Shared.ProxyClient.XML.ProxySettings.xml";
                return _SettingsFilename;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _SettingsFilename = value;
                // Dropping the cached instance makes the next GetInstance read the new file
                // instead of keeping settings loaded from the old path.
                _instance = null;
            }
        }
        
        /// <summary>
        /// Hook set from outside; only the SystemDefault branch of GetWebRequest asks it, and when
        /// it is null that branch goes straight to the WinHTTP configuration.
        /// </summary>
        private static IBrowserProxy _myBrowserProxy;

        public static IBrowserProxy BrowserProxy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _myBrowserProxy; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _myBrowserProxy = value; }
        }

        /// <summary>
        /// Snapshot of the current user's proxy configuration, read on first need by GetWebRequest
        /// or GetTestWebRequest and then reused; it is only assigned while null, so later changes
        /// to the system configuration are not picked up while the process runs.
        /// </summary>
        private ProxyInfo _proxyInfo;
        /// <summary>
        /// Resolved proxies keyed by "host:port" of the target URL. A null value is stored too and
        /// means the request goes out without a proxy. GetWebRequest clears the cache whenever
        /// Dirty is true.
        /// </summary>
        private readonly IDictionary<string,IWebProxy> _dicProxies;

        /// <summary>
        /// Scans the .NET Framework setup keys in the local machine registry and reports whether a
        /// matching version entry was found; any error, including a missing key, leaves the result
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsMinimumNETVersionInstalled(int iMinMajor, int iMinMiddle, int iMinMinor)
        {
            bool bResult = false;
            try
            {
                // OpenRemoteBaseKey with an empty machine name opens the local hive. If the NDP
                // key is missing, OpenSubKey returns null, and the next line throws into the outer
                // catch, so the method returns false.
                using (RegistryKey rkTopLevel = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, string.Empty).
                    OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP"))
                {
                    foreach (string sKeyName in rkTopLevel.GetSubKeyNames())
                    {
                        // Only subkeys whose names begin with "v" are treated as version entries.
                        if (sKeyName.StartsWith(@"v"))
                        {
                            RegistryKey rkVersion = rkTopLevel.OpenSubKey(sKeyName);
                            string sVersion = (string)rkVersion.GetValue(@"Version", @"");
                            string sSP = rkVersion.GetValue(@"SP", @"").ToString();
                            string sInstalled = rkVersion.GetValue(@"Install", @"").ToString();
                            // Entries with a Version value directly on them are skipped; only
                            // entries whose data sits in child subkeys are examined below.
                            if (sVersion != @"")
                            {
                                continue;
                            }
                            foreach (string sVersionKey in rkVersion.GetSubKeyNames())
                            {
                                RegistryKey rkNext = rkVersion.OpenSubKey(sVersionKey);
                                sVersion = (string) rkNext.GetValue(@"Version", @"");
                                if (sVersion != @"")
                                {
                                    sSP = rkNext.GetValue(@"SP", @"").ToString();
                                }
                                sInstalled = rkNext.GetValue(@"Install", @"").ToString();
                                // A child without an Install value or a Version value is not
                                // counted.
                                if (sInstalled == @"" ||
                                    string.IsNullOrEmpty(sVersion))
                                {
                                    continue;
                                }
                                try
                                {
                                    // Only a child named "client", in any letter case, gets past
                                    // this test, because registry subkey names are never empty.
                                    if (!(sVersionKey.ToLower() == @"client") &&
                                        !string.IsNullOrEmpty(sVersionKey))
                                    {
                                        continue;
                                    }
                                    // The version needs at least three dot-separated parts, e.g.
                                    // "4.8.1" gives 4, 8 and 1; a non-numeric part makes Convert
                                    // throw, the catch below swallows it and the scan moves to the
                                    // next entry.
                                    string[] sParts = sVersion.Split('.');
                                    if (sParts.Length < 3)
                                    {
                                        continue;
                                    }
                                    int iMajor = Convert.ToInt32(sParts[0]);
                                    int iMiddle = Convert.ToInt32(sParts[1]);
                                    int iMinor = Convert.ToInt32(sParts[2]);
                                    if (iMajor < iMinMajor)
                                    {
                                        continue;
                                    }
                                    if (iMiddle > iMinMiddle)
                                    {
                                        // Once any entry sets bResult, it stays true; no later
                                        // entry clears it.
                                        bResult = true;
                                    }
                                    else
                                    {
                                        if (iMinor >= iMinMinor)
                                        {
                                            bResult = true;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {

                                    // Errors while reading one entry are swallowed; a debugger
                                    // stop is the only trace.
                                    if (Debugger.IsAttached)
                                    {
                                        Debugger.Break();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
            return bResult;
        }

        /// <summary>
        /// Adds TLS 1.1 and TLS 1.2 to the process-wide ServicePointManager.SecurityProtocol and
        /// keeps whatever flags are already set, so the change affects every connection in the
        /// process.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetHigherSecurityProtocol()
        {
            SecurityProtocolType originalProtocol = ServicePointManager.SecurityProtocol;
            try
            {
                // When both flags are already present nothing happens, so repeated calls from the
                // constructor and the getters skip the registry scan.
                if (!originalProtocol.HasFlag(SecurityProtocolType.Tls11) ||
                    !originalProtocol.HasFlag(SecurityProtocolType.Tls12))
                {
                    // The registry check decides whether the flags are added; if it finds nothing
                    // suitable, the protocol set stays as it is.
                    if (IsMinimumNETVersionInstalled(4, 5, 0))
                    {
                        ServicePointManager.SecurityProtocol = originalProtocol |
                                                               SecurityProtocolType.Tls11 |
                                                               SecurityProtocolType.Tls12;
                    }
                }
            }
            catch (Exception exc)
            {
                // On any failure the original flag set is put back, so a half-applied value never
                // remains.
                ServicePointManager.SecurityProtocol = originalProtocol;
            }
        }

        /// <summary>
        /// Returns the shared instance and loads it from SettingsFilename on the first call. Any
        /// failure, e.g. a missing or malformed file, yields a new instance with constructor
        /// defaults instead of an exception. Nothing is saved here, so a defaulted instance lives
        /// only in memory until Save is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ProxySettings GetInstance()
        {
            if (_instance == null)
            {
                try
                {
                    using (XmlDeserializer xs = new XmlDeserializer())
                    {
                        _instance = (ProxySettings)xs.Deserialize(SettingsFilename);
                    }
                }
                catch (Exception)
                {
                    _instance = new ProxySettings();
                }
                // Applied after loading as well as in the constructor, so the TLS flags are set
                // whether or not the deserializer ran the constructor.
                SetHigherSecurityProtocol();
            }
            return _instance;
        }

        /// <summary>
        /// Like GetInstance, but it accepts settings only after a live request to TestUrl gets a
        /// response. It tries constructor defaults first, then the saved file, then the ProxyForm
        /// dialog followed by a second read of the file; if all of these fail it may show an error
        /// box and returns a default instance anyway. Each GetResponse blocks on the network, so
        /// every step can wait for a full request timeout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ProxySettings GetInstanceEx()
        {
            if (_instance == null)
            {
                try
                {
                    _instance = new ProxySettings();
                    // Defaults mean SystemDefault with Windows credentials, so this first check
                    // tests the system proxy before any saved values.
                    HttpWebRequest webRequest = _instance.GetTestWebRequest();
                    webRequest.GetResponse();
                }
                catch (Exception exc)
                {
                    // Resetting to null is the signal that sends control into the fallback chain
                    // below.
                    _instance = null;
                }
                if (_instance == null)
                {
                    try
                    {
                        using (XmlDeserializer xs = new XmlDeserializer())
                        {
                            _instance = (ProxySettings)xs.Deserialize(SettingsFilename);
                        }
                        // A file that loads but whose proxy fails the check is treated the same as
                        // a file that cannot be read.
                        HttpWebRequest webRequest = _instance.GetTestWebRequest();
                        webRequest.GetResponse();
                    }
                    catch (Exception exc)
                    {
                        try
                        {
                            // Shown modally; the code after it depends only on what the settings
                            // file holds once the dialog closes, which is read again right away.
                            ProxyForm proxyForm = new ProxyForm();
                            proxyForm.ShowDialog();
                            using (XmlDeserializer xs = new XmlDeserializer())
                            {
                                _instance = (ProxySettings)xs.Deserialize(SettingsFilename);
                            }
                            _instance.GetTestWebRequest().GetResponse();
                        }
                        catch (Exception exc2)
                        {
                            // _instance is non-null here when either file read succeeded, so its
                            // TestUrl can be quoted; if no file ever loaded, the failure passes
                            // without a message.
                            if (_instance != null)
                            {
                                Shared.UI.Forms.TemplateMessageBox.ShowDialog((IWin32Window)null, @"Proxy authentication failed. Please fix your 'Proxy Settings' via (""Internet Options"" > ""Connections"" > ""Proxy Server"" -or- NOT via ""LAN Settings"" -or- ""Advanced"")." + System.Environment.NewLine + @"*** The following URLs must be correct: '" + _instance.TestUrl + @"', AND your global proxy settings, and your e-mail settings (e.g. for sending reports)***" + System.Environment.NewLine + System.Environment.NewLine + @"Originating exception message:", exc2.Message, System.Drawing.SystemIcons.Error, MessageBoxButtons.OK, null, null, true);
                            }
                            _instance = null;
                            // The caller always gets an object back, a fresh default even after
                            // every check failed, so the return value does not tell whether the
                            // proxy works.
                            _instance = new ProxySettings();
                        }

                    }
                }
                SetHigherSecurityProtocol();
            }
            return _instance;
        }

        /// <summary>
        /// Reads the current user's Internet Options proxy configuration through
        /// WinHttpGetIEProxyConfigForCurrentUser. If the call fails, the result keeps its defaults:
        /// no auto-detect and null strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ProxyInfo GetProxyDetails()
        {
            bool bAutoDetect = false;
            string strAutoConfigUrl = null;
            string strProxy = null;
            string strProxyBypass = null;
            Win32Api.WINHTTP_CURRENT_USER_IE_PROXY_CONFIG proxyConfig = new Win32Api.WINHTTP_CURRENT_USER_IE_PROXY_CONFIG();
            bool bResult = Win32Api.WinHttpGetIEProxyConfigForCurrentUser(ref proxyConfig);
            if (bResult)
            {
                bAutoDetect = proxyConfig.fAutoDetect;
                // The strings are copied into managed memory before the native buffers are freed
                // below; a zero pointer yields null.
                strAutoConfigUrl = Marshal.PtrToStringUni(proxyConfig.lpszAutoConfigUrl);
                strProxy = Marshal.PtrToStringUni(proxyConfig.lpszProxy);
                strProxyBypass = Marshal.PtrToStringUni(proxyConfig.lpszProxyBypass);
                // WinHTTP allocates these strings for the caller, who must release them with
                // GlobalFree. Each one is freed once and its pointer zeroed.
                if (proxyConfig.lpszAutoConfigUrl != IntPtr.Zero)
                {
                    Win32Api.GlobalFree(proxyConfig.lpszAutoConfigUrl);
                    proxyConfig.lpszAutoConfigUrl = (IntPtr)(0);
                }
                if (proxyConfig.lpszProxy != IntPtr.Zero)
                {
                    Win32Api.GlobalFree(proxyConfig.lpszProxy);
                    proxyConfig.lpszProxy = (IntPtr)(0);
                }
                if (proxyConfig.lpszProxyBypass != IntPtr.Zero)
                {
                    Win32Api.GlobalFree(proxyConfig.lpszProxyBypass);
                    proxyConfig.lpszProxyBypass = (IntPtr)(0);
                }
            }
            return new ProxyInfo(bAutoDetect, strAutoConfigUrl, strProxy, strProxyBypass);
        }
        /// <summary>
        /// Asks WinHTTP to run the PAC script at strPacUri for strDestinationUrl and returns the
        /// proxy it chooses. It returns null if the session cannot be opened or the lookup fails,
        /// e.g. when the script cannot be downloaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetProxyForUrlUsingPac(string strDestinationUrl, string strPacUri)
        {
            bool bResult = false;
            Win32Api.WINHTTP_AUTOPROXY_OPTIONS autoProxyOptions = new Win32Api.WINHTTP_AUTOPROXY_OPTIONS();
            Win32Api.WINHTTP_PROXY_INFO proxyInfo = new Win32Api.WINHTTP_PROXY_INFO();
            IntPtr sessionHandle = Win32Api.WinHttpOpen("WPAD", 0, IntPtr.Zero, IntPtr.Zero, 0);
            if (sessionHandle != IntPtr.Zero)
            {
                // 5000 ms for each of resolve, connect, send and receive, so an unreachable PAC
                // server fails within seconds instead of waiting for the default timeouts.
                Win32Api.WinHttpSetTimeouts(sessionHandle, 5000, 5000, 5000, 5000);
                // Only the config-URL flag is set, so the script comes from strPacUri; the
                // detect-type flags on the next line do not trigger auto-detection without the
                // auto-detect flag.
                autoProxyOptions.dwFlags = Win32Api.WINHTTP_FLAGS.WINHTTP_AUTOPROXY_CONFIG_URL;
                autoProxyOptions.dwAutoDetectFlags = Win32Api.WINHTTP_AUTO_DETECT_TYPE.WINHTTP_AUTO_DETECT_TYPE_DHCP | Win32Api.WINHTTP_AUTO_DETECT_TYPE.WINHTTP_AUTO_DETECT_TYPE_DNS_A;
                autoProxyOptions.lpszAutoConfigUrl = strPacUri;
                bResult = Win32Api.WinHttpGetProxyForUrl(sessionHandle, strDestinationUrl, ref autoProxyOptions, ref proxyInfo);
                // The session is closed before the result is read; the value returned comes from
                // the proxyInfo structure the call filled in.
                Win32Api.WinHttpCloseHandle(sessionHandle);
            }
            if (bResult == false)
            {
                return null;
            }
            return proxyInfo.lpszProxy;
        }

        #region ProxySettings.ProxyInfo Class

        /// <summary>
        /// Read-only snapshot of the four values GetProxyDetails gathers; only the constructor sets
        /// them.
        /// </summary>
        internal class ProxyInfo
        {
            #region Properties

            public string Proxy { [MethodImpl(MethodImplOptions.NoInlining)]
                get; [MethodImpl(MethodImplOptions.NoInlining)]
                private set; }

            public string AutoConfigUrl { [MethodImpl(MethodImplOptions.NoInlining)]
                get; [MethodImpl(MethodImplOptions.NoInlining)]
                private set; }

            public string ProxyBypass { [MethodImpl(MethodImplOptions.NoInlining)]
                get; [MethodImpl(MethodImplOptions.NoInlining)]
                private set; }

            public bool AutoDetect { [MethodImpl(MethodImplOptions.NoInlining)]
                get; [MethodImpl(MethodImplOptions.NoInlining)]
                private set; }

            #endregion

            #region Constructor(s)

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal ProxyInfo(bool bAutoDetect, string strAutoConfigUrl, string strProxy, string strProxyBypass)
            {
                this.AutoDetect = bAutoDetect;
                this.AutoConfigUrl = strAutoConfigUrl;
                this.Proxy = strProxy;
                this.ProxyBypass = strProxyBypass;
            }

            #endregion
        }

        #endregion

        #region Properties

        /// <summary>
        /// Defaults are the system proxy with Windows credentials and an empty exclusion list.
        /// Dirty is set so the first GetWebRequest starts with an empty cache.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProxySettings()
        {
            AuthenticationType = ProxyAuthenticationType.WindowsCredentials;
            SettingsType = ProxySettingsType.SystemDefault;
            DontSegment = false;
            ExcludeList = new List<string>();
            _dicProxies = new Dictionary<string,IWebProxy>();

            // This sets the cache policy for every WebRequest in the process, not just this
            // instance, so each construction, including the ones inside GetInstanceEx, turns off
            // response caching for the whole application.
            System.Net.WebRequest.DefaultCachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);
            TestUrl = "http://microsoft.com/";
            Dirty = true;
            SetHigherSecurityProtocol();
        }
        
        /// <summary>
        /// Marks the per-host proxy cache as stale; it is not written to the XML file.
        /// GetWebRequest clears it after resolving, and GetTestWebRequest sets it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool Dirty { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public ProxyAuthenticationType AuthenticationType { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public ProxySettingsType SettingsType { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public bool UsePac { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string PacUrl { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string Host { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Used only by the Custom branch and only when greater than zero; zero or a negative value
        /// leaves the port out of the address.
        /// </summary>
        public int Port { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string Password { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public int Timeout { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string User { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public bool BypassLocal { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public bool DontSegment { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Hosts that a Custom proxy bypasses; they are applied only when BypassLocal is true.
        /// </summary>
        public List<string> ExcludeList { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Address checked by GetTestWebRequest and by GetInstanceEx, and quoted in the latter's
        /// error message.
        /// </summary>
        public string TestUrl { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save()
        {
            Save(SettingsFilename);
        }
        /// <summary>
        /// Writes the settings to strFilename and then widens the file's permissions. A null or
        /// blank name is ignored and any error is swallowed, so a failed save leaves no trace
        /// except a debugger stop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(string strFilename)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(strFilename))
                {
                    return;
                }
                using (XmlSerializer xs = new XmlSerializer())
                {
                    xs.SerializationIgnoredAttributeType = typeof(System.ComponentModel.DefaultValueAttribute);
                    xs.Serialize(this, strFilename);
                }
                // Reached only after a successful write, because an exception from Serialize jumps
                // past it.
                Shared.Assembly.Paths.SetFullFilePermissions(strFilename);
                
            }
            catch (Exception exc)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
        }
        
        /// <summary>
        /// Builds a request for strUrl with a proxy taken from these settings and reuses a cached
        /// proxy for the same host and port. On an error it falls back to the system proxy, then to
        /// the global default, then to a plain request. It also replaces
        /// WebRequest.DefaultWebProxy, which affects every other request in the process.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpWebRequest GetWebRequest(string strUrl)
        {
            HttpWebRequest result = null;
            // None skips the cache and the lock and clears the global default proxy, so other
            // requests go direct as well.
            if (SettingsType == ProxySettingsType.None)
            {
                System.Net.WebRequest.DefaultWebProxy = null;
                result = (HttpWebRequest)System.Net.WebRequest.Create(strUrl);
                return result;
            }
            // The lock serializes access to the cache, Dirty and _proxyInfo with
            // GetTestWebRequest, which locks the same object.
            lock (this)
            {
                try
                {
                    if (Dirty)
                    {
                        _dicProxies.Clear();
                    }
                    IWebProxy p = null;
                    Uri target = new Uri(strUrl);
                    string strTargetKey = target.Host + @":" + target.Port;
                    // A cache hit skips resolution entirely, including the update of the global
                    // DefaultWebProxy.
                    if (_dicProxies.TryGetValue(strTargetKey, out p))
                    {
                        result = (HttpWebRequest)System.Net.WebRequest.Create(strUrl);
                        result.Proxy = p;
                        result.PreAuthenticate = true;
                        // Only with Windows credentials does the request also send the process
                        // identity to the target server.
                        result.UseDefaultCredentials = (AuthenticationType == ProxyAuthenticationType.WindowsCredentials);
                        return result;
                    }
                    // bAssigned becomes true when the system-proxy path below has already set
                    // credentials; it then skips both the credential switch and the
                    // DefaultWebProxy update that follow.
                    bool bAssigned = false;
                    switch (SettingsType)
                    {
                        case ProxySettingsType.SystemDefault:
                            if (_myBrowserProxy != null)
                            {
                                string strResult = _myBrowserProxy.GetProxyForURLFromBrowser(strUrl);
                                if (!string.IsNullOrEmpty(strResult))
                                {
                                    string[] asSplit = strResult.Split(':');
                                    if (asSplit.Length == 2)
                                    {
                                        int iResult;
                                        bool bParsed = int.TryParse(asSplit[1], out iResult);
                                        if (bParsed)
                                        {
                                            p = new WebProxy(asSplit[0], iResult);
                                        }
                                    }
                                }
                            }
                            if (p == null)
                            {
                                if (_proxyInfo == null)
                                {
                                    _proxyInfo = GetProxyDetails();
                                }
                                // With an auto-config URL the PAC script decides per target;
                                // without one, the system proxy object is used.
                                if (!string.IsNullOrEmpty(_proxyInfo.AutoConfigUrl))
                                {
                                    p = new WebProxy(GetProxyForUrlUsingPac(strUrl, _proxyInfo.AutoConfigUrl));
                                }
                                else
                                {
                                    p = System.Net.WebRequest.GetSystemWebProxy();
                                    // Credentials are set here because the system proxy object is
                                    // not guaranteed to be a WebProxy, and the switch further down
                                    // casts to WebProxy.
                                    switch (AuthenticationType)
                                    {
                                        case ProxyAuthenticationType.None:
                                            p.Credentials = null;
                                            break;
                                        case ProxyAuthenticationType.WindowsCredentials:
                                            p.Credentials = CredentialCache.DefaultNetworkCredentials;
                                            break;
                                        case ProxyAuthenticationType.Custom:
                                            p.Credentials = new NetworkCredential(User, Password);
                                            break;
                                        default:
                                            break;
                                    }
                                    bAssigned = true;
                                }
                            }
                            break;
                        case ProxySettingsType.Custom:
                            p = new WebProxy();
                            string strHostPort = null;
                            // The PAC answer wins when UsePac is true and PacUrl is set; otherwise
                            // Host is used with an optional Port.
                            if (UsePac && !string.IsNullOrEmpty(PacUrl))
                            {
                                strHostPort = GetProxyForUrlUsingPac(strUrl, PacUrl);
                            }
                            else if (!string.IsNullOrEmpty(Host))
                            {
                                strHostPort = Host;
                                if (Port > 0)
                                {
                                    strHostPort += @":" + Port;
                                }
                            }
                            if (!string.IsNullOrEmpty(strHostPort))
                            {
                                if (!strHostPort.StartsWith(@"http://"))
                                {
                                    strHostPort = strHostPort.Insert(0, @"http://");
                                }
                                ((WebProxy)p).Address = new Uri(strHostPort);
                                ((WebProxy)p).BypassProxyOnLocal = BypassLocal;
                                ((WebProxy)p).BypassList = BypassLocal ? ExcludeList.ToArray() : new string[0];
                            }
                            else
                            {
                                p = null;
                            }
                            break;
                        default:
                            break;
                    }
                    // Every p that reaches this switch is either null or a WebProxy, which the
                    // casts rely on.
                    if (!bAssigned)
                    {
                        switch (AuthenticationType)
                        {
                            case ProxyAuthenticationType.None:
                                if (p != null)
                                {
                                    ((WebProxy)p).UseDefaultCredentials = false;
                                    p.Credentials = null;
                                }
                                break;
                            case ProxyAuthenticationType.WindowsCredentials:
                                if (p != null)
                                {
                                    ((WebProxy)p).UseDefaultCredentials = true;
                                    p.Credentials = CredentialCache.DefaultNetworkCredentials;
                                }
                                break;
                            case ProxyAuthenticationType.Custom:
                                if (p != null)
                                {
                                    ((WebProxy)p).UseDefaultCredentials = false;
                                    p.Credentials = new NetworkCredential(User, Password);
                                }
                                break;
                            default:
                                break;
                        }
                        // The process-wide default proxy follows the last proxy resolved here,
                        // even when that proxy is null.
                        System.Net.WebRequest.DefaultWebProxy = p;
                    }
                    Dirty = false;
                    // The result is cached even when p is null, so a host that needs no proxy is
                    // not resolved again until Dirty is set.
                    _dicProxies[strTargetKey] = p;
                    result = (HttpWebRequest)System.Net.WebRequest.Create(strUrl);
                    result.Proxy = p;
                    result.PreAuthenticate = true;
                    result.UseDefaultCredentials = (AuthenticationType == ProxyAuthenticationType.WindowsCredentials);
                    return result;
                }
                catch (Exception exc)
                {
                    // The fallbacks below ignore the saved settings and try progressively simpler
                    // requests.
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                    try
                    {
                        result = (HttpWebRequest)System.Net.WebRequest.Create(strUrl);
                        // First fallback: the system proxy with the process's default credentials.
                        result.Proxy = System.Net.WebRequest.GetSystemWebProxy();
                        result.PreAuthenticate = true;
                        result.UseDefaultCredentials = true;
                    }
                    catch (Exception exc2)
                    {
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                        try
                        {
                            result = (HttpWebRequest)System.Net.WebRequest.Create(strUrl);
                            result.Proxy = System.Net.WebRequest.DefaultWebProxy;
                            result.PreAuthenticate = true;
                            result.UseDefaultCredentials = true;
                        }
                        catch (Exception exc3)
                        {
                            if (Debugger.IsAttached)
                            {
                                Debugger.Break();
                            }
                            
                            // Last resort with no proxy set; if this also throws, e.g. for a
                            // malformed URL, the exception reaches the caller.
                            result = (HttpWebRequest)System.Net.WebRequest.Create(strUrl);
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Check request for TestUrl built from the current property values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpWebRequest GetTestWebRequest()
        {
            return GetTestWebRequest(TestUrl, SettingsType, AuthenticationType, User, Password, UsePac, PacUrl, BypassLocal, ExcludeList, Host, Port);
        }
        /// <summary>
        /// Builds a check request from the given values instead of the stored ones, so candidate
        /// settings can be tried without changing properties. The proxy reaches the request only
        /// through WebRequest.DefaultWebProxy, which is set here; the returned request's Proxy is
        /// never assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpWebRequest GetTestWebRequest(string strUrl, ProxySettingsType settingsType, ProxyAuthenticationType authenticationType, string strUser, string strPassword, bool bUsePac, string strPacUrl, bool bBypassLocal, List<string> listExcludes, string strHost, int iPort)
        {
            if (settingsType == ProxySettingsType.None)
            {
                System.Net.WebRequest.DefaultWebProxy = null;
                return (HttpWebRequest)System.Net.WebRequest.Create(strUrl);
            }
            lock (this)
            {
                WebProxy p = null;
                bool bAssigned = false;
                switch (settingsType)
                {
                    case ProxySettingsType.SystemDefault:
                        // Shares _proxyInfo with GetWebRequest, so whichever method runs first
                        // fills it.
                        if (_proxyInfo == null)
                        {
                            _proxyInfo = GetProxyDetails();
                        }
                        if (!string.IsNullOrEmpty(_proxyInfo.AutoConfigUrl))
                        {
                            p = new WebProxy(GetProxyForUrlUsingPac(strUrl, _proxyInfo.AutoConfigUrl));
                        }
                        else
                        {
                            // Without a PAC URL, the system proxy becomes the global default
                            // directly with the requested credentials, and bAssigned keeps the
                            // code below from overwriting it with p, which is null here.
                            System.Net.WebRequest.DefaultWebProxy = System.Net.WebRequest.GetSystemWebProxy();
                            switch (authenticationType)
                            {
                                case ProxyAuthenticationType.None:
                                    System.Net.WebRequest.DefaultWebProxy.Credentials = null;
                                    break;
                                case ProxyAuthenticationType.WindowsCredentials:
                                    System.Net.WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                                    break;
                                case ProxyAuthenticationType.Custom:
                                    System.Net.WebRequest.DefaultWebProxy.Credentials = new NetworkCredential(strUser, strPassword);
                                    break;
                                default:
                                    break;
                            }
                            bAssigned = true;
                        }
                        break;
                    case ProxySettingsType.Custom:
                        p = new WebProxy();
                        string strHostPort = null;
                        if (bUsePac && !string.IsNullOrEmpty(strPacUrl))
                        {
                            strHostPort = GetProxyForUrlUsingPac(strUrl, strPacUrl);
                        }
                        else if (!string.IsNullOrEmpty(strHost))
                        {
                            strHostPort = strHost;
                            if (iPort > 0)
                            {
                                strHostPort += @":" + iPort;
                            }
                        }
                        if (!string.IsNullOrEmpty(strHostPort))
                        {
                            if (!strHostPort.StartsWith(@"http://"))
                            {
                                strHostPort = strHostPort.Insert(0, @"http://");
                            }
                            p.Address = new Uri(strHostPort);
                            p.BypassProxyOnLocal = bBypassLocal;
                            p.BypassList = bBypassLocal ? (listExcludes ?? ExcludeList).ToArray() : new string[0];
                        }
                        else
                        {
                            p = null;
                        }
                        break;
                    default:
                        break;
                }

                if (!bAssigned)
                {
                    switch (authenticationType)
                    {
                        case ProxyAuthenticationType.None:
                            if (p != null)
                            {
                                p.UseDefaultCredentials = false;
                                p.Credentials = null;
                            }
                            break;
                        case ProxyAuthenticationType.WindowsCredentials:
                            if (p != null)
                            {
                                // Windows credentials only set UseDefaultCredentials here, whereas
                                // GetWebRequest also assigns DefaultNetworkCredentials.
                                p.UseDefaultCredentials = true;
                            }
                            break;
                        case ProxyAuthenticationType.Custom:
                            if (p != null)
                            {
                                p.UseDefaultCredentials = false;
                                p.Credentials = new NetworkCredential(strUser, strPassword);
                            }
                            break;
                        default:
                            break;
                    }
                    System.Net.WebRequest.DefaultWebProxy = p;
                }
                // The global proxy may now differ from the cached proxies, so Dirty makes the next
                // GetWebRequest clear its cache and resolve again.
                Dirty = true;
                return (HttpWebRequest)System.Net.WebRequest.Create(strUrl);
            }
        }
        /// <summary>
        /// ProxyNtlmSso has the same underlying value as WindowsCredentials, so switches and
        /// comparisons treat the two as one case.
        /// </summary>
        public enum ProxyAuthenticationType
        {
            None,
            WindowsCredentials,
            Custom,
            /// <summary>
            /// The WMS reader's name for NTLM single sign-on: the Windows credentials.
            /// </summary>
            ProxyNtlmSso = WindowsCredentials
        }
        /// <summary>
        /// OnProxyAuthentication shares its value with SystemDefault, so both take the
        /// SystemDefault branches in the request builders.
        /// </summary>
        public enum ProxySettingsType
        {
            /// <summary>
            /// None means no proxy: both request builders return early and clear the global default
            /// proxy.
            /// </summary>
            None,
            SystemDefault,
            Custom,
            /// <summary>
            /// The WMS reader's name for the proxy the system gives, asked for when it asks to authenticate.
            /// </summary>
            OnProxyAuthentication = SystemDefault
        }
    }
}
