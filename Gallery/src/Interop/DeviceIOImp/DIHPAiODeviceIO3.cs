/*
 * Declares a COM dual interface that extends DIHPAiODeviceIO2 with channel I/O, OID get and set
 * calls, indexed configuration values, buffered stream reads and writes, and error and shutdown
 * calls. Calls reach the object through a runtime-callable wrapper in one of two ways: early-bound
 * through the dual vtable in declaration order, or late-bound through IDispatch by DispId. VARIANT
 * arguments and returns cross as object, so callers build and cast their own payloads. No state
 * lives on the managed side; all of it stays in the COM object.
 */
using System;
using System.Runtime.InteropServices;

namespace Interop.DeviceIOImp
{
	/// <summary>
	/// Interface DIHPAiODeviceIO3.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("52F49B50-B2DE-4852-B5A1-6336A7BCC002")]
	public interface DIHPAiODeviceIO3 : DIHPAiODeviceIO2
	{
		/// <summary>
		/// Declaration order sets the vtable slot of each member for early-bound calls. Inserting,
		/// removing or reordering a member shifts every later slot, and calls then land on the
		/// wrong native method. DispIds matter only for late-bound IDispatch calls.
		/// </summary>
		[DispId(12)]
		void ioOpen([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_IOChannelEnum")] ObmeLia_IOChannelEnum eIOChannel, [In] int lBufferSize, [In] int lParam);

		/// <summary>
		/// The result is marshaled as a VARIANT, so the caller gets an object it must cast. ioWrite
		/// takes its data the same way, with a separate byte count and timeout.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(13)]
		object ioRead([In] int lMaxBytes, [In] int lTimeout);

		[DispId(14)]
		int ioWrite([In, MarshalAs(UnmanagedType.Struct)] object vSafeArray, [In] int lBytes, [In] int lTimeout);

		[DispId(15)]
		void ioClose();

		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(16)]
		string ioCommand([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_IOChannelEnum")] ObmeLia_IOChannelEnum eIOChannel, [In, MarshalAs(UnmanagedType.BStr)] string bstrCommand, [In] int bReadReply);

		/// <summary>
		/// Each get_ and set_ pair shares one DispId because IDispatch treats them as a single
		/// property, told apart by the get or put invoke kind. From C# they remain two separate
		/// vtable methods.
		/// </summary>
		[DispId(18)]
		int get_oidInteger([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID);

		[DispId(18)]
		void set_oidInteger([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [In] int pVal);

		/// <summary>
		/// DateTime crosses the boundary as an OLE Automation DATE in both directions.
		/// </summary>
		[DispId(19)]
		DateTime get_oidDate([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID);

		[DispId(19)]
		void set_oidDate([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [In] DateTime pVal);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(20)]
		object get_oidBinary([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID);

		[DispId(20)]
		void set_oidBinary([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [MarshalAs(UnmanagedType.Struct), In] object pVal);

		[DispId(21)]
		int get_oidTrapEnabled([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID);

		[DispId(21)]
		void set_oidTrapEnabled([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [In] int pVal);

		[DispId(22)]
		int get_cfgInteger([In] int lIndex);

		[DispId(22)]
		void set_cfgInteger([In] int lIndex, [In] int pVal);

		[DispId(29)]
		void strmReadBegin([In] int lMaxQueuedBuffers, [In] int bPauseAtPageBoundaries);

		/// <summary>
		/// plBuffersRemaining is an out parameter, so no value goes in, and it is read only after
		/// the call returns.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(30)]
		object strmGetNextBuffer(out int plBuffersRemaining);

		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(31)]
		string strmGetNextBufferStr(out int plBuffersRemaining);

		[DispId(32)]
		void strmReadResume();

		[DispId(33)]
		void strmReadEnd();

		[DispId(34)]
		void strmWriteBegin([In] int lMaxQueuedBuffers);

		[DispId(35)]
		int strmPutNextBuffer([In, MarshalAs(UnmanagedType.Struct)] object vBuffer, [In] int lTimeout);

		[DispId(36)]
		void strmWriteDone();

		[DispId(37)]
		void strmWriteEnd();

		[DispId(38)]
		void strmLoadQueueFromFile([In, MarshalAs(UnmanagedType.BStr)] string bstrFileName, [In] int lRecsSkip);

		[DispId(39)]
		void strmSaveQueueToFile([In, MarshalAs(UnmanagedType.BStr)] string bstrFileName);

		[DispId(40)]
		void strmLoadQueueWithCSID([In, MarshalAs(UnmanagedType.BStr)] string bstrCSID);

		[DispId(41)]
		void strmLoadQueueWithFaxHeader([In] DateTime dateSend, [In] int lPages);

		[DispId(42)]
		void MapFirmwareError([In] int lFWError);

		/// <summary>
		/// MarshalAs(UnmanagedType.Error) passes hr as an HRESULT. Here it is an ordinary input
		/// argument, so the runtime raises no exception for a failing value.
		/// </summary>
		[DispId(43)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetErrorString([In, MarshalAs(UnmanagedType.Error)] int hr);

		[DispId(44)]
		void Shutdown();

		[DispId(47)]
		[return: ComAliasName("Interop.DeviceIOImp.ObmeLia_IOAccessMethodEnum")]
		ObmeLia_IOAccessMethodEnum get_IOChannelAccessMethod([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_IOChannelEnum")] ObmeLia_IOChannelEnum eIOChannel);

		/// <summary>
		/// The array accessors put lIndex before the value and again pair get and set under one
		/// DispId per value type.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(52)]
		string get_oidArrayString([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [In] int lIndex);

		[DispId(52)]
		void set_oidArrayString([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [In] int lIndex, [In, MarshalAs(UnmanagedType.BStr)] string pVal);

		[DispId(53)]
		int get_oidArrayInteger([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [In] int lIndex);

		[DispId(53)]
		void set_oidArrayInteger([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [In] int lIndex, [In] int pVal);

		[DispId(54)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_oidArrayBinary([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [In] int lIndex);

		[DispId(54)]
		void set_oidArrayBinary([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [In] int lIndex, [MarshalAs(UnmanagedType.Struct), In] object pVal);
	}
}
