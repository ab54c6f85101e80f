namespace IXVEVO.CUE.Gallery.Asset
{
	using System;
	using LEAD.Drawing;

	/// <summary>
	/// Summary description for Assets.
	/// </summary>
	public abstract class AssetBase
	{
		
		// thumbnail image
		private LEAD.Drawing.Image _ThumbnailImage = null;

		// thumbnail reference count -
		// the thumbnail image should only be disposed once
		// all references to the thumbnail image have been
		// removed

		private int _ThumbnailReferenceCount = 1;

		// full pathname
		private String _PathName = null;

		// catalog ID
		private int _CatalogID = -1;


		public AssetBase()
		{
		}

		/// <summary>
		/// Media gallery factory: returns a StillImageAsset, VideoAsset or AudioAsset, or null for
		/// a null path, a name with no dot, or an unlisted extension. Still image wins when an
		/// extension is in more than one list.
		/// </summary>
		public static AssetBase CreateAsset(String pathName)
		{
			
			// this method is used to instantiate an asset object
			// of the appropiate type based on the file's extension
			// and is used for media gallery assets only, for DocGallery
			// assets call CreateDocAsset

			AssetBase asset = null;

			if (pathName == null)
				return asset;

			//Obtain file extension
			int lastOccur = pathName.LastIndexOf('.');

			// some technically invalid file names
			// don't have an extension - return - don't need
			// file to have an extension in the current implementation

			if (lastOccur == -1)
				return asset;

			// must account for bug in lastIndexOf
			// when activeFileName starts with '.'
			String extension;

			// A name whose only dot is the first character, such as ".jpg", is passed whole as the
			// extension, so it still matches its list.
			if ( lastOccur == 0)
			{
				extension = pathName;
			}
			else
				extension = pathName.Substring(lastOccur);

			// see if asset is one of our types
			if (AssetTypes.IsStillImage(extension) == true)
			{

				asset = new StillImageAsset();

			}
			else if (AssetTypes.IsVideo(extension) == true)
			{

				asset = new VideoAsset();
			}
			else  if (AssetTypes.IsAudio(extension) == true)
			{
				asset = new AudioAsset();
			}
		
			// assign path name and return
			if (asset != null)
				asset.PathName = pathName;

			return asset;

		}

		/// <summary>
		/// Document gallery factory: returns a DocImageAsset or EditableDocAsset, or null. ".jpg"
		/// and ".tif" are doc images here although CreateAsset treats them as still images.
		/// </summary>
		public static AssetBase CreateDocAsset(String pathName)
		{
			// this method is used to instantiate an asset object
			// of the appropiate type based on the file's extension
			// and is used for document gallery assets only, for
			// media gallery assets call CreateAsset

			AssetBase asset = null;

			if (pathName == null)
				return asset;

			//Obtain file extension
			int lastOccur = pathName.LastIndexOf('.');

			// some technically invalid file names
			// don't have an extension - return - don't need
			// file to have an extension in the current implementation

			if (lastOccur == -1)
				return asset;

			// must account for bug in lastIndexOf
			// when activeFileName starts with '.'
			String extension;

			if ( lastOccur == 0)
			{
				extension = pathName;
			}
			else
				extension = pathName.Substring(lastOccur);

			// see if asset is one of our types
			if (AssetTypes.IsDocImage(extension) == true)
			{

				asset = new DocImageAsset();

			}
			else if (AssetTypes.IsEditableDoc(extension) == true)
			{

				asset = new EditableDocAsset();
			}
		
			// assign path name and return
			if (asset != null)
				asset.PathName = pathName;

			return asset;
		}

		/// <summary>
		/// Setting this does not dispose the previous thumbnail or change the reference count; call
		/// DisposeThumbnail first.
		/// </summary>
		public LEAD.Drawing.Image ThumbnailImage 
		{
			get
			{
				return this._ThumbnailImage;
			}

			set
			{
				this._ThumbnailImage = value;
			}
		}

		public String PathName 
		{
			get
			{
				return this._PathName;
			}

			set
			{
				this._PathName = value;
			}
		}

		public int CatalogID
		{
			get
			{
				return this._CatalogID;
			}
			set
			{
				this._CatalogID = value;
			}
		}


		/// <summary>
		/// Dispose the thumbnail, if necessary
		/// </summary>
		public void DisposeThumbnail(bool refresh)
		{
			// if reference count is larger than one,
			// then this method was called I) as the
			// result of an asset being removed and ii) an
			// item being removed from an EditableItemList,
			// aka the history list - only dispose the thumbnail
			// image when the count is 1 (when not refreshing)

			// Note: reference count stays at 1 if successive refresh()'s are executed

			if (this._ThumbnailReferenceCount <= 1 || refresh == true)
			{

				// Thumbnails are shared, so this only runs when this holder is the last one, or on
				// refresh.
				if (this._ThumbnailImage != null)
				{
				
					Image thumb = this._ThumbnailImage;
					thumb.Dispose();
					thumb = null;

					this._ThumbnailImage = null;
				}

				// A refresh leaves the count alone, so other holders still count after the image
				// is reloaded.
				if (refresh == false)
					this._ThumbnailReferenceCount = 1;
			}
			else
				this._ThumbnailReferenceCount--;
		}


		/// <summary>
		/// Call once for each extra holder of the same thumbnail; each holder then calls
		/// DisposeThumbnail(false) once.
		/// </summary>
		public void IncrementThumbnailReferenceCount()
		{
			this._ThumbnailReferenceCount++;
		}

	} // class AssetBase
}
