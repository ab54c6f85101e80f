using System.Windows.Forms;
using IXVEVO.CUE.Windows.Controls.OneVoice;

namespace IXVEVO.CUE.Gallery.ImageVault
{
	/// <summary>
	/// Tells that the chosen drive has too little free space for the vault.
	/// </summary>
	internal class InsufficientHardDiskSpace : MessageDialogInstance
	{
		public InsufficientHardDiskSpace()
		{
			Resources resources = ImageVaultResourcesFactory.Resources;
			Update( resources.StringResourceManager.GetString( Resources.InsufficientHardDiskSpace ),
				resources.StringResourceManager.GetString( Resources.HPImageZoneTitle ), MessageBoxButtons.OK );
		}
	}
}
