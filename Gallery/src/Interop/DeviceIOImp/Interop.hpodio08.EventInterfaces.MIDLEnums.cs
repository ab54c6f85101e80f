/*
 * Declares the managed form of a COM component's outgoing dispatch event interfaces, plus the
 * integer enumerations used for device, channel, job, supply and printer values. Each event method
 * has a delegate type whose parameters and marshaling attributes repeat the method's exactly, so a
 * handler can be bound per dispatch ID. Events arrive as dispatch calls keyed by their DispId,
 * with strings marshaled as BSTRs and the scan destination as an IDispatch object. The enums hold
 * no logic. Only their integer values cross the COM boundary, so each number must stay equal to
 * what the component sends and expects.
 */
namespace Interop.DeviceIOImp
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceType 2 is ComInterfaceType.InterfaceIsIDispatch, so calls arrive through
    /// IDispatch::Invoke by dispatch ID rather than by vtable slot. The Guid identifies the
    /// interface to COM and must stay as the type library declares it.
    /// </summary>
    [TypeLibType(4096), Guid("697F510D-0494-11D6-A2B0-0060B0FBD872"), InterfaceType((short) 2)]
    [ComImport()]
    public interface _DIHPAiOScanToDestEvents
    {
        /// <summary>
        /// The method is reached only while this DispId equals the number the component fires.
        /// Renumbering it silently disconnects the event.
        /// </summary>
        [DispId(1)]
        void ScanToButtonPressed([MarshalAs(UnmanagedType.BStr), In] string bstrContextID, [MarshalAs(UnmanagedType.IDispatch), In] object pdispScanToDest);
    }

    /// <summary>
    /// The parameter list and marshaling repeat ScanToButtonPressed exactly, and must change
    /// together with it. ComVisible(false) keeps the delegate type out of what COM sees.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DIHPAiOScanToDestEvents_ScanToButtonPressedEventHandler([MarshalAs(UnmanagedType.BStr), In] string bstrContextID, [MarshalAs(UnmanagedType.IDispatch), In] object pdispScanToDest);

    [TypeLibType(4096), ComImport(), Guid("697F510F-0494-11D6-A2B0-0060B0FBD872"), InterfaceType((short) 2)]
    public interface _DIHPAiOScanToDestsEvents
    {
        /// <summary>
        /// The done, total and rate counts are 32-bit ints, so a count above 2,147,483,647 cannot
        /// be carried. bUpload arrives as a plain int rather than a marshaled bool, so callers must
        /// test it themselves.
        /// </summary>
        [DispId(1)]
        void TransferProgress([In] int bUpload, [In] int lBytesTransfered, [In] int lBytesTotal, [In] int lBytesPerSecond);
    }

    [ComVisible(false)]
    public delegate void _DIHPAiOScanToDestsEvents_TransferProgressEventHandler([In] int bUpload, [In] int lBytesTransfered, [In] int lBytesTotal, [In] int lBytesPerSecond);

    /// <summary>
    /// Same TransferProgress shape as the scan-destination events but under its own Guid. The two
    /// are separate interfaces and need separate delegate types and handlers.
    /// </summary>
    [ComImport(), TypeLibType(4096), Guid("697F5113-0494-11D6-A2B0-0060B0FBD872"), InterfaceType((short) 2)]
    public interface _DIHPAiOSpeedDialsEvents
    {
        [DispId(1)]
        void TransferProgress([In] int bUpload, [In] int lBytesTransfered, [In] int lBytesTotal, [In] int lBytesPerSecond);
    }

    [ComVisible(false)]
    public delegate void _DIHPAiOSpeedDialsEvents_TransferProgressEventHandler([In] int bUpload, [In] int lBytesTransfered, [In] int lBytesTotal, [In] int lBytesPerSecond);

    [TypeLibType(4096), Guid("697F5128-0494-11D6-A2B0-0060B0FBD872"), ComImport(), InterfaceType((short) 2)]
    public interface _DIHPAiOVCDStatusEvents
    {
        /// <summary>
        /// Enum parameters pass only their integer, and ComAliasName records the type-library alias
        /// name. Values outside the named members can arrive, so handlers must cope with them.
        /// lCurrentLevel has no [In], but as a by-value int it is still input only.
        /// </summary>
        [DispId(1)]
        void InkSupplyNotification([MarshalAs(UnmanagedType.BStr), In] string bstrContextID, [ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPSColorEnum"), In] ObmeLia_VCDPSColorEnum ePenSupply, [ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDISLEnum"), In] ObmeLia_VCDISLEnum eNotificationCode, int lCurrentLevel);
        [DispId(2)]
        void InkSupplyHealthNotification([MarshalAs(UnmanagedType.BStr), In] string bstrContextID, [ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPSColorEnum"), In] ObmeLia_VCDPSColorEnum ePenSupply, [ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPFTypeEnum"), In] ObmeLia_VCDPFTypeEnum eID, [ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDISHEnum"), In] ObmeLia_VCDISHEnum eNotificationCode);
        [DispId(3)]
        void PenHealthNotification([MarshalAs(UnmanagedType.BStr), In] string bstrContextID, [ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPSColorEnum"), In] ObmeLia_VCDPSColorEnum ePenSupply, [ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPFTypeEnum"), In] ObmeLia_VCDPFTypeEnum eID, [ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPHEnum"), In] ObmeLia_VCDPHEnum eNotificationCode);
        [DispId(4)]
        void PrinterStateChangeNotification([MarshalAs(UnmanagedType.BStr), In] string bstrContextID, [ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPrtStateEnum"), In] ObmeLia_VCDPrtStateEnum ePrinterState);
        /// <summary>
        /// Previous and current status arrive as BSTR strings, not as an enum, so any comparison
        /// between them is textual.
        /// </summary>
        [DispId(5)]
        void VCDStatusChangeNotification([MarshalAs(UnmanagedType.BStr), In] string bstrContextID, [MarshalAs(UnmanagedType.BStr), In] string bstrPrevStatus, [MarshalAs(UnmanagedType.BStr), In] string bstrCurrStatus);
    }

    /// <summary>
    /// One delegate per VCD status method, each repeating its method's parameters and aliases. Edit
    /// the delegate and its method together.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DIHPAiOVCDStatusEvents_InkSupplyHealthNotificationEventHandler([MarshalAs(UnmanagedType.BStr), In] string bstrContextID, [ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPSColorEnum"), In] ObmeLia_VCDPSColorEnum ePenSupply, [ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPFTypeEnum"), In] ObmeLia_VCDPFTypeEnum eID, [ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDISHEnum"), In] ObmeLia_VCDISHEnum eNotificationCode);

    [ComVisible(false)]
    public delegate void _DIHPAiOVCDStatusEvents_InkSupplyNotificationEventHandler([MarshalAs(UnmanagedType.BStr), In] string bstrContextID, [ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPSColorEnum"), In] ObmeLia_VCDPSColorEnum ePenSupply, [ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDISLEnum"), In] ObmeLia_VCDISLEnum eNotificationCode, int lCurrentLevel);

    [ComVisible(false)]
    public delegate void _DIHPAiOVCDStatusEvents_PenHealthNotificationEventHandler([MarshalAs(UnmanagedType.BStr), In] string bstrContextID, [ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPSColorEnum"), In] ObmeLia_VCDPSColorEnum ePenSupply, [ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPFTypeEnum"), In] ObmeLia_VCDPFTypeEnum eID, [ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPHEnum"), In] ObmeLia_VCDPHEnum eNotificationCode);

    [ComVisible(false)]
    public delegate void _DIHPAiOVCDStatusEvents_PrinterStateChangeNotificationEventHandler([MarshalAs(UnmanagedType.BStr), In] string bstrContextID, [ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPrtStateEnum"), In] ObmeLia_VCDPrtStateEnum ePrinterState);

    [ComVisible(false)]
    public delegate void _DIHPAiOVCDStatusEvents_VCDStatusChangeNotificationEventHandler([MarshalAs(UnmanagedType.BStr), In] string bstrContextID, [MarshalAs(UnmanagedType.BStr), In] string bstrPrevStatus, [MarshalAs(UnmanagedType.BStr), In] string bstrCurrStatus);

    /// <summary>
    /// Members are listed alphabetically rather than by value. Real values run 0 to 9, each used
    /// once, and HighestIndex (10) is one above the largest, BluetoothMS (9), so it can serve as an
    /// exclusive bound. Undefined is 0, so a default value reads as Undefined.
    /// </summary>
    public enum __MIDL___MIDL_itf_DeviceIOImp_0209_0002
    {
        BRILEREX_ConnectionTypeBluetoothMS = 9,
        BRILEREX_ConnectionTypeBluetoothWidcomm = 7,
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
    /// Same pattern as the connection types: Undefined at 0 is the default. HighestIndex (8) is one
    /// above Shutdown (7).
    /// </summary>
    public enum __MIDL___MIDL_itf_DeviceIOImp_0209_0004
    {
        ObmeLia_DeviceStateActive = 3,
        ObmeLia_DeviceStateConnecting = 2,
        ObmeLia_DeviceStateHighestIndex = 8,
        ObmeLia_DeviceStateInactive = 4,
        ObmeLia_DeviceStateOfflinePolling = 6,
        ObmeLia_DeviceStateOnlinePolling = 5,
        ObmeLia_DeviceStateShutdown = 7,
        ObmeLia_DeviceStateStartUp = 1,
        ObmeLia_DeviceStateUndefined = 0
    }

    /// <summary>
    /// Indefined at 0 is the default value. HighestIndex (5) is one above STDesc (4).
    /// </summary>
    public enum __MIDL___MIDL_itf_DeviceIOImp_0209_0006
    {
        ObmeLia_IODataFieldHighestIndex = 5,
        ObmeLia_IODataFieldIndefined = 0,
        ObmeLia_IODataFieldJFCSID = 3,
        ObmeLia_IODataFieldSDData = 2,
        ObmeLia_IODataFieldSDName = 1,
        ObmeLia_IODataFieldSTDesc = 4
    }

    /// <summary>
    /// There is no Undefined or HighestIndex member, and 0 is MonitorDial. An unset value of this
    /// type therefore reads as MonitorDial.
    /// </summary>
    public enum __MIDL___MIDL_itf_DeviceIOImp_0209_0007
    {
        ObmeLia_FaxTypeMonitorDial = 0,
        ObmeLia_FaxTypePollReceive = 4,
        ObmeLia_FaxTypePollSend = 3,
        ObmeLia_FaxTypeReceive = 2,
        ObmeLia_FaxTypeReceiveOrPollTransmit = 5,
        ObmeLia_FaxTypeSend = 1
    }

    /// <summary>
    /// NoneInstalled is 0. Reserved takes value 4, so HighestIndex (5) sits above it rather than
    /// above MemoryStick (3).
    /// </summary>
    public enum __MIDL___MIDL_itf_DeviceIOImp_0209_0008
    {
        ObmeLia_PhotoCardCompactFlash = 1,
        ObmeLia_PhotoCardHighestIndex = 5,
        ObmeLia_PhotoCardMemoryStick = 3,
        ObmeLia_PhotoCardNoneInstalled = 0,
        ObmeLia_PhotoCardReserved = 4,
        ObmeLia_PhotoCardSmartMedia = 2
    }

    /// <summary>
    /// Single colours and combinations (CMY 2, KCM 3) share one numbering, and these are not bit
    /// flags. For example, Cyan 4 OR Meganta 5 gives 5, which is Meganta alone, so values must not
    /// be combined with OR. HighestIndex (7) is one above Yellow (6).
    /// </summary>
    public enum __MIDL___MIDL_itf_DeviceIOImp_0209_0011
    {
        ObmeLia_VCDPSColor_Black = 1,
        ObmeLia_VCDPSColor_Cyan = 4,
        ObmeLia_VCDPSColor_CMY = 2,
        ObmeLia_VCDPSColor_HighestIndex = 7,
        ObmeLia_VCDPSColor_KCM = 3,
        ObmeLia_VCDPSColor_Meganta = 5,
        ObmeLia_VCDPSColor_None = 0,
        ObmeLia_VCDPSColor_Yellow = 6
    }

    /// <summary>
    /// Values run contiguously 0 to 8, then Other jumps to 0x1f (31). There is no HighestIndex, so
    /// a range check that stops at 8 would reject Other.
    /// </summary>
    public enum __MIDL___MIDL_itf_DeviceIOImp_0209_0012
    {
        ObmeLia_VCDPFType_Candide = 5,
        ObmeLia_VCDPFType_Chinook = 1,
        ObmeLia_VCDPFType_Cyclone = 7,
        ObmeLia_VCDPFType_Europa = 8,
        ObmeLia_VCDPFType_Flash = 3,
        ObmeLia_VCDPFType_Hobbes = 2,
        ObmeLia_VCDPFType_LittleJohn = 6,
        ObmeLia_VCDPFType_None = 0,
        ObmeLia_VCDPFType_Other = 0x1f,
        ObmeLia_VCDPFType_Robinhood = 4
    }

    /// <summary>
    /// There is no HighestIndex member. The numbers rise in the order Sufficient 0, Low 1, VeryLow
    /// 2, Empty 3, Expired 4, and Sufficient is the default.
    /// </summary>
    public enum __MIDL___MIDL_itf_DeviceIOImp_0209_0013
    {
        ObmeLia_VCDISL_Empty = 3,
        ObmeLia_VCDISL_Expired = 4,
        ObmeLia_VCDISL_Low = 1,
        ObmeLia_VCDISL_Sufficient = 0,
        ObmeLia_VCDISL_VeryLow = 2
    }

    /// <summary>
    /// OK is 0 and is the default value. The three other outcomes take 1 to 3, with no
    /// HighestIndex.
    /// </summary>
    public enum __MIDL___MIDL_itf_DeviceIOImp_0209_0014
    {
        ObmeLia_VCDPH_Bad = 3,
        ObmeLia_VCDPH_DOGFailure = 1,
        ObmeLia_VCDPH_ManifoldFailure = 2,
        ObmeLia_VCDPH_OK = 0
    }

    /// <summary>
    /// Good is 0 and is the default value. NearExpired, NonHPOEM and Bad take 1 to 3.
    /// </summary>
    public enum __MIDL___MIDL_itf_DeviceIOImp_0209_0015
    {
        ObmeLia_VCDISH_Bad = 3,
        ObmeLia_VCDISH_Good = 0,
        ObmeLia_VCDISH_NearExpired = 1,
        ObmeLia_VCDISH_NonHPOEM = 2
    }

    /// <summary>
    /// Values 0 to 11 are contiguous with TopLid at 0, so a default value reads as TopLid rather
    /// than as no feature. Flags (7) is an ordinary member, not a mask. HighestIndex is 12.
    /// </summary>
    public enum __MIDL___MIDL_itf_DeviceIOImp_0209_0016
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

    /// <summary>
    /// Values run 0 to 0x15 (21), each used once with no gaps. Hex and decimal are mixed:
    /// PaperStall 0x10 (16) follows CarriageStall 15. There is no HighestIndex member.
    /// </summary>
    public enum __MIDL___MIDL_itf_DeviceIOImp_0209_0023
    {
        ObmeLia_VCDPrtStateBannerEjectNeeded = 10,
        ObmeLia_VCDPrtStateBannerMismatch = 11,
        ObmeLia_VCDPrtStateBusy = 1,
        ObmeLia_VCDPrtStateCanceling = 5,
        ObmeLia_VCDPrtStateCarriageStall = 15,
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

    /// <summary>
    /// Undefined is -1, so default(0) is Command, not Undefined, and a variable meant to be unset
    /// must be assigned Undefined explicitly. Real channels fill 0 to 18, and HighestIndex 0x13
    /// (19) is one above DCSave 0x12 (18).
    /// </summary>
    public enum __MIDL___MIDL_itf_DeviceIOImp_0223_0001
    {
        ObmeLia_IOChannelCardAccess = 0x11,
        ObmeLia_IOChannelCfgDownload = 15,
        ObmeLia_IOChannelCfgUpload = 14,
        ObmeLia_IOChannelCommand = 0,
        ObmeLia_IOChannelDCSave = 0x12,
        ObmeLia_IOChannelDiagnostic = 9,
        ObmeLia_IOChannelEcho = 6,
        ObmeLia_IOChannelFaxReceive = 8,
        ObmeLia_IOChannelFaxSend = 7,
        ObmeLia_IOChannelHDSDownload = 13,
        ObmeLia_IOChannelHDSUpload = 12,
        ObmeLia_IOChannelHighestIndex = 0x13,
        ObmeLia_IOChannelImageDownload = 11,
        ObmeLia_IOChannelMIOCommand = 5,
        ObmeLia_IOChannelPCLColorCopy = 0x10,
        ObmeLia_IOChannelPML = 1,
        ObmeLia_IOChannelPrinter = 2,
        ObmeLia_IOChannelReserved1 = 3,
        ObmeLia_IOChannelReserved2 = 10,
        ObmeLia_IOChannelScanner = 4,
        ObmeLia_IOChannelUndefined = -1
    }

    /// <summary>
    /// Undefined is 0 and is the default. Stream is 1 and Packet is 2.
    /// </summary>
    public enum __MIDL___MIDL_itf_DeviceIOImp_0223_0002
    {
        ObmeLia_IOChannelTypePacket = 2,
        ObmeLia_IOChannelTypeStream = 1,
        ObmeLia_IOChannelTypeUndefined = 0
    }

    /// <summary>
    /// Default (1) is a real member distinct from Undefined (0). A default-initialised value
    /// therefore means Undefined, not Default.
    /// </summary>
    public enum __MIDL___MIDL_itf_DeviceIOImp_0223_0003
    {
        ObmeLia_IOAccessMethodChannelOpen = 2,
        ObmeLia_IOAccessMethodDefault = 1,
        ObmeLia_IOAccessMethodPMLSemaphore = 4,
        ObmeLia_IOAccessMethodPMLState = 3,
        ObmeLia_IOAccessMethodUndefined = 0
    }

    /// <summary>
    /// Undefined is -1, so default(0) reads as HostToPeripheral. HighestIndex (2) is one above
    /// PeripheralToHost (1).
    /// </summary>
    public enum __MIDL___MIDL_itf_DeviceIOImp_0223_0004
    {
        ObmeLia_IODirectionHighestIndex = 2,
        ObmeLia_IODirectionHostToPeripheral = 0,
        ObmeLia_IODirectionPeripheralToHost = 1,
        ObmeLia_IODirectionUndefined = -1
    }

    /// <summary>
    /// Values run 0 to 15 with Undefined at 0. HighestIndex 0x10 (16) is one above FaxMisc (15).
    /// </summary>
    public enum __MIDL___MIDL_itf_DeviceIOImp_0223_0005
    {
        ObmeLia_JobTypeCopy = 3,
        ObmeLia_JobTypeFaxAnswer = 8,
        ObmeLia_JobTypeFaxCall = 13,
        ObmeLia_JobTypeFaxDownload = 12,
        ObmeLia_JobTypeFaxMisc = 15,
        ObmeLia_JobTypeFaxPrint = 10,
        ObmeLia_JobTypeFaxSession = 9,
        ObmeLia_JobTypeFaxUpload = 11,
        ObmeLia_JobTypeHDTDownload = 6,
        ObmeLia_JobTypeHDTUpload = 5,
        ObmeLia_JobTypeHighestIndex = 0x10,
        ObmeLia_JobTypeMLCIO = 7,
        ObmeLia_JobTypePML = 4,
        ObmeLia_JobTypePrint = 1,
        ObmeLia_JobTypeScan = 2,
        ObmeLia_JobTypeScanToFile = 14,
        ObmeLia_JobTypeUndefined = 0
    }

    /// <summary>
    /// Undefined is -1 and Completed is 0, so an uninitialised job state reads as completed.
    /// HighestIndex (7) is one above Canceled (6).
    /// </summary>
    public enum __MIDL___MIDL_itf_DeviceIOImp_0223_0006
    {
        ObmeLia_JobStateBlocked = 3,
        ObmeLia_JobStateCanceled = 6,
        ObmeLia_JobStateCompleted = 0,
        ObmeLia_JobStateDelayed = 2,
        ObmeLia_JobStateHighestIndex = 7,
        ObmeLia_JobStatePseudo = 1,
        ObmeLia_JobStateRunning = 5,
        ObmeLia_JobStateSuspended = 4,
        ObmeLia_JobStateUndefined = -1
    }

    /// <summary>
    /// Undefined is 0 and is the default. Generic Group (2) is separate from FaxGroup (6) and
    /// EmailGroup (7). HighestIndex (8) is one above EmailGroup.
    /// </summary>
    public enum __MIDL___MIDL_itf_DeviceIOImp_0223_0007
    {
        ObmeLia_SpeedDialTypeEmail = 4,
        ObmeLia_SpeedDialTypeEmailGroup = 7,
        ObmeLia_SpeedDialTypeFax = 3,
        ObmeLia_SpeedDialTypeFaxGroup = 6,
        ObmeLia_SpeedDialTypeGroup = 2,
        ObmeLia_SpeedDialTypeHighestIndex = 8,
        ObmeLia_SpeedDialTypeSingle = 1,
        ObmeLia_SpeedDialTypeUndefined = 0,
        ObmeLia_SpeedDialTypeWeb = 5
    }
}
