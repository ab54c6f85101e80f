/*
 * Outcome codes for rotate and flip; only Success (zero) means it worked.
 */
namespace IXVEVO.CUE.Gallery.Asset
{
	public enum RotateError : int
	{
		Success = 0,

		MultipageError,

		InvalidFileError,
    
		LessThan8Error,

		SaveAsCancelledError,

		ReadOnlyFileError,

		LosslessRotateFailedError,

		SaveFailedError,

		OtherError
	}
}
