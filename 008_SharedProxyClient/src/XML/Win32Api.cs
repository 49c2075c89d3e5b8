/*
 * Each public method forwards to a private extern declaration. Only the configuration read and
 * WinHttpOpen catch a missing library or entry point; the others let those exceptions through. A
 * caller opens a session with WinHttpOpen, may set timeouts, evaluates a URL with
 * WinHttpGetProxyForUrl and then closes the handle with WinHttpCloseHandle, freeing the
 * configuration strings with GlobalFree.
 */
using System;
using System.Runtime.InteropServices;

namespace Shared.ProxyClient.XML
{
    /// <summary>
    /// The WinHTTP and kernel32 calls that read the desktop's proxy configuration (Internet
    /// Options) and evaluate a proxy auto-config (PAC) script. Where WinHTTP isn't there (Mono
    /// outside Windows) the calls report failure, so the callers go on with the system proxy.
    /// </summary>
    internal static class Win32Api
    {
        #region Structures and enums
        /// <summary>
        /// The current user's Internet Explorer proxy configuration; the strings are allocated
        /// by WinHTTP and freed with GlobalFree.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WINHTTP_CURRENT_USER_IE_PROXY_CONFIG
        {
            /// <summary>
            /// Marshalled as a 4-byte Win32 BOOL so the layout matches the native structure.
            /// </summary>
            [MarshalAs(UnmanagedType.Bool)]
            public bool fAutoDetect;
            /// <summary>
            /// Raw pointers, not strings, so the caller can read each one and then free it with
            /// GlobalFree; a zero pointer means the setting is absent.
            /// </summary>
            public IntPtr lpszAutoConfigUrl;
            public IntPtr lpszProxy;
            public IntPtr lpszProxyBypass;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WINHTTP_AUTOPROXY_OPTIONS
        {
            public WINHTTP_FLAGS dwFlags;
            public WINHTTP_AUTO_DETECT_TYPE dwAutoDetectFlags;
            /// <summary>
            /// Read only when dwFlags includes WINHTTP_AUTOPROXY_CONFIG_URL.
            /// </summary>
            public string lpszAutoConfigUrl;
            /// <summary>
            /// Reserved fields stay at their zero defaults.
            /// </summary>
            public IntPtr lpvReserved;
            public int dwReserved;
            [MarshalAs(UnmanagedType.Bool)]
            public bool fAutoLogonIfChallenged;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WINHTTP_PROXY_INFO
        {
            public int dwAccessType;
            /// <summary>
            /// The proxy list and bypass list come back from WinHttpGetProxyForUrl and are read as
            /// managed strings.
            /// </summary>
            public string lpszProxy;
            public string lpszProxyBypass;
        }

        [Flags]
        public enum WINHTTP_FLAGS
        {
            /// <summary>
            /// AUTO_DETECT looks the script up by WPAD and CONFIG_URL uses lpszAutoConfigUrl; the
            /// bits may be combined.
            /// </summary>
            WINHTTP_AUTOPROXY_AUTO_DETECT = 0x00000001,
            WINHTTP_AUTOPROXY_CONFIG_URL = 0x00000002,
            WINHTTP_AUTOPROXY_RUN_INPROCESS = 0x00010000,
            WINHTTP_AUTOPROXY_RUN_OUTPROCESS_ONLY = 0x00020000
        }

        [Flags]
        public enum WINHTTP_AUTO_DETECT_TYPE
        {
            /// <summary>
            /// Sets which lookups auto-detection tries; used only together with
            /// WINHTTP_AUTOPROXY_AUTO_DETECT.
            /// </summary>
            WINHTTP_AUTO_DETECT_TYPE_DHCP = 0x00000001,
            WINHTTP_AUTO_DETECT_TYPE_DNS_A = 0x00000002
        }
        #endregion

        #region Calls
        /// <summary>
        /// SetLastError lets a caller fetch the Win32 error code with Marshal.GetLastWin32Error
        /// after a false return.
        /// </summary>
        [DllImport("winhttp.dll", EntryPoint = "WinHttpGetIEProxyConfigForCurrentUser", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool NativeWinHttpGetIEProxyConfigForCurrentUser(ref WINHTTP_CURRENT_USER_IE_PROXY_CONFIG pProxyConfig);

        /// <summary>
        /// Strings go across as UTF-16, which the WinHTTP functions take.
        /// </summary>
        [DllImport("winhttp.dll", EntryPoint = "WinHttpOpen", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr NativeWinHttpOpen(string pwszUserAgent, int dwAccessType, IntPtr pwszProxyName, IntPtr pwszProxyBypass, int dwFlags);

        [DllImport("winhttp.dll", EntryPoint = "WinHttpSetTimeouts", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool NativeWinHttpSetTimeouts(IntPtr hInternet, int nResolveTimeout, int nConnectTimeout, int nSendTimeout, int nReceiveTimeout);

        [DllImport("winhttp.dll", EntryPoint = "WinHttpGetProxyForUrl", SetLastError = true, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool NativeWinHttpGetProxyForUrl(IntPtr hSession, string lpcwszUrl, ref WINHTTP_AUTOPROXY_OPTIONS pAutoProxyOptions, ref WINHTTP_PROXY_INFO pProxyInfo);

        [DllImport("winhttp.dll", EntryPoint = "WinHttpCloseHandle", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool NativeWinHttpCloseHandle(IntPtr hInternet);

        [DllImport("kernel32.dll", EntryPoint = "GlobalFree", SetLastError = true)]
        private static extern IntPtr NativeGlobalFree(IntPtr hMem);

        /// <summary>
        /// Reads the current user's proxy configuration; false where WinHTTP isn't there.
        /// </summary>
        public static bool WinHttpGetIEProxyConfigForCurrentUser(ref WINHTTP_CURRENT_USER_IE_PROXY_CONFIG pProxyConfig)
        {
            try
            {
                return NativeWinHttpGetIEProxyConfigForCurrentUser(ref pProxyConfig);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return false;
            }
        }

        /// <summary>
        /// Opens a WinHTTP session; IntPtr.Zero where WinHTTP isn't there.
        /// </summary>
        public static IntPtr WinHttpOpen(string pwszUserAgent, int dwAccessType, IntPtr pwszProxyName, IntPtr pwszProxyBypass, int dwFlags)
        {
            try
            {
                return NativeWinHttpOpen(pwszUserAgent, dwAccessType, pwszProxyName, pwszProxyBypass, dwFlags);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                // Zero is also WinHTTP's own failure value, so callers check a single result
                // either way.
                return IntPtr.Zero;
            }
        }

        public static bool WinHttpSetTimeouts(IntPtr hInternet, int nResolveTimeout, int nConnectTimeout, int nSendTimeout, int nReceiveTimeout)
        {
            // There is no guard here: without WinHTTP this throws DllNotFoundException, so it
            // belongs after a successful WinHttpOpen.
            return NativeWinHttpSetTimeouts(hInternet, nResolveTimeout, nConnectTimeout, nSendTimeout, nReceiveTimeout);
        }

        /// <summary>
        /// Evaluates the auto-config script for the URL.
        /// </summary>
        public static bool WinHttpGetProxyForUrl(IntPtr hSession, string lpcwszUrl, ref WINHTTP_AUTOPROXY_OPTIONS pAutoProxyOptions, ref WINHTTP_PROXY_INFO pProxyInfo)
        {
            // Also unguarded; hSession must be a handle from WinHttpOpen.
            return NativeWinHttpGetProxyForUrl(hSession, lpcwszUrl, ref pAutoProxyOptions, ref pProxyInfo);
        }

        public static bool WinHttpCloseHandle(IntPtr hInternet)
        {
            // Each non-zero handle from WinHttpOpen is closed once through here.
            return NativeWinHttpCloseHandle(hInternet);
        }

        public static IntPtr GlobalFree(IntPtr hMem)
        {
            // GlobalFree returns IntPtr.Zero on success and the handle itself on failure.
            return NativeGlobalFree(hMem);
        }
        #endregion
    }
}
