/*
 * Typed wrapper for the Frame print option, storing its frame number as an invariant-culture
 * string in the base class attribute table under the "number" key and parsing it back to an int
 * when read.
 */
using System.Globalization;

using IXVEVO.CUE.IO.PathUtilities;

namespace IXVEVO.CUE.Utilities.PrintAppLaunchUtils
{
	public class FramePrintOption : PrintOption
	{
		public FramePrintOption() : base( StringConstants.FRAME_TAG )
		{
			// noop..
		}

		public FramePrintOption( int number ): base( StringConstants.FRAME_TAG )
		{
			// The invariant culture keeps the text culture-neutral, e.g. -5 is always written as
			// "-5", so the int.Parse in the getter reads it back.
			this.AddAttribute( StringConstants.FRAME_ATTRIBUTENAME_NUMBER, number.ToString( CultureInfo.InvariantCulture ) );
		}

		public int Number
		{
			get
			{
				// A value of 0 comes back both when the attribute is absent and when its text
				// cannot be parsed, so 0 cannot tell those cases apart.
				if( this.Attributes.ContainsKey( StringConstants.FRAME_ATTRIBUTENAME_NUMBER ) )
				{
					int temp = 0;
					try
					{
						temp = int.Parse( this.Attributes[ StringConstants.FRAME_ATTRIBUTENAME_NUMBER ], CultureInfo.InvariantCulture );
					}
					catch
					{
						temp = 0;
					}

					return temp;
				}

				return 0;
			}
			set
			{
				if( this.Attributes.ContainsKey( StringConstants.FRAME_ATTRIBUTENAME_NUMBER ) )
				{
					// An existing key is overwritten rather than added again.
					this.Attributes[ StringConstants.FRAME_ATTRIBUTENAME_NUMBER ] = value.ToString( CultureInfo.InvariantCulture );
				}
				else
				{
					this.AddAttribute( StringConstants.FRAME_ATTRIBUTENAME_NUMBER, value.ToString( CultureInfo.InvariantCulture ) );
				}

			}
		}
	}
}
