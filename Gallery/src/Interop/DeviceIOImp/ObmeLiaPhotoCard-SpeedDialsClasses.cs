/*
 * Declares runtime-callable wrappers for the COM coclasses of a device IO type library: photo
 * card, photo files, scan-to destination, single speed dial and speed dial collection. Each class
 * is marked ComImport with a Guid and TypeLibTypeFlags.FCanCreate, so new asks COM to create the
 * registered class. Each extern member has no managed body; the runtime forwards the call to the
 * matching COM method. ClassInterfaceType.None adds no generated class interface, so callers use
 * the members the classes declare or the interfaces they list. ComSourceInterfaces names the COM
 * event interface whose events surface as .NET events.
 */
namespace Interop.DeviceIOImp
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Collections;
	
	/// <summary>
	/// The CoClass ObmeLiaPhotoCardClass.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Interop.DeviceIOImp._DIHPAiOPhotoCardEvents\0\0")]
	[Guid("697F5214-0494-11D6-A2B0-0060B0FBD872")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class ObmeLiaPhotoCardClass : DIHPAiOPhotoCard, ObmeLiaPhotoCard, _DIHPAiOPhotoCardEvents_Event
	{
		/// <summary>
		/// DispId 9 and 10 let late-bound IDispatch callers reach these two methods by number. A
		/// failing HRESULT becomes a COMException, so the int is only the value the COM method
		/// returns on success.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern int UploadFilesToDirectory([In, MarshalAs(UnmanagedType.BStr)] string bstrDirectory, [In] int lFlags);
		/// <summary>
		/// The managed side does not check lFlags; the value passes to COM unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern int UploadFiles([In] int lFlags);
	}
	/// <summary>
	/// The CoClass ObmeLiaPhotoFilesClass.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("697F5215-0494-11D6-A2B0-0060B0FBD872")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ObmeLiaPhotoFilesClass : DIHPAiOPhotoFiles, ObmeLiaPhotoFiles, IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard new-enum member. The EnumeratorToEnumVariantMarshaler wraps
		/// the returned IEnumVARIANT in an IEnumerator, so foreach over this object yields each
		/// element as a plain object converted from a VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
	}
	/// <summary>
	/// The CoClass ObmeLiaScanToDestClass.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces("Interop.DeviceIOImp._DIHPAiOScanToDestEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("697F5208-0494-11D6-A2B0-0060B0FBD872")]
	public class ObmeLiaScanToDestClass : DIHPAiOScanToDest2, ObmeLiaScanToDest, _DIHPAiOScanToDestEvents_Event, DIHPAiOScanToDest, IHPCUENamedObject, IHPCUEPropStorage, IHPAiODevArrayBlockData, IHPCUEWndProc
	{
		/// <summary>
		/// get_ and set_ NetApplicationName are the two halves of one parameterized property keyed
		/// by bstrSource. SpecialName and the shared DispId 19 tie them together on the COM side.
		/// C# cannot declare such a property, so callers invoke the methods directly, as
		/// get_NetApplicationName(src) and set_NetApplicationName(src, value).
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(19)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_NetApplicationName([In, MarshalAs(UnmanagedType.BStr)] string bstrSource);
		/// <summary>
		/// The key comes first and the value to store last. Both are strings, so swapping them
		/// still compiles but writes the wrong value under the wrong key.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(19)]
		public virtual extern void set_NetApplicationName([In, MarshalAs(UnmanagedType.BStr)] string bstrSource, [In, MarshalAs(UnmanagedType.BStr)] string pVal);
		/// <summary>
		/// The properties that follow are explicit implementations of DIHPAiOScanToDest, so they
		/// are reachable only through a reference of that interface type, not through the class.
		/// BStr marshaling converts .NET strings to and from BSTRs in both directions, and a null
		/// string is passed as a null BSTR.
		/// </summary>
		extern string DIHPAiOScanToDest.Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		extern string DIHPAiOScanToDest.DataString
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		extern string DIHPAiOScanToDest.DisplayName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		extern string DIHPAiOScanToDest.Application
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		extern string DIHPAiOScanToDest.NetAddress
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		extern string DIHPAiOScanToDest.NetPortID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		extern string DIHPAiOScanToDest.Destination
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		extern int DIHPAiOScanToDest.ApplicationID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		extern int DIHPAiOScanToDest.IsDefault
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		/// <summary>
		/// A read-only indexer keyed by ObmeLia_IODataFieldEnum. It has no setter, so per-field
		/// values cannot be written through this member.
		/// </summary>
		extern int DIHPAiOScanToDest.this[[In, ComAliasName("Interop.DeviceIOImp.ObmeLia_IODataFieldEnum")] ObmeLia_IODataFieldEnum eDataField]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		extern int DIHPAiOScanToDest.KickSequence
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		extern int DIHPAiOScanToDest.JetDirectPort
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		extern string DIHPAiOScanToDest.Host
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		extern string DIHPAiOScanToDest.Source
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		extern string DIHPAiOScanToDest.Chroma
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		extern int DIHPAiOScanToDest.IOPort
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		/// <summary>
		/// DeviceIO is marshaled as IDispatch in both directions. An assigned object must be
		/// exposable to COM through IDispatch, and the getter returns a late-bound object the
		/// caller has to cast.
		/// </summary>
		extern object DIHPAiOScanToDest.DeviceIO
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}
		extern int DIHPAiOScanToDest.NetScanToEnabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		/// <summary>
		/// GetName/PutName, IniSave/IniLoad and the binary record pair belong to the named-object,
		/// property-storage and block-data interfaces in the class's list. ObmeLiaSpeedDialClass
		/// declares the same signatures further down.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetName();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PutName([In, MarshalAs(UnmanagedType.BStr)] string newVal);
		/// <summary>
		/// The file name, section and index are separate arguments, and nothing is validated here.
		/// Empty or null strings reach COM exactly as given.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IniSave([In, MarshalAs(UnmanagedType.BStr)] string bstrFileName, [In, MarshalAs(UnmanagedType.BStr)] string bstrSection, [In] int lIndex);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IniLoad([In, MarshalAs(UnmanagedType.BStr)] string bstrFileName, [In, MarshalAs(UnmanagedType.BStr)] string bstrSection, [In] int lIndex);
		/// <summary>
		/// ref byte marshals as a pointer to that one byte, and the COM side receives only that
		/// pointer and lBytes. Callers therefore pass ref buffer[0] of an array holding at least
		/// lBytes bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PutBinaryRecord([In] int lBytes, [In] ref byte pRec);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetBinaryRecord(out int plBytes, [Out] IntPtr ppRec);
		/// <summary>
		/// A window-procedure-shaped call. The handle and lParam are 32-bit ints here, and the
		/// handler's result comes back through lRetVal, not a return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CUEComWndProc([In] int lWnd, [In] uint Msg, [In] uint wParam, [In] int lParam, out int lRetVal);
		/// <summary>
		/// The events of _DIHPAiOScanToDestEvents; the runtime connects a handler added here through
		/// _DIHPAiOScanToDestEvents_EventProvider.
		/// </summary>
		public virtual extern event _DIHPAiOScanToDestEvents_ScanToButtonPressedEventHandler ScanToButtonPressed;
	}
	/// <summary>
	/// The CoClass ObmeLiaSpeedDialClass.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Interop.DeviceIOImp._DIHPAiOSpeedDialEvents\0\0")]
	[Guid("697F520A-0494-11D6-A2B0-0060B0FBD872")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class ObmeLiaSpeedDialClass : DIHPAiOSpeedDial, ObmeLiaSpeedDial, _DIHPAiOSpeedDialEvents_Event, IHPCUENamedObject, IHPCUEPropStorage, IHPAiODevArrayBlockData
	{
		/// <summary>
		/// Returns the entry's name, type and data in one call. pvData is converted from a VARIANT,
		/// so its .NET type depends on what the component stored; check it against peType before
		/// casting.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void GetInfo(
			[MarshalAs(UnmanagedType.BStr)] out string pbstrName, 
			[ComAliasName("Interop.DeviceIOImp.ObmeLia_SpeedDialTypeEnum")] out ObmeLia_SpeedDialTypeEnum peType, 
			[MarshalAs(UnmanagedType.Struct)] out object pvData);
		/// <summary>
		/// The write counterpart of GetInfo. vData is sent as a VARIANT, so the .NET type of the
		/// object passed determines the VARIANT type the component receives.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void SetInfo(
			[In, MarshalAs(UnmanagedType.BStr)] string bstrName, 
			[In, ComAliasName("Interop.DeviceIOImp.ObmeLia_SpeedDialTypeEnum")] ObmeLia_SpeedDialTypeEnum eType, 
			[In, MarshalAs(UnmanagedType.Struct)] object vData);
		/// <summary>
		/// An indexed property getter exposed as a method, keyed by data field. SpecialName and
		/// DispId 9 mark it as the get half of that COM property, and it has no setter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(9)]
		public virtual extern int get_MaxDataFieldSize([In, ComAliasName("Interop.DeviceIOImp.ObmeLia_IODataFieldEnum")] ObmeLia_IODataFieldEnum eDataField);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetName();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PutName([In, MarshalAs(UnmanagedType.BStr)] string newVal);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IniSave([In, MarshalAs(UnmanagedType.BStr)] string bstrFileName, [In, MarshalAs(UnmanagedType.BStr)] string bstrSection, [In] int lIndex);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IniLoad([In, MarshalAs(UnmanagedType.BStr)] string bstrFileName, [In, MarshalAs(UnmanagedType.BStr)] string bstrSection, [In] int lIndex);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PutBinaryRecord([In] int lBytes, [In] ref byte pRec);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetBinaryRecord(out int plBytes, [Out] IntPtr ppRec);
	}
	/// <summary>
	/// The CoClass ObmeLiaSpeedDialsClass.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces("Interop.DeviceIOImp._DIHPAiOSpeedDialsEvents\0\0")]
	[Guid("697F520B-0494-11D6-A2B0-0060B0FBD872")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ObmeLiaSpeedDialsClass : DIHPAiOSpeedDials, ObmeLiaSpeedDials, _DIHPAiOSpeedDialsEvents_Event, IEnumerable
	{
		/// <summary>
		/// The same new-enum mapping as the photo files collection: foreach walks the speed dial
		/// entries through the wrapped IEnumVARIANT, each element arriving as object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
		/// <summary>
		/// UploadFromDevice and DownloadToDevice take no arguments and return nothing. The only
		/// outcomes visible here are normal completion or a COMException from a failing HRESULT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void UploadFromDevice();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void DownloadToDevice();
		/// <summary>
		/// Returns the new entry as a late-bound IDispatch object, which callers cast to a speed
		/// dial interface through QueryInterface. Unlike SetInfo, the dial data is passed as a
		/// plain BStr string rather than a VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object Add([In, MarshalAs(UnmanagedType.BStr)] string bstrName, [In, ComAliasName("Interop.DeviceIOImp.ObmeLia_SpeedDialTypeEnum")] ObmeLia_SpeedDialTypeEnum eType, [In, MarshalAs(UnmanagedType.BStr)] string bstrDialString);
		/// <summary>
		/// The events of _DIHPAiOSpeedDialsEvents; the runtime connects a handler added here through
		/// _DIHPAiOSpeedDialsEvents_EventProvider.
		/// </summary>
		public virtual extern event _DIHPAiOSpeedDialsEvents_TransferProgressEventHandler TransferProgress;
	}
}
