namespace IXVEVO.CUE.Gallery.ImageManager
{
	/// <summary>
	/// Kind of catalog validation operation
	/// </summary>
	public enum CatalogValidatorOperation:short
	{
		/// <summary>
		/// Default value zero, meaning no validation is requested.
		/// </summary>
		None,
		Foreground,
		Background,
		Add_Or_Update
	}
}
