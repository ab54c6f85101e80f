/*
 * Lazily creates one ChangeManagerCallbacks object, registers it through
 * ImageManager.RegisterCallback, and forwards change notifications to it. ChangeManagerCallbacks
 * implements ICallback and turns each notification into a static event, so listeners subscribe on
 * the class, not on the registered instance. Every forwarder calls Register first, so callers need
 * no setup step and the first notification of any kind performs the registration. A notification
 * whose event has no subscribers is dropped without error.
 */
using System;
using IXVEVO.CUE.ImageManager.Interop;


namespace IXVEVO.CUE.Gallery.ImageManager
{
	public class ChangeManager
	{
		/// <summary>
		/// Set once and never cleared, so the callback object is created and registered at most
		/// once per process.
		/// </summary>
		static private bool _Registered = false;
		/// <summary>
		/// Stays null until the first Register call; the forwarders below depend on Register having
		/// filled it in.
		/// </summary>
		static public ChangeManagerCallbacks _Callbacks;

		/// <summary>
		/// Idempotent: the first call creates and registers the callback object, and later calls
		/// return at once. The flag is set before RegisterCallback runs, so if registration throws,
		/// later calls will not retry it.
		/// </summary>
		public static void Register()
		{
			if ( ! _Registered )
			{
				_Registered = true;
				_Callbacks = new ChangeManagerCallbacks();
				ImageManager.RegisterCallback( _Callbacks );
			}
		}

        /// <summary>
        /// Register must come first because _Callbacks is null until it runs; without it, the first
        /// notification would throw NullReferenceException.
        /// </summary>
        public static void ModifyDisplayView(short operation, int dispIndex, int imageID)
        {
            Register();
            _Callbacks.ModifyDisplayView(operation, dispIndex, imageID);
        }

        public static void UpdateCatalogView()
		{
			Register();
			_Callbacks.UpdateCatalogView();
		}

		public static void UpdateDisplayView()
		{
			Register();
			_Callbacks.UpdateDisplayView();
		}

		public static void UpdateTargetImage( int target, int viewBegin, int viewEnd )
		{
			Register();
			_Callbacks.UpdateTargetImage( target, viewBegin, viewEnd );
		}

        /// <summary>
        /// Matches the event-handler signature (sender, args), so it can be attached directly to a
        /// keyword-list change event and relay it to _KeywordListModified subscribers.
        /// </summary>
        public static void KeywordListModified(object sender, ImageManager.KeywordListModifiedEventArgs e)
        {
            Register();
            _Callbacks.KeywordListModified(sender, e);
        }

        public static void ImageKeywordListModified(object sender, ImageManager.ImageKeywordListModifiedEventArgs e)
        {
            Register();
            _Callbacks.ImageKeywordListModified(sender, e);
        }


        /// <summary>
        /// UpdateSelectionHighlight, UpdateSelections and UpdateSearchCriteria have no static
        /// forwarder in ChangeManager; in this class they are reachable only through a
        /// ChangeManagerCallbacks instance.
        /// </summary>
        public class ChangeManagerCallbacks : ICallback
        {
            public delegate	void	ModifyDisplayViewHandler( short operation, int dispIndex, int imageId );
            public delegate void UpdateCatalogViewHandler();
            public delegate void UpdateDisplayViewHandler();
            public delegate void UpdateTargetImageHandler(int target, int viewBegin, int viewEnd);
            public delegate void UpdateSelectionHighlightHandler(System.Int32 selectImageID);
            public delegate void UpdateSelectionsHandler();
            public delegate void UpdateSearchCriteriaHandler(ImageManager.SearchCriteria searchCriteria, bool on);
            public delegate void KeywordListModifiedHandler(object sender, ImageManager.KeywordListModifiedEventArgs e);
            public delegate void ImageKeywordListModifiedHandler(object sender, ImageManager.ImageKeywordListModifiedEventArgs e);

            /// <summary>
            /// The events are static, so subscribers are shared by every instance; a handler
            /// attached once hears notifications from whichever instance raises them.
            /// </summary>
            static public event ModifyDisplayViewHandler _ModifyDisplayView;
            static public event UpdateTargetImageHandler _UpdateTargetImage;
            static public event UpdateSelectionHighlightHandler _UpdateSelectionHighlight;
            static public event UpdateSelectionsHandler _UpdateSelections;
            static public event UpdateDisplayViewHandler _UpdateDisplayView;
            static public event UpdateCatalogViewHandler _UpdateCatalogView;
            static public event UpdateSearchCriteriaHandler _UpdateSearchCriteria;
            static public event KeywordListModifiedHandler _KeywordListModified;
            static public event ImageKeywordListModifiedHandler _ImageKeywordListModified;

            public void ModifyDisplayView(short operation, int dispIndex, int imageID)
            {
                // Raising an event with no subscribers would throw NullReferenceException, so each
                // method checks for null first; the same pattern repeats in every method below.
                if (_ModifyDisplayView != null)
                    _ModifyDisplayView(operation, dispIndex, imageID);
            }
            
            public void UpdateCatalogView()
            {
                if (_UpdateCatalogView != null)
                    _UpdateCatalogView();
            }

            public void UpdateDisplayView()
            {
                if (_UpdateDisplayView != null)
                    _UpdateDisplayView();
            }

            public void UpdateTargetImage(int target, int viewBegin, int viewEnd)
            {
                if (_UpdateTargetImage != null)
                    _UpdateTargetImage(target, viewBegin, viewEnd);
            }

            public void UpdateSelectionHighlight(System.Int32 selectImageID)
            {
                if (_UpdateSelectionHighlight != null)
                    _UpdateSelectionHighlight(selectImageID);
            }
            public void UpdateSelections()
            {
                if (_UpdateSelections != null)
                    _UpdateSelections();
            }


            public void UpdateSearchCriteria(ImageManager.SearchCriteria searchCriteria, bool on)
            {
                if (_UpdateSearchCriteria != null)
                    _UpdateSearchCriteria(searchCriteria, on);
            }

            public void KeywordListModified(object sender, ImageManager.KeywordListModifiedEventArgs e)
            {
                if (_KeywordListModified != null)
                    _KeywordListModified(sender, e);
            }

            public void ImageKeywordListModified(object sender, ImageManager.ImageKeywordListModifiedEventArgs e)
            {
                if (_ImageKeywordListModified != null)
                    _ImageKeywordListModified(sender, e);
            }

            
        }
    }
}
