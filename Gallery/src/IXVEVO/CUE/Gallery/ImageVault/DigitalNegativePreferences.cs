using System.Windows.Forms;
using IXVEVO.CUE.Gallery.FrameworkResources;
using IXVEVO.CUE.Gallery.Interfaces;

namespace IXVEVO.CUE.Gallery.ImageVault
{
	/// <summary>
	/// The vault's page of the gallery preferences: the digital negative page, which stores its
	/// settings when the preferences are accepted.
	/// </summary>
	public class DigitalNegativePreferences : IPreference2
	{
		private PreferencesDigitalNegative _Page;

		public PreferencePage[] GetPreferences()
		{
			PreferencePage page = new PreferencePage();
			page.PageName = FrameworkResourcesFactory.Resources.StringResourceManager.GetString( IXVEVO.CUE.Gallery.FrameworkResources.Resources.PreferencesDigitalNegative );
			page.PageID = 0;
			page.HelpLink = PreferencePage.NoPageSpecificHelp;
			return new PreferencePage[] { page };
		}

		public Control GetPageData( int pageID )
		{
			if( _Page == null )
			{
				VaultPrefsData prefsData = new VaultPrefsData();
				prefsData.RetrieveAssignmentsFromImageVault();
				_Page = new PreferencesDigitalNegative( prefsData );
			}
			return _Page;
		}

		public void UpdateData()
		{
			_Page.UpdateVaultSettingsFile();
		}
	}
}
