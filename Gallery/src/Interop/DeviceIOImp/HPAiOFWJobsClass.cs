/*
 * Wraps a creatable COM collection class whose members are forwarded to the native object. It
 * implements IEnumerable, so foreach runs over the native enumerator, and it exposes
 * UploadFromDevice.
 */
namespace Interop.DeviceIOImp;

[System.Runtime.InteropServices.ComImport()]
[System.Runtime.InteropServices.TypeLibType((short)2)]
[System.Runtime.InteropServices.ComSourceInterfaces("Interop.DeviceIOImp._DIHPAiOFWJobsEvents\0\0")]
[System.Runtime.InteropServices.ClassInterface((short)0)]
[System.Runtime.InteropServices.Guid("697F5207-0494-11D6-A2B0-0060B0FBD872")]
public class HPAiOFWJobsClass :
	DIHPAiOFWJobs,
	HPAiOFWJobs,
	_DIHPAiOFWJobsEvents_Event,
	System.Collections.IEnumerable
{
	/// <summary>
	/// DispId -4 marks the COM new-enumerator member. The custom marshaler turns the native
	/// IEnumVARIANT into the IEnumerator that IEnumerable requires.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.DispId(-4)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public virtual extern System.Collections.IEnumerator GetEnumerator();

	/// <summary>
	/// UploadFromDevice here has DispId 5, not 6 as in HPAiOFWCntrsClass, because dispatch ids are
	/// set per interface.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.DispId(5)]
	public virtual extern void UploadFromDevice();
}
