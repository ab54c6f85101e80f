/*
 * Exposes a static right-to-left UI culture flag whose getter always returns false.
 */
namespace IXVEVO.CUE.Windows.Controls
{
	public sealed class RTLHelpers
	{
		#region Constructor(s)

		private RTLHelpers()
		{
		}
		#endregion

		public static bool IsRTLUICulture
		{
			get
			{
				return false;
			}
		}


	}
}
