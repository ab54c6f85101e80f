/*
 * Collects P/Invoke declarations for kernel32 functions used for named events, thread ids, drive
 * types, path conversion, file search, environment variables and profile values, along with the
 * constants those calls take or return. Every member is static or const, and the private
 * constructor stops instantiation. Handles from OpenEvent, CreateEvent and FindFirstFile must be
 * released by the caller, with CloseHandle or FindClose respectively. Declarations marked
 * SetLastError=true let callers read the failure code with Marshal.GetLastWin32Error right after
 * the call.
 */
using System;
using System.IO;
using System.Security;
using System.Text;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Utilities.Win32
{
	/// <summary>
	/// Native kernel32 declarations and constants.
	/// </summary>
    public sealed class NativeKernel32
    {
        /// <summary>
        /// Access mask for OpenEvent that requests every right on an event, including waiting on it
        /// and setting it.
        /// </summary>
        public const uint EVENT_ALL_ACCESS = 0x001F0003;

        /// <summary>
        /// WaitForSingleObject's result when the object was signalled (WAIT_TIMEOUT is 0x102).
        /// </summary>
        public const uint WAIT_OBJECT_0 = 0;

        /// <summary>
        /// Native CTRY_ country values. Several share a number: 1 for the United States and several
        /// Caribbean entries, 33 for France and Monaco, 41 for Switzerland and Liechtenstein. A
        /// number therefore cannot be mapped back to one country, and these constants cannot all
        /// appear as case labels in one switch.
        /// </summary>
        public const int CTRY_DEFAULT               = 0;
        public const int CTRY_ALBANIA               = 355; // Albania
        public const int CTRY_ALGERIA               = 213; // Algeria
        public const int CTRY_ARGENTINA             = 54; // Argentina
        public const int CTRY_AUSTRALIA             = 61; // Australia
        public const int CTRY_AUSTRIA               = 43; // Austria
        public const int CTRY_BAHRAIN               = 973; // Bahrain
        public const int CTRY_BELARUS               = 375; // Belarus
        public const int CTRY_BELGIUM               = 32; // Belgium
        public const int CTRY_BELIZE                = 501; // Belize
        public const int CTRY_BOLIVIA               = 591; // Bolivia
        public const int CTRY_BRAZIL                = 55; // Brazil
        public const int CTRY_BRUNEI_DARUSSALAM     = 673; // Brunei Darussalam        
        public const int CTRY_BULGARIA              = 359; // Bulgaria
        /// <summary>
        /// Canada has its own value, 2, unlike the other North American entries, which use 1.
        /// </summary>
        public const int CTRY_CANADA                = 2; // Canada
        public const int CTRY_CARIBBEAN             = 1; // Caribbean 
        public const int CTRY_CHILE                 = 56; // Chile
        public const int CTRY_COLOMBIA              = 57; // Colombia
        public const int CTRY_COSTA_RICA            = 506; // Costa Rica
        public const int CTRY_CROATIA               = 385; // Croatia
        public const int CTRY_CZECH                 = 420; // Czech Republic
        public const int CTRY_DENMARK               = 45; // Denmark
        public const int CTRY_DOMINICAN_REPUBLIC    = 1; // Dominican Republic 
        public const int CTRY_ECUADOR               = 593; // Ecuador
        public const int CTRY_EGYPT                 = 20; // Egypt
        public const int CTRY_EL_SALVADOR           = 503; // El Salvador
        public const int CTRY_ESTONIA               = 372; // Estonia
        public const int CTRY_FAEROE_ISLANDS        = 298; // Faeroe Islands
        public const int CTRY_FINLAND               = 358; // Finland
        public const int CTRY_FRANCE                = 33; // France
        public const int CTRY_GERMANY               = 49; // Germany
        public const int CTRY_GREECE                = 30; // Greece
        public const int CTRY_GUATEMALA             = 502; // Guatemala
        public const int CTRY_HONDURAS              = 504; // Honduras
        public const int CTRY_HONG_KONG             = 852; // Hong Kong S.A.R.
        public const int CTRY_HUNGARY               = 36; // Hungary
        public const int CTRY_ICELAND               = 354; // Icelan
        public const int CTRY_INDIA                 = 91; // India
        public const int CTRY_INDONESIA             = 62; // Indonesia
        public const int CTRY_IRAN                  = 981; // Iran
        public const int CTRY_IRAQ                  = 964; // Iraq
        public const int CTRY_IRELAND               = 353; // Ireland
        public const int CTRY_ISRAEL                = 972; // Israel
        public const int CTRY_ITALY                 = 39; // Italy
        public const int CTRY_JAMAICA               = 1; // Jamaica 
        public const int CTRY_JAPAN                 = 81; //Japan
        public const int CTRY_JORDAN                = 962; // Jordan
        public const int CTRY_KENYA                 = 254; // Kenya
        public const int CTRY_KUWAIT                = 965; // Kuwait
        public const int CTRY_LATVIA                = 371; // Latvia
        public const int CTRY_LEBANON               = 961; // Lebanon
        public const int CTRY_LIBYA                 = 218; // Libya
        public const int CTRY_LIECHTENSTEIN         = 41; // Liechtenstein
        public const int CTRY_LITHUANIA             = 370; // Lithuania
        public const int CTRY_LUXEMBOURG            = 352; // Luxembourg
        public const int CTRY_MACAU                 = 853; // Macau S.A.R.
        public const int CTRY_MACEDONIA             = 389; // Former Yugoslav Republic of Macedonia
        public const int CTRY_MALAYSIA              = 60; // Malaysia
        public const int CTRY_MEXICO                = 52; // Mexico
        public const int CTRY_MONACO                = 33; // Monaco
        public const int CTRY_MOROCCO               = 212; // Morocco
        public const int CTRY_NETHERLANDS           = 31; // Netherlands
        public const int CTRY_NEW_ZEALAND           = 64; // New Zealand
        public const int CTRY_NICARAGUA             = 505; // Nicaragua
        public const int CTRY_NORWAY                = 47; // Norway
        public const int CTRY_OMAN                  = 968; // Oman
        public const int CTRY_PAKISTAN              = 92; // Pakistan
        public const int CTRY_PANAMA                = 507; // Panama
        public const int CTRY_PARAGUAY              = 595; // Paraguay
        public const int CTRY_PERU                  = 51; // Peru
        public const int CTRY_PHILIPPINES           = 63; // Philippines
        public const int CTRY_POLAND                = 48; // Poland
        public const int CTRY_PORTUGAL              = 351; // Portugal
        public const int CTRY_PRCHINA               = 86; // PRC
        public const int CTRY_PUERTO_RICO           = 1; // Puerto Rico 
        public const int CTRY_QATAR                 = 974; // Qatar
        public const int CTRY_ROMANIA               = 40; // Romania
        public const int CTRY_RUSSIA                = 7; // Russian Federation
        public const int CTRY_SAUDI_ARABIA          = 966; // Saudi Arabia
        public const int CTRY_SERBIA                = 381; // Serbia
        public const int CTRY_SINGAPORE             = 65; // Singapore
        public const int CTRY_SLOVAK                = 421; // Slovak
        public const int CTRY_SLOVENIA              = 386; // Slovenia
        public const int CTRY_SOUTH_AFRICA          = 27; // South Africa
        public const int CTRY_SOUTH_KOREA           = 82; // Korea
        public const int CTRY_SPAIN                 = 34; // Spain
        public const int CTRY_SWEDEN                = 46; // Sweden
        public const int CTRY_SWITZERLAND           = 41; // Switzerland
        public const int CTRY_SYRIA                 = 963; // Syria
        public const int CTRY_TAIWAN                = 886; // Taiwan
        public const int CTRY_THAILAND              = 66; // Thailand
        public const int CTRY_TRINIDAD_Y_TOBAGO     = 1; // Trinidad y Tobago 
        public const int CTRY_TUNISIA               = 216; // Tunisia
        public const int CTRY_TURKEY                = 90; // Turkey
        public const int CTRY_UAE                   = 971; // U.A.E.
        public const int CTRY_UKRAINE               = 380; // Ukraine
        public const int CTRY_UNITED_KINGDOM        = 44; // United Kingdom
        public const int CTRY_UNITED_STATES         = 1; // United States
        public const int CTRY_URUGUAY               = 598; // Uruguay
        public const int CTRY_VENEZUELA             = 58; // Venezuela
        public const int CTRY_VIET_NAM              = 84; // Viet Nam
        public const int CTRY_YEMEN                 = 967; // Yemen
        public const int CTRY_ZIMBABWE              = 263; // Zimbabwe
        /// <summary>
        /// INVALID_HANDLE_VALUE, which FindFirstFile returns on failure. OpenEvent and CreateEvent
        /// return IntPtr.Zero instead, so each result must be checked against the right sentinel.
        /// </summary>
        public static readonly IntPtr InvalidHandleValue = new IntPtr(-1);
        /// <summary>
        /// Return values of GetDriveType. The numbers line up with System.IO.DriveType, so a result
        /// can be cast to that enum. DRIVE_NO_ROOT_DIR means the path given was not a valid root.
        /// </summary>
        public const int DRIVE_UNKNOWN = 0;
        public const int DRIVE_NO_ROOT_DIR = 1;
        public const int DRIVE_REMOVABLE = 2;
        public const int DRIVE_FIXED = 3;
        public const int DRIVE_REMOTE = 4;
        public const int DRIVE_CDROM = 5;
        public const int DRIVE_RAMDISK = 6;

        /// <summary>
        /// Opens an existing named event. It returns IntPtr.Zero when no event has that name or
        /// access is denied, and the reason is available through GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.DLL", CharSet=CharSet.Auto, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern IntPtr OpenEvent(uint dwDesiredAccess, bool bInheritHandle, string lpName);

        /// <summary>
        /// Creates or opens a named event. If an event named lpName already exists, a handle to it
        /// is returned, the last error is ERROR_ALREADY_EXISTS and the initial-state argument is
        /// ignored. A manual-reset event stays signalled until reset; an auto-reset event releases
        /// one waiter and then clears.
        /// </summary>
        [DllImport("kernel32.DLL", CharSet=CharSet.Auto, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, string lpName);
        
        /// <summary>
        /// Releases handles from OpenEvent and CreateEvent; a named event disappears once its last
        /// handle is closed.
        /// </summary>
        [DllImport("kernel32.DLL", CharSet=CharSet.Auto, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// Signals the event, waking threads blocked in WaitForSingleObject on it.
        /// </summary>
        [DllImport("kernel32.DLL", SetLastError=true)]
        public static extern bool SetEvent(IntPtr hEvent);

        /// <summary>
        /// Waits up to dwMilliseconds for the object; WAIT_OBJECT_0 when it was signalled.
        /// </summary>
        [DllImport("kernel32.DLL", SetLastError=true)]
        public static extern uint WaitForSingleObject(IntPtr hHandle, uint dwMilliseconds);
        
        /// <summary>
        /// The caller's native thread id, which is a different number from the managed thread's
        /// ManagedThreadId.
        /// </summary>
        [DllImport("kernel32.DLL", CharSet=CharSet.Auto, SetLastError=true)]
        public static extern uint GetCurrentThreadId();
        
        //GetDriveType takes a char* for its first parameter, and returns 1 if the drive type cannot be 
        //determined; if for some other reason the call fails, it returns 0.
        //Drive Types are defined in System\IO\DriveType.cs
        [DllImport("kernel32.dll")] 
        public static extern uint GetDriveType(string lpRootPathName);

        /// <summary>
        /// Returns the number of characters copied, not counting the terminating null. If cchBuffer
        /// is too small it returns the size needed including the null, and it returns 0 on failure.
        /// E.g. a 300-character result with a 260-character buffer returns 301, so the caller grows
        /// the StringBuilder to 301 and calls again.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet=CharSet.Auto, SetLastError=true)]
        public static extern int GetLongPathName(string fileName, StringBuilder buffer, int cchBuffer);

        /// <summary>
        /// Uses the same return convention as GetLongPathName and gives the 8.3 form of a path that
        /// exists on disk.
        /// </summary>
        [DllImport("kernel32", CharSet=CharSet.Auto, SetLastError=true)]
        public static extern int GetShortPathName(string longPath, StringBuilder shortPath, int shortPathSize);

        /// <summary>
        /// FindData is a class, so it is passed by reference, and [In, Out] makes the marshaller
        /// copy the filled fields back. On failure the result is InvalidHandleValue, not zero.
        /// </summary>
        [DllImport("kernel32", CharSet=CharSet.Auto, SetLastError=true)]
        public static extern IntPtr FindFirstFile(string fileName, [In, Out] FindData findFileData );

        /// <summary>
        /// Closes a FindFirstFile search handle; CloseHandle is not used for search handles.
        /// </summary>
        [DllImport("kernel32", CharSet=CharSet.Auto, SetLastError=true)]
        public static extern bool FindClose(IntPtr findHandle);
        /// <summary>
        /// Managed mirror of WIN32_FIND_DATA. Field order and sizes must match the native layout
        /// exactly, and CharSet.Auto here must agree with FindFirstFile's so both strings use the
        /// same character width.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
        public class FindData {
            public int fileAttributes = 0;
            /// <summary>
            /// Each FILETIME is split into 32-bit low and high halves; combine them as ((long)high
            /// &lt;&lt; 32) | (uint)low and pass the result to DateTime.FromFileTime.
            /// </summary>
            public int creationTime_lowDateTime = 0;
            public int creationTime_highDateTime = 0;
            public int lastAccessTime_lowDateTime = 0;
            public int lastAccessTime_highDateTime = 0;
            public int lastWriteTime_lowDateTime = 0;
            public int lastWriteTime_highDateTime = 0;
            /// <summary>
            /// For the size, the high half comes before the low half, as in the native struct. The
            /// size is nFileSizeHigh * 2^32 + (uint)nFileSizeLow; e.g. high 0 and low -1 mean
            /// 4294967295 bytes, so the low half must be read unsigned.
            /// </summary>
            public int nFileSizeHigh = 0;
            public int nFileSizeLow = 0;
            /// <summary>
            /// Reserved fields; dwReserved0 carries the reparse tag when the file's attributes mark
            /// a reparse point.
            /// </summary>
            public int dwReserved0 = 0;
            public int dwReserved1 = 0;
            /// <summary>
            /// 260 characters (MAX_PATH); holds the file name only, without the searched directory.
            /// </summary>
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst=260 ) ]
            public string fileName = null;
            /// <summary>
            /// 14 characters for the 8.3 short name, which is empty when the file has none.
            /// </summary>
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst=14 ) ]
            public string alternateFileName = null;
        }

        /// <summary>
        /// Changes the variable for this process only, and a null desiredValue removes it. Child
        /// processes started afterwards inherit the change.
        /// </summary>
        [DllImport("kernel32", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
        public static extern bool SetEnvironmentVariable( string variableName, string desiredValue );

        /// <summary>
        /// Reads an integer from the [appName] section of win.ini. It returns defaultValue when the
        /// key is missing and 0 when the stored value is negative.
        /// </summary>
        [DllImport("kernel32", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
        public static extern uint GetProfileInt(string appName, string keyName, int defaultValue);
        
        /// <summary>
        /// Blocks instantiation, since every member is static or const.
        /// </summary>
        private NativeKernel32() {}
    }
}
