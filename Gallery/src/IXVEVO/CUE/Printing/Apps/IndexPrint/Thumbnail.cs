#region Using directives

using System;
using System.Runtime.InteropServices;

using IXVEVO.CUE.Gallery.Asset;

#endregion

namespace IXVEVO.CUE.Printing.Apps.IndexPrint
{
	/// <summary>
	/// Thumbnail data for an image or movie file.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class Thumbnail
	{
        #region Fields

		private string	_ThumbnailURL;
		private bool	_hasSound,
			_isMovie;

		#endregion

		/// <summary>
		/// Creates a thumbnail for a supported file that exists on disk.
		/// </summary>
		/// <param name="location">Image Location</param>
		/// <param name="soundFlag">Has Sound</param>
		/// <param name="movieFlag">Is Movie</param>
		public Thumbnail(string location, bool soundFlag, bool movieFlag)
		{
			// The type check runs first, so an unsupported name fails without touching the disk; a
			// supported name that does not exist on disk fails here too, with the same message.
			if (!AssetTypes.IsSupportedType(location)
				|| !System.IO.File.Exists(location))
			{
				throw new System.ArgumentException("Error creating thumbnail: Type not supported " + location);
			}
			// These fields are set only here and have no setters, so a Thumbnail never changes
			// after it is built.
			_ThumbnailURL = location;
			_hasSound = soundFlag;
			_isMovie = movieFlag;
		}

		/// <summary>
		/// Image Location
		/// </summary>
		public string ImageURL
		{
			get { return _ThumbnailURL; }
		}

		/// <summary>
		/// Movie (Boolean)
		/// </summary>
		public bool IsMovie
		{
			get { return _isMovie; }
		}

		/// <summary>
		/// Has Sound (Boolean)
		/// </summary>
		public bool HasSound
		{
			get { return _hasSound; }
		}
	}
}
