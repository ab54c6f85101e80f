using System.Windows.Forms;
using IXVEVO.CUE.Windows.Controls.OneVoice;

namespace IXVEVO.CUE.Gallery.ImageVault
{
	/// <summary>
	/// Asks before the vault keeps only the originals of edited and deleted images: Yes changes the setting, No keeps it.
	/// </summary>
	internal class ChangeImageVaultSettingToEditedDeletedOnly : MessageDialogInstance
	{
		public ChangeImageVaultSettingToEditedDeletedOnly()
		{
			Resources resources = ImageVaultResourcesFactory.Resources;
			Update( resources.StringResourceManager.GetString( Resources.ChangeImageVaultSettingToEditedDeletedOnly ),
				resources.StringResourceManager.GetString( Resources.HPImageZoneTitle ), MessageBoxButtons.YesNo );
		}
	}
}
