/*
 * Holds layout measurements as integer constants for three tab styles (primary, nested and
 * secondary) and two command button styles (standard and small). Each group gives start and end
 * cap widths, a height, a minimum width, gutters or offsets, and a bottom filler for tabs. The
 * group names match the members of TabButtonStyleEnum and CommandButtonStyleEnum.
 */
namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Has only const members, so they are read as OVDefs.Name with no instance. The compiler
	/// copies each value into the code that uses it, so a change takes effect only after that code
	/// is rebuilt.
	/// </summary>
	public struct OVDefs 
	{
		#region Tab Defs

		#region PrimaryTab
		/// <summary>
		/// The primary caps add up to 23 (10 + 13), so the 115 minimum width leaves 92 beyond the
		/// caps.
		/// </summary>
		public const int _PrimaryStartCapWidth = 10;			// _PrimaryStartCapWidth
		public const int _PrimaryEndCapWidth = 13;			// _PrimaryEndCapWidth
		/// <summary>
		/// Primary tabs are 22 high, two more than the nested and secondary tabs at 20.
		/// </summary>
		public const int _PrimaryTabHeight = 22;			// _PrimaryTabHeight
		public const int _PrimaryTabMinWidth = 115;			// _PrimaryTabMinWidth
		public const int _PrimaryGutter = 2;			// _PrimaryGutter
		/// <summary>
		/// In all three tab groups the selected gutter is one more than the plain gutter (3 against
		/// 2).
		/// </summary>
		public const int _PrimarySelectedGutter = 3;			// _PrimarySelectedGutter
		public const int _PrimaryDarkRightOffset = 3;			// _PrimaryDarkRightOffset
		public const int _PrimaryBottomFiller = 2;			// _PrimaryBottomFiller
		#endregion

		// ----

		#region NestedTab
		public const int _NestedStartCapWidth = 5;			// _NestedStartCapWidth
		/// <summary>
		/// Every nested value equals its secondary counterpart. Changing one group does not change
		/// the other.
		/// </summary>
		public const int _NestedEndCapWidth = 8;			// _NestedEndCapWidth
		public const int _NestedTabHeight = 20;			// _NestedTabHeight
		public const int _NestedTabMinWidth = 85;			// _NestedTabMinWidth
		public const int _NestedGutter = 2;			// _NestedGutter
		public const int _NestedSelectedGutter = 3;			// _NestedSelectedGutter
		public const int _NestedDarkRightOffset = 3;			// _NestedDarkRightOffset
		public const int _NestedBottomFiller = 2;			// _NestedBottomFiller
		#endregion

		// ----

		#region SecondaryTab
		public const int _SecondaryStartCapWidth = 5;			// _SecondaryStartCapWidth
		public const int _SecondaryEndCapWidth = 8;			// _SecondaryEndCapWidth
		public const int _SecondaryTabHeight = 20;			// _SecondaryTabHeight
		public const int _SecondaryTabMinWidth = 85;			// _SecondaryTabMinWidth
		public const int _SecondaryGutter = 2;			// _SecondaryGutter
		public const int _SecondarySelectedGutter = 3;			// _SecondarySelectedGutter
		public const int _SecondaryDarkRightOffset = 3;			// _SecondaryDarkRightOffset
		public const int _SecondaryBottomFiller = 2;			// _SecondaryBottomFiller
		#endregion
	
		#endregion

		// ============================

		#region CommandButton Defs
		
		#region StdCommand
		public const int _StdCommandButtonHeight = 21;			// _StdCommandButtonHeight
		/// <summary>
		/// The standard command caps match the primary tab caps (10 and 13). Its minimum width of
		/// 86 leaves 63 beyond them.
		/// </summary>
		public const int _StdCommandStartCapWidth = 10;			// _StdCommandStartCapWidth
		public const int _StdCommandEndCapWidth = 13;			// _StdCommandEndCapWidth
		public const int _StdCommandDarkRightOffset = 3;			// _StdCommandDarkRightOffset
		public const int _StdCommandDarkBottomOffset = 3;			// _StdCommandDarkBottomOffset
		public const int _StdCommandMinWidth = 86;			// _StdCommandMinWidth
		#endregion

		// ----

		#region SmallCommand
		public const int _SmallCommandButtonHeight = 19;			// _SmallCommandButtonHeight
		/// <summary>
		/// The small command caps match the nested and secondary caps (5 and 8). Its minimum width
		/// of 50 leaves 37 beyond them, and its height is two less than the standard 21.
		/// </summary>
		public const int _SmallCommandStartCapWidth = 5;			// _SmallCommandStartCapWidth
		public const int _SmallCommandEndCapWidth = 8;			// _SmallCommandEndCapWidth
		public const int _SmallCommandDarkRightOffset = 3;			// _SmallCommandDarkRightOffset
		public const int _SmallCommandDarkBottomOffset = 3;			// _SmallCommandDarkBottomOffset
		public const int _SmallCommandMinWidth = 50;			// _SmallCommandMinWidth
		#endregion
	
		#endregion
	}
}
