using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Web.UI.WebControls;
using System.Drawing.Drawing2D;
using System.Diagnostics;

using LEAD;
using LEAD.Drawing;

using IXVEVO.CUE.Utilities.LeadTools;
using IXVEVO.CUE.Utilities.Drawing;
using IXVEVO.CUE.Utilities.UndoRedoUtilities;
using IXVEVO.CUE.Gallery.Thumbnails;
using DateStamp = IXVEVO.CUE.Utilities.DateStamp.DateStamp;
using Image = System.Drawing.Image;
using Bitmap = System.Drawing.Bitmap;
using Exception = System.Exception;
using BorderStyle = System.Web.UI.WebControls.BorderStyle;

namespace IXVEVO.CUE.Printing.ActivePreview
{
	/// <summary>
	/// Picture frame on a print-preview page: paints a 160x160 thumbnail first, then a full-size or
	/// subsampled copy loaded on a background thread, and takes dropped image files as undoable
	/// replacements.
	/// </summary>
	public class PhotoImageGraphic : ImageGraphic, IXVEVO.CUE.Utilities.UndoRedoUtilities.IUndoRedoTarget
	{
		#region Events
		/// <summary>
		/// Handle this event to receive notification whenever a new
		/// image has been loaded from the background thread.
		/// </summary>
		public event EventHandler NewImageLoaded;
		
		/// <summary>
		/// Fires the <see c="NewImageLoaded"/> event.
		/// </summary>
		protected virtual void OnNewImageLoaded(EventArgs e)
		{
			// The null check and the call read the event field twice; a handler removed on another
			// thread between the two reads can leave the call with a null delegate.
			if (NewImageLoaded != null)
			{
				NewImageLoaded(this, e);
			}
		}
		#endregion

		#region Constructor
		static PhotoImageGraphic()
		{
			// The LEADTOOLS features are unlocked once per type in the static constructor, so
			// before any instance can load a document, LZW, FlashPix or PDF file.
			Support.Unlock(Support.FeatureConstants.Document,IXVEVO.CUE.Utilities.LeadTools.LTFeatureKeys.Document);
			Support.Unlock(Support.FeatureConstants.GifLzw,IXVEVO.CUE.Utilities.LeadTools.LTFeatureKeys.GifLZW);
			Support.Unlock(Support.FeatureConstants.TifLzw,IXVEVO.CUE.Utilities.LeadTools.LTFeatureKeys.TifLZW);
			Support.Unlock(Support.FeatureConstants.FlashPix,IXVEVO.CUE.Utilities.LeadTools.LTFeatureKeys.FpxExtensions);
			Support.Unlock(Support.FeatureConstants.PdfSupport,IXVEVO.CUE.Utilities.LeadTools.LTFeatureKeys.Pdf);
		}

		#endregion

		#region Member Variables
		private bool _IsDropTarget = true;
		private bool _IsDragDropSource = true;
		private GetImageDelegate _LoadingImageDelegate = null;
		private IAsyncResult _AsynchResult = null;
		private Image _ThumbNail = null;
		private float _SubsamplingRatio = 1.0f;
		private Rectangle _CenteredImagePortion = Rectangle.Empty;
		private bool _PrintWithThumbnail = false;
		private object _SubsamplingLock = new object();
		private object __LoadingImageDelegateLock = new object();
		private DateStamp _DateStamp = new DateStamp();
		private bool _DoAutoRotateOnDragDrop = true;
		private bool _DoDrawSelectionRectangle = false;
	    private bool _IsDoingDragDrop = false;
		private int _FailedLoad = 0;
		#endregion
	
		#region Constants
		private const float MAX_SUBSAMPLING_RATIO = 2.9f;
		private const float SUBSAMPLING_THRESHOLD = 1.5f;
		#endregion

		#region Operator Overloading
		/// <summary>
		/// Default constructor.
		/// </summary>
		public PhotoImageGraphic()
		{
		}
		#endregion

		#region Properties
		public override void DisposeImage()
		{
			// Blocks until a pending background load ends, so the load cannot assign a new Image
			// after the base class has disposed it.
			WaitForBackgroundLoadingToFinish();

			base.DisposeImage();
		}

		public bool DoDrawSelectionRectangle 
		{
			get { return _DoDrawSelectionRectangle; }
			set { _DoDrawSelectionRectangle = value; }
		}

		public bool IsDropTarget
		{
			get { return _IsDropTarget; }
			set { _IsDropTarget = value; }
		}

		public bool IsDoingDragDrop
		{
			get { return _IsDoingDragDrop; }
			set { _IsDoingDragDrop = value; }
		}

		public bool IsDragDropSource
		{
			get { return _IsDragDropSource; }
			set { _IsDragDropSource = value; }
		}

		public bool DoAutoRotateOnDragDrop
		{
			get { return _DoAutoRotateOnDragDrop; }
			set { _DoAutoRotateOnDragDrop = value; }
		}

		public override string ImagePath
		{
			set
			{
                // The failure count is reset first so that a new path gets a fresh load attempt;
                // Draw will not start a load while the count is non-zero.
                Interlocked.Exchange(ref _FailedLoad, 0);

                base.ImagePath = value;

				// The old image is dropped after the new path is set, so the next Draw reloads
				// from the new file.
				DisposeImage();
				if (_ThumbNail != null)
				{
					_ThumbNail.Dispose();
					_ThumbNail = null;
				}

				// An empty path keeps the previous DateStamp; a null path throws here.
				if (value.Length > 0)
				{
					DateStamp = new DateStamp(value);
                }
                
				OnRedrawNeeded(EventArgs.Empty);
			}
			get
			{
				return base.ImagePath;
			}
		}

		protected int FailedLoad
		{
			get { return _FailedLoad; }
		}

		public bool PrintWithThumbnail
		{
			get { return _PrintWithThumbnail; }
			set { _PrintWithThumbnail = value; }
		}

		protected GetImageDelegate LoadingImageDelegate
		{
			get { return _LoadingImageDelegate; }
			set { _LoadingImageDelegate = value; }
		}

		protected IAsyncResult AsynchResult
		{
			get { return _AsynchResult; }
			set { _AsynchResult = value; }
		}

		protected Image ThumbNail
		{
			get { return _ThumbNail; }
			set { _ThumbNail = value; }
		}

		/// <summary>
		/// Read and written under its own lock because the background loader sets it while the UI
		/// thread compares it in ParentResized.
		/// </summary>
		protected float SubsamplingRatio
		{
			get 
			{
				float ratio;
				lock( _SubsamplingLock )
				{
					ratio = _SubsamplingRatio;
				}
				return ratio;
			}
			set 
			{
				lock( _SubsamplingLock )
				{
					_SubsamplingRatio = value;
				}
			}
		}

		public Rectangle CenteredImagePortion
		{
			get { return _CenteredImagePortion; }
		}

		public DateStamp DateStamp
		{
			get { return _DateStamp; }
			set { _DateStamp = value; }
		}
		#endregion

		#region Members
		public void StartBackgroundImageLoading()
		{
			Rectangle initialBounds = Rectangle.Round(DesignSurface.ZoomRectangle(this.RectangleInDeviceCoordinates, Parent.Zoom));

			LaunchBackgroundThreadToLoadImage(SizeF.Empty, initialBounds.Size);
		}

		public void WaitForBackgroundLoadingToFinish()
		{
			// The delegate is copied into a local because LoadingImageComplete sets the field to
			// null from the worker thread.
			GetImageDelegate dlg = LoadingImageDelegate;
			if (dlg != null)
				dlg.EndInvoke(_AsynchResult);
		}

		/// <summary>
		/// Preview drawing uses the thumbnail until the background image exists; export drawing
		/// always uses a freshly loaded full-size copy, which is rotated in place and disposed in
		/// finally.
		/// </summary>
		protected internal override void Draw(Graphics g, bool doExportDrawing)
		{
			//Tell the .NET framework we are using document units (1/300 inch) instead of pixels
			System.Drawing.Drawing2D.GraphicsContainer origState = g.BeginContainer();
			g.PageUnit = GraphicsUnit.Document;

			Image fullSizeImage = null;
			bool noImageDrawn = false;
			
			Rectangle rectangleInDeviceCoords = Rectangle.Round(this.RectangleInDeviceCoordinates);


			try
			{
			
				if (doExportDrawing)
				{
					/* NOTE: this image returned by GetFullSizeImage() is a rotated copy of the full size image.
					 * Do NOT cache this image anywhere because it reflects any current transformations
					 * MUST be disposed of when this function exits or we will leak memory like
					 * sieves leak water (rimshot)! */
					fullSizeImage = GetFullSizeImage();
				}
				else
				{
					// A thumbnail is only made while no image is loaded, no load has failed and
					// the file exists; otherwise the cached thumbnail is released below.
					if (this.FailedLoad == 0 && this.Image == null && this.ImagePath != null 
						&& this.ImagePath.Length > 0 && File.Exists(this.ImagePath))
					{
						// When printing with the thumbnail, no background load is started and the
						// thumbnail stays as the picture.
						if (!PrintWithThumbnail)
						{
							// Fire off the image loading and scaling on a background thread
							Rectangle imageSize = Rectangle.Round(DesignSurface.ZoomRectangle(rectangleInDeviceCoords, Parent.Zoom));			
							LaunchBackgroundThreadToLoadImage(SizeF.Empty, imageSize.Size);
						}
						try
						{
							if (_ThumbNail == null)
							{
								using (LEAD.Drawing.Image thumbNail = GenerateThumbnail.GenerateThumbnailInForeground(this.ImagePath, 
									160,
									160))
								{
									_ThumbNail = thumbNail.ToImage();
									if(_ThumbNail != null)
									{
										RotateType rotateType = this.ImageRotation;
										if(rotateType == RotateType.RotateAuto)
										{
											RotateFlipType rotFlip = DrawingUtil.FindBestRotation(
												new Rectangle(0,0,_ThumbNail.Width, _ThumbNail.Height), 
												Rectangle.Round(this.RectangleInDeviceCoordinates));

											// RotateAuto turns the thumbnail to whichever
											// orientation best fits the frame, the same rule used
											// for the full image below.
											_ThumbNail.RotateFlip(rotFlip);
										}
										else
											_ThumbNail.RotateFlip(RotationConversion.RotateTypeToRotateFlipType(rotateType));

									}
								}
							}
							
							// A null thumbnail sets the flag so that finally still draws a border
							// as a placeholder.
							if(_ThumbNail == null)
							{
								noImageDrawn = true;
								return;
							}
							
							Rectangle displayBounds = new Rectangle(new Point(0, 0), _ThumbNail.Size);
							Rectangle centerSourceRectangle = DrawingUtil.MatchAspectRatio(displayBounds, rectangleInDeviceCoords);

							DrawingUtil.DrawImage(g, _ThumbNail, 
								new RectangleF(_Location, _Size), 
								centerSourceRectangle, 
								GraphicsUnit.Pixel);	
							// Returning here skips the full-image path; finally still restores the
							// graphics state.
							return;
					
						} 
						catch(Exception exc)
						{
							// An exception from thumbnail creation (such as an unsupported file
							// type) falls through to the full-image path, which finds no image and
							// draws only the border.
							string dummy = exc.Message;
							// hit unsupported file type; thumb nail creator could not make thumb nail
						}
					}
					//Release the memory for the thumb nail because it is no longer needed.
					else if (_ThumbNail !=  null)
					{
						_ThumbNail.Dispose();
						_ThumbNail = null;
					}
				}

				// If thumbnail not made and image not loaded, we have nothing to show - return!
				if ((!doExportDrawing && Image == null) || (doExportDrawing && fullSizeImage == null))
				{
					noImageDrawn = true;
					return;
				}

				// Apply any rotations that have occurred
				lock (ImageLock)
				{
					Image imageToDraw = this.Image; 
					RotateType rotation = this.ImageRotation;

					//if auto set it based on best fit
					if (rotation == RotateType.RotateAuto)
					{
						RotateFlipType bestRotation = 
							DrawingUtil.FindBestRotation(doExportDrawing ? new Rectangle(0,0,fullSizeImage.Width,fullSizeImage.Height) : new Rectangle(0,0,imageToDraw.Width,imageToDraw.Height), Rectangle.Round(this.RectangleInDeviceCoordinates));
						
						rotation = RotationConversion.RotateFlipTypeToRotateType(bestRotation);

						// The chosen orientation is stored so that later draws and rotation
						// comparisons use a fixed value instead of RotateAuto.
						this.ImageRotationInternal = rotation;
					}

					// Export always starts from an unrotated copy (index 0); preview turns the
					// cached image only by the difference from its current rotation, so repeated
					// draws do not rotate it again.
					RotateType rotationAmount = RotationConversion.RotationDifference(Rotations[doExportDrawing ? 0 : this.CurrentRotation], rotation);

					if (rotationAmount != RotateType.RotateNone)
					{
						RotateFlipType rotFlip = RotationConversion.RotateTypeToRotateFlipType(rotationAmount);

						//Perform any transformation that is required
						if (doExportDrawing)
							fullSizeImage.RotateFlip(rotFlip);
						else
						{
							imageToDraw.RotateFlip(rotFlip);
							// The cached image has now been turned, so its recorded rotation must
							// follow, or the next draw would rotate it a second time.
							SetCurrentRotation(rotation);
						}
					}

					Size sizeToCrop = doExportDrawing ? fullSizeImage.Size : imageToDraw.Size;
					Rectangle cropArea = new Rectangle(new Point(0,0), sizeToCrop);

					// Draw the image in the rectangle, cropping if necessary.				
			
					this._CenteredImagePortion = DrawingUtil.MatchAspectRatio(cropArea, rectangleInDeviceCoords);

					DrawingUtil.DrawImage(g, doExportDrawing ? fullSizeImage : imageToDraw, 
						new RectangleF(this._Location.X, this._Location.Y, this._Size.Width, this._Size.Height), 
						this._CenteredImagePortion, 
						GraphicsUnit.Pixel);
				}
			}
			catch (Exception e)
			{
				throw (e);
			}
			finally
			{
				if ((this.GraphicBorderStyle != BorderStyle.None && this.GraphicBorderStyle != BorderStyle.NotSet) || noImageDrawn)
				{
					// Draw the bounding rectangle or line
					DrawBorder(g, this._Location.X, this._Location.Y, this._Size.Width, this._Size.Height);
				}
				
				//Clean up all the resources
				if (fullSizeImage != null)
					fullSizeImage.Dispose();
				
				// EndContainer restores the page unit and any clip, even when a return or
				// exception leaves the try block.
				g.EndContainer(origState);
			}
		}

		protected internal override void DrawOverlaysAndSelection(Graphics g, bool doExportDrawing)
		{
			if (DoDrawSelectionRectangle)
			{
				if (!doExportDrawing)
					base.DrawSelectionRectangle(g);
			}
		}

		public void SetDateStampEnabled(bool enabled)
		{
			DateStamp.Enabled = enabled;
			OnRedrawNeeded(EventArgs.Empty);
		}

		protected internal override void ParentResized()
		{
			ParentResized(this.UnrotatedFullSizeImageWidth, this.UnrotatedFullSizeImageHeight);
		}

		/// <summary>
		/// Works out the new subsampling ratio for the zoomed frame and reloads only when it
		/// changes noticeably. Example: a stored ratio of 3 and a new ratio of 2 differ by more
		/// than 0.5, so the image reloads; ratios of 2 and 2 do not.
		/// </summary>
		protected internal void ParentResized(int imageWidth, int imageHeight)
		{
			Rectangle initialBounds = Rectangle.Round(DesignSurface.ZoomRectangle(this.RectangleInDeviceCoordinates, Parent.Zoom));

			Rectangle sourceRectangle = new Rectangle(new Point(0,0), new Size(imageWidth, imageHeight));

			// NOTE: we need to compensate for the fact that the graphic is rotated by applying the operations in a different order.
			Rectangle sourceCroppedRectangle = this.IsQuarterRotating(sourceRectangle, initialBounds) ? 
				new Rectangle(new Point(0,0), new Size(imageHeight, imageWidth)): // image has a rotation so swap w and h
				sourceRectangle; // no rotation so don't swap W and H
			
			sourceCroppedRectangle = DrawingUtil.MatchAspectRatio(sourceCroppedRectangle, initialBounds);

		  	// Rounded to a whole number, then capped at MAX_SUBSAMPLING_RATIO, so 2.9 is the
		  	// largest ratio used.
		  	float newSampleRatio = (float)System.Math.Round(DrawingUtil.GetSizeToFitRectangle(initialBounds, sourceCroppedRectangle), 0);

			newSampleRatio = System.Math.Min(newSampleRatio, MAX_SUBSAMPLING_RATIO);

			// Reloads when zooming in brings a subsampled image back to full size, or when the
			// ratio moves by more than 0.5.
			if ((newSampleRatio > 0.0f && newSampleRatio <= 1.0f &&  SubsamplingRatio > 1.0) 
				|| (newSampleRatio > 1.0f && System.Math.Abs(SubsamplingRatio - newSampleRatio )>.5))
			{
				LaunchBackgroundThreadToLoadImage(sourceCroppedRectangle.Size, initialBounds.Size);
			}
		}

		protected void LaunchBackgroundThreadToLoadImage(SizeF unSubsampledCropSize, SizeF destSize)
		{
			// Only one load runs at a time; a request made while a load is pending is dropped
			// instead of queued.
			if (_LoadingImageDelegate == null)
			{
				LoadingImageDelegate = new GetImageDelegate(GetImageOnBackgroundThread);
				_AsynchResult = LoadingImageDelegate.BeginInvoke(
					unSubsampledCropSize, 
					destSize, 
					new AsyncCallback(LoadingImageComplete),
					null);
			}
		}

		protected internal virtual DragDropOperation GetDragDropOperation(IUndoRedoTarget target, string originalImagePath, string newImagePath, RotateType originalImageRotation, RotateType newImageRotation, bool isDirty)
		{
			return new DragDropOperation(target, originalImagePath, newImagePath, originalImageRotation, newImageRotation, isDirty);
		}

		protected internal override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop (e);

			if (IsDropTarget)
			{
				string [] dropFile = null;
				if (e.Data.GetDataPresent(DataFormats.FileDrop))
				{
					dropFile = (string[]) e.Data.GetData(DataFormats.FileDrop);
			
					// Only the first dropped file is used, and only when it is a still image.
					if (dropFile != null && dropFile.Length > 0 && (IXVEVO.CUE.Gallery.Asset.AssetTypes.IsStillImage(dropFile[0])))
					{
						DragDropOperation drop = this.GetDragDropOperation(this, ImagePath, dropFile[0], ImageRotation, _DoAutoRotateOnDragDrop ? RotateType.RotateAuto : RotateType.RotateNone, this.IsDirty);			
						// The replacement is done right away and then recorded, so undo restores
						// the old path, rotation and dirty flag.
						drop.Execute(false);
						Parent.UndoRedoManager.AddOperation(drop);
					}
				}
			}
		}

		protected internal override void OnDragOver(DragEventArgs e)
		{
			if (IsDropTarget && !IsDoingDragDrop)
			{
				string [] dropFiles;

				if (e.Data.GetDataPresent(DataFormats.FileDrop))
				{
					dropFiles = (string [])e.Data.GetData(DataFormats.FileDrop);
										 
					// Only the first file is checked; e.Effect is left unchanged when the data is
					// not a file drop or not a still image.
					if (IXVEVO.CUE.Gallery.Asset.AssetTypes.IsStillImage(dropFiles[0]))
					{
						e.Effect = DragDropEffects.Copy;
					}
				}
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
			
			base.OnDragOver (e);
		}
		
		protected override void OnSizeChanged(EventArgs e)
		{
			if (Parent != null)
				Parent.Invalidate();

			base.OnSizeChanged (e);
		}

		#endregion

		#region Internal Functions
		protected delegate void GetImageDelegate(SizeF unSubsampledCropSize, SizeF containerSize);

		/// <summary>
		/// Runs on a thread-pool thread. The new bitmap replaces Image under ImageLock, and the
		/// rotation is reset because the new bitmap is unrotated.
		/// </summary>
		protected void GetImageOnBackgroundThread(SizeF unSubsampledCropSize, SizeF containerSize)
		{
			if (ImagePath.Length < 1 || !File.Exists(ImagePath))
			{
				base.DisposeImage();
				SubsamplingRatio = 1.0f;
				return;
			}

			try
			{
				Image imageToSubSample = GetFullSizeImage();
				if (imageToSubSample == null)
				{	
					SubsamplingRatio = 1.0f;
					return;
				}
				// An empty container size (as passed by DocumentGraphic) means a plain full-size
				// copy with no subsampling.
				if (containerSize == SizeF.Empty)
				{
					// The image is copied into a 32bpp bitmap with the source DPI,
					// so the loaded image can be disposed and the drawing scale stays the same.
					Bitmap bitmap = new Bitmap(imageToSubSample.Width, imageToSubSample.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb); // not PArgb: libgdiplus (Mono) crashes turning PArgb bitmaps

					bitmap.SetResolution(imageToSubSample.HorizontalResolution, imageToSubSample.VerticalResolution);

					Graphics graphics = Graphics.FromImage(bitmap);
				
					graphics.DrawImage(imageToSubSample, 0, 0, imageToSubSample.Width, imageToSubSample.Height);

					graphics.Dispose();
					imageToSubSample.Dispose();

					lock (ImageLock)
					{
						SubsamplingRatio = 1.0f;
						base.DisposeImage();
						Image = bitmap;

						// No need to keep rotated images around anymore; clear the rotation
						SetCurrentRotation(RotateType.RotateNone);
					}
					return;
				}

				Rectangle sourceRectangle = new Rectangle(new Point(0,0), imageToSubSample.Size);

				//If the image size or load has changed, reload it.
				Rectangle containerSizeRectangle = new Rectangle(new Point(0,0), containerSize.ToSize());
				
				// NOTE: we need to compensate for the fact that the graphic is rotated by applying the operations in a different order.
				bool transpose = this.IsQuarterRotating(sourceRectangle, containerSizeRectangle);
				if (transpose) 
				{
					// image has a rotation so swap w and h
					sourceRectangle = new Rectangle(new Point(0,0), new Size(sourceRectangle.Height, sourceRectangle.Width));
				}

				SizeF sourceCroppedSize = (SizeF)DrawingUtil.MatchAspectRatio(sourceRectangle,
					new Rectangle(0,0,(int)containerSize.Width, (int)containerSize.Height)).Size;

				if (unSubsampledCropSize == (SizeF)Size.Empty)
				{
					// If the size was not specified (e.g. result of rotation),
					// then just default to the whole image.
					unSubsampledCropSize = sourceCroppedSize;
				}
				else
				{
					// We need to adjust the cropped size to the stretch amount (fit/fill/stretch)
					unSubsampledCropSize = (SizeF)DrawingUtil.MatchAspectRatio(
						new Rectangle(0,0,(int)unSubsampledCropSize.Width, (int)unSubsampledCropSize.Height),
						new Rectangle(0,0,(int)sourceCroppedSize.Width, (int)sourceCroppedSize.Height)).Size;
				}


				// Example: a 3000-pixel crop shown in a 1000-pixel frame gives a ratio of 3,
				// capped to 2.9, so the bitmap becomes about 3000/2.9 = 1034 pixels.
				float sampleRatio = (float)System.Math.Round(DrawingUtil.GetSizeToFitRectangle(
					new Rectangle(0,0,(int)containerSize.Width, (int)containerSize.Height),
					new Rectangle(0,0,(int)unSubsampledCropSize.Width, (int)unSubsampledCropSize.Height)), 0);		

				float subsamplingRatio = System.Math.Min(sampleRatio, MAX_SUBSAMPLING_RATIO);
				float newRatio = subsamplingRatio;
				Image newImage = null;

				// Ratios below SUBSAMPLING_THRESHOLD (which, once rounded, means 1 or less) are
				// not worth shrinking and are kept at full size with a ratio of 1.
				if (subsamplingRatio >= SUBSAMPLING_THRESHOLD)
				{
					int newWidth = (int)(Convert.ToSingle(imageToSubSample.Size.Width, System.Globalization.CultureInfo.InvariantCulture) / subsamplingRatio);
					int newHeight = (int)(Convert.ToSingle(imageToSubSample.Size.Height,System.Globalization.CultureInfo.InvariantCulture) / subsamplingRatio);

					Bitmap bitmap = new Bitmap(newWidth, newHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb); // not PArgb: libgdiplus (Mono) crashes turning PArgb bitmaps

					bitmap.SetResolution(imageToSubSample.HorizontalResolution, imageToSubSample.VerticalResolution);

					Graphics graphics = Graphics.FromImage(bitmap);
				
					graphics.DrawImage(imageToSubSample, 0, 0, newWidth, newHeight);

					graphics.Dispose();
					
					newImage = bitmap;
				}
				else
				{
					Bitmap bitmap = new Bitmap(imageToSubSample.Width, imageToSubSample.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb); // not PArgb: libgdiplus (Mono) crashes turning PArgb bitmaps

					bitmap.SetResolution(imageToSubSample.HorizontalResolution, imageToSubSample.VerticalResolution);

					Graphics graphics = Graphics.FromImage(bitmap);
				
					graphics.DrawImage(imageToSubSample, 0, 0, imageToSubSample.Width, imageToSubSample.Height);

					graphics.Dispose();
					
					newImage = bitmap;

					newRatio = 1.0f;
				}

				imageToSubSample.Dispose();

				// Now, actually update the display
				lock (ImageLock)
				{
					SubsamplingRatio = newRatio;
					base.DisposeImage();
					Image = newImage;
	
					// No need to keep rotated images around anymore; clear the rotation
					SetCurrentRotation(RotateType.RotateNone);
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine("Failed to load image with path: " + ImagePath + " Message: " + e.Message);
				// A failed load is counted so that Draw stops starting new loads for this path
				// until ImagePath is set again.
				Interlocked.Increment(ref _FailedLoad);
				base.DisposeImage();
				SubsamplingRatio = 1.0f;
			}
		}

		/// <summary>
		/// True when the set rotation is a quarter turn, or when RotateAuto would turn the image to
		/// fit the frame; the caller then swaps width and height.
		/// </summary>
		private bool IsQuarterRotating(Rectangle imageRectangle, Rectangle rectInDestCoords)
		{
			bool quarterRotating = this.ImageRotation != RotateType.RotateNone && this.ImageRotation != RotateType.Rotate180;
			
			if(this.ImageRotation == RotateType.RotateAuto)
			{
				RotateFlipType rotFlip = DrawingUtil.FindBestRotation( imageRectangle,rectInDestCoords);
				quarterRotating = rotFlip != RotateFlipType.RotateNoneFlipNone;

			}
			return quarterRotating;
		}

		private void LoadingImageComplete(IAsyncResult ayncResult)
		{
			// Cleared before the events fire, so a redraw handler can start a new load right away.
			this.LoadingImageDelegate = null;

			// Fire event to notify app code that the image has loaded.			
			this.OnNewImageLoaded(EventArgs.Empty);

			// Since the image is sub-sampled, we probably want to display it again at a higher resolution.			
			this.OnRedrawNeeded(EventArgs.Empty);

		
		}
		#endregion

		#region IUndoRedoTarget Members
		public void Undo(OperationCollection operations)
		{
			for (int i = 0; i < operations.Count; i++)
				operations[i].UnExecute();
		}

		public void Redo(OperationCollection operations)
		{
			for (int i = 0; i < operations.Count; i++)
				operations[i].Execute(true);
		}


		#endregion

	}
}
