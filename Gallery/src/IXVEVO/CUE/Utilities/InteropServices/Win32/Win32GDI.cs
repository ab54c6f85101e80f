/*
 * Exposes Windows drawing, memory and print-spooler functions to managed code as static extern
 * calls into gdi32, msimg32, kernel32 and winspool, together with the constants, enums and
 * sequential structs those calls exchange. The class holds no state, and its private constructor
 * means it is never instantiated. Every import sets SetLastError, so Marshal.GetLastWin32Error
 * reports the cause right after a failed call. Handles are paired by lifetime: OpenPrinter is
 * released with ClosePrinter, CreateDC and CreateCompatibleDC with DeleteDC, GlobalLock with
 * GlobalUnlock, and GlobalAlloc with GlobalFree.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing.Printing;

namespace IXVEVO.CUE.Utilities.InteropServices.Win32
{
  /// <summary>
  /// This Class provides GDI functions for low level access to the Windows environment
  /// </summary>
  public sealed class Win32GDI
  {
    // Constants
    public const int MAX_PATH = 260;    // path length maximum (in TCHAR)
    /// <summary>
    /// Byte size of a native int, which is 32 bits on both 32-bit and 64-bit Windows.
    /// </summary>
    public const int INT_SIZE = 4;      // sizeof( int)
    /// <summary>
    /// SetTextAlign returns this value on failure; it is declared as uint so it compares directly
    /// with that call's uint result.
    /// </summary>
    public const uint GDI_ERROR = 0xFFFFFFFF;
    /// <summary>
    /// SetTextColor returns this on failure. GetPixel returns an int, so the same failure shows up
    /// there as -1 and needs a cast before comparing.
    /// </summary>
    public const uint CLR_INVALID = 0xFFFFFFFF;
    public const uint MarconiMagicNumber = 3134901248;
    /// <summary>
    /// Clears the low eight bits of a value; for example, 0x12345678 &amp; MarconiMask gives
    /// 0x12345600.
    /// </summary>
    public const uint MarconiMask = 0xffffff00;
    /// <summary>
    /// A string value name, the kind of argument GetPrinterData takes as valueName.
    /// </summary>
    public const string HPDJ_CMD_BUF_OFFSET = "CmdBufOffset";
    /// <summary>
    /// Lies above every HPDJ_PDMID member, whose largest value is 0x1000, so it cannot collide with
    /// them.
    /// </summary>
    public const int HPDJ_PDMID_MEDIA_TYPE = 0x10000;
    /// <summary>
    /// GetWindowLong index of the extended window style, and the style bit of a mirrored
    /// (right-to-left) window.
    /// </summary>
    public const int GWL_EXSTYLE = -20;
    /// <summary>
    /// A window is mirrored when (GetWindowLong(hWnd, GWL_EXSTYLE) &amp; WS_EX_LAYOUTRTL) != 0.
    /// </summary>
    public const int WS_EX_LAYOUTRTL = 0x00400000;

    // Constructors
    private Win32GDI ()
    {
    }
            
    // Methods
    [DllImport("gdi32.DLL", SetLastError=true, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="CreateDC")]
    public static extern IntPtr CreateDC ([MarshalAs(UnmanagedType.LPTStr)] string drivername, [MarshalAs(UnmanagedType.LPTStr)] string devicename, [MarshalAs(UnmanagedType.LPTStr)] string outputname,  IntPtr pDevMode);

    /// <summary>
    /// Frees a DC made by CreateDC or CreateCompatibleDC. Objects selected into it should first be
    /// swapped back out with SelectObject.
    /// </summary>
    [DllImport("gdi32.DLL", ExactSpelling=true, SetLastError=true, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="DeleteDC")]
    public static extern bool DeleteDC (IntPtr hdc);

    /// <summary>
    /// nIndex is a DevCaps value cast to int. For example, dividing PHYSICALOFFSETX by LOGPIXELSX
    /// gives the unprintable left margin in inches.
    /// </summary>
    [DllImport("gdi32.DLL", SetLastError=true, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="GetDeviceCaps")]
    public static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

    /// <summary>
    /// nLen counts characters, not bytes. Whether x and y mark the left, right or center of the
    /// text depends on the alignment last set with SetTextAlign.
    /// </summary>
    [DllImport("gdi32.dll", SetLastError=true, CharSet=CharSet.Auto, EntryPoint="TextOut")]
    public static extern bool TextOut(IntPtr hDC, int x, int y, string s, int nLen);

    /// <summary>
    /// Scales the source rectangle to fit the destination rectangle, and dwRop sets how source and
    /// destination pixels combine; SRCCOPY makes a plain copy.
    /// </summary>
    [DllImport("gdi32.dll", SetLastError=true, CharSet=CharSet.Auto, EntryPoint="StretchBlt")]
    public static extern bool StretchBlt(IntPtr hdcDest, int nXOriginDest, int nYOriginDest, int nWidthDest, int nHeightDest, IntPtr hdcSrc, int nXOriginSrc, int nYOriginSrc, int nWidthSrc, int nHeightSrc, TernaryRasterOperations dwRop);

    /// <summary>
    /// Lives in msimg32 rather than gdi32. transparentColor is a COLORREF laid out as 0x00BBGGRR,
    /// so 0x00FF00FF (magenta) leaves every magenta source pixel undrawn.
    /// </summary>
    [DllImport("msimg32.dll", SetLastError=true, CharSet=CharSet.Auto, EntryPoint="TransparentBlt")]
    public static extern bool TransparentBlt(IntPtr hdcDest, int nXOriginDest, int nYOriginDest, int nWidthDest, int nHeightDest, IntPtr hdcSrc, int nXOriginSrc, int nYOriginSrc, int nWidthSrc, int nHeightSrc, int transparentColor);

    /// <summary>
    /// Passing IntPtr.Zero makes a memory DC compatible with the screen. It has a 1x1 monochrome
    /// bitmap until a real bitmap is put in with SelectObject.
    /// </summary>
    [DllImport("gdi32.dll", SetLastError=true, CharSet=CharSet.Auto, EntryPoint="CreateCompatibleDC")]
    public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

    /// <summary>
    /// The result is a COLORREF (0x00BBGGRR) held in an int; coordinates outside the clip region
    /// give CLR_INVALID.
    /// </summary>
    [DllImport("gdi32.dll", SetLastError=true, CharSet=CharSet.Auto, EntryPoint="GetPixel")]
    public static extern int GetPixel(IntPtr hdc, int x, int y);

    /// <summary>
    /// nNewBkMode takes a BkMode value cast to int. The call returns the previous mode, or 0 on
    /// failure.
    /// </summary>
    [DllImport("gdi32.dll", SetLastError=true, CharSet=CharSet.Auto, EntryPoint="SetBkMode")]
    public static extern int SetBkMode(IntPtr hDC, int nNewBkMode);

    /// <summary>
    /// Takes TextAlignment flags cast to uint and returns the previous flags, or GDI_ERROR.
    /// </summary>
    [DllImport("gdi32.dll", SetLastError=true, CharSet=CharSet.Auto, EntryPoint="SetTextAlign")]
    public static extern uint SetTextAlign(IntPtr hDC, uint nNewTextAlign);

    /// <summary>
    /// Returns the object that was selected before. Keep it and select it back in before deleting
    /// hNewObj, because DeleteObject fails on an object that is still selected.
    /// </summary>
    [DllImport("gdi32.dll", SetLastError=true, CharSet=CharSet.Auto, EntryPoint="SelectObject")]
    public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hNewObj);

    /// <summary>
    /// Returns the previous color, or CLR_INVALID.
    /// </summary>
    [DllImport("gdi32.dll", SetLastError=true, CharSet=CharSet.Auto, EntryPoint="SetTextColor")]
    public static extern uint SetTextColor(IntPtr hDC, uint nNewColor);

    /// <summary>
    /// Measures the first len characters of s in logical units of the DC's current font and mapping
    /// mode, writing width to size.cx and height to size.cy.
    /// </summary>
    [DllImport("gdi32.dll", SetLastError=true, CharSet=CharSet.Auto, EntryPoint="GetTextExtentPoint32")]
    public static extern bool GetTextExtentPoint32(IntPtr hDC, string s, int len, out SizeStructure size);

    [DllImport("gdi32.dll", SetLastError=true, CharSet=CharSet.Auto, EntryPoint="DeleteObject")]
    public static extern bool DeleteObject(IntPtr hObj);

    /// <summary>
    /// Maps to RtlMoveMemory, so overlapping source and destination ranges are handled; size is a
    /// byte count.
    /// </summary>
    [DllImport("kernel32.DLL", ExactSpelling=true, SetLastError=true, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="RtlMoveMemory")]
    public static extern void CopyMemory(IntPtr pDest, IntPtr pSrc, int size);
            
    /// <summary>
    /// uFlags takes GMem values, and a zero result means the allocation failed. With GHnd (0x42)
    /// the memory is moveable and zeroed, and must be locked to get a usable pointer.
    /// </summary>
    [DllImport("kernel32.DLL", ExactSpelling=true, SetLastError=true, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="GlobalAlloc")]
    public static extern IntPtr GlobalAlloc(uint uFlags, int size_t);
            
    /// <summary>
    /// Unlock memory before freeing it; the handle must not be used afterwards.
    /// </summary>
    [DllImport("kernel32.DLL", ExactSpelling=true, SetLastError=true, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="GlobalFree")]
    public static extern bool GlobalFree(IntPtr handle);
            
    /// <summary>
    /// Turns a handle from GlobalAlloc into a pointer and raises the lock count. Each call needs a
    /// matching GlobalUnlock, and the pointer is valid only while the memory stays locked.
    /// </summary>
    [DllImport("kernel32.DLL", ExactSpelling=true, SetLastError=true, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="GlobalLock")]
    public static extern IntPtr GlobalLock(IntPtr handle);
            
    [DllImport("kernel32.DLL", ExactSpelling=true, SetLastError=true, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="GlobalUnlock")]
    public static extern bool GlobalUnlock(IntPtr handle);

    /// <summary>
    /// Closes a handle obtained from OpenPrinter.
    /// </summary>
    [DllImport("winspool.Drv", ExactSpelling=true, SetLastError=true, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="ClosePrinter")]
    public static extern bool ClosePrinter (IntPtr hPrinter);

    /// <summary>
    /// Called with flags 0 and null buffers, it returns the full DEVMODE size in bytes, including
    /// the driver's private bytes. With DM_OUT_BUFFER it fills outbuffer; with DM_IN_BUFFER it
    /// merges the fields marked in inbuffer's dmFields. A success returns IDOK (1), and a negative
    /// result signals failure.
    /// </summary>
    [DllImport("winspool.DRV", SetLastError=true, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="DocumentProperties")]
    public static extern int DocumentProperties (IntPtr hWnd, IntPtr hPrinter, [MarshalAs(UnmanagedType.LPTStr)] string printername, IntPtr outbuffer, IntPtr inbuffer,  [MarshalAs(UnmanagedType.I4)] int flags);

    /// <summary>
    /// Call first with cbBuf 0 to learn the size from pcbNeeded, allocate that many bytes, then
    /// call again. pcReturned gives the number of job records of the requested Level in pJob.
    /// </summary>
    [DllImport("winspool.drv", CharSet=CharSet.Auto, SetLastError=true)]
    public static extern bool EnumJobs(
      IntPtr hPrinter,    // handle to printer object
      uint FirstJob,        // index of first job
      uint NoJobs,          // number of jobs to enumerate
      uint Level,           // info level
      IntPtr pJob,          // job information buffer
      uint cbBuf,           // size of job info buffer
      out uint pcbNeeded,     // bytes received or required
      out uint pcReturned     // number of jobs received
      );

    /// <summary>
    /// Returns a Win32 error code, where 0 means success. If bufferSize is too small, bytesNeeded
    /// gives the size for a retry, and type reports the registry type of the value.
    /// </summary>
    [DllImport("winspool.DRV", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="GetPrinterData", SetLastError=true)]
    public static extern int GetPrinterData(IntPtr hPrinter, [MarshalAs(UnmanagedType.LPTStr)] string valueName, [MarshalAs(UnmanagedType.I4)] out int type, IntPtr pData, [MarshalAs(UnmanagedType.I4)] int bufferSize, [MarshalAs(UnmanagedType.I4)] out int bytesNeeded);

    /// <summary>
    /// Passing IntPtr.Zero for pd opens with default access. On success hPrinter must later go to
    /// ClosePrinter.
    /// </summary>
    [DllImport("winspool.Drv", SetLastError=true, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="OpenPrinter")]
    public static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPTStr)] string szPrinter, out IntPtr hPrinter, IntPtr pd);

    /// <summary>
    /// Applies a new DEVMODE to an existing printer DC, for example to change orientation between
    /// pages. It returns the DC handle, or zero on failure.
    /// </summary>
    [DllImport("gdi32.DLL", SetLastError=true, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="ResetDC")]
    public static extern IntPtr ResetDC(IntPtr hDC, IntPtr pDevMode);

    /// <summary>
    /// Level 0 applies only Command to the job, and pJob may then be IntPtr.Zero.
    /// </summary>
    [DllImport("winspool.drv", SetLastError=true, CharSet=CharSet.Auto, EntryPoint="SetJob")]
    public static extern bool SetJob(

                               IntPtr hPrinter,      // handle to printer object
                               uint JobId,           // identifier of print job
                               uint Level,           // printer job status
                               IntPtr pJob,          // print job data
                               uint Command          // job status command
                               );


    /// <summary>
    /// Native RECT layout of four 32-bit ints, 16 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential,CharSet=CharSet.Auto)]
    public struct RectStructure
    {
      public int left;
      public int top;
      public int right;
      public int bottom;

      /// <summary>
      /// Takes two corners, not a size: (10, 20, 110, 70) describes a rectangle 100 wide and 50
      /// high.
      /// </summary>
      public RectStructure(int x1, int y1, int x2, int y2) 
      {
        left = x1; 
        top = y1; 
        right = x2; 
        bottom = y2; 
      }
    }

    /// <summary>
    /// Values passed to SetBkMode; Opaque is 2 by increment.
    /// </summary>
    public enum BkMode : uint
    {
      Transparent = 1,
      Opaque
    }

    /// <summary>
    /// Values for dmMediaType: TRANSPARENCY is 2 and GLOSSY is 3.
    /// </summary>
    public enum DMMEDIA : int
    {
      STANDARD      = 1,
      TRANSPARENCY,
      GLOSSY
    }

    /// <summary>
    /// Negative dmPrintQuality presets count up from HIGH, so MEDIUM = -3, LOW = -2 and DRAFT = -1.
    /// A positive dmPrintQuality is a resolution in dots per inch.
    /// </summary>
    public enum DMRES : int
    {
      HIGH          = -4,
      MEDIUM,
      LOW,
      DRAFT
    }

    /// <summary>
    /// Indexes for GetDeviceCaps. The PHYSICAL values are device units, so an 8.5-inch page at 600
    /// dpi reports PHYSICALWIDTH 5100.
    /// </summary>
    public enum DevCaps : int
    {
      LOGPIXELSX = 88,
      LOGPIXELSY = 90,
      PHYSICALWIDTH = 110,
      PHYSICALHEIGHT = 111,
      PHYSICALOFFSETX = 112,
      PHYSICALOFFSETY = 113,
      SCALINGFACTORX = 114,
      SCALINGFACTORY = 115,
    }

    /// <summary>
    /// Native DEVMODE layout, where CharSet.Auto makes both 32-character name fields UTF-16. The
    /// driver's dmDriverExtra private bytes come after dmSize bytes, so the full buffer is dmSize +
    /// dmDriverExtra and needs raw IntPtr memory; marshaling only this struct reads the public
    /// fields. A field counts only when its dmFields bit is set.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
    public struct DevModeStructure
    {
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst=32)]
      public string dmDeviceName;
      [MarshalAs(UnmanagedType.U2)]
      public ushort dmSpecVersion;
      [MarshalAs(UnmanagedType.U2)]
      public ushort dmDriverVersion;
      [MarshalAs(UnmanagedType.U2)]
      public ushort dmSize;
      [MarshalAs(UnmanagedType.U2)]
      public ushort dmDriverExtra;
      [MarshalAs(UnmanagedType.U4)]
      public uint dmFields;
      [MarshalAs(UnmanagedType.I2)]
      public short dmOrientation;
      [MarshalAs(UnmanagedType.I2)]
      public short dmPaperSize;
      [MarshalAs(UnmanagedType.I2)]
      public short dmPaperLength;
      [MarshalAs(UnmanagedType.I2)]
      public short dmPaperWidth;
      [MarshalAs(UnmanagedType.I2)]
      public short dmScale;
      [MarshalAs(UnmanagedType.I2)]
      public short dmCopies;
      [MarshalAs(UnmanagedType.I2)]
      public short dmDefaultSource;
      [MarshalAs(UnmanagedType.I2)]
      public short dmPrintQuality;
      [MarshalAs(UnmanagedType.I2)]
      public short dmColor;
      [MarshalAs(UnmanagedType.I2)]
      public short dmDuplex;
      [MarshalAs(UnmanagedType.I2)]
      public short dmYResolution;
      [MarshalAs(UnmanagedType.I2)]
      public short dmTTOption;
      [MarshalAs(UnmanagedType.I2)]
      public short dmCollate;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst=32)]
      public string dmFormName;
      [MarshalAs(UnmanagedType.U2)]
      public ushort dmLogPixels;
      [MarshalAs(UnmanagedType.U4)]
      public uint dmBitsPerPel;
      [MarshalAs(UnmanagedType.U4)]
      public uint dmPelsWidth;
      [MarshalAs(UnmanagedType.U4)]
      public uint dmPelsHeight;
      [MarshalAs(UnmanagedType.U4)]
      public uint dmNup;
      [MarshalAs(UnmanagedType.U4)]
      public uint dmDisplayFrequency;
      [MarshalAs(UnmanagedType.U4)]
      public uint dmICMMethod;
      [MarshalAs(UnmanagedType.U4)]
      public uint dmICMIntent;
      [MarshalAs(UnmanagedType.U4)]
      public uint dmMediaType;
      [MarshalAs(UnmanagedType.U4)]
      public uint dmDitherType;
      [MarshalAs(UnmanagedType.U4)]
      public uint dmReserved1;
      [MarshalAs(UnmanagedType.U4)]
      public uint dmReserved2;
    }

    /// <summary>
    /// Dialog results 1 to 9; DocumentProperties with DM_IN_PROMPT returns IDOK or IDCANCEL.
    /// </summary>
    public enum DialogCommandID : int
    {
      IDOK            = 1,
      IDCANCEL,
      IDABORT,
      IDRETRY,
      IDIGNORE,
      IDYES,
      IDNO,
      IDCLOSE,
      IDHELP
    }

    /// <summary>
    /// GlobalAlloc flags. GHnd works out to 0x42 and GPtr to 0x40, and Share and DDEShare are the
    /// same bit.
    /// </summary>
    public enum GMem : uint
    { 
      Fixed        = 0x0000,
      Moveable     = 0x0002,
      NoCompact    = 0x0010,
      NoDiscard    = 0x0020,
      ZeroInit     = 0x0040,
      Modify       = 0x0080,
      Discardable  = 0x0100,
      NotBanked    = 0x1000,
      Share        = 0x2000,
      DDEShare     = 0x2000,
      Notify       = 0x4000,
      ValidFlags   = 0x7F72,
      InvalidHandle= 0x8000,
      GHnd         = (Moveable | ZeroInit),
      GPtr         = (Fixed | ZeroInit)
    }

    /// <summary>
    /// CharSet.Unicode makes stringData 260 UTF-16 characters (520 bytes), placed after a 16-byte
    /// header of 4+1+1+2+4+4 bytes. cCommand and cError hold enum values narrowed to a byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
    public struct HPDJPDMACCESS
    {
      [MarshalAs(UnmanagedType.U4)]
      public uint dwPDMASig;          // signature to mark block of data to follow, must be set to same value as PDMINFO's dwCheck
      [MarshalAs(UnmanagedType.U1)]
      public byte cCommand;           // one of the enumeration of HPDJ_PDM_CMD
      [MarshalAs(UnmanagedType.U1)]
      public byte cError;             // one of the enumeration of HPDJ_PDM_ERROR
      [MarshalAs(UnmanagedType.I2)]
      public short sIndex;            // info index,undefined for most cases, used for enum command
      [MarshalAs(UnmanagedType.U4)]
      public uint dwIdentifier;       // one of the enumeration of HPDJ_PDMID
      [MarshalAs(UnmanagedType.U4)]
      public uint dwValue;            // one of the enumeration of each id that has a value associated
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst=MAX_PATH)]
      public string stringData;       // containts the RcID number for page border id or the Resource Name for other id's such as logo bitmaps
    }

    /// <summary>
    /// The first group increments from 1, so AUTO_DUPLEX_SETTING is 9. The second group steps by
    /// 0x100 and leaves 0x0800 to 0x0C00 unused.
    /// </summary>
    public enum HPDJ_PDMID
    {
      PAGE_BORDERS = 1,
      FLIP_HORIZONTAL,
      ORDERED_PRINTING,
      CAN_DO_BANNER,
      BANNER_SETTING,
      FAX_PHOTOCOPY,
      PRINT_PREVIEW,
      CAN_DO_AUTO_DUPLEX,
      AUTO_DUPLEX_SETTING,
      PAGEMODE = 0x0100,         // This PDMID is valid only for certain printers
      PAGECOUNT = 0x0200,        // This PDMID is valid only for certain printers
      INTENSITY = 0x0300,        // This PDMID is valid only for certain printers
      COLOR_TONE = 0x0400,       // This PDMID is valid only for certain printers
      BRIGHTNESS = 0x0500,       // This PDMID is valid only for certain printers
      SATURATION = 0x0600,       // This PDMID is valid only for certain printers
      INK_LEVELS = 0x0700,       // This PDMID is valid only for certain printers
      ZOOM_FACTOR = 0X0D00,      // This PDMID is valid only for certain printers
      ZOOMSMART_MODE = 0X0E00,
      ZOOMSMART_PHYSICAL_PAPER_SIZE = 0x0F00,     // This PDMID is valid only for certain printers
      EXTRA_DRYTIME = 0x1000
    }

    public enum HPDJ_PDMVALUE_PAGEMODE : int
    {
      // PAGEMODE
      NORMAL = 0,
      NUP = 1,
      POSTER = 2
    }

    public enum HPDJ_PDMVALUE_ZOOMSMARTMODE : int
    {
      // ZOOMSMARTMODE
      NORMAL = 0,
      TARGETPAPERSIZE,
      FITTOPAPER
    }

    /// <summary>
    /// GET = 1, SET = 2, ENUM = 3; ENUM is the command that uses sIndex.
    /// </summary>
    public enum HPDJ_PDM_CMD : int
    {
      GET = 1,
      SET,
      ENUM
    }

    /// <summary>
    /// Codes 0 to 6 returned in cError, where NOERROR is 0.
    /// </summary>
    public enum HPDJ_PDM_ERROR : int
    {
      NOERROR = 0,
      INVALID_COMMAND,
      UNKNOWN_ID,
      BAD_VALUE,
      CANNOT_SET,
      OUTOFRANGE,
      NOMORE_VALUES
    }

    /// <summary>
    /// S_OK equals ERROR_SUCCESS, so it also matches a successful GetPrinterData result.
    /// </summary>
    public enum HR : int
    {
      S_OK           = 0
    }

    /// <summary>
    /// Mapping modes 1 to 8. In TEXT mode one logical unit is one device pixel, which affects the
    /// units returned by GetTextExtentPoint32.
    /// </summary>
    public enum MappingModes : int
    {
      TEXT = 1,
      LOMETRIC,
      HIMETRIC,
      LOENGLISH,
      HIENGLISH,
      TWIPS,
      ISOTROPIC,
      ANISOTROPIC
    }

    /// <summary>
    /// Flags combined with | for a print dialog's Flags field.
    /// </summary>
    [FlagsAttribute]
    public enum PD : uint
    {
      RETURNDC = 0x00000100,
      NOPAGENUMS = 0x00000008
    }

    public enum PDResult : int
    {
      Cancel = 0,
      Print = 1,
      Apply = 2
    }

    [StructLayout(LayoutKind.Sequential,CharSet=CharSet.Auto)]
    public struct PointStructure
    {
      public int x;
      public int y;
    }

    public enum PropStartPage : uint
    {
      General = 0xFFFFFFFF
    }

    /// <summary>
    /// Structs are sequential by default, so this matches the native SIZE filled by
    /// GetTextExtentPoint32.
    /// </summary>
    public struct SizeStructure
    {
      public int cx;
      public int cy;
    }

    /// <summary>
    /// Values passed as dwRop to StretchBlt.
    /// </summary>
    public enum TernaryRasterOperations : int
    {
      SRCCOPY     = 0x00CC0020, /* dest = source                   */
      SRCPAINT    = 0x00EE0086, /* dest = source OR dest           */
      SRCAND      = 0x008800C6, /* dest = source AND dest          */
      SRCINVERT   = 0x00660046, /* dest = source XOR dest          */
      SRCERASE    = 0x00440328, /* dest = source AND (NOT dest )   */
      NOTSRCCOPY  = 0x00330008, /* dest = (NOT source)             */
      NOTSRCERASE = 0x001100A6, /* dest = (NOT src) AND (NOT dest) */
      MERGECOPY   = 0x00C000CA, /* dest = (source AND pattern)     */
      MERGEPAINT  = 0x00BB0226, /* dest = (NOT source) OR dest     */
      PATCOPY     = 0x00F00021, /* dest = pattern                  */
      PATPAINT    = 0x00FB0A09, /* dest = DPSnoo                   */
      PATINVERT   = 0x005A0049, /* dest = pattern XOR dest         */
      DSTINVERT   = 0x00550009, /* dest = (NOT dest)               */
      BLACKNESS   = 0x00000042, /* dest = BLACK                    */
      WHITENESS   = 0x00FF0062 /* dest = WHITE                    */
    }

    /// <summary>
    /// Several members are 0 (Left, Top, NoUpdateCP), so HasFlag cannot detect them. Center (6)
    /// contains Right's bit 2 and Baseline (0x18) contains Bottom's 8, so test (v &amp; Center) ==
    /// Center before testing Right.
    /// </summary>
    [FlagsAttribute]
    public enum TextAlignment : uint
    {
      Left = 0,
      Right = 2,
      TA_LEFT = Left,
      TA_RIGHT = Right,
      Center = 6,

      Top = 0,
      Bottom = 8,

      NoUpdateCP = 0,
      UpdateCP = 1,

      Baseline = 0x0018,

      RtlReading = 256,

      Default = Left | Top | NoUpdateCP,
    }

    /// <summary>
    /// Bits for DevModeStructure.dmFields; for example, Orientation | PaperSize = 0x3 marks both
    /// fields as set.
    /// </summary>
    [FlagsAttribute]
    public enum dmFields : uint
    {
      Orientation = 0x00000001,
      PaperSize = 0X00000002,
      PaperLength = 0X00000004,
      PaperWidth = 0X00000008,
      Scale = 0X00000010,
      Position = 0x00000020,
      Copies = 0X00000100,
      DefaultSource = 0X00000200,
      PrintQuality = 0X00000400,
      Color = 0X00000800,
      Duplex = 0X00001000,
      YResolution = 0X00002000,
      TTOption = 0X00004000,
      Collate = 0X00008000,
      FormName = 0X00010000,
      LogPixels = 0X00020000,
      BitsPerPel = 0X00040000,
      PelsWidth = 0X00080000,
      PelsHeight = 0X00100000,
      DisplayFlags = 0X00200000,
      DisplayFrequency = 0X00400000,
      IcmMethod = 0X00800000,
      IcmIntent = 0X01000000,
      MediaType = 0X02000000,
      DitherType = 0X04000000,
      PanningWidth = 0x08000000,
      PanningHeight = 0x10000000
    }

    /// <summary>
    /// DM_IN_BUFFER | DM_OUT_BUFFER (10) merges the input changes and writes the result back in one
    /// DocumentProperties call.
    /// </summary>
    [FlagsAttribute]
    public enum dmFlags : int
    {
      DM_OUT_BUFFER = 2,
      DM_IN_PROMPT = 4,
      DM_IN_BUFFER = 8
    }

    /// <summary>
    /// Values for dmOrientation; each DMORIENT_ name is an alias of the short name above it.
    /// </summary>
    public enum dmOrient : uint
    {
      Portrait = 1,
      Landscape = 2,
      DMORIENT_PORTRAIT = Portrait,
      DMORIENT_LANDSCAPE = Landscape
    }

  }
}
