using System;
using System.Text;

namespace IXVEVO.CUE.Gallery.ImageVault
{
	/// <summary>
	/// This class defines the state for the navigation panels in the full view.
	/// </summary>
	[Serializable]
	public class VaultState : System.ICloneable
	{
		/// <summary>
		/// Binary-serialized with the object, so field changes affect reading earlier saved states.
		/// </summary>
		public ViewState _FolderState;
		public ViewState _AlbumState;
		public ViewState _KeywordState;
		public ViewState _DateState;
		public ViewState _PlaceState;
		public ViewState _PeopleState;
		public ViewState _DateRangeState;
		public ViewState _RecentState;

		public bool _ShowWelcomeDialog;
		public bool _ShowUnloadDialog;
		public bool _ShowSwitchToSingleDialog;
		public bool _ShowHowDoITipDialog;
		public bool _ViewSearchCollapsed;
		public bool _TransferImagesCollapsed;
		public bool _SingleImagePropertiesCollapsed;
		
		public int _CurrentAlbum;
		public int _LastAlbumOpened;
		public string _CurrentFolder;
		public string _StartupFolder;
		
		public int _LastViewedImageCatalogID;
		public int _LastActiveImageCatalogID; // used to set up the thumbnail panel scroll position without changing the currently viewed image
		
		public int _ThumbnailPanelHeight;   // used to set the thumbnailpanel size to what it was during the previous session
		public int _ThumbnailPanelWidth;

		public int _LastRecentListOpened;

		public bool _ReadWriteKeywordsInEXIF;


	/// <summary>
	/// Dialog flags start true so first-run dialogs show; other fields keep type defaults (0,
	/// false, null).
	/// </summary>
	public VaultState()
	{
			_ShowWelcomeDialog = true;
			_ShowUnloadDialog = true;
			_ShowSwitchToSingleDialog = true;
			_ReadWriteKeywordsInEXIF = false;
	}
		
	/// <summary>
	/// Creates a shallow copy of this state.
	/// </summary>
	/// <returns></returns>
	public object Clone() 
	{
		return this.MemberwiseClone();
	}

	/// <summary>
	/// Reports only the EXIF keyword flag, not the rest of the state.
	/// </summary>
	public override string ToString()
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("\tReadWriteKeywordsInEXIF: " + this._ReadWriteKeywordsInEXIF.ToString());
		return sb.ToString();
	}
	}
}
