/*
 * Builds the QuickPrint preview pages. CreateLayout may first auto-enhance every asset on a worker
 * thread behind a modal progress dialog. It then has a PresentationLayout work out a grid of
 * identical photo slots from the first asset's photo size and the page margins. Crops and
 * rotations from the current preview graphics are copied back into the assets, the old surfaces
 * are discarded, and new surfaces are filled slot by slot. A table from asset ID to page, built
 * during layout, serves FindPageWithAsset and SwitchActivePreviewPage, so both depend on
 * CreateLayout having run. Low-quality warnings from graphics adjust a counter that backs
 * LowQuality and raises UpdateLowQuality.
 */
using System;
using System.Drawing;
using System.Collections;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.LeadUtilities;
using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Utilities.WorldPhoto;

namespace IXVEVO.CUE.Printing.Apps.QuickPrint
{
    /// <summary>
    /// Summary description for LayoutManager.
    /// </summary>
    public class LayoutManager
    {
        #region Class Constants

        private const string CLASSNAME = "LayoutManager";

        #endregion

        #region Class Fields

        /// <summary>
        /// Maps each placed asset's UniqueIDNumber to the zero-based page index it landed on; it is
        /// recreated by every CreateLayout call and is null before the first one.
        /// </summary>
        private Hashtable _ActivePreviewHashtable = null;
        /// <summary>
        /// Shared between the UI thread, which shows the dialog modally, and EnhanceImages on the
        /// worker thread, which waits on its ready event, reports progress and closes it.
        /// </summary>
        private ProgressBar _ProgressBar = null;
        /// <summary>
        /// Net number of graphics reporting low quality: a true warning adds one, a false warning
        /// removes one; it is reset to zero before surfaces are rebuilt.
        /// </summary>
        private int _LowQualCount = 0;
        /// <summary>
        /// Matches EnhanceImages so that method can be started asynchronously through BeginInvoke
        /// and joined with EndInvoke.
        /// </summary>
        private delegate void StartProgressDelegate(QuickPrintAssetCollection qpAssets);
   
        #endregion

        #region Class Ctor

        public LayoutManager()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Blocks the caller in ShowDialog while EnhanceImages runs on a pool thread; ShowDialog
        /// returns when the worker closes the dialog, after which the dialog is disposed and the
        /// worker is joined.
        /// </summary>
        private void GetAutoEnhancedVersions(QuickPrintData qpData)
        {
            _ProgressBar = new ProgressBar();
            StartProgressDelegate del = new StartProgressDelegate(EnhanceImages);
            // EndInvoke runs after the dialog closes, so an exception in EnhanceImages is raised
            // here.
            IAsyncResult ar = del.BeginInvoke(qpData.Assets, null, null);
            _ProgressBar.ShowDialog();
            if (_ProgressBar != null)
            {
                _ProgressBar.Dispose();
            }
            del.EndInvoke(ar);
        }

        /// <summary>
        /// Rebuilds every design surface of activePreview. paperSize and pageBounds are in
        /// hundredths of an inch, while the layout model works in inches, hence the divisions by
        /// 100. qpData.Assets must hold at least one asset because the first asset's size drives
        /// every slot, and GetPhotoCount must be positive because it divides the asset count.
        /// </summary>
        public void CreateLayout(QuickPrintData qpData, SizeF paperSize, RectangleF pageBounds,
             ActivePreviewControl activePreview)
        {
            // make hashtable to track asset to page
            _ActivePreviewHashtable = new Hashtable(qpData.Assets.Count);

            // calculate the number of pages
            PresentationLayout photoLayout = new PresentationLayout();

            if (qpData.MoreOptionsData.AutoAdjust)
            {
                // Fills AutoEnhancedImageURL on every asset before any graphic below picks its
                // image URL.
                GetAutoEnhancedVersions(qpData);
            }

            // Only the first asset's size is used, so all assets get slots of the same size; the
            // size is converted to hundredths of an inch, then to inches.
            SizeF photoSize = IXVEVO.CUE.Gallery.PrintTab.QPUtils.ConvertToHundrethsInch(qpData.Assets[0].PhotoSize);
            double photoHeight = photoSize.Height / 100d;
            double photoWidth = photoSize.Width / 100d;
            // configure the size
            photoLayout.MinimumGapWidth = 0.05f;
            photoLayout.PreferredGapWidth = 0.20f;
            photoLayout.PhotoMarginOfError = 0.05f;
            photoLayout.PageHeight = paperSize.Height / 100;
            photoLayout.PageWidth = paperSize.Width / 100;
            // Each margin is the distance from the paper edge to the printable bounds, clamped at
            // zero. Example: paper height 1100 and bounds bottom 1075 give a bottom margin of 0.25
            // inch.
            photoLayout.PageMarginBottom = System.Math.Max(0, (((paperSize.Height - pageBounds.Bottom) / 100)));
            photoLayout.PageMarginTop = System.Math.Max(0, ((pageBounds.Top) / 100));
            photoLayout.PageMarginRight = System.Math.Max(0, (((paperSize.Width - pageBounds.Right) / 100)));
            photoLayout.PageMarginLeft = System.Math.Max(0, ((pageBounds.Left) / 100));
            photoLayout.OkayToRotatePage = false;
            photoLayout.OkayToRotatePhotos = true;
            photoLayout.DoBestFit = true;

            // Sizes are rounded to two decimals before the layout counts how many slots fit on a
            // page.
            photoLayout.PhotoHeight = Math.Round(photoHeight, 2);
            photoLayout.PhotoWidth = Math.Round(photoWidth, 2);

			int photoCount = photoLayout.GetPhotoCount();
            int photoCountHorizontal = photoLayout.GetPhotoCountHorizontal();
            int photoCountVertical = photoLayout.GetPhotoCountVertical();
            // Ceiling division: 10 assets at 4 per page give 10 / 4 = 2, and the remainder of 2
            // adds a third page.
            int pageCount = (qpData.Assets.Count / photoCount);

            if (qpData.Assets.Count % photoCount != 0) pageCount++;


            // unwire all the layout objects before starting from a clean slate in terms of surfaces
            for (int i = 0; i < activePreview.DesignSurfaces.Count; i++)
            {
                // Every drawing object is cast to LinkedImageGraphic, so surfaces must hold only
                // those. Removing the handler keeps graphics that are about to be disposed from
                // changing the low-quality count.
                DesignSurface design = activePreview.DesignSurfaces[i];
                for (int n = 0; n < design.DrawingObjects.Count; n++)
                {
                    LinkedImageGraphic graphic = (LinkedImageGraphic)
                                                 (design.DrawingObjects[n]);
                    graphic.LowQualityWarning -= new LinkedImageGraphic.LowQualityWarningEventHandler(graphic_LowQualityWarning);

                    // if the user picked a crop setting, we need to record the rotations and crops
                    // from the actual forms they saw
                    if (qpData.MoreOptionsData.CropSetting == CropEnum.USING_CROP_FROM_ASSET)
                    {
                        // Both branches try the enhanced-version lookup first and fall back to the
                        // original path, since a graphic may be showing either URL.
                        int index = 0;
                        if ((qpData.MoreOptionsData.AutoAdjust))
                        {
                            index = (qpData.GetIndexOfEnhancedVersion(graphic.ImagePath));
                            if (index == -1)
                                index = qpData.GetIndexOf(graphic.ImagePath);
                        }
                        else
                        {
                            index = qpData.GetIndexOfEnhancedVersion(graphic.ImagePath);
                            if (index == -1)
                                index = qpData.GetIndexOf(graphic.ImagePath);
                        }

                        if (index != -1)
                        {
                            // Records what the user actually saw: the rotation, the unrotated crop
                            // rectangle, and whether the slot was wider than tall. This lets the
                            // crop be reapplied to the new slots.
                            qpData.Assets[index].RotateType = graphic.ImageRotation;
                            qpData.Assets[index].CropRect =
                                graphic.UnrotatedImageOffsetRectangle;
                            if (graphic.SizeInHundredthsInch.Width
                                > graphic.SizeInHundredthsInch.Height)
                            {
                                qpData.Assets[index].IsLandscape = true;
                            }
                            else
                            {
                                qpData.Assets[index].IsLandscape = false;
                            }
                        }
                    }
                }
            }
            // The count restarts at zero and listeners are told before any new graphic registers;
            // the new graphics report their state through the handler attached below.
            _LowQualCount = 0;
            OnUpdateLowQuality();

            // now we have all the page layout data and recorded crop/rotations. Kill
            // all existing draw objects before building our new surfaces    
            activePreview.RemoveAndDisposeAllDesignSurfaces();

            // create the new design surfaces
            int k = 0;
            // k walks the assets across pages in row-major order, rows n then columns m. Slots
            // past the last asset stay empty, but k still advances.
            for (int i = 0; i < pageCount; i++)
            {
                // create surface
                DesignSurface designSurface = new DesignSurface();
                designSurface.PageSizeInHundredthsInch = paperSize;
                for (int n = 0; n < photoCountVertical; n++)
                {
                    for (int m = 0; m < photoCountHorizontal; m++)
                    {
                        if (k < qpData.Assets.Count)
                        {
                            // get photo layout for the photo
                            double positionX;
                            double positionY;
                            double photoHeight1;
                            double photoWidth1;
                            // Returns slot (m, n) position and size in inches; these are
                            // multiplied by 100 because the graphic uses hundredths of an inch.
                            photoLayout.GetPhoto(m, n, out positionX,
                                                 out positionY, out photoHeight1, out photoWidth1);

                            // create image graphic
                            LinkedImageGraphic graphic = new LinkedImageGraphic();
                            graphic.ImagePanningEnabled = true;
                            graphic.GraphicBorderColor =
                                System.Drawing.Color.Black;
                            graphic.GraphicBorderWidthInHundredthsInch = 2;
                            graphic.IsDropTarget = true;
                            graphic.IsDragDropSource = false;
                            graphic.ZOrder = 1;
                            graphic.LocationInHundredsInch = new PointF((float)positionX * 100,
                                                             (float)positionY * 100);
                            graphic.SizeInHundredthsInch = new SizeF((float)photoWidth1 * 100,
                                                           (float)photoHeight1 * 100);
                            graphic.DoDrawLowQualityWarning = true;
                            graphic.DoDrawSelectionRectangle = false;
                            // The enhanced image is shown only when AutoAdjust is on, which is
                            // exactly when EnhanceImages filled those URLs.
                            string url = (qpData.MoreOptionsData.AutoAdjust) ?
                                         qpData.Assets[k].AutoEnhancedImageURL : qpData.Assets[k].OriginalImageURL;
                            // A recorded crop is reapplied only when the user chose asset crops
                            // and one was stored; otherwise the graphic fits the image according
                            // to the crop setting.
                            if (qpData.MoreOptionsData.CropSetting == CropEnum.USING_CROP_FROM_ASSET &&
                                    qpData.Assets[k].CropRect != Rectangle.Empty)
                            {
                                //kludge
                                RotateType type = (RotateType.RotateNone);
                                //reset the rectangle based on orientation
                                Rectangle tempRect = Rectangle.Empty;

                                Codecs codecs = new Codecs();
                                bool destIsLandscape = graphic.SizeInHundredthsInch.Width > graphic.SizeInHundredthsInch.Height;
                                bool destIsPortrait = !destIsLandscape;
                                // When the saved orientation matches the new slot, the saved
                                // rotation is kept; otherwise GetNewActivePreviewRotation turns it
                                // one more quarter. Example: a landscape crop at RotateNone placed
                                // in a portrait slot becomes Rotate90.
                                if ((qpData.Assets[k].IsLandscape && destIsLandscape == true)
                                        || (!qpData.Assets[k].IsLandscape && destIsPortrait == true))
                                {
                                    type = qpData.Assets[k].RotateType;
                                    tempRect = qpData.Assets[k].CropRect;
                                }
                                else // rotate the thing
                                {
                                    type = GetNewActivePreviewRotation(qpData.Assets[k]);
                                    tempRect = qpData.Assets[k].CropRect;
                                }

                                // Reads the pixel size of the image's first page so
                                // MatchAspectRatio can fit the crop rectangle to the slot's aspect
                                // ratio; the last argument says whether the image lies sideways at
                                // 90 or 270 degrees.
                                codecs.GetInfo(url, 1, LEAD.Drawing.Imaging.Codecs.Codecs.GetInfoFlagsConstants.None);
                                Size origSize = codecs.InfoSize;
                                double width = photoWidth1;
                                double height = photoHeight1;
                                Rectangle cropRect = tempRect;
                                int infoWidth = origSize.Width;
                                int infoHeight = origSize.Height;
                                tempRect = IXVEVO.CUE.Utilities.Drawing.DrawingUtil.MatchAspectRatio(width, height, cropRect,
                                           infoWidth, infoHeight, (type == RotateType.Rotate90 || type == RotateType.Rotate270));

                                graphic.SetImagePathRotationCropRectangle(url, type, tempRect);
                                graphic.InitialImageCropOption = InitialImageCropOption.BestFit;
                            }
                            else
                            {
                                graphic.InitialImageCropOption = (qpData.MoreOptionsData.CropSetting ==
                                                                  CropEnum.FILL_ENTIRE_PHOTO_BOX) ? InitialImageCropOption.CropToFit :
                                                       InitialImageCropOption.BestFit;
                                graphic.SetImagePathRotation(url,
                                                             RotateType.RotateNone);
                            }
                            graphic.LowQualityWarning +=
                                new LinkedImageGraphic.LowQualityWarningEventHandler(
                                graphic_LowQualityWarning);
                            graphic.SetDateStampEnabled(qpData.MoreOptionsData.PrintDate);
                            designSurface.DrawingObjects.Add(graphic);

                            // Hashtable.Add throws on a duplicate key, so UniqueIDNumber must
                            // differ for every asset in the collection.
                            _ActivePreviewHashtable.Add(qpData.Assets[k].UniqueIDNumber, i);
                        }
                        k++;
                    }
                }
                // check to see if it's centered on the page ... it needs to be optimized
                if (qpData.Assets[0].PhotoSize.PhotoEnumVal != PhotoSizeEnum.in8p5x11)

                {
                    // if it has less thasn 3 after we need to re-center them
                    if (designSurface.DrawingObjects.Count < 3)
                    {
                        // OptimizeDesignSurfaceLayout moves only a surface holding exactly one
                        // graphic, so a page with two photos is left as laid out.
                        OptimizeDesignSurfaceLayout(designSurface, pageBounds);

                    }
                }
                // add the surface
                activePreview.AddDesignSurface(designSurface);
            }

            // display the first surface
            activePreview.ActivateDesignSurface(0);
        }


        /// <summary>
        /// Returns -1 when the asset has no entry, because unboxing the null lookup result throws
        /// and the catch handles it. It also returns -1 when CreateLayout has not yet run and the
        /// table is null.
        /// </summary>
        public int FindPageWithAsset(QuickPrintAsset qpAsset, ActivePreviewControl activePreview)
        {
            try
            {
                return (int)_ActivePreviewHashtable[qpAsset.UniqueIDNumber];
            }
            catch
            {
                return -1;
            }
        }


        /// <summary>
        /// Unlike FindPageWithAsset, this throws for an unknown asset or when called before
        /// CreateLayout, instead of returning -1.
        /// </summary>
        public void SwitchActivePreviewPage(QuickPrintAsset qpAsset, ActivePreviewControl activePreview)
        {
            int page = (int)_ActivePreviewHashtable[qpAsset.UniqueIDNumber];
            activePreview.ActivateDesignSurface(page);
        }


        /// <summary>
        /// Centers a lone graphic on the paper, then shifts it back inside pageBounds if centering
        /// left an edge outside. Left and top are checked first, so when the image is wider than
        /// the printable area only the left edge is corrected. Example: paper 850 wide, image 800,
        /// bounds left 50: the centered X is 25, left is -25, so X moves to 50.
        /// </summary>
        public void OptimizeDesignSurfaceLayout(DesignSurface surface, RectangleF pageBounds)
        {
            if (surface.DrawingObjects.Count == 1)
            {
                LinkedImageGraphic picture = (LinkedImageGraphic)(surface.DrawingObjects[0]);
                SizeF paperSize = surface.PageSizeInHundredthsInch;
                RectangleF imageBounds = new RectangleF(picture.LocationInHundredsInch,
                                                        picture.SizeInHundredthsInch);
                imageBounds.X = (paperSize.Width - imageBounds.Width) / 2;
                imageBounds.Y = (paperSize.Height - imageBounds.Height) / 2;

                // check for exposed printable area
                float left = imageBounds.Left - pageBounds.Left;
                float right = pageBounds.Right - imageBounds.Right;
                float top = imageBounds.Top - pageBounds.Top;
                float bottom = pageBounds.Bottom - imageBounds.Bottom;

                if (Math.Sign(left) < 0)
                {
                    imageBounds.X += Math.Abs(left);
                }
                else if (Math.Sign(right) < 0)
                {
                    imageBounds.X -= Math.Abs(right);
                }

                if (Math.Sign(top) < 0)
                {
                    imageBounds.Y += Math.Abs(top);
                }
                else if (Math.Sign(bottom) < 0)
                {
                    imageBounds.Y -= Math.Abs(bottom);
                }

                picture.LocationInHundredsInch = imageBounds.Location;
            }
        }

        // events patterns
        public event System.EventHandler UpdateLowQuality;
        protected void OnUpdateLowQuality()
        {
            if (UpdateLowQuality != null)
            {
                UpdateLowQuality(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// True while the net count of low-quality graphics is not zero.
        /// </summary>
        public bool LowQuality
        {
            get { return (_LowQualCount != 0); }
        }

        /// <summary>
        /// A graphic that warns true and later false nets to zero. Listeners are notified after
        /// every warning, whichever way it goes.
        /// </summary>
        private void graphic_LowQualityWarning(object sender,
        LowQualityWarningEventArgs e)
        {
            // evaluate low qual condition
            if (e.IsLowQuality)
            {
                _LowQualCount++;
            }
            else
            {
                _LowQualCount--;
            }

            // fire an event to update
            OnUpdateLowQuality();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs on the worker thread. It waits for the dialog's ready signal so progress reaches a
        /// dialog that is already shown, then enhances each asset's original image in order and
        /// reports i + 1 of Count. The finally block closes the dialog even on failure, so
        /// ShowDialog on the UI thread returns.
        /// </summary>
        private void EnhanceImages(QuickPrintAssetCollection qpAssets)
        {
            _ProgressBar.ProgressReadyEvent.WaitOne();
            try
            {
                _ProgressBar.UpdateProgress(qpAssets.Count, 0);
                for (int i = 0; i < qpAssets.Count; i++)
                {
                    qpAssets[i].AutoEnhancedImageURL = QuickPrintDriver._ImageEnhancer.GetAutoEnhancedVersion(qpAssets[i].OriginalImageURL);
                    _ProgressBar.UpdateProgress(qpAssets.Count, (i + 1));
                }
            }
            finally
            {
                _ProgressBar.CloseMe();
            }
        }

        // utility to set new rotation of an Active Preview image graphic following default
        // ccw rotation
        private static RotateType GetNewActivePreviewRotation(QuickPrintAsset asset)
        {
            // A landscape asset steps one quarter forward (None to 90 to 180 to 270 to None), a
            // portrait asset one quarter back (None to 270 to 180 to 90 to None); any other value
            // yields RotateNone.
            RotateType result = RotateType.RotateNone;
            bool isLandscape = asset.IsLandscape;
            if (isLandscape)
            {
                switch (asset.RotateType)
                {
                    case RotateType.RotateNone:
                        result = RotateType.Rotate90;
                        break;
                    case RotateType.Rotate90:
                        result = RotateType.Rotate180;
                        break;
                    case RotateType.Rotate180:
                        result = RotateType.Rotate270;
                        break;
                    case RotateType.Rotate270:
                        result = RotateType.RotateNone;
                        break;
                    default:    // shouldn't hit here
                        break;
                }
            }
            else
            {
                switch (asset.RotateType)
                {
                    case RotateType.RotateNone:
                        result = RotateType.Rotate270;
                        break;
                    case RotateType.Rotate90:
                        result = RotateType.RotateNone;
                        break;
                    case RotateType.Rotate180:
                        result = RotateType.Rotate90;
                        break;
                    case RotateType.Rotate270:
                        result = RotateType.Rotate180;
                        break;
                    default:    // shouldn't hit here
                        break;
                }

            }
            return result;
        }

        #endregion
    }
}
