/*
 * Wraps a creatable COM class whose one shown member, GetActiveCodePage, is forwarded to the
 * native object and returns an ObmeLia_CodePageEnum value.
 */
namespace Interop.DeviceIOImp;

[System.Runtime.InteropServices.ComImport()]
[System.Runtime.InteropServices.TypeLibType((short)2)]
[System.Runtime.InteropServices.ClassInterface((short)0)]
[System.Runtime.InteropServices.Guid("697F5003-0494-11D6-A2B0-0060B0FBD872")]
public class ObmeLiaDummyClass :
	IHPAiODummy,
	ObmeLiaDummy
{
	/// <summary>
	/// ComAliasName records that the COM return type is the ObmeLia_CodePageEnum alias, which is
	/// marshaled as that enum.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.DispId(1610678272)]
	[return: System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_CodePageEnum")]
	public virtual extern ObmeLia_CodePageEnum GetActiveCodePage();
}
