/*
 * Job kinds take implicit values from Undefined at 0 up to ObmeLia_JobTypeFaxMisc at 15. New kinds
 * go just before HighestIndex so existing numbers keep their values.
 */
namespace Interop.DeviceIOImp
{
	public enum ObmeLia_JobTypeEnum
	{
		ObmeLia_JobTypeUndefined,
		ObmeLia_JobTypePrint,
		ObmeLia_JobTypeScan,
		ObmeLia_JobTypeCopy,
		ObmeLia_JobTypePML,
		ObmeLia_JobTypeHDTUpload,
		ObmeLia_JobTypeHDTDownload,
		ObmeLia_JobTypeMLCIO,
		ObmeLia_JobTypeFaxAnswer,
		ObmeLia_JobTypeFaxSession,
		ObmeLia_JobTypeFaxPrint,
		ObmeLia_JobTypeFaxUpload,
		ObmeLia_JobTypeFaxDownload,
		ObmeLia_JobTypeFaxCall,
		ObmeLia_JobTypeScanToFile,
		ObmeLia_JobTypeFaxMisc,
		/// <summary>
		/// Its value is 16, one past ObmeLia_JobTypeFaxMisc, and it equals the number of members
		/// before it, Undefined included.
		/// </summary>
		ObmeLia_JobTypeHighestIndex
	}
}
