/*
 * COM interop declarations for talking to a native device I/O component. It has vtable interfaces
 * for exchanging binary records, converting character sets and routing window messages, a dual
 * interface with one method, and dispatch event interfaces for transfer progress, initialization
 * and device polling. Numeric enums describe device features, ink or supply levels, print-head
 * health, printer states, colors and connection types. Delegates matching the event signatures let
 * managed handlers subscribe to those events.
 */
namespace Interop.DeviceIOImp
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface type 1 is ComInterfaceType.InterfaceIsIUnknown, so calls go through vtable slots
    /// in declaration order. Reordering, inserting or removing methods here makes calls land on the
    /// wrong native function. ComConversionLoss marks that raw pointer parameters are exposed as
    /// IntPtr or ref byte rather than typed arrays.
    /// </summary>
    [ComImport, Guid("697F5102-0494-11D6-A2B0-0060B0FBD872"), InterfaceType((short) 1), ComConversionLoss]
    public interface IHPAiODevArrayBlockData
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PutBinaryRecord([In] int lBytes, [In] ref byte pRec);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetBinaryRecord(out int plBytes, [Out] IntPtr ppRec);
    }

    [ComImport, Guid("CE2597FE-C51E-4885-A499-771CF56E7324"), ComConversionLoss, InterfaceType((short) 1)]
    public interface IHPAiODevCharConvert
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FirmwareToUnicode([In] int lBytes, [In] ref byte pDeviceBytes, [In] ref byte pErrorBytes, [In] int wcIllecalChar, [Out, MarshalAs(UnmanagedType.BStr)] out string pbstrUnicode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UnicodeToFirmware([In, MarshalAs(UnmanagedType.BStr)] string bstrUnicode, [In] int wcIllecalChar, out int plBytes, [Out] IntPtr ppDeviceBytes, [Out] IntPtr ppErrorBytes);
    }

    /// <summary>
    /// Interface type 0 is InterfaceIsDual, so the method is reachable both through its vtable slot
    /// and through IDispatch with DispId 0x60010000.
    /// </summary>
    [ComImport, Guid("697F5002-0494-11D6-A2B0-0060B0FBD872"), InterfaceType((short) 0), TypeLibType(TypeLibTypeFlags.FDual)]
    public interface IHPAiODummy
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60010000)]
        [return: ComAliasName("Interop.DeviceIOImp.ObmeLia_CodePageEnum")]
        ObmeLia_CodePageEnum GetActiveCodePage();
    }

    /// <summary>
    /// Members are listed out of numeric order, but each value is fixed explicitly, so only the
    /// numbers matter across the interop boundary. HighestIndex (12) is one above the largest other
    /// member, Reserved (11).
    /// </summary>
    public enum ObmeLia_VCDFeatureEnum
    {
        ObmeLia_VCDFeatureAiO = 8,
        ObmeLia_VCDFeatureBanner = 6,
        ObmeLia_VCDFeatureDuplexer = 2,
        ObmeLia_VCDFeatureFlags = 7,
        ObmeLia_VCDFeatureHighestIndex = 12,
        ObmeLia_VCDFeatureInputTray1 = 4,
        ObmeLia_VCDFeatureInputTray2 = 5,
        ObmeLia_VCDFeatureIO = 9,
        ObmeLia_VCDFeaturePhotoTray = 3,
        ObmeLia_VCDFeatureReserved = 11,
        ObmeLia_VCDFeatureSupplyLid = 1,
        ObmeLia_VCDFeatureTopLid = 0,
        ObmeLia_VCDFeatureVIPSupport = 10
    }

    public enum ObmeLia_VCDISHEnum
    {
        ObmeLia_VCDISH_Bad = 3,
        ObmeLia_VCDISH_Good = 0,
        ObmeLia_VCDISH_NearExpired = 1,
        ObmeLia_VCDISH_NonHPOEM = 2
    }

    public enum ObmeLia_VCDISLEnum
    {
        ObmeLia_VCDISL_Empty = 3,
        ObmeLia_VCDISL_Expired = 4,
        ObmeLia_VCDISL_Low = 1,
        ObmeLia_VCDISL_Sufficient = 0,
        ObmeLia_VCDISL_VeryLow = 2
    }

    public enum ObmeLia_VCDPFTypeEnum
    {
        ObmeLia_VCDPFType_Candide = 5,
        ObmeLia_VCDPFType_Chinook = 1,
        ObmeLia_VCDPFType_Cyclone = 7,
        ObmeLia_VCDPFType_Europa = 8,
        ObmeLia_VCDPFType_Flash = 3,
        ObmeLia_VCDPFType_Hobbes = 2,
        ObmeLia_VCDPFType_LittleJohn = 6,
        ObmeLia_VCDPFType_None = 0,
        /// <summary>
        /// Other jumps to 0x1f (31), leaving 9 through 30 unassigned, while the other members run
        /// from 0 to 8.
        /// </summary>
        ObmeLia_VCDPFType_Other = 0x1f,
        ObmeLia_VCDPFType_Robinhood = 4
    }

    public enum ObmeLia_VCDPHEnum
    {
        ObmeLia_VCDPH_Bad = 3,
        ObmeLia_VCDPH_DOGFailure = 1,
        ObmeLia_VCDPH_ManifoldFailure = 2,
        ObmeLia_VCDPH_OK = 0
    }

    /// <summary>
    /// The values cover every integer from 0 to 0x15 (21) with no gaps. Hex and decimal literals
    /// are mixed, so compare by value: for example, 0x0f is 15 and 0x10 is 16.
    /// </summary>
    public enum ObmeLia_VCDPrtStateEnum
    {
        ObmeLia_VCDPrtStateBannerEjectNeeded = 10,
        ObmeLia_VCDPrtStateBannerMismatch = 11,
        ObmeLia_VCDPrtStateBusy = 1,
        ObmeLia_VCDPrtStateCanceling = 5,
        ObmeLia_VCDPrtStateCarriageStall = 0x0f,
        ObmeLia_VCDPrtStateCleanOutTrayMissing = 0x15,
        ObmeLia_VCDPrtStateDryTimeWait = 7,
        ObmeLia_VCDPrtStateDuplexMismatch = 13,
        ObmeLia_VCDPrtStateExternalPrt = 2,
        ObmeLia_VCDPrtStateFormFeedNeeded = 6,
        ObmeLia_VCDPrtStateIdle = 0,
        ObmeLia_VCDPrtStateInternalPrt = 4,
        ObmeLia_VCDPrtStateMfgFrontPanelTest = 20,
        ObmeLia_VCDPrtStateOutOfPaper = 9,
        ObmeLia_VCDPrtStatePaperJam = 14,
        ObmeLia_VCDPrtStatePaperStall = 0x10,
        ObmeLia_VCDPrtStatePenChangeOccurring = 8,
        ObmeLia_VCDPrtStatePenFailure = 0x11,
        ObmeLia_VCDPrtStatePhotoTrayMismatch = 12,
        ObmeLia_VCDPrtStatePoweringDown = 0x13,
        ObmeLia_VCDPrtStateSeverHardError = 0x12,
        ObmeLia_VCDPrtStateTurningOff = 3
    }

    public enum ObmeLia_VCDPSColorEnum
    {
        ObmeLia_VCDPSColor_Black = 1,
        ObmeLia_VCDPSColor_Cyan = 4,
        /// <summary>
        /// HighestIndex (7) is one above Yellow (6), the largest color value.
        /// </summary>
        ObmeLia_VCDPSColor_HighestIndex = 7,
        ObmeLia_VCDPSColor_KCM = 3,
        ObmeLia_VCDPSColor_Meganta = 5,
        ObmeLia_VCDPSColor_None = 0,
        ObmeLia_VCDPSColor_Yellow = 6,
        ObmeLia_VCDPSColor_CMY = 2
    }

    [ComImport, Guid("697F8101-0494-11D6-A2B0-0060B0FBD872"), InterfaceType((short) 1)]
    public interface IHPCUENamedObject
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PutName([In, MarshalAs(UnmanagedType.BStr)] string newVal);
    }

    [ComImport, Guid("697F8103-0494-11D6-A2B0-0060B0FBD872"), InterfaceType((short) 1)]
    public interface IHPCUEWndProc
    {
        /// <summary>
        /// Message and parameter values are all 32-bit, and the result is returned through lRetVal
        /// rather than as a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CUEComWndProc([In] int lWnd, [In] uint Msg, [In] uint wParam, [In] int lParam, out int lRetVal);
    }

    public enum BRILEREX_ConnectionTypeEnum
    {
        BRILEREX_ConnectionTypeBluetoothMS = 9,
        BRILEREX_ConnectionTypeBluetoothWidcomm = 7,
        /// <summary>
        /// HighestIndex (10) is one above BluetoothMS (9), the largest real connection type.
        /// </summary>
        BRILEREX_ConnectionTypeHighestIndex = 10,
        BRILEREX_ConnectionTypeIEEE1394 = 6,
        BRILEREX_ConnectionTypeJetDirectEx = 3,
        BRILEREX_ConnectionTypeNetwork = 4,
        BRILEREX_ConnectionTypeParallelPort = 1,
        BRILEREX_ConnectionTypeSharedPrintOnly = 5,
        BRILEREX_ConnectionTypeUndefined = 0,
        BRILEREX_ConnectionTypeUSB = 2,
        BRILEREX_ConnectionTypeWireless = 8
    }

    /// <summary>
    /// Interface type 2 is InterfaceIsIDispatch, so the native source calls these events by DispId
    /// and not by vtable position. Renumbering a DispId breaks event delivery even if the method
    /// order stays the same.
    /// </summary>
    [ComImport, Guid("6862CAFA-7FFA-4C71-8CE9-A29992232CC4"), InterfaceType((short) 2), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DIHPAiODevFileNamesEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void TransferProgress([In] int bUpload, [In] int lBytesTransfered, [In] int lBytesTotal, [In] int lBytesPerSecond);
    }

    /// <summary>
    /// ComVisible(false) hides the delegate from COM. Its parameter list mirrors TransferProgress
    /// so a managed handler can receive the same four values.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DIHPAiODevFileNamesEvents_TransferProgressEventHandler([In] int bUpload, [In] int lBytesTransfered, [In] int lBytesTotal, [In] int lBytesPerSecond);

    [ComImport, Guid("4A62AB45-F524-4F55-8CCA-CCE41FFC54D6"), InterfaceType((short) 2), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DIHPAiODevInitEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void InitializationStarted([In, MarshalAs(UnmanagedType.BStr)] string bstrContextID, [In] int lParam);
        /// <summary>
        /// The completion event carries lResult, which the start and abort events do not. All three
        /// pass the same bstrContextID and lParam, so a handler can match them up.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void InitializationCompleted([In, MarshalAs(UnmanagedType.BStr)] string bstrContextID, [In] int lResult, [In] int lParam);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void InitializationAborted([In, MarshalAs(UnmanagedType.BStr)] string bstrContextID, [In] int lParam);
    }

    [ComImport, InterfaceType((short) 2), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("216E4798-B6CF-4F0E-9A8C-244464129F50")]
    public interface _DIHPAiODevTextEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void TransferProgress([In] int bUpload, [In] int lBytesTransfered, [In] int lBytesTotal, [In] int lBytesPerSecond);
    }

    /// <summary>
    /// The signature is identical to the file-names progress delegate, but the two types are
    /// distinct, so each event source needs its own handler type.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DIHPAiODevTextEvents_TransferProgressEventHandler([In] int bUpload, [In] int lBytesTransfered, [In] int lBytesTotal, [In] int lBytesPerSecond);

    /// <summary>
    /// This handler receives the port ID, channel number and byte count as plain values. eIOChannel
    /// is an int here, not an enum.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DIHPAiODeviceIOEvents_ioReadDataAvailableEventHandler([In, MarshalAs(UnmanagedType.BStr)] string bstrPortID, [In] int eIOChannel, [In] int lBytesAvailable, [In] int wParam);

    [ComVisible(false)]
    public delegate void _DIHPAiODeviceIOEvents_ioWriteSpaceAvailableEventHandler([In, MarshalAs(UnmanagedType.BStr)] string bstrPortID, [In] int eIOChannel, [In] int lBufferSpaceAvailable, [In] int wParam);

    [ComImport, Guid("697F5121-0494-11D6-A2B0-0060B0FBD872"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType((short) 2)]
    public interface _DIHPAiOIOPollEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void DeviceStateChange([In, MarshalAs(UnmanagedType.BStr)] string bstrContextID, [In, ComAliasName("Interop.DeviceIOImp.ObmeLia_DeviceStateEnum")] ObmeLia_DeviceStateEnum eFromState, [In, ComAliasName("Interop.DeviceIOImp.ObmeLia_DeviceStateEnum")] ObmeLia_DeviceStateEnum eToState);
        /// <summary>
        /// The old and new status byte values arrive as ints, so a handler can compare lFromValue
        /// and lToValue to see which bits changed.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DeviceStatusByteChanged([In, MarshalAs(UnmanagedType.BStr)] string bstrContextID, [In] int lFromValue, [In] int lToValue);
    }

    /// <summary>
    /// The delegate mirrors DeviceStateChange exactly, keeping both state parameters typed with the
    /// same alias as the dispatch method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DIHPAiOIOPollEvents_DeviceStateChangeEventHandler([In, MarshalAs(UnmanagedType.BStr)] string bstrContextID, [In, ComAliasName("Interop.DeviceIOImp.ObmeLia_DeviceStateEnum")] ObmeLia_DeviceStateEnum eFromState, [In, ComAliasName("Interop.DeviceIOImp.ObmeLia_DeviceStateEnum")] ObmeLia_DeviceStateEnum eToState);
}
