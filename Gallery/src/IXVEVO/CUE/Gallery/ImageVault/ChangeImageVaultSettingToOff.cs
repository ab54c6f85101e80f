using System.Windows.Forms;
using IXVEVO.CUE.Windows.Controls.OneVoice;

namespace IXVEVO.CUE.Gallery.ImageVault
{
	/// <summary>
	/// Asks before the vault is turned off, which throws its copies away: Yes turns it off, No keeps the setting.
	/// </summary>
	internal class ChangeImageVaultSettingToOff : MessageDialogInstance
	{
		public ChangeImageVaultSettingToOff()
		{
			Resources resources = ImageVaultResourcesFactory.Resources;
			Update( resources.StringResourceManager.GetString( Resources.ChangeImageVaultSettingToOff ),
				resources.StringResourceManager.GetString( Resources.HPImageZoneTitle ), MessageBoxButtons.YesNo );
		}
	}
}
