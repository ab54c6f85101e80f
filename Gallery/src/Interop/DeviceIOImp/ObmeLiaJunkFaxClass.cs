/*
 * Wraps a creatable COM class with no managed state; each extern member is forwarded to the native
 * object. It offers the same naming, INI persistence and byte-record members as HPAiOFWJobClass.
 * Events arrive through the _DIHPAiOJunkFaxEvents source interface.
 */
namespace Interop.DeviceIOImp;

/// <summary>
/// The Guid is the CLSID that new ObmeLiaJunkFaxClass() activates. ClassInterface 0 means members
/// are reached through the listed interfaces only.
/// </summary>
[System.Runtime.InteropServices.ComImport()]
[System.Runtime.InteropServices.TypeLibType((short)2)]
[System.Runtime.InteropServices.ComSourceInterfaces("Interop.DeviceIOImp._DIHPAiOJunkFaxEvents\0\0")]
[System.Runtime.InteropServices.ClassInterface((short)0)]
[System.Runtime.InteropServices.Guid("697F520C-0494-11D6-A2B0-0060B0FBD872")]
public class ObmeLiaJunkFaxClass :
	DIHPAiOJunkFax,
	ObmeLiaJunkFax,
	_DIHPAiOJunkFaxEvents_Event,
	IHPCUENamedObject,
	IHPCUEPropStorage,
	IHPAiODevArrayBlockData
{
	/// <summary>
	/// Returns the name from the COM object as a BSTR converted to a managed string; a failure
	/// HRESULT becomes an exception.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	public virtual extern string GetName();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void PutName([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

	/// <summary>
	/// IniSave and IniLoad pair on a file name, a section and an index, all passed inward to the
	/// COM object unchanged.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void IniSave([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSection, [System.Runtime.InteropServices.In()] int lIndex);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void IniLoad([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSection, [System.Runtime.InteropServices.In()] int lIndex);

	/// <summary>
	/// Passing pRec by ref hands the COM side the address of that byte, so callers pass the first
	/// element of a buffer, for example ref buf[0] with lBytes = buf.Length.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void PutBinaryRecord([System.Runtime.InteropServices.In()] int lBytes, [System.Runtime.InteropServices.In()] ref byte pRec);

	/// <summary>
	/// plBytes is written by the COM call, so callers need not initialize it.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void GetBinaryRecord(out int plBytes, [System.Runtime.InteropServices.Out()] System.IntPtr ppRec);
}
