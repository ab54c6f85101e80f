using System.Runtime.InteropServices;

namespace Interop.DeviceIOImp
{
	/// <summary>
	/// Outgoing interface _DIHPAiOCallerIDsEvents; its sink handles no event. The IID is the one
	/// _DIHPAiOCallerIDsEvents_EventProvider looks up.
	/// </summary>
	[ComImport, Guid("3F3BBF6D-22A7-4747-A742-DCAC525C7B1E"), InterfaceType((short) 2), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _DIHPAiOCallerIDsEvents
	{
	}

	/// <summary>
	/// Outgoing interface _DIHPAiODevEventsEvents; its sink handles no event. The IID is the one
	/// _DIHPAiODevEventsEvents_EventProvider looks up.
	/// </summary>
	[ComImport, Guid("A3AE198F-EDA2-4CA7-A1CB-B30A88EEE7EB"), InterfaceType((short) 2), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _DIHPAiODevEventsEvents
	{
	}

	/// <summary>
	/// Outgoing interface _DIHPAiODevFaxLogEvents; its sink handles no event. The IID is the one
	/// _DIHPAiODevFaxLogEvents_EventProvider looks up.
	/// </summary>
	[ComImport, Guid("697F5119-0494-11D6-A2B0-0060B0FBD872"), InterfaceType((short) 2), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _DIHPAiODevFaxLogEvents
	{
	}

	/// <summary>
	/// Outgoing interface _DIHPAiODevFaxLogsEvents; its sink handles no event. The IID is the one
	/// _DIHPAiODevFaxLogsEvents_EventProvider looks up.
	/// </summary>
	[ComImport, Guid("697F511B-0494-11D6-A2B0-0060B0FBD872"), InterfaceType((short) 2), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _DIHPAiODevFaxLogsEvents
	{
	}

	/// <summary>
	/// Outgoing interface _DIHPAiOFWCntrEvents; its sink handles no event. The IID is the one
	/// _DIHPAiOFWCntrEvents_EventProvider looks up.
	/// </summary>
	[ComImport, Guid("697F511D-0494-11D6-A2B0-0060B0FBD872"), InterfaceType((short) 2), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _DIHPAiOFWCntrEvents
	{
	}

	/// <summary>
	/// Outgoing interface _DIHPAiOFWCntrsEvents; its sink handles no event. The IID is the one
	/// _DIHPAiOFWCntrsEvents_EventProvider looks up.
	/// </summary>
	[ComImport, Guid("697F511F-0494-11D6-A2B0-0060B0FBD872"), InterfaceType((short) 2), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _DIHPAiOFWCntrsEvents
	{
	}

	/// <summary>
	/// Outgoing interface _DIHPAiOFWJobEvents; its sink handles no event. The IID is the one
	/// _DIHPAiOFWJobEvents_EventProvider looks up.
	/// </summary>
	[ComImport, Guid("697F5109-0494-11D6-A2B0-0060B0FBD872"), InterfaceType((short) 2), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _DIHPAiOFWJobEvents
	{
	}

	/// <summary>
	/// Outgoing interface _DIHPAiOFWJobsEvents; its sink handles no event. The IID is the one
	/// _DIHPAiOFWJobsEvents_EventProvider looks up.
	/// </summary>
	[ComImport, Guid("697F510B-0494-11D6-A2B0-0060B0FBD872"), InterfaceType((short) 2), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _DIHPAiOFWJobsEvents
	{
	}

	/// <summary>
	/// Outgoing interface _DIHPAiOJunkFaxEvents; its sink handles no event. The IID is the one
	/// _DIHPAiOJunkFaxEvents_EventProvider looks up.
	/// </summary>
	[ComImport, Guid("697F5115-0494-11D6-A2B0-0060B0FBD872"), InterfaceType((short) 2), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _DIHPAiOJunkFaxEvents
	{
	}

	/// <summary>
	/// Outgoing interface _DIHPAiOJunkFaxesEvents; its sink handles no event. The IID is the one
	/// _DIHPAiOJunkFaxesEvents_EventProvider looks up.
	/// </summary>
	[ComImport, Guid("697F5117-0494-11D6-A2B0-0060B0FBD872"), InterfaceType((short) 2), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _DIHPAiOJunkFaxesEvents
	{
	}

	/// <summary>
	/// Outgoing interface _DIHPAiOPhotoCardEvents; its sink handles no event. The IID is the one
	/// _DIHPAiOPhotoCardEvents_EventProvider looks up.
	/// </summary>
	[ComImport, Guid("697F5124-0494-11D6-A2B0-0060B0FBD872"), InterfaceType((short) 2), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _DIHPAiOPhotoCardEvents
	{
	}

	/// <summary>
	/// Outgoing interface _DIHPAiOSpeedDialEvents; its sink handles no event. The IID is the one
	/// _DIHPAiOSpeedDialEvents_EventProvider looks up.
	/// </summary>
	[ComImport, Guid("697F5111-0494-11D6-A2B0-0060B0FBD872"), InterfaceType((short) 2), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _DIHPAiOSpeedDialEvents
	{
	}

	/// <summary>
	/// Handlers of the start-up events of _DIHPAiODevInitEvents and of the status-byte event of
	/// _DIHPAiOIOPollEvents; each takes the arguments of its event method.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DIHPAiODevInitEvents_InitializationStartedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string bstrContextID, [In] int lParam);

	[ComVisible(false)]
	public delegate void _DIHPAiODevInitEvents_InitializationCompletedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string bstrContextID, [In] int lResult, [In] int lParam);

	[ComVisible(false)]
	public delegate void _DIHPAiODevInitEvents_InitializationAbortedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string bstrContextID, [In] int lParam);

	[ComVisible(false)]
	public delegate void _DIHPAiOIOPollEvents_DeviceStatusByteChangedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string bstrContextID, [In] int lFromValue, [In] int lToValue);

	/// <summary>
	/// The (empty) event set of _DIHPAiOCallerIDsEvents.
	/// </summary>
	[ComEventInterface(typeof(_DIHPAiOCallerIDsEvents), typeof(_DIHPAiOCallerIDsEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DIHPAiOCallerIDsEvents_Event
	{
	}

	/// <summary>
	/// The (empty) event set of _DIHPAiODevEventsEvents.
	/// </summary>
	[ComEventInterface(typeof(_DIHPAiODevEventsEvents), typeof(_DIHPAiODevEventsEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DIHPAiODevEventsEvents_Event
	{
	}

	/// <summary>
	/// The (empty) event set of _DIHPAiODevFaxLogEvents.
	/// </summary>
	[ComEventInterface(typeof(_DIHPAiODevFaxLogEvents), typeof(_DIHPAiODevFaxLogEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DIHPAiODevFaxLogEvents_Event
	{
	}

	/// <summary>
	/// The (empty) event set of _DIHPAiODevFaxLogsEvents.
	/// </summary>
	[ComEventInterface(typeof(_DIHPAiODevFaxLogsEvents), typeof(_DIHPAiODevFaxLogsEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DIHPAiODevFaxLogsEvents_Event
	{
	}

	/// <summary>
	/// The events of _DIHPAiODevFileNamesEvents as .NET events; adding a handler connects a sink
	/// through _DIHPAiODevFileNamesEvents_EventProvider.
	/// </summary>
	[ComEventInterface(typeof(_DIHPAiODevFileNamesEvents), typeof(_DIHPAiODevFileNamesEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DIHPAiODevFileNamesEvents_Event
	{
		event _DIHPAiODevFileNamesEvents_TransferProgressEventHandler TransferProgress;
	}

	/// <summary>
	/// The events of _DIHPAiODevInitEvents as .NET events; adding a handler connects a sink
	/// through _DIHPAiODevInitEvents_EventProvider.
	/// </summary>
	[ComEventInterface(typeof(_DIHPAiODevInitEvents), typeof(_DIHPAiODevInitEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DIHPAiODevInitEvents_Event
	{
		event _DIHPAiODevInitEvents_InitializationAbortedEventHandler InitializationAborted;

		event _DIHPAiODevInitEvents_InitializationCompletedEventHandler InitializationCompleted;

		event _DIHPAiODevInitEvents_InitializationStartedEventHandler InitializationStarted;
	}

	/// <summary>
	/// The events of _DIHPAiODevTextEvents as .NET events; adding a handler connects a sink
	/// through _DIHPAiODevTextEvents_EventProvider.
	/// </summary>
	[ComEventInterface(typeof(_DIHPAiODevTextEvents), typeof(_DIHPAiODevTextEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DIHPAiODevTextEvents_Event
	{
		event _DIHPAiODevTextEvents_TransferProgressEventHandler TransferProgress;
	}

	/// <summary>
	/// The (empty) event set of _DIHPAiOFWCntrEvents.
	/// </summary>
	[ComEventInterface(typeof(_DIHPAiOFWCntrEvents), typeof(_DIHPAiOFWCntrEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DIHPAiOFWCntrEvents_Event
	{
	}

	/// <summary>
	/// The (empty) event set of _DIHPAiOFWCntrsEvents.
	/// </summary>
	[ComEventInterface(typeof(_DIHPAiOFWCntrsEvents), typeof(_DIHPAiOFWCntrsEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DIHPAiOFWCntrsEvents_Event
	{
	}

	/// <summary>
	/// The (empty) event set of _DIHPAiOFWJobEvents.
	/// </summary>
	[ComEventInterface(typeof(_DIHPAiOFWJobEvents), typeof(_DIHPAiOFWJobEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DIHPAiOFWJobEvents_Event
	{
	}

	/// <summary>
	/// The (empty) event set of _DIHPAiOFWJobsEvents.
	/// </summary>
	[ComEventInterface(typeof(_DIHPAiOFWJobsEvents), typeof(_DIHPAiOFWJobsEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DIHPAiOFWJobsEvents_Event
	{
	}

	/// <summary>
	/// The events of _DIHPAiOIOPollEvents as .NET events; adding a handler connects a sink
	/// through _DIHPAiOIOPollEvents_EventProvider.
	/// </summary>
	[ComEventInterface(typeof(_DIHPAiOIOPollEvents), typeof(_DIHPAiOIOPollEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DIHPAiOIOPollEvents_Event
	{
		event _DIHPAiOIOPollEvents_DeviceStatusByteChangedEventHandler DeviceStatusByteChanged;

		event _DIHPAiOIOPollEvents_DeviceStateChangeEventHandler DeviceStateChange;
	}

	/// <summary>
	/// The (empty) event set of _DIHPAiOJunkFaxEvents.
	/// </summary>
	[ComEventInterface(typeof(_DIHPAiOJunkFaxEvents), typeof(_DIHPAiOJunkFaxEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DIHPAiOJunkFaxEvents_Event
	{
	}

	/// <summary>
	/// The (empty) event set of _DIHPAiOJunkFaxesEvents.
	/// </summary>
	[ComEventInterface(typeof(_DIHPAiOJunkFaxesEvents), typeof(_DIHPAiOJunkFaxesEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DIHPAiOJunkFaxesEvents_Event
	{
	}

	/// <summary>
	/// The (empty) event set of _DIHPAiOPhotoCardEvents.
	/// </summary>
	[ComEventInterface(typeof(_DIHPAiOPhotoCardEvents), typeof(_DIHPAiOPhotoCardEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DIHPAiOPhotoCardEvents_Event
	{
	}

	/// <summary>
	/// The events of _DIHPAiOScanToDestEvents as .NET events; adding a handler connects a sink
	/// through _DIHPAiOScanToDestEvents_EventProvider.
	/// </summary>
	[ComEventInterface(typeof(_DIHPAiOScanToDestEvents), typeof(_DIHPAiOScanToDestEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DIHPAiOScanToDestEvents_Event
	{
		event _DIHPAiOScanToDestEvents_ScanToButtonPressedEventHandler ScanToButtonPressed;
	}

	/// <summary>
	/// The events of _DIHPAiOScanToDestsEvents as .NET events; adding a handler connects a sink
	/// through _DIHPAiOScanToDestsEvents_EventProvider.
	/// </summary>
	[ComEventInterface(typeof(_DIHPAiOScanToDestsEvents), typeof(_DIHPAiOScanToDestsEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DIHPAiOScanToDestsEvents_Event
	{
		event _DIHPAiOScanToDestsEvents_TransferProgressEventHandler TransferProgress;
	}

	/// <summary>
	/// The (empty) event set of _DIHPAiOSpeedDialEvents.
	/// </summary>
	[ComEventInterface(typeof(_DIHPAiOSpeedDialEvents), typeof(_DIHPAiOSpeedDialEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DIHPAiOSpeedDialEvents_Event
	{
	}

	/// <summary>
	/// The events of _DIHPAiOSpeedDialsEvents as .NET events; adding a handler connects a sink
	/// through _DIHPAiOSpeedDialsEvents_EventProvider.
	/// </summary>
	[ComEventInterface(typeof(_DIHPAiOSpeedDialsEvents), typeof(_DIHPAiOSpeedDialsEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DIHPAiOSpeedDialsEvents_Event
	{
		event _DIHPAiOSpeedDialsEvents_TransferProgressEventHandler TransferProgress;
	}

	/// <summary>
	/// The events of _DIHPAiOVCDStatusEvents as .NET events; adding a handler connects a sink
	/// through _DIHPAiOVCDStatusEvents_EventProvider.
	/// </summary>
	[ComEventInterface(typeof(_DIHPAiOVCDStatusEvents), typeof(_DIHPAiOVCDStatusEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DIHPAiOVCDStatusEvents_Event
	{
		event _DIHPAiOVCDStatusEvents_VCDStatusChangeNotificationEventHandler VCDStatusChangeNotification;

		event _DIHPAiOVCDStatusEvents_PrinterStateChangeNotificationEventHandler PrinterStateChangeNotification;

		event _DIHPAiOVCDStatusEvents_PenHealthNotificationEventHandler PenHealthNotification;

		event _DIHPAiOVCDStatusEvents_InkSupplyHealthNotificationEventHandler InkSupplyHealthNotification;

		event _DIHPAiOVCDStatusEvents_InkSupplyNotificationEventHandler InkSupplyNotification;
	}
}
