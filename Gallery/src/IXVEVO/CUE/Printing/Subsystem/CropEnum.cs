namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// The crop setting of the more-options dialog: crop each image to fill its box, shrink it to fit
	/// whole, or keep the user's own crop. The print applications name the same three settings in
	/// their own words; those names are the same values.
	/// </summary>
	public enum CropEnum
	{
		/// <summary>Crop the image so it fills its box.</summary>
		CropToFit = 0,
		CropImagesToFitPage = CropToFit,
		FILL_ENTIRE_PHOTO_BOX = CropToFit,
		LOCKED_ASPECT = CropToFit,
		ShortestPossible = CropToFit,

		/// <summary>Fit the whole image in its box, uncropped.</summary>
		ShrinkToFit = 1,
		StrechToFit = ShrinkToFit,
		NoCrop = ShrinkToFit,
		IMAGE_ASPECT = ShrinkToFit,
		CROP_ENTIRE_IMAGE = ShrinkToFit,

		/// <summary>Keep the crop the user set on each image.</summary>
		CustomCrop = 2,
		USER_CROP = CustomCrop,
		USING_CROP_FROM_ASSET = CustomCrop,
		SmartFit = CustomCrop
	}
}
