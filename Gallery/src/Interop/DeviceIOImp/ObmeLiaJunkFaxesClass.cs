/*
 * Wraps a creatable COM collection class whose members are all forwarded to the native object. It
 * implements IEnumerable through the native enumerator and exposes UploadFromDevice and
 * DownloadToDevice. Add takes a single CSID string and returns the new item as IDispatch. Events
 * come through _DIHPAiOJunkFaxesEvents.
 */
namespace Interop.DeviceIOImp;

[System.Runtime.InteropServices.ComImport()]
[System.Runtime.InteropServices.TypeLibType((short)2)]
[System.Runtime.InteropServices.ComSourceInterfaces("Interop.DeviceIOImp._DIHPAiOJunkFaxesEvents\0\0")]
[System.Runtime.InteropServices.ClassInterface((short)0)]
[System.Runtime.InteropServices.Guid("697F520D-0494-11D6-A2B0-0060B0FBD872")]
public class ObmeLiaJunkFaxesClass :
	DIHPAiOJunkFaxes,
	ObmeLiaJunkFaxes,
	_DIHPAiOJunkFaxesEvents_Event,
	System.Collections.IEnumerable
{
	/// <summary>
	/// DispId -4 is the COM new-enumerator id. The custom marshaler wraps the native IEnumVARIANT
	/// as the IEnumerator that foreach uses.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.DispId(-4)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public virtual extern System.Collections.IEnumerator GetEnumerator();

	/// <summary>
	/// UploadFromDevice takes no arguments and returns nothing; failures come back as exceptions.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.DispId(5)]
	public virtual extern void UploadFromDevice();

	/// <summary>
	/// DownloadToDevice takes no arguments either, so it can work only from state already held by
	/// the COM object.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.DispId(6)]
	public virtual extern void DownloadToDevice();

	/// <summary>
	/// Add takes only the CSID as a BSTR, unlike the five-input Add in HPAiOFWCntrsClass. The
	/// result is marshaled as IDispatch and typed object.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.DispId(7)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
	public virtual extern object Add([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCSID);
}
