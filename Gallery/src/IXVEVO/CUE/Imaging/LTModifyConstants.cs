namespace IXVEVO.CUE.Imaging
{
	/// <summary>
	/// Holds the modify codes passed as the modify argument of the Save overloads; all members are
	/// static, so instances carry no state.
	/// </summary>
	public class LTModifyConstants
	{
		// LTModifyConstants does not have any instance methods or properties,
		// so there is no need to instantiate an instance.
		public LTModifyConstants()
		{

		}

		// In the declaration of the four static readonly variables below, 
		// the exact values are the values in the LeadTools documentation for 
		// their identical constants.

		// Exists do not modify
		public static readonly int Overwrite	= 0;
		// Append option cannot be used above 'MetadataManager.Save(...)' 
		// functions because appending exif file formats will break up or 
		// destroy any mixture of exif tags with non exif tags.
		public static readonly int Append		= 1;
		// Replaces by exif file formats if possible else by appending 
		// non exif file formats
		public static readonly int Replace		= 2;
		// Inserts by exif file formats if possible else by appending 
		// non exif file formats
		public static readonly int Insert		= 3;

	}
}
