/*
 * Gives DateStamp a shallow Clone and a read-write DateTimeCalculated flag.
 */
using System;

namespace IXVEVO.CUE.Utilities.DateStamp
{
	public partial class DateStamp
	{
		public bool DateTimeCalculated { set { _DateTimeCalculated = value; } get { return _DateTimeCalculated; } }

		public object Clone()
		{
			// The copy shares any reference-type fields with the original.
			return MemberwiseClone();
		}
	}
}
