/*
 * Rotates or flips an asset and reports the outcome as RotateError.
 */
namespace IXVEVO.CUE.Gallery.Asset
{
	using System.Drawing;

	public interface IRotateFlippable
	{
		RotateError RotateFlip(RotateFlipType rotateFlipType);
	}
}
