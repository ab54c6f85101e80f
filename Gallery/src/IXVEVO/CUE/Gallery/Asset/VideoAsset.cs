namespace IXVEVO.CUE.Gallery.Asset
{
	/// <summary>
	/// Video asset. IsSupported starts true, and other code clears it for files that cannot be
	/// played.
	/// </summary>
	public class VideoAsset : AssetBase
	{	
		// a video is supported only if it can be played
		// with MediaPlayer
		private bool _IsSupported;
		
		public VideoAsset()
		{
			_IsSupported = true;
		}

		public bool IsSupported
		{
			get
			{
				return this._IsSupported;
			}
			set
			{
				this._IsSupported = value;
			}
		}

	} // class VideoAsset
}
