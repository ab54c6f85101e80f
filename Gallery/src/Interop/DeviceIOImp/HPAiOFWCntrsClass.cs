/*
 * Wraps a creatable COM collection class, and the runtime forwards every member to the native
 * object. Public members cover enumeration, lookup by ID through Find, Add, Remove and RemoveAll,
 * and several upload calls. LoadDevCntrIDXRef hands back two VARIANT outputs with the same
 * marshaling that UploadFromOID and UploadFromDeviceID take as inputs, so those values can be
 * passed straight on. Explicit DIHPAiOFWCntrs members add the indexer, Count and Name, plus the
 * settable ContextID, DeviceIO and DeviceClass, all visible only through that interface.
 */
namespace Interop.DeviceIOImp;

/// <summary>
/// The Guid is the CLSID that new HPAiOFWCntrsClass() activates. ClassInterface 0 means callers use
/// the listed interfaces rather than a generated class interface. Events come through
/// _DIHPAiOFWCntrsEvents.
/// </summary>
[System.Runtime.InteropServices.ComImport()]
[System.Runtime.InteropServices.TypeLibType((short)2)]
[System.Runtime.InteropServices.ComSourceInterfaces("Interop.DeviceIOImp._DIHPAiOFWCntrsEvents\0\0")]
[System.Runtime.InteropServices.ClassInterface((short)0)]
[System.Runtime.InteropServices.Guid("697F5211-0494-11D6-A2B0-0060B0FBD872")]
public class HPAiOFWCntrsClass :
	DIHPAiOFWCntrs2,
	HPAiOFWCntrs,
	_DIHPAiOFWCntrsEvents_Event,
	DIHPAiOFWCntrs
{
	/// <summary>
	/// DispId -4 is the standard COM id for a collection's new-enumerator member. The custom
	/// marshaler wraps the native IEnumVARIANT as a managed IEnumerator, and because this method is
	/// public and returns IEnumerator, foreach works on the class directly.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.DispId(-4)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public virtual extern System.Collections.IEnumerator GetEnumerator();

	/// <summary>
	/// UploadFromDevice is declared twice: this public one with DispId 6, and an explicit
	/// DIHPAiOFWCntrs one at the end of the class. Both go to the COM object.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.DispId(6)]
	public virtual extern void UploadFromDevice();

	/// <summary>
	/// Find is keyed by lID and returns the match as an IDispatch pointer typed object. plCount is
	/// written by the COM call and needs no initial value.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.DispId(7)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
	public virtual extern object Find([System.Runtime.InteropServices.In()] int lID, out int plCount);

	/// <summary>
	/// bIsValid travels as a plain 32-bit int, not a bool, and bstrName goes as a BSTR. The created
	/// item comes back as an IDispatch pointer typed object.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.DispId(8)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
	public virtual extern object Add([System.Runtime.InteropServices.In()] int lID, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName, [System.Runtime.InteropServices.In()] int lCount, [System.Runtime.InteropServices.In()] int lExtCount, [System.Runtime.InteropServices.In()] int bIsValid);

	/// <summary>
	/// Remove is keyed by lID, like Find and Add, rather than by the lIndex that the indexer uses.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.DispId(9)]
	public virtual extern void Remove([System.Runtime.InteropServices.In()] int lID);

	/// <summary>
	/// RemoveAll takes no arguments. Any failure reported by the COM object is raised as an
	/// exception, since no HRESULT is returned to the caller.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.DispId(10)]
	public virtual extern void RemoveAll();

	/// <summary>
	/// Takes an INI file name and section as BSTRs and returns two results marshaled as VARIANTs
	/// (UnmanagedType.Struct), which arrive as managed objects. Their shape is decided by the COM
	/// object.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.DispId(11)]
	public virtual extern void LoadDevCntrIDXRef([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrIniFileName, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSection, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object pvarCntrIDXRef, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object pvarCntrNames);

	/// <summary>
	/// The two inputs use the same VARIANT marshaling as the outputs of LoadDevCntrIDXRef, so that
	/// call's results can be passed here unchanged.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.DispId(12)]
	public virtual extern void UploadFromOID([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object varCntrIDXRef, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object varCntrNames);

	/// <summary>
	/// Adds a friendly-name BSTR in front of the same pair of VARIANT inputs that UploadFromOID
	/// takes.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.DispId(13)]
	public virtual extern void UploadFromDeviceID([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFriendlyName, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object varCntrIDXRef, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object varCntrNames);

	/// <summary>
	/// Unlike UploadFromOID, this takes no cross-reference inputs at all.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.DispId(14)]
	public virtual extern void UploadAllFromOID();

	/// <summary>
	/// The indexer takes lIndex and returns a VARIANT as object. Find, by contrast, is keyed by lID
	/// and returns IDispatch. The indexer exists only through a DIHPAiOFWCntrs reference.
	/// </summary>
	extern object DIHPAiOFWCntrs.this[[System.Runtime.InteropServices.In()] int lIndex] {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		get;
	}

	/// <summary>
	/// Uses the same marshaler as the public GetEnumerator but carries no DispId. It serves callers
	/// that hold a DIHPAiOFWCntrs reference.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	extern System.Collections.IEnumerator DIHPAiOFWCntrs.GetEnumerator();

	/// <summary>
	/// Count is read-only from managed code, and each read goes to the COM object.
	/// </summary>
	extern int DIHPAiOFWCntrs.Count {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		get;
	}

	extern string DIHPAiOFWCntrs.Name {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		get;
	}

	/// <summary>
	/// ContextID is read-write, and both directions marshal the value as a BSTR.
	/// </summary>
	extern string DIHPAiOFWCntrs.ContextID {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		get;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[param: System.Runtime.InteropServices.In()]
		[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		 set;
	}

	/// <summary>
	/// Both the getter and the setter marshal DeviceIO as IDispatch, so an assigned object must be
	/// one the runtime can expose through IDispatch.
	/// </summary>
	extern object DIHPAiOFWCntrs.DeviceIO {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		get;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[param: System.Runtime.InteropServices.In()]
		[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		 set;
	}

	/// <summary>
	/// DeviceClass is a plain int, passed both ways without conversion.
	/// </summary>
	extern int DIHPAiOFWCntrs.DeviceClass {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		get;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[param: System.Runtime.InteropServices.In()]
		 set;
	}

	/// <summary>
	/// Explicit counterpart of the public UploadFromDevice; calls made through a DIHPAiOFWCntrs
	/// reference land here.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	extern void DIHPAiOFWCntrs.UploadFromDevice();
}
