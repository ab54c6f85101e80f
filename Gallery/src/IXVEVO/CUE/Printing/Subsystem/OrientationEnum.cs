/*
 * Names the two page orientations a print job can use.
 */
using System;

namespace IXVEVO.CUE.Printing.Subsystem
{
	[Serializable()]
	public enum OrientationEnum
	{
		Portrait,
		Landscape
	}
}
