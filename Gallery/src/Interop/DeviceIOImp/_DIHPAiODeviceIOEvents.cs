using System.Runtime.InteropServices;

namespace Interop.DeviceIOImp
{
	/// <summary>
	/// Outgoing interface of the device I/O object, the one _DIHPAiODeviceIOEvents_SinkHelper
	/// implements and _DIHPAiODeviceIOEvents_EventProvider looks up (its IID). Events arrive through
	/// IDispatch, so the DispIds pick the handler: the sinks of this part list their events last
	/// first, and the ids here follow that order as in the part's other event interfaces.
	/// </summary>
	[ComImport, Guid("697F5103-0494-11D6-A2B0-0060B0FBD872"), InterfaceType((short) 2), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _DIHPAiODeviceIOEvents
	{
		[DispId(1)]
		void ioConnect([In] int aiodev, [In, MarshalAs(UnmanagedType.BStr)] string sName, [In] int lWho);

		[DispId(2)]
		void ioDisconnect([In, MarshalAs(UnmanagedType.BStr)] string sName, [In] int lWhoId);

		[DispId(3)]
		void ioReadDataAvailable([In, MarshalAs(UnmanagedType.BStr)] string bstrPortID, [In] int eIOChannel, [In] int lBytesAvailable, [In] int wParam);

		[DispId(4)]
		void ioWriteSpaceAvailable([In, MarshalAs(UnmanagedType.BStr)] string bstrPortID, [In] int eIOChannel, [In] int lBufferSpaceAvailable, [In] int wParam);

		[DispId(5)]
		void ioMessageReceived([In, MarshalAs(UnmanagedType.BStr)] string sName, [In] int lClientId);

		[DispId(6)]
		void oidIntObjectTrapped([In, MarshalAs(UnmanagedType.BStr)] string PrinterName, [In] int Code, [In] int Data);

		[DispId(7)]
		void oidStrObjectTrapped([In, MarshalAs(UnmanagedType.BStr)] string PrinterName, [In] int Code, [In, MarshalAs(UnmanagedType.BStr)] string Data);

		/// <summary>
		/// Data is an in/out VARIANT: what the handler leaves in it goes back to the device object.
		/// </summary>
		[DispId(8)]
		void oidBinObjectTrapped([In, MarshalAs(UnmanagedType.BStr)] string PrinterName, [In] int Code, [MarshalAs(UnmanagedType.Struct)] ref object Data);

		[DispId(9)]
		void NetworkPortRediscovered([In, MarshalAs(UnmanagedType.BStr)] string PrinterName, [In, MarshalAs(UnmanagedType.BStr)] string PortURL);

		[DispId(10)]
		void DebugStatus([In, MarshalAs(UnmanagedType.BStr)] string PrinterName, [In, MarshalAs(UnmanagedType.BStr)] string Status);
	}

	/// <summary>
	/// Handlers of the device I/O events; each takes the arguments of its event method.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DIHPAiODeviceIOEvents_ioConnectEventHandler([In] int aiodev, [In, MarshalAs(UnmanagedType.BStr)] string sName, [In] int lWho);

	[ComVisible(false)]
	public delegate void _DIHPAiODeviceIOEvents_ioDisconnectEventHandler([In, MarshalAs(UnmanagedType.BStr)] string sName, [In] int lWhoId);

	[ComVisible(false)]
	public delegate void _DIHPAiODeviceIOEvents_ioMessageReceivedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string sName, [In] int lClientId);

	[ComVisible(false)]
	public delegate void _DIHPAiODeviceIOEvents_oidIntObjectTrappedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string PrinterName, [In] int Code, [In] int Data);

	[ComVisible(false)]
	public delegate void _DIHPAiODeviceIOEvents_oidStrObjectTrappedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string PrinterName, [In] int Code, [In, MarshalAs(UnmanagedType.BStr)] string Data);

	[ComVisible(false)]
	public delegate void _DIHPAiODeviceIOEvents_oidBinObjectTrappedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string PrinterName, [In] int Code, [MarshalAs(UnmanagedType.Struct)] ref object Data);

	[ComVisible(false)]
	public delegate void _DIHPAiODeviceIOEvents_NetworkPortRediscoveredEventHandler([In, MarshalAs(UnmanagedType.BStr)] string PrinterName, [In, MarshalAs(UnmanagedType.BStr)] string PortURL);

	[ComVisible(false)]
	public delegate void _DIHPAiODeviceIOEvents_DebugStatusEventHandler([In, MarshalAs(UnmanagedType.BStr)] string PrinterName, [In, MarshalAs(UnmanagedType.BStr)] string Status);

	/// <summary>
	/// The events of _DIHPAiODeviceIOEvents as .NET events; adding a handler connects a sink
	/// through _DIHPAiODeviceIOEvents_EventProvider.
	/// </summary>
	[ComEventInterface(typeof(_DIHPAiODeviceIOEvents), typeof(_DIHPAiODeviceIOEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DIHPAiODeviceIOEvents_Event
	{
		event _DIHPAiODeviceIOEvents_DebugStatusEventHandler DebugStatus;

		event _DIHPAiODeviceIOEvents_NetworkPortRediscoveredEventHandler NetworkPortRediscovered;

		event _DIHPAiODeviceIOEvents_oidBinObjectTrappedEventHandler oidBinObjectTrapped;

		event _DIHPAiODeviceIOEvents_oidStrObjectTrappedEventHandler oidStrObjectTrapped;

		event _DIHPAiODeviceIOEvents_oidIntObjectTrappedEventHandler oidIntObjectTrapped;

		event _DIHPAiODeviceIOEvents_ioMessageReceivedEventHandler ioMessageReceived;

		event _DIHPAiODeviceIOEvents_ioWriteSpaceAvailableEventHandler ioWriteSpaceAvailable;

		event _DIHPAiODeviceIOEvents_ioReadDataAvailableEventHandler ioReadDataAvailable;

		event _DIHPAiODeviceIOEvents_ioDisconnectEventHandler ioDisconnect;

		event _DIHPAiODeviceIOEvents_ioConnectEventHandler ioConnect;
	}
}
