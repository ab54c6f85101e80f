/*
 * Like IRotateFlippable, plus an overload passing out any newly saved file name.
 */
namespace IXVEVO.CUE.Gallery.Asset
{
	using System;
	using System.Drawing;

	public interface IRotateFlippable2
	{
		RotateError RotateFlip(RotateFlipType rotateFlipType);

		RotateError RotateFlip(RotateFlipType rotateFlipType, out String newSavedFile);

	}
}
