/*
 * Each value is a distinct single bit, so several can share one int. ObmeLia_DI_RestoreScanToList
 * is the top bit, which reads as -2147483648 when signed.
 */
namespace Interop.DeviceIOImp
{
	public enum ObmeLia_DI_Enum
	{
		ObmeLia_DI_CollectSystemAttributes = 1,
		ObmeLia_DI_CollectFWCntrsMFPDTF = 2,
		ObmeLia_DI_CollectInkUsageData = 4,
		ObmeLia_DI_DisablePERegistration = 0x20000000,
		ObmeLia_DI_CollectScanToDestinations = 0x40000000,
		ObmeLia_DI_RestoreScanToList = -2147483648
	}
}
