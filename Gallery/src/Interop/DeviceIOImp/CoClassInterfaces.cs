/*
 * Declares the types that C# code creates and works with for the device objects. Because each
 * interface carries CoClass, a call such as new ObmeLiaDevInit() creates ObmeLiaDevInitClass and
 * returns it typed as the interface. Each interface inherits its default dispatch interface for
 * calls and, where one exists, an _Event interface, so one reference can both call the object and
 * subscribe to its events. Six interfaces declare no event set: 1284ID, CallerID, DevCharSet,
 * DevParms, Dummy and PhotoFiles.
 */
using System.Runtime.InteropServices;

namespace Interop.DeviceIOImp
{
	// The coclass interfaces: each is its coclass's default interface (and its event set), under
	// that interface's IID, so that new X() creates an XClass. ObmeLia and HPAiO name objects of
	// the one type library.

	[ComImport, Guid("3DF07602-D2DC-42AE-B5DD-A01501A70F7B"), CoClass(typeof(HPAiOFWCntrClass))]
	public interface HPAiOFWCntr : DIHPAiOFWCntr2, _DIHPAiOFWCntrEvents_Event
	{
	}

	/// <summary>
	/// The event set here declares no event, as do those of the counter, job, job list, caller-id
	/// list, device-event, fax-log, junk-fax, photo-card and single speed-dial objects, so for
	/// these the interface adds only calls.
	/// </summary>
	[ComImport, Guid("DD98B706-B1FD-442F-AA9B-81E7A89B7E28"), CoClass(typeof(HPAiOFWCntrsClass))]
	public interface HPAiOFWCntrs : DIHPAiOFWCntrs2, _DIHPAiOFWCntrsEvents_Event
	{
	}

	[ComImport, Guid("697F5108-0494-11D6-A2B0-0060B0FBD872"), CoClass(typeof(HPAiOFWJobClass))]
	public interface HPAiOFWJob : DIHPAiOFWJob, _DIHPAiOFWJobEvents_Event
	{
	}

	[ComImport, Guid("697F510A-0494-11D6-A2B0-0060B0FBD872"), CoClass(typeof(HPAiOFWJobsClass))]
	public interface HPAiOFWJobs : DIHPAiOFWJobs, _DIHPAiOFWJobsEvents_Event
	{
	}

	/// <summary>
	/// Adding a handler for any of the five status events, from printer state to ink supply,
	/// connects a sink through _DIHPAiOVCDStatusEvents_EventProvider.
	/// </summary>
	[ComImport, Guid("697F5127-0494-11D6-A2B0-0060B0FBD872"), CoClass(typeof(HPAiOVCDStatusClass))]
	public interface HPAiOVCDStatus : DIHPAiOVCDStatus, _DIHPAiOVCDStatusEvents_Event
	{
	}

	/// <summary>
	/// Exposes the second 1284 ID interface and has no event set, so no handlers can be added
	/// through it.
	/// </summary>
	[ComImport, Guid("8A496FC5-E8FB-4F2C-9576-F186AA6E0CFE"), CoClass(typeof(ObmeLia1284IDClass))]
	public interface ObmeLia1284ID : DIHPAiO1284ID2
	{
	}

	[ComImport, Guid("AC0B1D56-294C-44B0-8FB3-76DF792E7292"), CoClass(typeof(ObmeLiaCallerIDClass))]
	public interface ObmeLiaCallerID : DIHPAiOCallerID
	{
	}

	[ComImport, Guid("3C3E5C94-58B3-47AF-ADAA-FE38E9767A1A"), CoClass(typeof(ObmeLiaCallerIDsClass))]
	public interface ObmeLiaCallerIDs : DIHPAiOCallerIDs, _DIHPAiOCallerIDsEvents_Event
	{
	}

	[ComImport, Guid("274FC5F8-4797-47F2-873C-6BA76C6C9029"), CoClass(typeof(ObmeLiaDevCharSetClass))]
	public interface ObmeLiaDevCharSet : DIHPAiODevCharSet
	{
	}

	[ComImport, Guid("F0ABEEC7-1039-40F4-8256-EAD57ECD85EE"), CoClass(typeof(ObmeLiaDevEventsClass))]
	public interface ObmeLiaDevEvents : DIHPAiODevEvents, _DIHPAiODevEventsEvents_Event
	{
	}

	[ComImport, Guid("BB5BF7F7-47F1-4C02-818A-74ED7A071AAB"), CoClass(typeof(ObmeLiaDevFaxLogClass))]
	public interface ObmeLiaDevFaxLog : DIHPAiODevFaxLog2, _DIHPAiODevFaxLogEvents_Event
	{
	}

	[ComImport, Guid("697F511A-0494-11D6-A2B0-0060B0FBD872"), CoClass(typeof(ObmeLiaDevFaxLogsClass))]
	public interface ObmeLiaDevFaxLogs : DIHPAiODevFaxLogs, _DIHPAiODevFaxLogsEvents_Event
	{
	}

	[ComImport, Guid("7469447A-552A-4F52-A6D7-32D7D4C082AC"), CoClass(typeof(ObmeLiaDevFileNamesClass))]
	public interface ObmeLiaDevFileNames : DIHPAiODevFileNames, _DIHPAiODevFileNamesEvents_Event
	{
	}

	/// <summary>
	/// InitializationStarted and InitializationAborted pass the context id and lParam, and
	/// InitializationCompleted also passes lResult between those two arguments.
	/// </summary>
	[ComImport, Guid("D42E8141-B517-4128-AC8A-F37855A4A7BA"), CoClass(typeof(ObmeLiaDevInitClass))]
	public interface ObmeLiaDevInit : DIHPAiODevInit, _DIHPAiODevInitEvents_Event
	{
	}

	[ComImport, Guid("697F5104-0494-11D6-A2B0-0060B0FBD872"), CoClass(typeof(ObmeLiaDevParmsClass))]
	public interface ObmeLiaDevParms : DIHPAiODevParms
	{
	}

	[ComImport, Guid("F48FEBA0-B623-4DA8-8ACA-BA9000FD7BCD"), CoClass(typeof(ObmeLiaDevTextClass))]
	public interface ObmeLiaDevText : DIHPAiODevText, _DIHPAiODevTextEvents_Event
	{
	}

	[ComImport, Guid("52F49B50-B2DE-4852-B5A1-6336A7BCC002"), CoClass(typeof(ObmeLiaDeviceIOClass))]
	public interface ObmeLiaDeviceIO : DIHPAiODeviceIO3, _DIHPAiODeviceIOEvents_Event
	{
	}

	[ComImport, Guid("697F5002-0494-11D6-A2B0-0060B0FBD872"), CoClass(typeof(ObmeLiaDummyClass))]
	public interface ObmeLiaDummy : IHPAiODummy
	{
	}

	[ComImport, Guid("697F5114-0494-11D6-A2B0-0060B0FBD872"), CoClass(typeof(ObmeLiaJunkFaxClass))]
	public interface ObmeLiaJunkFax : DIHPAiOJunkFax, _DIHPAiOJunkFaxEvents_Event
	{
	}

	[ComImport, Guid("697F5116-0494-11D6-A2B0-0060B0FBD872"), CoClass(typeof(ObmeLiaJunkFaxesClass))]
	public interface ObmeLiaJunkFaxes : DIHPAiOJunkFaxes, _DIHPAiOJunkFaxesEvents_Event
	{
	}

	[ComImport, Guid("697F5123-0494-11D6-A2B0-0060B0FBD872"), CoClass(typeof(ObmeLiaPhotoCardClass))]
	public interface ObmeLiaPhotoCard : DIHPAiOPhotoCard, _DIHPAiOPhotoCardEvents_Event
	{
	}

	[ComImport, Guid("697F5125-0494-11D6-A2B0-0060B0FBD872"), CoClass(typeof(ObmeLiaPhotoFilesClass))]
	public interface ObmeLiaPhotoFiles : DIHPAiOPhotoFiles
	{
	}

	/// <summary>
	/// DIHPAiOScanToDest2 redeclares the NetApplicationName pair under DispId 19, so reading or
	/// setting that property through this type uses that interface's own slots, while
	/// ScanToButtonPressed arrives through the event set.
	/// </summary>
	[ComImport, Guid("0AD92444-9C13-427A-B581-45C282EF078C"), CoClass(typeof(ObmeLiaScanToDestClass))]
	public interface ObmeLiaScanToDest : DIHPAiOScanToDest2, _DIHPAiOScanToDestEvents_Event
	{
	}

	[ComImport, Guid("697F5110-0494-11D6-A2B0-0060B0FBD872"), CoClass(typeof(ObmeLiaSpeedDialClass))]
	public interface ObmeLiaSpeedDial : DIHPAiOSpeedDial, _DIHPAiOSpeedDialEvents_Event
	{
	}

	/// <summary>
	/// ObmeLiaSpeedDial's event set declares no event, but this list raises TransferProgress, as
	/// the file-name and text objects do.
	/// </summary>
	[ComImport, Guid("697F5112-0494-11D6-A2B0-0060B0FBD872"), CoClass(typeof(ObmeLiaSpeedDialsClass))]
	public interface ObmeLiaSpeedDials : DIHPAiOSpeedDials, _DIHPAiOSpeedDialsEvents_Event
	{
	}
}
