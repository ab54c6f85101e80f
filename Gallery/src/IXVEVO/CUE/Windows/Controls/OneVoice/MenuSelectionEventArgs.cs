/*
 * Declares a void callback type taking a sender object and a MenuSelectionEventArgs.
 */
using System.Windows.Forms;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	public delegate void MenuSelectionEventHandler(object sender, MenuSelectionEventArgs e);
}
