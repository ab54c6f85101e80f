using System;
using IXVEVO.CUE.Gallery.PrintTab;

namespace IXVEVO.CUE.Printing.Apps.QuickPrint
{
	/// <summary>
	/// Computes how many photos fit on a page and where each photo is placed.
	/// </summary>
	public class PresentationLayout

	{
		#region Member Data
		private const string CLASSNAME = "PresentationLayout";

		// where lengths are equal, 
		// width and height from image file have precedence over those from printer driver
		// and width and height from image file WILL be preserved
		
		// since page and photo properties may be set in any order, 
		// all are cached upon the first use 
		// with the orig* versions the cache will just load like a record, 
		// for example the photo dimensions are invariant
		// and we keep a separate copy so that we know which way: XY or YX is the "original"

		private double _PageWidthOrig;
		private double _PageHeightOrig;
		
		private double _PhotoWidthOrig;
		private double _PhotoHeightOrig;
		
		private double _PageMarginLeftOrig;
		private double _PageMarginRightOrig;
		private double _PageMarginTopOrig;
		private double _PageMarginBottomOrig;
		
		private double _PhotoMarginOfError;

		private double _MinimumGapWidth;
		
		private double _PreferredGapWidth;
		
		private bool _OkayToRotatePhotos = true;
		
		private bool _OkayToRotatePage;
		
		private bool _DoBestFit;
		
		private double _PageWidth;
		private double _PageHeight;
		
		private double _PhotoWidth;
		private double _PhotoHeight;
		
		private double _PageMarginLeft;
		private double _PageMarginRight;
		private double _PageMarginTop;
		private double _PageMarginBottom;
		
		private double _PrintableAreaWidth;
		private double _PrintableAreaHeight;
		
		private int _NumPhotosVertical;
		private int _NumPhotosHorizontal;


		private double _GapWidthAdjusted;
		private double _PhotoWidthAdjusted;
		private double _PhotoHeightAdjusted;
		private double _PageMarginLeftAdjusted;
		private double _PageMarginTopAdjusted;
		
		// some of the methods may be called more than once without
		// changing the settings - checking this flag will eliminate
		// redundant calculations
		private bool _DirtySettings = true;
		private bool _DirtyLayout = true;

		#endregion

		#region Functions

		public PresentationLayout()
		{
			Reset();
		}

		/// <summary>
		/// Return all member data to initialized state.
		/// </summary>
		public void
		Reset()
		{
			// -1 marks a dimension or margin as not yet set; SomethingNotSet relies on this, so a
			// real value must be zero or more.
			_PageWidthOrig = -1;
			_PageHeightOrig = -1;
			
			_PageMarginLeftOrig = -1;
			_PageMarginRightOrig = -1;
			_PageMarginTopOrig = -1;
			_PageMarginBottomOrig = -1;
			
			_PhotoWidthOrig = -1;
			_PhotoHeightOrig = -1;
			
			_PhotoMarginOfError = 0.0;
			
			// The float literals widen to double, so the stored default is close to but not
			// exactly 0.1.
			_MinimumGapWidth = 0.1f;
			_PreferredGapWidth = 0.1f;
			
			_PrintableAreaWidth = 0.0;
			_PrintableAreaHeight = 0.0;
			
			_PhotoWidthAdjusted = 0.0;
			_PhotoHeightAdjusted = 0.0;
			
			_PageMarginLeftAdjusted = 0.0;
			_PageMarginTopAdjusted = 0.0;
			
			// Resetting always forces both the photo count and the layout to be recomputed on next
			// use.
			DirtySettings = true;
		}


		/// <summary>
		/// Check to see if all necessary settings have been set.
		/// </summary>
		private bool
		SomethingNotSet()
		{
			// Gap widths and the margin of error are not checked because Reset always gives them
			// usable defaults.
			if ( (_PageWidthOrig < 0) || _PageHeightOrig < 0
					|| (_PageMarginLeftOrig < 0) || _PageMarginRightOrig < 0
					|| (_PageMarginTopOrig < 0) || (_PageMarginBottomOrig < 0)
					|| _PhotoHeightOrig < 0 || _PhotoWidthOrig < 0
				)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		// get/set OkayToRotatePhotos, boolean
		public bool 
		OkayToRotatePhotos
		{
			get { return _OkayToRotatePhotos; }
			set 
			{
				if (value != _OkayToRotatePhotos)
				{
					DirtySettings = true;
				}

				_OkayToRotatePhotos = value; 
			}
		}
		

		/// <summary>
		/// Mark the settings to indicate a change so that new calculations
		/// will be performed.
		/// </summary>
		private bool 
		DirtySettings
		{
			set 
			{ 
				// Any settings change also invalidates the layout, because the layout is built
				// from the photo count.
				_DirtySettings = true;
				_DirtyLayout = true;
			}
		}
		
		// get/set OkayToRotatePage, boolean
		public bool 
		OkayToRotatePage 
		{
			get { return _OkayToRotatePage; }
			set 
			{
				if (value != _OkayToRotatePage)
				{
					DirtySettings = true;
				}

				_OkayToRotatePage = value; 
			}
		}
		// get/set DoBestFit,  boolean
		// if true then also compare margins to find the better fit when photo counts are tied
		// if false then find layout with most photos
		//   if numbers are tied, the non-rotated layout is kept
		public bool 
		DoBestFit 
		{
			get 
			{ 
				return _DoBestFit; 
			}
			set 
			{ 
				if (value != _DoBestFit)
				{
					DirtySettings = true;
				}

				_DoBestFit = value; 
			}
		}

		/// <summary>
		/// Get/Set the original page height from printer driver.
		/// </summary>
		public double 
		PageHeight 
		{ 
			get 
			{ 
				return _PageHeight; 
			}
				
			set 
			{ 
				// The compare is against the original value, since _PageHeight may hold the
				// rotated width after a count.
				if (value != _PageHeightOrig)
				{
					DirtySettings = true;
				}
				
				_PageHeightOrig = value;
				// The getter returns the working value, which GetPhotoCount may later swap with
				// the width when the page is rotated.
				_PageHeight = _PageHeightOrig;
			}
		}


		/// <summary>
		/// Get/Set original page width from printer driver.
		/// </summary>
		public double 
		PageWidth 
		{ 
			get 
			{ 
				return _PageWidth; 
			}
				
			set 
			{ 
				if (value != _PageWidthOrig)
				{
					DirtySettings = true;
				}
				
				_PageWidthOrig = value;
				_PageWidth = _PageWidthOrig;
			}
		}
		
		/// <summary>
		/// Get/Set photo height from image file.
		/// </summary>
		public double 
		PhotoHeight 
		{ 
			get 
			{ 
				return _PhotoHeight; 
			}
				
			set 
			{ 
				if (value != _PhotoHeightOrig)
				{
					DirtySettings = true;
				}
				
				_PhotoHeightOrig = value;
				_PhotoHeight = _PhotoHeightOrig;
			}
		}
		
		/// <summary>
		/// Get/Set photo width from image file.
		/// </summary>
		public double 
		PhotoWidth 
		{ 
			get 
			{ 
				return _PhotoWidth; 
			}
				
			set 
			{ 
				if (value != _PhotoWidthOrig)
				{
					DirtySettings = true;
				}
				
				_PhotoWidthOrig = value;
				_PhotoWidth = _PhotoWidthOrig;
			}
		}
		
		/// <summary>
		/// Get/Set photo margin error (0.0<=value<=0.2).
		/// </summary>
		public double 
		PhotoMarginOfError 
		{ 
			get 
			{ 
				return _PhotoMarginOfError; 
			}
				
			set 
			{ 
				if (value != _PhotoMarginOfError)
				{
					DirtySettings = true;
				}
				
				_PhotoMarginOfError = value;

				// constrain
				if (_PhotoMarginOfError > 0.20)
				{
					// 0.20f widens to a double slightly above 0.2.
					_PhotoMarginOfError = 0.20f;
				}
			
				if (_PhotoMarginOfError < 0)
				{
					_PhotoMarginOfError = 0;
				}
			}
		}

		/// <summary>
		/// Get/Set original left paper margin from printer driver.
		/// </summary>
		public double 
		PageMarginLeft 
		{ 
			get 
			{ 
				return _PageMarginLeft; 
			}
				
			set 
			{ 
				if (value != _PageMarginLeftOrig)
				{
					DirtySettings = true;
				}
				
				_PageMarginLeftOrig = value;
				_PageMarginLeft = _PageMarginLeftOrig;
			}
		}
		
		/// <summary>
		/// Get/Set original right paper margin from printer driver.
		/// </summary>
		public double 
		PageMarginRight 
		{ 
			get 
			{ 
				return _PageMarginRight; 
			}
				
			set 
			{ 
				if (value != _PageMarginRightOrig)
				{
					DirtySettings = true;
				}
				
				_PageMarginRightOrig = value;
				_PageMarginRight = _PageMarginRightOrig;
			}
		}
		
		/// <summary>
		/// Get/Set original top paper margin from printer driver.
		/// </summary>
		public double 
		PageMarginTop 
		{ 
			get 
			{ 
				return _PageMarginTop; 
			}
				
			set 
			{ 
				if (value != _PageMarginTopOrig)
				{
					DirtySettings = true;
				}
				
				_PageMarginTopOrig = value;
				_PageMarginTop = _PageMarginTopOrig;
			}
		}
		
		/// <summary>
		/// Get/Set original bottom paper margin from printer driver.
		/// </summary>
		public double 
		PageMarginBottom 
		{ 
			get 
			{ 
				return _PageMarginBottom; 
			}
				
			set 
			{ 
				if (value != _PageMarginBottomOrig)
				{
					DirtySettings = true;
				}
				
				_PageMarginBottomOrig = value;
				_PageMarginBottom = _PageMarginBottomOrig;
			}
		}
		
		
		public double 
		MinimumGapWidth 
		{ 
			get 
			{
				return _MinimumGapWidth; 
			}
				
			set 
			{ 
				if (value != _MinimumGapWidth)
				{
					DirtySettings = true;
				}
				
				_MinimumGapWidth = value;

				// Negative gaps are stored as 0, but the dirty check above compares the raw value,
				// so repeatedly setting the same negative value still marks settings dirty.
				if (_MinimumGapWidth < 0)
				{
					_MinimumGapWidth = 0;
				}
			}
		}
		
		
		/// <summary>
		/// Get/Set preferred gap width between photos.
		/// </summary>
		public double 
		PreferredGapWidth 
		{ 
			get 
			{
				return _PreferredGapWidth; 
			}
				
			set 
			{ 
				if (value != _PreferredGapWidth)
				{
					DirtySettings = true;
				}
				
				_PreferredGapWidth = value;

				if (_PreferredGapWidth < 0)
				{
					_PreferredGapWidth = 0;
				}
			}
		}


		/// <summary>
		/// Get total number of photos that fit on a page in vertical direction with current settings.
		/// </summary>
		/// <returns>Total number of photos on the vertical axis.</returns>
		public int 
		GetPhotoCountVertical()
		{
			//if something isn't set, bail out
			if (SomethingNotSet())
			{
				return -1;
			}

			// save some time, check the dirty flag (change in settings)
			if (!_DirtySettings)
			{
				// just return the cached answer
				return _NumPhotosVertical;
			}

			// The public overload refreshes both counts and clears the dirty flag, so the cached
			// branch above serves later calls.
			GetPhotoCount();

			return _NumPhotosVertical;
		}

		/// <summary>
		/// Get total number of photos that fit on a page in horizontal direction with current settings.
		/// </summary>
		/// <returns>Total number of photos on the horizontal axis.</returns>
		public int
		GetPhotoCountHorizontal()
		{
			//if something isn't set, bail out
			if (SomethingNotSet())
			{
				return -1;
			}

			// save some time, check the dirty flag (change in settings)
			if (!_DirtySettings)
			{
				// just return the cached answer
				return _NumPhotosHorizontal;
			}

			GetPhotoCount();

			return _NumPhotosHorizontal;
		}


		/// <summary>
		/// Calculate number of photos that will fit on a page, including 
		/// consideration (if applicable) for layout with rotated photos and rotated page.
		/// Use given values for page width, height; photo width, height; print margins.
		/// </summary>
		/// <returns>Number of photos that will fit on a page.</returns>
		public int
		GetPhotoCount()
		{
			string msg = String.Empty;

			// if something isn't set, bail out
			if (SomethingNotSet())
			{
				return -1;
			}

			// save some time, check the dirty flag (change in settings)
			if (!_DirtySettings)
			{
				// just return the cached answer
				return (_NumPhotosHorizontal * _NumPhotosVertical);
			}

			// Cleared before the work so the private count calls below cannot recurse into a
			// recalculation.
			_DirtySettings = false;

			// if neither of these control flags are set, then we don't have a choice, just forget
			// about rotated version and return that answer
			if (!(_OkayToRotatePage) && !_OkayToRotatePhotos)
			{
				// With no rotation allowed, the single layout is final and its counts stay in the
				// fields.
				GetPhotoCount(false, false);

				// all that matters is the product of the following
				return (_NumPhotosHorizontal * _NumPhotosVertical);
			}
			
			int countRotated, countNotRotated;
			double marginRatioRotated, marginRatioNotRotated;
			bool rotatePage = _OkayToRotatePage;
			// if OkayToRotatePage == true, then we can ignore this flag
			bool rotatePhoto = _OkayToRotatePhotos;
			
			// With both flags on, the first pass rotates only the photo; the second flips the page
			// instead, so the two candidates are photo-rotated and page-rotated.
			if ( rotatePage && rotatePhoto )
			{
				// preserve the original orientation of the image which would've been chosen
				// if OkayToRotate flags not enabled
				rotatePage = false;
			}
			
			bool workPage = rotatePage;
			bool workPhoto = rotatePhoto;
			
			msg = String.Format("okayToRotatePage = {0}, okayToRotatePhoto = {1}", rotatePage, rotatePhoto);
			
			QuickPrintTrace.TraceMsg(
				Tracing.GetTrace().Info,
				CLASSNAME,
				"GetPhotoCount()",
				msg
				);

			// this is the default, 
			// just find configuration that produces the highest number of photos
			msg = String.Format("_DoBestFit = {0}", _DoBestFit);
			
			QuickPrintTrace.TraceMsg(
				Tracing.GetTrace().Info,
				CLASSNAME,
				"GetPhotoCount()",
				msg
				);

			if (!(_DoBestFit))
			{
				// now compare results of rotated vs. non-rotated
				countRotated = GetPhotoCount(workPage, workPhoto);
				
				if(_OkayToRotatePage)
				{
					workPage = !workPage;
				}
				else
				{
					workPhoto = !workPhoto;
				}
				
				countNotRotated = GetPhotoCount(workPage, workPhoto);
				
				msg = String.Format("countRotated = {0}, countNotRotated = {1}", 
						countRotated, countNotRotated);

				QuickPrintTrace.TraceMsg(
					Tracing.GetTrace().DetailedInfo,
					CLASSNAME,
					"GetPhotoCount()",
					msg
					);


				// On a tie the second layout, already in the fields, is kept.
				if (countRotated > countNotRotated)
				{
					msg = "Using Rotated layout";

					QuickPrintTrace.TraceMsg(
						Tracing.GetTrace().Info,
						CLASSNAME,
						"GetPhotoCount()",
						msg
						);

					// must undo the last setting before making final calculation
					if(_OkayToRotatePage)
					{
						workPage = !workPage;
					}
					else
					{
						workPhoto = !workPhoto;
					}
					
					// Recomputes the winning layout because the fields still hold the other one.
					GetPhotoCount(workPage, workPhoto);
				}
				else
				{
					msg = "Using Non-Rotated layout";

					QuickPrintTrace.TraceMsg(
						Tracing.GetTrace().Info,
						CLASSNAME,
						"GetPhotoCount()",
						msg
						);
				}

			}
				// try all combinations to find most photos and most fit
			else
			{
				countRotated = GetPhotoCount(workPage, workPhoto);
				
				msg = String.Format("countRotated = {0}", 
						countRotated);

				QuickPrintTrace.TraceMsg(
					Tracing.GetTrace().DetailedInfo,
					CLASSNAME,
					"GetPhotoCount()",
					msg
					);
				
				// The ratio must be read right after its count call, because it uses the fields
				// that call just set.
				marginRatioRotated = EstimateMarginRatio(countRotated);
				
				if(_OkayToRotatePage)
				{
					workPage = !workPage;
				}
				else
				{
					workPhoto = !workPhoto;
				}
				
				countNotRotated = GetPhotoCount(workPage, workPhoto);
				
				msg = String.Format("countNotRotated = {0}", 
					countNotRotated);

				QuickPrintTrace.TraceMsg(
					Tracing.GetTrace().DetailedInfo,
					CLASSNAME,
					"GetPhotoCount()",
					msg
					);

				marginRatioNotRotated =  EstimateMarginRatio(countNotRotated);
				
				// Equal photo counts are settled by the ratio nearer 1; an equal ratio keeps the
				// second layout. A zero count yields ratio 0, which counts as distance 1.
				if ( (countRotated > countNotRotated)
						||
						( (countRotated == countNotRotated)
						&& 
						// the ratio closer to 1 is the winner (margins are more even)
						(Math.Abs(1 - marginRatioRotated) < Math.Abs(1 - marginRatioNotRotated)) 
						)
					)
				{
					if (countRotated > countNotRotated)
					{
						msg = "Based on count of photos -";

						QuickPrintTrace.TraceMsg(
							Tracing.GetTrace().Info,
							CLASSNAME,
							"GetPhotoCount()",
							msg
							);
					}
					else
					{
						msg = "Based on margins -";

						QuickPrintTrace.TraceMsg(
							Tracing.GetTrace().Info,
							CLASSNAME,
							"GetPhotoCount()",
							msg
							);
					}
					
					msg = "Using Rotated layout";

					QuickPrintTrace.TraceMsg(
						Tracing.GetTrace().Info,
						CLASSNAME,
						"GetPhotoCount()",
						msg
						);

					// must undo the last setting before making final calculation
					if(_OkayToRotatePage)
					{
						workPage = !workPage;
					}
					else
					{
						workPhoto = !workPhoto;
					}
					
					GetPhotoCount(workPage, workPhoto);
				}
				else
				{
					msg = "Using Non-Rotated layout";

					QuickPrintTrace.TraceMsg(
						Tracing.GetTrace().Info,
						CLASSNAME,
						"GetPhotoCount()",
						msg
						);
				}
			}
			
			return (_NumPhotosVertical * _NumPhotosHorizontal);
		}
		
		/// <summary>
		/// Four combinations are possible due to two possible orientations of image:
		/// (1) page orientation -> landscape, photo orientation -> landscape
		/// (2) page orientation -> landscape, photo orientation -> portrait
		/// (3) page orientation -> portrait, photo orientation-> landscape
		/// (4) page orientation -> portrait, photo orientation -> portrait
		/// </summary>
		/// <returns>Number of photos that fit on a page with the given orientation.</returns>
		private int 
		GetPhotoCount
		(
			bool paperRotated,
			bool photoRotated
		)
		{
			// order of assignment matters here
			// the photo and page dimensions are taken from strictly the image file
			// and printer driver files, whereas the cache into which we work originally
			// may be rotated due to the settings below
			
			if (photoRotated)
			{
				// rotate photo
				_PhotoWidth = _PhotoHeightOrig;
				_PhotoHeight = _PhotoWidthOrig;
			}
			else
			{
				_PhotoWidth = _PhotoWidthOrig;
				_PhotoHeight = _PhotoHeightOrig;
			}
			
			if (paperRotated)
			{
				// rotate page 
				_PageWidth = _PageHeightOrig;
				// Swapping sides turns the margins a quarter turn: top becomes left, right becomes
				// top, bottom becomes right, left becomes bottom.
				_PageHeight = _PageWidthOrig;
				
				_PageMarginLeft = _PageMarginTopOrig;
				_PageMarginRight = _PageMarginBottomOrig;
				_PageMarginTop = _PageMarginRightOrig;
				_PageMarginBottom = _PageMarginLeftOrig;
			}
			else
			{
				_PageWidth = _PageWidthOrig;
				_PageHeight = _PageHeightOrig;
				
				_PageMarginLeft = _PageMarginLeftOrig;
				_PageMarginRight = _PageMarginRightOrig;
				_PageMarginTop = _PageMarginTopOrig;
				_PageMarginBottom = _PageMarginBottomOrig;
			}
			
			_PrintableAreaWidth = _PageWidth - _PageMarginLeft - _PageMarginRight;
			_PrintableAreaHeight = _PageHeight - _PageMarginTop - _PageMarginBottom;
			
			// Photos may shrink by the margin of error to fit more, e.g. a 6 wide photo with 0.1
			// error counts as 5.4.
			double photoAdjWidth = _PhotoWidth * (1 - _PhotoMarginOfError);
			double photoAdjHeight = _PhotoHeight * (1 - _PhotoMarginOfError);
			
			// With a printable width of 11 and photos counted at 5.4, the result is 2; a zero or
			// negative area gives 0.
			_NumPhotosHorizontal = (int)(_PrintableAreaWidth / (photoAdjWidth)); // always round down
			_NumPhotosVertical = (int)(_PrintableAreaHeight / (photoAdjHeight)); // always round down
			
			// this case occurs whenever photos are too big to fit - we shouldn't be here very often,
			// only with abnormal settings - though this is valid
			if (_NumPhotosHorizontal == 0 || _NumPhotosVertical == 0)
			{
				return 0;
			}
			
			// if more than one photo fits in either dimension, then we need to consider minimum spacing
			if (_NumPhotosHorizontal > 1)
			{
				// Leftover space split into the gaps between photos, e.g. (11 - 2 * 5.4) / 1 =
				// 0.2.
				double gapWidthCandidate = 
					((_PrintableAreaWidth) - (_NumPhotosHorizontal * photoAdjWidth))
					/ (_NumPhotosHorizontal - 1);
				
				if (gapWidthCandidate < _MinimumGapWidth)
				{
					// Drops only one photo, on the assumption that one fewer photo leaves enough
					// room for the minimum gap.
					_NumPhotosHorizontal--;
				}
			}

			if (_NumPhotosVertical > 1)
			{
				double gapWidthCandidate = 
					((_PrintableAreaHeight) - (_NumPhotosVertical * photoAdjHeight))
					/ (_NumPhotosVertical - 1);
				
				if (gapWidthCandidate < _MinimumGapWidth)
				{
					_NumPhotosVertical--;
					
				}
			}
			
			return (_NumPhotosHorizontal * _NumPhotosVertical);
		}
		
		/// <summary>
		/// Resolve the emerging preferences and potential conflicts for page and photo layout into a
		/// neutral initial setting. This function gets called any time after GetPhotoCount.
		/// </summary>
		/// <returns>-1 = error, 0 = success</returns>
		private int 
		ResolveLayout()
		{
			// Cleared first, so a failed resolve is not retried until settings change.
			_DirtyLayout = false;
			
			// assume that photo dimension can be accepted as is
			_PhotoWidthAdjusted = _PhotoWidth;
			_PhotoHeightAdjusted = _PhotoHeight;
			
			// assume that gap dimension can be accepted as is
			_GapWidthAdjusted = _PreferredGapWidth;
			
			// use this to break for loops
			bool done;
			

			// target horizontal margin first
			double xTotalPhotoWidth;
			double xTotalGapWidth;
			double xTotalMarginWidth;
			double xMarginWidth;

			done = false;
			xTotalPhotoWidth = ( _PhotoWidthAdjusted * _NumPhotosHorizontal );
			xTotalGapWidth = ( _NumPhotosHorizontal - 1 ) * _GapWidthAdjusted;
			// The margin is taken from the full page width, not the printable area, so driver
			// margins are checked below rather than subtracted here.
			xTotalMarginWidth = _PageWidth - ( xTotalPhotoWidth +  xTotalGapWidth );

			xMarginWidth = xTotalMarginWidth / 2;
			
			// target this as long as it's acceptable
			_PageMarginLeftAdjusted = xMarginWidth;
			// Centring is accepted only when the half-margin covers both driver margins.
			if (_PageMarginLeftAdjusted >= _PageMarginLeft && _PageMarginLeftAdjusted >= _PageMarginRight)
			{
				_PageMarginLeftAdjusted = xMarginWidth;
				done = true;
			}
			
			if (!done)
			{
				if (xTotalMarginWidth > (_PageMarginLeft + _PageMarginRight))
				{
					// Keeps the larger of the driver left margin and the centred value, but does
					// not force the right side to its own driver margin.
					if (_PageMarginLeft > _PageMarginLeftAdjusted)
					{
						_PageMarginLeftAdjusted = _PageMarginLeft;
					}
					else
					{
						_PageMarginLeftAdjusted = xTotalMarginWidth - _PageMarginRight;
					}

					done = true;
				}
				else
				{
					// Margins cannot grow, so the gap is tried next, starting from the driver left
					// margin.
					_PageMarginLeftAdjusted = _PageMarginLeft;
				}
			}
			
			if (!done && _NumPhotosHorizontal > 1)
			{
				double gapAdjWidthCandidate = 
					(_PageWidth - (_PhotoWidthAdjusted * _NumPhotosHorizontal)
					- _PageMarginLeftAdjusted - _PageMarginRight);

				if (gapAdjWidthCandidate > 0)
				{
					double gapAdjWidth = gapAdjWidthCandidate / (_NumPhotosHorizontal - 1);
					
					// Accepted only if it is at least the minimum and no wider than the preferred
					// gap; otherwise the minimum is used and the photo size is adjusted next.
					if (gapAdjWidth >= _MinimumGapWidth && gapAdjWidth <= _GapWidthAdjusted)
					{
						_GapWidthAdjusted = gapAdjWidth;
						done = true;
					}
					else
					{
						_GapWidthAdjusted = _MinimumGapWidth;
					}
				}
				else
				{
					_GapWidthAdjusted = _MinimumGapWidth;
				}
			}
			
			if (!done)
			{
				// last chance - we'll offer minimal gap width if we must give up preferred gap width
				// to attain an acceptable margin, otherwise we're forced to adjust the photo
				// dimension(s) to accomodate everything
				double photoAdjWidthCandidate = 
					_PageWidth - _PageMarginLeftAdjusted - _PageMarginRight
					- ( _GapWidthAdjusted * (_NumPhotosHorizontal - 1));
					
				// Photos may be stretched, or shrunk no further than the margin of error; below
				// that the layout fails.
				double photoAdjWidth = photoAdjWidthCandidate / _NumPhotosHorizontal;
				
				if (photoAdjWidth >= (_PhotoWidth * (1 - _PhotoMarginOfError)))
				{
					// everything has been accounted for in total width
					_PhotoWidthAdjusted = photoAdjWidth;
				}
				else
				{
					return -1;
				}
			}
			
			// now repeat above algorithm for the same entities in the vertical direction
			double yTotalPhotoWidth;
			double yTotalGapWidth;
			double yTotalMarginWidth;
			double yMarginWidth;
			
			done = false;
			yTotalPhotoWidth = _PhotoHeightAdjusted * _NumPhotosVertical;
			// The horizontal pass can already have reduced _GapWidthAdjusted, so this pass starts
			// from that gap.
			yTotalGapWidth = (_NumPhotosVertical - 1) * _GapWidthAdjusted;
			yTotalMarginWidth = _PageHeight - (yTotalPhotoWidth + yTotalGapWidth);
			yMarginWidth = yTotalMarginWidth / 2;
			
			// target this as long as it's acceptable
			_PageMarginTopAdjusted = yMarginWidth;
			if (_PageMarginTopAdjusted >= _PageMarginTop && _PageMarginTopAdjusted >= _PageMarginBottom)
			{
				_PageMarginTopAdjusted = yMarginWidth;
				done = true;
			}
			
			if (!done)
			{
				if (yTotalMarginWidth > (_PageMarginTop + _PageMarginBottom))
				{
					if (_PageMarginTop > _PageMarginTopAdjusted)
					{
						_PageMarginTopAdjusted = _PageMarginTop;
					}
					else
					{
						_PageMarginTopAdjusted = yTotalMarginWidth - _PageMarginBottom;
					}
					
					done = true;
				}
				else
				{
					_PageMarginTopAdjusted = _PageMarginTop;
				}
			}
			
			if (!done && _NumPhotosVertical > 1)
			{
				double gapAdjWidthCandidate =
					(_PageHeight - (_PhotoHeightAdjusted * _NumPhotosVertical)
					- _PageMarginTopAdjusted - _PageMarginBottom);
					
				if (gapAdjWidthCandidate > 0)
				{
					double gapAdjWidth = gapAdjWidthCandidate / (_NumPhotosVertical - 1);
					
					if (gapAdjWidth >= _MinimumGapWidth && gapAdjWidth <= _GapWidthAdjusted)
					{
						_GapWidthAdjusted = gapAdjWidth;
						done = true;
					}
					else
					{
						_GapWidthAdjusted = _MinimumGapWidth;
					}
				}
				else
				{
					_GapWidthAdjusted = _MinimumGapWidth;
				}
			}
			
			if (!done)
			{
				// last chance - we'll offer minimal gap width if we must give up preferred gap width
				// to attain an acceptable margin, otherwise we're forced to adjust the photo
				// dimension(s) to accomodate everything
				double adjWidth = 
					_PageHeight - _PageMarginTopAdjusted - _PageMarginBottom
						- (_GapWidthAdjusted * (_NumPhotosVertical - 1));
				
				double photoAdjWidth = adjWidth / _NumPhotosVertical;
				
				if (photoAdjWidth >= (_PhotoHeight * (1 - _PhotoMarginOfError)))
				{
					// everything has been accounted for in total height
					_PhotoHeightAdjusted = photoAdjWidth;
				}
				else
				{
					return -1;
				}
				
			}
			
			return 0;
		}
		
		/// <summary>
		/// Get coordinates for a photo in absolute position.
		/// </summary>
		/// <param name="columnIndex"> Index of column for the given photo</param>
		/// <param name="rowIndex"> Index of row for given photo</param>
		/// <param name="xPos">x-coordinate of upper left corner of photo</param>
		/// <param name="yPos">y-coordinate of upper left corner of photo</param>
		/// <param name="height">height of this photo</param>
		/// <param name="width">width of this photo</param>
		public void
		GetPhoto
		(
			int columnIndex, 
			int rowIndex, 
			out double xPos, 
			out double yPos, 
			out double height, 
			out double width
		)
		{
			// default values
			xPos = 0;
			yPos = 0;
			width = 0;
			height = 0;
				
			if (_DirtySettings)
			{
				// Both counting and layout must succeed; on failure the outputs stay zero.
				if (GetPhotoCount() < 0 || ResolveLayout() < 0)
				{
					return;
				}
			}
			else if (_DirtyLayout)
			{
				if (ResolveLayout() < 0)
				{
					return;
				}
			}
			
			// A position is still returned when only one of the indexes is out of range.
			if ((columnIndex >= _NumPhotosVertical) && (rowIndex >= _NumPhotosHorizontal))
			{
				return;
			}
			
			// this is easy since the photos are uniform
			// and there are no margins on the inside (only between)
			// just take margin on side or top and add width of each photo up to this one
			// plus gap width (also invariant) for each one also up to this one
			// and that terminates at the closer/upper edge of this particular photo
			// then just add this height and width (local function params) to complete it
			xPos = _PageMarginLeftAdjusted
				+ columnIndex * (_PhotoWidthAdjusted + _GapWidthAdjusted);
			
			yPos = _PageMarginTopAdjusted
				+ rowIndex * (_PhotoHeightAdjusted + _GapWidthAdjusted);
				
			width = _PhotoWidthAdjusted;
			
			height = _PhotoHeightAdjusted;
		}
		

		/// <summary>
		/// Indicate the largest-to-smallest ratio between the space left over horizontally
		/// and the space left over vertically when the photos are placed with minimum gaps.
		/// When no photo fits, we default to 0.
		/// </summary>
		/// <param name="photoCount">How many photos are on the page.</param>
		/// <returns>ratio between horizontal and vertical leftover space when photoCount != 0, 0 otherwise.</returns>
		private double 
		EstimateMarginRatio
		(
			int photoCount
		)
		{
			string msg = string.Empty;
			
			double xMargin;
			double yMargin;
			double mRatio = 0;
			
			msg = string.Format("_PrintableAreaWidth = {0}, _PrintableAreaHeight = {1}", _PrintableAreaWidth, _PrintableAreaHeight);
			QuickPrintTrace.TraceMsg(
				Tracing.GetTrace().DetailedInfo,
				CLASSNAME,
				"EstimateMarginRatio()",
				msg
				);
			
			msg = string.Format("_PhotoWidth = {0}, _PhotoHeight = {1}", _PhotoWidth, _PhotoHeight);
			QuickPrintTrace.TraceMsg(
				Tracing.GetTrace().DetailedInfo,
				CLASSNAME,
				"EstimateMarginRatio()",
				msg
				);
				
			msg = string.Format("_NumPhotosHorizontal = {0}, _NumPhotosVertical = {1}", _NumPhotosHorizontal, _NumPhotosVertical);
			QuickPrintTrace.TraceMsg(
				Tracing.GetTrace().DetailedInfo,
				CLASSNAME,
				"EstimateMarginRatio()",
				msg
				);
			
			if (photoCount != 0)
			{
				// Uses the full photo size, not the size shrunk by the margin of error, so a
				// leftover can be negative, hence Abs.
				xMargin = Math.Abs(_PrintableAreaWidth - ((_NumPhotosHorizontal * _PhotoWidth) 
					+ ((_NumPhotosHorizontal - 1) * _MinimumGapWidth)));
				yMargin = Math.Abs(_PrintableAreaHeight - ((_NumPhotosVertical * _PhotoHeight)
					+ ((_NumPhotosVertical - 1) * _MinimumGapWidth)));
					
				msg = string.Format("xMargin = {0}, yMargin = {1}", xMargin, yMargin);
				QuickPrintTrace.TraceMsg(
					Tracing.GetTrace().DetailedInfo,
					CLASSNAME,
					"EstimateMarginRatio()",
					msg
					);
					
				// protect from divide by zero error
				if (xMargin == 0.0)
				{
					// A zero leftover becomes 0.01 to avoid dividing by zero, so an exact fit on
					// one axis gives a very large ratio.
					xMargin = 0.01f;
				}
				
				if (yMargin == 0.0)
				{
					yMargin = 0.01f;
				}
				
				// Always 1 or more, e.g. leftovers 2 and 0.5 give 4.
				mRatio = Math.Max(xMargin, yMargin) / Math.Min(xMargin, yMargin);
			}
			else
			{
				mRatio = 0;
			}
			
			msg = string.Format("photoCount = {0}, marginRatio = {1}", photoCount, mRatio);
			QuickPrintTrace.TraceMsg(
				Tracing.GetTrace().DetailedInfo,
				CLASSNAME,
				"EstimateMarginRatio()",
				msg
				);
				
			return mRatio;  
		}

		#endregion
	}
}
