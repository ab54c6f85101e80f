using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.DeviceIOImp
{
	// The default interfaces of six coclasses, declared from the members those classes carry: what
	// a class declares explicitly belongs to the base interface, what it carries in public to the
	// default one (its name, storage and record members belong to the IHPCUE and IHPAiO
	// interfaces). The part does not carry their IIDs: two follow the numbering of their
	// neighbours (each interface directly before its event interface), the other four are the ones
	// this build gives them.

	/// <summary>
	/// Interface DIHPAiOFWCntr2: the counter as HPAiOFWCntrClass exposes it by default; it adds
	/// nothing to DIHPAiOFWCntr.
	/// </summary>
	[ComImport, Guid("3DF07602-D2DC-42AE-B5DD-A01501A70F7B"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface DIHPAiOFWCntr2 : DIHPAiOFWCntr
	{
	}

	/// <summary>
	/// Interface DIHPAiOFWJob: one firmware job record. Its IID comes before that of its event
	/// interface, _DIHPAiOFWJobEvents (697F5109).
	/// </summary>
	[ComImport, Guid("697F5108-0494-11D6-A2B0-0060B0FBD872"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface DIHPAiOFWJob
	{
	}

	/// <summary>
	/// Interface DIHPAiOJunkFax: one blocked junk-fax sender. Its IID comes before that of its
	/// event interface, _DIHPAiOJunkFaxEvents (697F5115).
	/// </summary>
	[ComImport, Guid("697F5114-0494-11D6-A2B0-0060B0FBD872"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface DIHPAiOJunkFax
	{
	}

	/// <summary>
	/// Interface DIHPAiOScanToDest2: the scan destination as ObmeLiaScanToDestClass exposes it by
	/// default. It declares the NetApplicationName pair again, as a derived dual interface does,
	/// so calls through it use its own slots; the other members are DIHPAiOScanToDest's.
	/// </summary>
	[ComImport, Guid("0AD92444-9C13-427A-B581-45C282EF078C"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface DIHPAiOScanToDest2 : DIHPAiOScanToDest
	{
		[SpecialName]
		[DispId(19)]
		[return: MarshalAs(UnmanagedType.BStr)]
		new string get_NetApplicationName([In, MarshalAs(UnmanagedType.BStr)] string bstrSource);

		[SpecialName]
		[DispId(19)]
		new void set_NetApplicationName([In, MarshalAs(UnmanagedType.BStr)] string bstrSource, [In, MarshalAs(UnmanagedType.BStr)] string pVal);
	}

	/// <summary>
	/// Interface DIHPAiOCallerID: one caller-id record; ObmeLiaCallerIDClass carries its data
	/// through the name, storage and record interfaces.
	/// </summary>
	[ComImport, Guid("AC0B1D56-294C-44B0-8FB3-76DF792E7292"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface DIHPAiOCallerID
	{
	}

	/// <summary>
	/// Interface DIHPAiODevFaxLog2: the fax log entry as ObmeLiaDevFaxLogClass exposes it by
	/// default; it adds nothing to DIHPAiODevFaxLog.
	/// </summary>
	[ComImport, Guid("BB5BF7F7-47F1-4C02-818A-74ED7A071AAB"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface DIHPAiODevFaxLog2 : DIHPAiODevFaxLog
	{
	}
}
