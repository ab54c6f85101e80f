/*
 * Wraps a creatable COM class with no managed state; the runtime forwards each extern member to
 * the native object. Its members match those shown for HPAiOFWCntrClass: naming through GetName
 * and PutName, INI persistence through IniSave and IniLoad, and byte records through
 * PutBinaryRecord and GetBinaryRecord. Events come from the _DIHPAiOFWJobEvents source interface.
 */
namespace Interop.DeviceIOImp;

/// <summary>
/// The Guid is the CLSID that new HPAiOFWJobClass() activates. ClassInterface 0 means callers go
/// through the listed interfaces rather than a generated class interface.
/// </summary>
[System.Runtime.InteropServices.ComImport()]
[System.Runtime.InteropServices.TypeLibType((short)2)]
[System.Runtime.InteropServices.ComSourceInterfaces("Interop.DeviceIOImp._DIHPAiOFWJobEvents\0\0")]
[System.Runtime.InteropServices.ClassInterface((short)0)]
[System.Runtime.InteropServices.Guid("697F5206-0494-11D6-A2B0-0060B0FBD872")]
public class HPAiOFWJobClass :
	DIHPAiOFWJob,
	HPAiOFWJob,
	_DIHPAiOFWJobEvents_Event,
	IHPCUENamedObject,
	IHPCUEPropStorage,
	IHPAiODevArrayBlockData
{
	/// <summary>
	/// The BSTR returned by the COM object becomes a managed string, and a failure HRESULT is
	/// raised as an exception.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	public virtual extern string GetName();

	/// <summary>
	/// newVal is marshaled as a BSTR and flows only into the COM object.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void PutName([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

	/// <summary>
	/// IniSave and IniLoad share the same parameters: a file name and a section as BSTRs, plus an
	/// integer index, all passed inward only.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void IniSave([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSection, [System.Runtime.InteropServices.In()] int lIndex);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void IniLoad([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSection, [System.Runtime.InteropServices.In()] int lIndex);

	/// <summary>
	/// The COM side receives the address of pRec, so the caller passes the first byte of a buffer,
	/// with lBytes giving the count.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void PutBinaryRecord([System.Runtime.InteropServices.In()] int lBytes, [System.Runtime.InteropServices.In()] ref byte pRec);

	/// <summary>
	/// plBytes is written by the call, so it needs no initial value.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void GetBinaryRecord(out int plBytes, [System.Runtime.InteropServices.Out()] System.IntPtr ppRec);
}
