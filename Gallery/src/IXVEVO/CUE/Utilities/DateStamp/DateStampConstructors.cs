using System;

namespace IXVEVO.CUE.Utilities.DateStamp
{
	public partial class DateStamp
	{
		public DateStamp()
		{
		}

		/// <summary>
		/// A date stamp for the image at URL; its date is read from the image when first asked for.
		/// </summary>
		public DateStamp(string URL)
		{
			SetFromURL(URL);
		}
	}
}
