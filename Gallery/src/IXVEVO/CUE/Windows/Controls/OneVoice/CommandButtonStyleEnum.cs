/*
 * Two command button styles, measured by the SmallCommand and StdCommand groups in OVDefs.
 */
namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	public enum CommandButtonStyleEnum 
	{
		StdCommandButton, 
		SmallCommandButton

	}
}
