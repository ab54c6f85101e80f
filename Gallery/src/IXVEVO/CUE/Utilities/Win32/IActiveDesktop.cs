/*
 * Declares the managed view of the Windows shell's Active Desktop COM interface, with the flag
 * enums and sequentially laid out structs its methods take. The Get and Set methods read or change
 * wallpaper, pattern and desktop items, and ApplyChanges takes AD_Apply flags choosing how pending
 * changes are handled. Structs go by ref so the native side reads or fills them in place, and each
 * starts with a dwSize field the caller sets first. Every method returns its HRESULT as an int
 * rather than throwing, so callers check it after each call.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
namespace IXVEVO.CUE.Utilities.Win32
{
    /// <summary>
    /// The low three bits are the size states, so ValidSizeStateBits is Normal|FullScreen|Split =
    /// 0x7.
    /// </summary>
    [Flags]
    public enum CompItemState
    {
        Normal          = 0x00000001,
        FullScreen	    = 0x00000002,
        Split           = 0x00000004,
        ValidSizeStateBits = 0x00000007,
        /// <summary>
        /// 0xC0000007 exceeds int.MaxValue, so unchecked wraps it to -1073741817 with the same
        /// bits: the two high bits plus the three size bits.
        /// </summary>
        ValidStateBits  = unchecked((int)0xC0000007)
    }

    public enum CompType
    {
        HtmlDoc = 0,
        Picture = 1,
        WebSite = 2,
        Control = 3,
        CFHtml  = 4
    }

    /// <summary>
    /// All (0x7FFF) is the OR of the fifteen single-bit flags from 0x1 to 0x4000.
    /// </summary>
    [Flags]
    public enum ComponentModify
    {
        Type            = 0x00000001,
        Checked	        = 0x00000002,
        Dirty	        = 0x00000004,
        NoScroll        = 0x00000008,
        PosLeft	        = 0x00000010,
        PosTop	        = 0x00000020,
        SizeWidth       = 0x00000040,
        SizeHeight      = 0x00000080,
        PosZIndex       = 0x00000100,
        Source          = 0x00000200,
        FriendlyName    = 0x00000400,
        SubscribedUrl   = 0x00000800,
        OriginalCSI     = 0x00001000,
        RestoredCSI     = 0x00002000,
        CurItemState    = 0x00004000,
        All             = 0x00007FFF
    }

    [Flags]
    public enum AD_Apply {
        Save            = 0x00000001,
        HtmlGen         = 0x00000002,
        Refresh	        = 0x00000004,
        /// <summary>
        /// All is 0x7 and leaves out Force, BufferedRefresh and DynamicRefresh, which must be ORed
        /// in separately.
        /// </summary>
        All	            = Save | HtmlGen | Refresh,
        Force           = 0x00000008,
        BufferedRefresh	= 0x00000010,
        DynamicRefresh  = 0x00000020
    }

    public enum DtiAddUI
    {
        Default             = 0,
        DispSubWizard       = 1,
        PositionItem        = 2
    }

    [Flags]
    public enum AddURL
    {
    	Silent 	= 0x0001,
    }

    /// <summary>
    /// Callers set dwSize to the marshalled size, 8 bytes here, since the int-based enum also takes
    /// 4 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct WallPaperOpt
    {
        public int dwSize;
        public WallPaperStyle dwStyle;
    }

    public enum WallPaperStyle {
        Center  = 0,
        Tile    = 1, 
        Stretch = 2,
        Max     = 3
    }

    /// <summary>
    /// The nested cpPos carries its own dwSize, so both sizes are set before the struct is passed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct Component
    {
        public int	    dwSize;
        public int	    dwID;
        public CompType iComponentType;
        /// <summary>
        /// bool fields marshal by default as 4-byte Win32 BOOL values.
        /// </summary>
        public bool     fChecked;
        public bool     fDirty;
        public bool     fNoScroll;
        public ComponentPos cpPos;
        /// <summary>
        /// On Unicode Windows this reserves 260 UTF-16 characters inline including the terminating
        /// null, so longer names are cut to 259.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
        public string pszFriendlyName;
        /// <summary>
        /// This is a fixed inline buffer of 2084 characters. Longer strings are truncated when
        /// marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=2084)]
        public string pszSource;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=2084)]
        public string pszSubscribedURL;
        public int      dwCurItemState;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct ComponentPos
    {
        public int dwSize;
        public int iLeft;
        public int iTop;
        public int dwWidth;
        public int dwHeight;
        public int izIndex;
        public int fCanResize;
        public int fCanResizeX;
        public int fCanResizeY;
        public int iPreferredLeftPercent;
        public int iPreferredTopPercent;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct ComponentsOpt
    {
        public int dwSize;
        public bool fEnableComponents;
        public bool fActiveDesktop;
    }

    /// <summary>
    /// Calls go through vtable slots in declaration order after the IUnknown methods, so reordering
    /// or inserting a method makes every later call reach the wrong native method.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("F490EB00-1240-11D1-9888-006097DEACF9")]
    public interface IActiveDesktop {
        // *** IActiveDesktop methods ***
        [PreserveSig]
        int ApplyChanges(AD_Apply dwFlags);

        /// <summary>
        /// cchWallpaper must not exceed the StringBuilder's capacity, since the native side writes
        /// up to that many characters into it.
        /// </summary>
        [PreserveSig]
        int GetWallpaper([MarshalAs(UnmanagedType.LPWStr), Out]StringBuilder pwszWallpaper, 
                         int cchWallpaper, int dwReserved);
        [PreserveSig]
        int SetWallpaper([MarshalAs(UnmanagedType.LPWStr), In]string pwszWallpaper, int dwReserved);
        [PreserveSig]
        int GetWallPaperOptions(ref WallPaperOpt pwpo, int dwReserved);
        [PreserveSig]
        int SetWallPaperOptions(ref WallPaperOpt pwpo, int dwReserved);

        /// <summary>
        /// This uses Out for a buffer that the call fills, like GetWallpaper.
        /// </summary>
        [PreserveSig]
        int GetPattern([MarshalAs(UnmanagedType.LPWStr), Out]StringBuilder pwszPattern,
                       int cchPattern, int dwReserved);
        [PreserveSig]
        int SetPattern([MarshalAs(UnmanagedType.LPWStr), In]string pwszPattern, int dwReserved);

        [PreserveSig]
        int GetDesktopItemOptions(ref ComponentsOpt pco, int dwReserved);
        [PreserveSig]
        int SetDesktopItemOptions(ref ComponentsOpt pco, int dwReserved);

        [PreserveSig]
        int AddDesktopItem(ref Component pcomp, int dwReserved);
        [PreserveSig]
		int AddDesktopItemWithUI(IntPtr hwnd, ref Component pcomp, DtiAddUI dwFlags);
        [PreserveSig]
        int ModifyDesktopItem(ref Component pcomp, ComponentModify dwFlags);
        [PreserveSig]
        int RemoveDesktopItem(ref Component pcomp, int dwReserved);
        /// <summary>
        /// The int return is only the HRESULT; the count arrives through lpiCount, so check the
        /// HRESULT before using it.
        /// </summary>
        [PreserveSig]
        int GetDesktopItemCount(out int lpiCount, int dwReserved);
        [PreserveSig]
        int GetDesktopItem(int nComponent, ref Component pcomp, int dwReserved);
        [PreserveSig]
        int GetDesktopItemByID(IntPtr dwID, ref Component pcomp, int dwReserved);
        
        [PreserveSig]
        int GenerateDesktopItemHtml([MarshalAs(UnmanagedType.LPWStr), In]string pwszFileName, 
                                    ref Component pcomp, int dwReserved);
        [PreserveSig]
        int AddUrl(IntPtr hwnd, [MarshalAs(UnmanagedType.LPWStr), In]string pszSource, 
                   ref Component pcomp, AddURL dwFlags);
        
        /// <summary>
        /// As with the other lookups, check the returned HRESULT before reading pcomp.
        /// </summary>
        [PreserveSig]
        int GetDesktopItemBySource([MarshalAs(UnmanagedType.LPWStr), In]string pwszSource, 
                                   ref Component pcomp, int dwReserved);
    }
}
