using IXVEVO.CUE.Utilities.InteropServices;

namespace IXVEVO.CUE.Gallery.MyDocsTab
{
	/// <summary>
	/// The help topics the My Documents tab's help menu opens.
	/// </summary>
	internal sealed class HelpStrings
	{
		private HelpStrings()
		{
		}

		public const TapasCode MyDocuments = TapasCode.TAPAS_UT_MANAGE_DOCUMENTS;
		public const TapasCode Troubleshooting1 = TapasCode.TAPAS_TR_MANAGE_DOCUMENTS;
	}
}
