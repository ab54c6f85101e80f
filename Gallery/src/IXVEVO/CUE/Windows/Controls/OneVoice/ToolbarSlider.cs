/*
 * Fixes the knob and nudger sizes of a Slider to small constants by overriding its size methods.
 */
namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	public class ToolbarSlider : Slider
	{
		public ToolbarSlider()
		{
		}

		protected override int KnobHeight()
		{
			return 16;
		}

		protected override int KnobWidth()
		{
			return 7;
		}

		protected override int NudgerHeight()
		{
			return 10;
		}

		/// <summary>
		/// Half the nudger height, so 10 / 2 gives 5, and changing NudgerHeight changes this too.
		/// </summary>
		protected override int NudgerWidth()
		{
			return NudgerHeight() / 2;
		}

	}
}
