using System;

namespace IXVEVO.CUE.Printing.ActivePreview
{
    /// <summary>
    /// InitialImageCropOption - flag for the  option of either fitting a cropped image exactly to a specified box
	/// 			 or to an approximate box ("BestFit") from which the actual box may overflow upto 50% 
	/// 			overlap into neighbouring cropped image boxes and still best fit.
    /// This option is for use with Photos coming from  different cameras of different sizes. 
    /// This is deprecated as of Feb 2004, as ActivePreview can support different aspects in one page (eg. 4X6 and 5X7).
    /// This Enum will not be deleted until full regression testing is done, and backward compatibility is 
    /// verified to be unnecessary
    /// </summary>
    public enum InitialImageCropOption
    {
        /// <summary>
        /// Retained only for compatibility; both values are kept at fixed numbers so stored
        /// settings still map to the same option.
        /// </summary>
        CropToFit = 0,
        BestFit = 1,
    }
}
