using System.Drawing;

namespace IXVEVO.CUE.Printing.ActivePreview
{
	/// <summary>RotateType - declaration of enumerated rotate angles.</summary>
	public enum RotateType
	{
		/// <summary>
		/// The numeric order matters: RotationDifference subtracts these values, so RotateNone must
		/// stay 0 and the right angles consecutive.
		/// </summary>
		RotateNone,	
		Rotate90,
		Rotate180,
		Rotate270, 
		/// <summary>
		/// RotateAuto is not an angle and cannot be reached by combining rotations.
		/// </summary>
		RotateAuto,
	}

	/// <summary>
	/// RotateType - utility methods for converting types of rotations to each other.</summary>
	public sealed class RotationConversion
	{
		private RotationConversion(){}

		/// <summary>Determine the difference between two RotateTypes.</summary>
		/// <param name="originalRotation">The first RotateType.</param>
		/// <param name="newRotation">The second RotateType.</param>
		/// <returns>A RotateType indicating the difference between the two rotations.</returns>
		public static RotateType RotationDifference(RotateType originalRotation, RotateType newRotation)
		{
			//for the rest of the cases other than in the first two ifs below:
			//rotation difference is relative to the original rotation, so its always either 0,90,180,270. 

			//first check for the no-rotation 'autoRotate' type.
			if(originalRotation == RotateType.RotateAuto || originalRotation == RotateType.RotateNone)
				return newRotation;

			//you cant achieve 'autoRotate' by adding rotations, so we just return the
			//same autoRotate indicating that the image preference needs to be reverted to auto
			if(newRotation==RotateType.RotateAuto)
				return RotateType.RotateAuto;
			
			//now the normal case, find difference between the two.
			int rotationDifference = (int) newRotation - (int) originalRotation;

			//checking for rotation that will have negative difference, 
			//and taking inverse of corresponding magnitude.
			if(rotationDifference > 0)
				return(RotateType) rotationDifference;

			// A negative or zero difference is inverted; e.g. original Rotate270 (3), new Rotate90
			// (1) gives -2, |−2| is Rotate180, whose inverse is Rotate180. Equal rotations give 0,
			// which maps to RotateNone.
			return InverseRotation((RotateType) System.Math.Abs(rotationDifference));	

		}
		/// <summary>Convert from RotateType to an int indicating the equivalent rotation if 
		///itemised relative to an unrotated image.</summary>
		public static int RotateTypeToInt(RotateType rotation) 
		{
			// Rotate90 and Rotate270 swap their degree values because the result is measured
			// clockwise relative to the unrotated image; RotateAuto yields 0.
			switch(rotation)
			{
				case RotateType.RotateNone:
					return 0;
				case RotateType.Rotate90:
					return 270; //relative to unrotated image, rotate clockwise
				case RotateType.Rotate180:
					return 180;
				case RotateType.Rotate270:
					return 90;
				default:
					return 0;
			}
		}

		/// <summary>Convert from RotateType to RotateFlipType for use when drawing/rotating the image.</summary>
		public static RotateFlipType RotateTypeToRotateFlipType(RotateType rotation)
		{
			// Any value not listed, including RotateAuto, maps to no rotation.
			RotateFlipType rType = RotateFlipType.RotateNoneFlipNone;
			switch (rotation)
			{
				case RotateType.RotateNone:
					rType = RotateFlipType.RotateNoneFlipNone;
					break;
				case RotateType.Rotate90:
					rType = RotateFlipType.Rotate90FlipNone;
					break;
				case RotateType.Rotate270:
					rType = RotateFlipType.Rotate270FlipNone;
					break;
				case RotateType.Rotate180:
					rType = RotateFlipType.Rotate180FlipNone;
					break;
				default:
					break;
			}
			return rType;
		}

		/// <summary>Get the RotateType equivalent of a given RotateType (inverse).</summary>
		public static RotateType InverseRotation(RotateType rotation)
		{
			// RotateAuto falls through to RotateNone.
			RotateType rotOut = RotateType.RotateNone;
			switch(rotation)
			{
				case RotateType.RotateNone:
					rotOut = RotateType.RotateNone;
					break;
				case RotateType.Rotate90:
					rotOut = RotateType.Rotate270;
					break;
				case RotateType.Rotate270:		
					rotOut = RotateType.Rotate90;
					break;
				case RotateType.Rotate180:
					rotOut = RotateType.Rotate180;
					break;
				default:
					break;
			}
			return rotOut;
		}

		/// <summary>Converts from RotateFlipType to RotateType.</summary>
		public static RotateType RotateFlipTypeToRotateType(RotateFlipType rotation)
		{
			// Flips are folded into the nearest plain rotation: the three unrotated flips become
			// Rotate180, the rotated 270 flips become Rotate270; any other value becomes
			// RotateNone.
			RotateType rotOut = RotateType.RotateNone;
			switch (rotation)
			{
				case (RotateFlipType.RotateNoneFlipXY): 
				case (RotateFlipType.RotateNoneFlipY): 
				case (RotateFlipType.RotateNoneFlipX): 
					rotOut = RotateType.Rotate180;
					break;
				case (RotateFlipType.Rotate270FlipNone):
				case (RotateFlipType.Rotate270FlipX):	
				case (RotateFlipType.Rotate270FlipY): 
					rotOut = RotateType.Rotate270;
					break;
				case(RotateFlipType.Rotate90FlipNone):
					rotOut = RotateType.Rotate90;
					break;
				case(RotateFlipType.RotateNoneFlipNone):
					rotOut = RotateType.RotateNone;
					break;
				default:
					break;
			}
			return rotOut;
		}
	}	
}
