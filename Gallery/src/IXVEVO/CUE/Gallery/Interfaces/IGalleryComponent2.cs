/*
 * Declares the calls a gallery tab component must answer: setup, activation with the framework,
 * two parent controls and an argument string, checks before deactivating or terminating, state
 * save and restore, and tray hookup.
 */
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Framework.Tray;

namespace IXVEVO.CUE.Gallery.Interfaces
{	
	public interface IGalleryComponent2
	{
		void Initialize ();
		void Activate (IGalleryFramework2 framework, Control controlParent,
						Control workareaParent, string arguments);
		void DeActivate (string switchingToThisTab);
		bool OkToDeactivate();
		bool OkToTerminate();
		void Terminate ();
		void SaveState ();
		void RestoreState ();
		void SetTray (ItemTray tray);
		void TurnOnDoNotShowDialogs();
	}
}
