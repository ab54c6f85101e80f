using System.Drawing;
using System.Globalization;
using IXVEVO.CUE.Utilities.WorldPhoto;

namespace IXVEVO.CUE.Gallery.PrintTab
{
	/// <summary>
	/// Helpers of Quick Print: path comparison and photo size conversion.
	/// </summary>
	public sealed class QPUtils
	{
		private QPUtils()
		{
		}

		/// <summary>
		/// Compares two paths ignoring case; two nulls are equal, a null never equals a text.
		/// </summary>
		public static bool AreEqual(string str1, string str2)
		{
			return (string.Compare(str1, str2, true, CultureInfo.InvariantCulture) == 0);
		}

		/// <summary>
		/// Gives the size of a photo in hundredths of an inch, e.g. 4x6 inches gives 400 x 600
		/// and 10x15 cm gives 393.7 x 590.55.
		/// </summary>
		public static SizeF ConvertToHundrethsInch(WorldSize photoSize)
		{
			float factor = 100f;

			switch (photoSize.UnitEnumVal)
			{
				case UnitEnum.Centimeters:
					factor = 100f / 2.54f;
					break;
				case UnitEnum.Millimeters:
					factor = 100f / 25.4f;
					break;
			}

			return new SizeF(photoSize.Width * factor, photoSize.Height * factor);
		}
	}
}
