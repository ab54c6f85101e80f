/*
 * Declares a managed wrapper for a creatable COM class, and holds no managed state. The runtime
 * forwards every extern, InternalCall member to the native object. Through explicit DIHPAiOFWCntr
 * members it exposes Name, ID, Count and ExtCount. Public members cover naming (GetName, PutName),
 * INI persistence (IniSave, IniLoad) and raw byte records (PutBinaryRecord, GetBinaryRecord).
 * Events raised by the COM object arrive through the _DIHPAiOFWCntrEvents source interface.
 */
namespace Interop.DeviceIOImp;

/// <summary>
/// ComImport with this Guid makes new HPAiOFWCntrClass() activate the COM object registered under
/// that CLSID. TypeLibType flag 2 marks the class creatable. ClassInterface value 0 (None) means no
/// class interface is generated, so callers reach members through the listed interfaces.
/// </summary>
[System.Runtime.InteropServices.ComImport()]
[System.Runtime.InteropServices.TypeLibType((short)2)]
[System.Runtime.InteropServices.ComSourceInterfaces("Interop.DeviceIOImp._DIHPAiOFWCntrEvents\0\0")]
[System.Runtime.InteropServices.ClassInterface((short)0)]
[System.Runtime.InteropServices.Guid("697F5210-0494-11D6-A2B0-0060B0FBD872")]
public class HPAiOFWCntrClass :
	DIHPAiOFWCntr2,
	HPAiOFWCntr,
	_DIHPAiOFWCntrEvents_Event,
	DIHPAiOFWCntr,
	IHPCUENamedObject,
	IHPCUEPropStorage,
	IHPAiODevArrayBlockData
{
	/// <summary>
	/// Explicit interface members like this one are callable only through a DIHPAiOFWCntr
	/// reference, not on the class type. The BStr attribute turns the returned COM string into a
	/// managed string.
	/// </summary>
	extern string DIHPAiOFWCntr.Name {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		get;
	}

	/// <summary>
	/// ID is the only property of this interface shown here with a setter. The In attribute marks
	/// the value as flowing only from the caller to the COM object.
	/// </summary>
	extern int DIHPAiOFWCntr.ID {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		get;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[param: System.Runtime.InteropServices.In()]
		 set;
	}

	/// <summary>
	/// Count and ExtCount are read-only from managed code, and each read goes to the COM object.
	/// </summary>
	extern int DIHPAiOFWCntr.Count {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		get;
	}

	extern int DIHPAiOFWCntr.ExtCount {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		get;
	}

	/// <summary>
	/// GetName and PutName are public virtual, so they can be called on the class directly as well
	/// as through their declaring interface. A failure HRESULT from the COM side surfaces as an
	/// exception, because none is returned.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	public virtual extern string GetName();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void PutName([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

	/// <summary>
	/// IniSave and IniLoad take matching inputs: a file name and a section as BSTRs, plus an
	/// integer index. All three are handed to the COM object unchanged.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void IniSave([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSection, [System.Runtime.InteropServices.In()] int lIndex);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void IniLoad([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSection, [System.Runtime.InteropServices.In()] int lIndex);

	/// <summary>
	/// Passing pRec by ref gives the COM side the address of that byte. A caller therefore passes
	/// the first element of a buffer, for example ref buf[0] with lBytes = buf.Length.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void PutBinaryRecord([System.Runtime.InteropServices.In()] int lBytes, [System.Runtime.InteropServices.In()] ref byte pRec);

	/// <summary>
	/// plBytes is an out parameter written by the COM call, so it needs no initial value.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void GetBinaryRecord(out int plBytes, [System.Runtime.InteropServices.Out()] System.IntPtr ppRec);
}
