/*
 * Declares the enumerations for hover, tab, tab event, tab button, knob and tick states and
 * styles. None sets explicit values, so each member's underlying int is its position, starting at
 * zero.
 */
using System.Windows.Forms;


namespace IXVEVO.CUE.Windows.Controls.OneVoice
{

	#region HoverState (Normal, Hover, Down, Disabled)

	public enum HoverState
	{
		Normal,
		Hover,
		Down,
		Disabled
	};

	#endregion

	// ============================

	#region TabState (Normal, Selected, Disabled)

	public enum TabStateEnum
	{
		Normal,
		Selected,
		Disabled
	};

	/// <summary>
	/// Unknown is first, so it is also the default value of an unset field of this type.
	/// </summary>
	public enum TabEventStateEnum
	{
		Unknown,
		Unselected,
		Selected,
		Unselecting,
		Selecting
	};

	public enum TabButtonStyleEnum
	{
		PrimaryTab,
		SecondaryTab,
		NestedTab
	};


	#endregion

	// ============================

	#region KnobAndTrackStyles
	
	public enum KnobStyles
	{
		PointUp,
		PointDown,
		NoPoint,
		StopLeft,
		StopRight
	};

	public enum TickStyles
	{
		None,
		Above,
		Below,
		Both
	};
	#endregion
	
	// ============================

}
