/*
 * Declares WinHTTP constants, marshaled structures and P/Invoke signatures for proxy discovery,
 * with no logic of its own. Callers can read the current user's Internet Explorer proxy settings,
 * open a session with WinHttpOpen, ask WinHttpGetProxyForUrl for a URL's proxy by auto-detection
 * or by a configuration script URL, and release the session with WinHttpCloseHandle. The error
 * constants are the values that last-error reporting can return from these calls.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace IXVEVO.CUE.Utilities.InteropServices.Win32
{
    public sealed class WinHttp
    {
        //#define WINHTTP_AUTOPROXY_AUTO_DETECT           0x00000001
        public const int WINHTTP_AUTOPROXY_AUTO_DETECT = 0x00000001;

        //#define WINHTTP_AUTOPROXY_CONFIG_URL            0x00000002
        public const int WINHTTP_AUTOPROXY_CONFIG_URL = 0x00000002;

        //#define WINHTTP_AUTO_DETECT_TYPE_DHCP    0x00000001
        public const int WINHTTP_AUTO_DETECT_TYPE_DHCP = 0x00000001;

        //#define WINHTTP_AUTO_DETECT_TYPE_DNS_A   0x00000002
        public const int WINHTTP_AUTO_DETECT_TYPE_DNS_A = 0x00000002;

        //
        // values that can be passed to WinHttpOpen()
        //

        //#define WINHTTP_ACCESS_TYPE_NO_PROXY        1
        public const int WINHTTP_ACCESS_TYPE_NO_PROXY = 0x00000001;

        //#define WINHTTP_NO_PROXY_NAME              NULL
        public const string WINHTTP_NO_PROXY_NAME = null;

        //#define WINHTTP_NO_PROXY_BYPASS            NULL
        public const string WINHTTP_NO_PROXY_BYPASS = null;

        //
        // error return values from WinHttpGetProxyForUrl, other than
        // standard WinHTTP error return values
        // (which come from GetLastError())
        //

        //#define ERROR_WINHTTP_INVALID_URL           (WINHTTP_ERROR_BASE + 5)
        //#define ERROR_WINHTTP_UNRECOGNIZED_SCHEME   (WINHTTP_ERROR_BASE + 6)
        public const int ERROR_WINHTTP_INVALID_URL = 12005;
        /// <summary>
        /// Each value is WINHTTP_ERROR_BASE (12000) plus the offset given in the header comment,
        /// e.g. 12000 + 6 = 12006.
        /// </summary>
        public const int ERROR_WINHTTP_UNRECOGNIZED_SCHEME = 12006;

        //#define ERROR_WINHTTP_LOGIN_FAILURE         (WINHTTP_ERROR_BASE + 15)
        //#define ERROR_WINHTTP_INCORRECT_HANDLE_TYPE (WINHTTP_ERROR_BASE + 18)
        public const int ERROR_WINHTTP_LOGIN_FAILURE = 12015;
        public const int ERROR_WINHTTP_INCORRECT_HANDLE_TYPE = 12018;

        //#define ERROR_WINHTTP_BAD_AUTO_PROXY_SCRIPT (WINHTTP_ERROR_BASE + 166)
        //#define ERROR_WINHTTP_UNABLE_TO_DOWNLOAD_SCRIPT (WINHTTP_ERROR_BASE + 167)
        //#define ERROR_WINHTTP_AUTODETECTION_FAILED  (WINHTTP_ERROR_BASE + 180)
        public const int ERROR_WINHTTP_BAD_AUTO_PROXY_SCRIPT = 12166;
        public const int ERROR_WINHTTP_UNABLE_TO_DOWNLOAD_SCRIPT = 12167;
        public const int ERROR_WINHTTP_AUTODETECTION_FAILED = 12180;

        /// <summary>
        /// Sequential Unicode layout matches the native structure field for field. dwFlags combines
        /// auto-detect (1) and config URL (2). dwAutoDetectFlags combines DHCP (1) and DNS A (2).
        /// lpszAutoConfigUrl matters only with the config URL flag.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]   
        public struct WINHTTP_AUTOPROXY_OPTIONS
        {
            [MarshalAs(UnmanagedType.U4)]
            public int dwFlags;
            [MarshalAs(UnmanagedType.U4)]
            public int dwAutoDetectFlags;
            public string lpszAutoConfigUrl;
            public IntPtr lpvReserved; 
            [MarshalAs(UnmanagedType.U4)]
            public int dwReserved; 
            /// <summary>
            /// A C# bool field marshals by default as a 4-byte Win32 BOOL, which matches the native
            /// field width.
            /// </summary>
            public bool fAutoLoginIfChallenged; 
        }

        /// <summary>
        /// Filled in by WinHttpGetIEProxyConfigForCurrentUser. A string field comes back null when
        /// the native call leaves that setting unset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)] 
        public struct WINHTTP_CURRENT_USER_IE_PROXY_CONFIG
        {
            public bool fAutoDetect;
            public string lpszAutoConfigUrl;
            public string lpszProxy;
            public string lpszProxyBypass;
        }

        /// <summary>
        /// Output of WinHttpGetProxyForUrl: the access type plus the proxy list and bypass list as
        /// strings.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]   
        public struct WINHTTP_PROXY_INFO
        {
            [MarshalAs(UnmanagedType.U4)]
            public int dwAccessType;
            public string lpszProxy;
            public string lpszProxyBypass;
        }

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error report why a false return occurred.
        /// </summary>
        [DllImport("winhttp.dll", EntryPoint="WinHttpGetIEProxyConfigForCurrentUser", CharSet = CharSet.Unicode, SetLastError=true)]
        public static extern bool WinHttpGetIEProxyConfigForCurrentUser( [In, Out]
                             ref WINHTTP_CURRENT_USER_IE_PROXY_CONFIG pProxyConfig );

        /// <summary>
        /// Returns IntPtr.Zero on failure. The null proxy name and bypass constants above fit the
        /// parameters for a session that uses no fixed proxy.
        /// </summary>
        [DllImport("winhttp.dll", EntryPoint="WinHttpOpen", CharSet = CharSet.Unicode, SetLastError=true)]
        public static extern IntPtr WinHttpOpen( 
            [MarshalAs(UnmanagedType.LPWStr)]
            string pwszUserAgent,
            [MarshalAs(UnmanagedType.U4)]
            int dwAccessType, 
            [MarshalAs(UnmanagedType.LPWStr)]
            string pwszProxyName,
            [MarshalAs(UnmanagedType.LPWStr)]
            string pwszProxyBypass,
            [MarshalAs(UnmanagedType.U4)]
            int dwFlags );

        /// <summary>
        /// hSession must come from WinHttpOpen. On false, the last error carries a code such as
        /// ERROR_WINHTTP_AUTODETECTION_FAILED.
        /// </summary>
        [DllImport("winhttp.dll", EntryPoint="WinHttpGetProxyForUrl", CharSet = CharSet.Unicode, SetLastError=true)]
        public static extern bool WinHttpGetProxyForUrl( 
            IntPtr hSession, 
            string lpcwszUrl, 
            ref WINHTTP_AUTOPROXY_OPTIONS pAutoProxyOptions, 
            [In, Out]
            ref WINHTTP_PROXY_INFO pProxyInfo );

        /// <summary>
        /// Releases a handle from WinHttpOpen. Every session opened must be passed here once.
        /// </summary>
        [DllImport("winhttp.dll", EntryPoint="WinHttpCloseHandle", SetLastError=true)]
        public static extern bool WinHttpCloseHandle( IntPtr hInternet );

        /// <summary>
        /// Private so the class serves only as a holder for the static declarations.
        /// </summary>
        private WinHttp()
        {
        }
    }
}
