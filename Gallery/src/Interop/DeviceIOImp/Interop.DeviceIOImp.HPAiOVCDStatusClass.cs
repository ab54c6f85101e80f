/*
 * Exposes a COM coclass to managed code. Constructing HPAiOVCDStatusClass asks the runtime to
 * create the COM object registered under the Guid. Every extern member has no managed body, so the
 * runtime forwards each call to the COM object. Queries take a color or feature enum value and
 * return a health enum, an integer level or state, or a type enum. The five events are tied to the
 * _DIHPAiOVCDStatusEvents source interface, so the COM object, not managed code, raises them.
 */
namespace Interop.DeviceIOImp
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// ClassInterfaceType.None stops the runtime from generating a class interface for COM callers,
	/// and FCanCreate marks the coclass as one that can be created directly.
	/// </summary>
	[ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(_DIHPAiOVCDStatusEvents)), Guid("697F5217-0494-11D6-A2B0-0060B0FBD872"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class HPAiOVCDStatusClass : DIHPAiOVCDStatus, HPAiOVCDStatus, _DIHPAiOVCDStatusEvents_Event 
	{
		/// <summary>
		/// DispId values must match the dispatch numbers the COM type defines for these members,
		/// including the gap from 8 to 14.
		/// </summary>
		[DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDISHEnum")]
		public virtual extern ObmeLia_VCDISHEnum get_InkSupplyHealth([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPSColorEnum")] ObmeLia_VCDPSColorEnum eInkSupplyColor);
		/// <summary>
		/// The level comes back as a plain int, and its range and unit are set by the COM object
		/// rather than by this declaration.
		/// </summary>
		[DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int get_InkSupplyLevel([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPSColorEnum")] ObmeLia_VCDPSColorEnum eInkSupplyColor);
		[DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPHEnum")]
		public virtual extern ObmeLia_VCDPHEnum get_PenHealth([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPSColorEnum")] ObmeLia_VCDPSColorEnum ePenColor);
		[DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int get_PenLevel([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPSColorEnum")] ObmeLia_VCDPSColorEnum ePenColor);
		/// <summary>
		/// Takes a feature enum value rather than a color, and returns that feature's state as an
		/// int.
		/// </summary>
		[DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int get_FeatureState([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDFeatureEnum")] ObmeLia_VCDFeatureEnum eFeature);
		[DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPFTypeEnum")]
		public virtual extern ObmeLia_VCDPFTypeEnum get_PenID([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPSColorEnum")] ObmeLia_VCDPSColorEnum ePenColor);
		/// <summary>
		/// Takes the same color enum as get_PenID and returns the same ObmeLia_VCDPFTypeEnum type.
		/// </summary>
		[DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPFTypeEnum")]
		public virtual extern ObmeLia_VCDPFTypeEnum get_InkID([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPSColorEnum")] ObmeLia_VCDPSColorEnum ePenColor);
		[DispId(16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int get_InkSupplyTriggerLevel([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPSColorEnum")] ObmeLia_VCDPSColorEnum eInkSupplyColor);
		/// <summary>
		/// The events of _DIHPAiOVCDStatusEvents; the runtime connects a handler added here through
		/// _DIHPAiOVCDStatusEvents_EventProvider.
		/// </summary>
		public virtual extern event _DIHPAiOVCDStatusEvents_VCDStatusChangeNotificationEventHandler VCDStatusChangeNotification;
		public virtual extern event _DIHPAiOVCDStatusEvents_PrinterStateChangeNotificationEventHandler PrinterStateChangeNotification;
		public virtual extern event _DIHPAiOVCDStatusEvents_PenHealthNotificationEventHandler PenHealthNotification;
		public virtual extern event _DIHPAiOVCDStatusEvents_InkSupplyHealthNotificationEventHandler InkSupplyHealthNotification;
		public virtual extern event _DIHPAiOVCDStatusEvents_InkSupplyNotificationEventHandler InkSupplyNotification;
	}
}
