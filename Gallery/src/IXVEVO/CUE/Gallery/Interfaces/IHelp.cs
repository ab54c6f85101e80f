namespace IXVEVO.CUE.Gallery.Interfaces
{
	/// <summary>
	/// any tab that supports Help should support these methods.  This gives it a read written as:
	/// "How do I do blank?" for the menu item under Help... and it also gives it the ability to
	///	initiate the actual show help call the desktop might make.
	/// </summary>
	public interface IHelp
	{
		/// <summary>
		/// Gives the label text for the Help menu item. ShowHelp is called when that item is
		/// chosen.
		/// </summary>
		string HelpMenuItemLabel();
		void ShowHelp();
	}
}
