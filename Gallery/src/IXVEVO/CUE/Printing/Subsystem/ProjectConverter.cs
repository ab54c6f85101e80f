namespace IXVEVO.CUE.Printing.Subsystem
{
    using System;
    using System.Web.UI.WebControls;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.IO;
    using System.Drawing;
    using IXVEVO.CUE.Printing;
    using IXVEVO.CUE.Utilities.Drawing;
    using HPQLEAD = LEAD.Drawing;


	/// <summary>
	/// Converts the pages of a gallery project into print layout pages.
	/// </summary>
    public partial class ProjectConverter
    {
		private CultureInfo _InvariantCulture;
		private IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout _PrintLayout;
        private string _PathName;
		private Size _PaperSize;
		private bool _IsLandscape;

		/// <summary>
		/// Create a PageLayout.Page and populate it from the given Gallery.Projects.PhysicalPage
		/// </summary>
		/// <param name="page">Physical page to convert</param>
		/// <returns>The converted physical page</returns>
		private IXVEVO.CUE.Printing.PageLayoutModel.Page ConvertPhysicalPage(IXVEVO.CUE.Gallery.Projects.PhysicalPage page)
        {
			IXVEVO.CUE.Printing.PageLayoutModel.Page printLayoutPage = new IXVEVO.CUE.Printing.PageLayoutModel.Page();
			Trace.WriteLineIf( PrintCoreTracing.GetTrace().Info, "PTLS - Converting a physical page - Orientation:" + printLayoutPage.Orientation.ToString().ToString() );
			printLayoutPage.Orientation = IXVEVO.CUE.Printing.PageLayoutModel.PageOrientation.Portrait;
			if ( page.HPPageOrientation == IXVEVO.CUE.Gallery.Projects.HPPageOrientation.Landscape )
			{
				printLayoutPage.Orientation = IXVEVO.CUE.Printing.PageLayoutModel.PageOrientation.Portrait;
			}
			else if ( page.HPPageOrientation == IXVEVO.CUE.Gallery.Projects.HPPageOrientation.Landscape )
			{						
				printLayoutPage.Orientation = IXVEVO.CUE.Printing.PageLayoutModel.PageOrientation.Document;
			}
			else if ( page.HPPageOrientation == IXVEVO.CUE.Gallery.Projects.HPPageOrientation.Portrait )
			{						
				printLayoutPage.Orientation = IXVEVO.CUE.Printing.PageLayoutModel.PageOrientation.Landscape;
			}
			else
			{
				printLayoutPage.Orientation = IXVEVO.CUE.Printing.PageLayoutModel.PageOrientation.Portrait;
			}

            // The media size is looked up from the print orientation chosen above, not from the
            // project orientation, so the two must stay consistent with GetCorrectPageSize.
            Size size = GetCorrectPageSize(printLayoutPage.Orientation); //get the correct page size for the loaded project
            printLayoutPage.MediaSizeHeight = size.Height;
            printLayoutPage.MediaSizeWidth = size.Width;

			// The page's position and size become the parent rectangle for every logical page.
			// Each value is rounded with Convert.ToInt32, which rounds halves to the nearest even
			// number, so 12.5 becomes 12 and 13.5 becomes 14.
			int top = Convert.ToInt32( ConvertToHundrethsOfInch( page.Top.Value, page.Top.Unit, 0 ) );
			int left = Convert.ToInt32( ConvertToHundrethsOfInch( page.Left.Value, page.Left.Unit, 0 ) );
			int width = Convert.ToInt32( ConvertToHundrethsOfInch( page.Width.Value, page.Width.Unit, 0 ) );
			int height = Convert.ToInt32( ConvertToHundrethsOfInch( page.Height.Value, page.Height.Unit, 0 ) );
			// Add each logicalPage to the physical page
			for ( int i = 0; i < page.LogicalPages.Length; i++ )
			{
				// Every logical page receives the same physical-page rectangle. A logical page's
				// own Left and Top are used only for its rotation, while item offsets are added to
				// this rectangle.
				AddLogicalPageToPrintLayoutPage( printLayoutPage, page.LogicalPages[i], new Rectangle( left, top, width, height ) );
			}

			return printLayoutPage;
		}

        /// <summary>
        /// Adds all of the objects that are on a logical page  to a PageLayout.Page object
        /// </summary>
        /// <param name="printLayoutPage">The page to add to</param>
        /// <param name="logicPage">The logical page to add</param>
        /// <param name="parentPage">Rectangle of the physical page</param>
        private void AddLogicalPageToPrintLayoutPage( IXVEVO.CUE.Printing.PageLayoutModel.Page printLayoutPage, IXVEVO.CUE.Gallery.Projects.LogicalPage logicPage, Rectangle parentPage )
		{
			// success is reset on each pass. An object that is neither Image nor Text is not
			// counted as added.
			bool success = false;	// tells us if the Object was successfully added
			int numObjectsConverted = 0;
			int index = 0;
			string debugMessage = string.Empty;
			try
			{
				debugMessage = string.Format( "{0} entered", nameof( AddLogicalPageToPrintLayoutPage ) );
				Trace.WriteLineIf( PrintCoreTracing.GetTrace().Enter, debugMessage );

				// Convert the logical page size from css values to hundredths of an inch
				int logicalPageWidth = Convert.ToInt32 ( ConvertToHundrethsOfInch( logicPage.Width.Value, logicPage.Width.Unit, 0 ), CultureInfo.InvariantCulture );
				int logicalPageHeight = Convert.ToInt32( ConvertToHundrethsOfInch( logicPage.Height.Value, logicPage.Height.Unit, 0 ), CultureInfo.InvariantCulture );
				int logicalPageLeft = Convert.ToInt32( ConvertToHundrethsOfInch( logicPage.Left.Value, logicPage.Left.Unit, 0 ), CultureInfo.InvariantCulture );
				int logicalPageTop = Convert.ToInt32( ConvertToHundrethsOfInch( logicPage.Top.Value, logicPage.Top.Unit, 0 ), CultureInfo.InvariantCulture );

				Rectangle logicalPageRect = new Rectangle( 0, 0, 0, 0 );

				logicalPageRect = new Rectangle( logicalPageLeft, logicalPageTop, logicalPageWidth, logicalPageHeight );
				IXVEVO.CUE.Printing.PageLayoutModel.Rotation logicalPageRotation = new IXVEVO.CUE.Printing.PageLayoutModel.Rotation();
				// The project stores rotation in degrees, and the print model counts the other way
				// round: 90 maps to Rotate270 and 270 maps to Rotate90. Any other degree value
				// leaves the rotation at the enum's default value.
				switch ( logicPage.Orientation ) {
					case 0:
						logicalPageRotation = IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW0;
                        break;
					case 90:
						logicalPageRotation = IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW270;
                        break;
					case 180:
						logicalPageRotation = IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW180;
                        break;
					case 270:
						logicalPageRotation = IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW90;
                        break;
					default:
						break;
				}


				// The rotated rectangle keeps the logical page's origin. For 90 and 270 it swaps
				// width and height, and item positions are then mirrored inside it by
				// RotateItemOnLogicalPage.
				Rectangle rotatedLogicalPage = RotateLogicalPageRect( parentPage.Size, logicalPageRect, logicalPageRotation );

				// Add all of the drawing objects that are on the logical Page
				for ( index = 0 ; index < logicPage.DrawingObjects.Count ; index++ )
				{
					success = false;
					// if the object is an image, add it
                    if (((IXVEVO.CUE.Gallery.Projects.DrawingObject)logicPage.DrawingObjects[index]).DrawingType == IXVEVO.CUE.Gallery.Projects.DrawingObjectType.Image)
					{
                        success = AddImageToPage(printLayoutPage, ((IXVEVO.CUE.Gallery.Projects.DrawingObject)logicPage.DrawingObjects[index]), logicalPageRect, logicalPageRotation, rotatedLogicalPage);
					}
					// if the object is a text, add it; convert text back to textbox
                    else if (((IXVEVO.CUE.Gallery.Projects.DrawingObject)logicPage.DrawingObjects[index]).DrawingType == IXVEVO.CUE.Gallery.Projects.DrawingObjectType.Text)
					{
                        success = AddTextToPage(printLayoutPage, ((IXVEVO.CUE.Gallery.Projects.DrawingObject)logicPage.DrawingObjects[index]), logicalPageRect, logicalPageRotation, rotatedLogicalPage);
					}

					// If we were successful, we need to assign an object Id to the object so we can
					// track it while it gets sent to the network, and know which object did not get printed
					if ( success )
					{
						// The new object's index is taken as the count of objects converted so far
						// on this page. The project Id is copied on so that a failed print can be
						// traced back to its source object.
						printLayoutPage.DrawingObjects[numObjectsConverted].ObjectId = ((IXVEVO.CUE.Gallery.Projects.DrawingObject)logicPage.DrawingObjects[index]).Id;
						// Increament number of object successfully added
						numObjectsConverted++;
					}
				} // at this point the physical page has all logical pages added; each logical page has all of its data added to it as well.
			} // end try
			catch(Exception exc)
			{
				// log message
				debugMessage =  string.Format (@"***** EXCEPTION *****  "+ "Can not covert logical page!" + "\n\n" + "Object index:{0}" + "\n\n" + "{1}", index, exc.Message);
				// Any exception stops conversion of the rest of this logical page. Objects added
				// before the failure stay on the print page, and the index in the message shows
				// where conversion stopped.
				Trace.WriteLineIf( PrintCoreTracing.GetTrace().Exception, debugMessage );
			}
			finally
			{
				debugMessage = string.Format( "{0} exited", nameof( AddLogicalPageToPrintLayoutPage ) );
				Trace.WriteLineIf( PrintCoreTracing.GetTrace().Exit, debugMessage );
			}
		}

        /// <summary>
        /// Adds an image to a printlayout page
        /// </summary>
        /// <param name="printLayoutPage">PrintLayout page that we are adding the image to</param>
        /// <param name="imageObject">Image from xml that we are trying to add</param>
        /// <param name="parentRect">parent's rectangle (used to position left, top)</param>
        /// <param name="parentRotation">Rotation of the parent</param>
        /// <param name="rotatedLogicalPage">Rectangle of the rotated logical page</param>
        /// <returns>True if we successfully added the image, false if we didn't</returns>
        private bool AddImageToPage( IXVEVO.CUE.Printing.PageLayoutModel.Page printLayoutPage, IXVEVO.CUE.Gallery.Projects.DrawingObject imageObject, Rectangle parentRect, IXVEVO.CUE.Printing.PageLayoutModel.Rotation parentRotation, Rectangle rotatedLogicalPage )
        {
            Trace.WriteLineIf(PrintCoreTracing.GetTrace().Info, "PTLS - Image ------------------------------------");
            Trace.WriteLineIf(PrintCoreTracing.GetTrace().Info, "     -        Type: " + imageObject.HPPageType.ToString());

            // if this is a seperator, don't add the image
            if (IXVEVO.CUE.Gallery.Projects.HPType.BorderOnly == imageObject.HPPageType)
            {
                return false;
            }
            //if this is an OHPMask, then we want to set it to use a thumbnail generator
            bool generate = false;
            // OHPMask images are flagged so that the print engine builds them through its
            // thumbnail generator.
            if (IXVEVO.CUE.Gallery.Projects.HPType.PhotoThumbnail == imageObject.HPPageType )
            {
                    generate = true;
            }

            // Convert the object to correct values for print engine
            int imageWidth = Convert.ToInt32(ConvertToHundrethsOfInch(imageObject.Width.Value, imageObject.Width.Unit, 0), CultureInfo.InvariantCulture);
            int imageHeight = Convert.ToInt32(ConvertToHundrethsOfInch(imageObject.Height.Value, imageObject.Height.Unit, 0), CultureInfo.InvariantCulture);
            int imageLeft = Convert.ToInt32(ConvertToHundrethsOfInch(imageObject.Left.Value, imageObject.Left.Unit, 0), CultureInfo.InvariantCulture);
            int imageTop = Convert.ToInt32(ConvertToHundrethsOfInch(imageObject.Top.Value, imageObject.Top.Unit, 0), CultureInfo.InvariantCulture);

            // Item Left and Top are relative to the parent rectangle. They are made absolute
            // before rotation, because RotateItemOnLogicalPage works in page coordinates.
            imageLeft = imageLeft + parentRect.Left;
            imageTop = imageTop + parentRect.Top;

            Rectangle imageRect = new Rectangle(0, 0, 0, 0);
            imageRect = new Rectangle(imageLeft, imageTop, imageWidth, imageHeight);
            imageRect = RotateItemOnLogicalPage(rotatedLogicalPage, imageRect, parentRotation);
            Trace.WriteLineIf(PrintCoreTracing.GetTrace().DetailedData, "     -        Image rectangle (" + imageObject.PositionType.ToString() + "):" + imageRect.ToString());

            Rectangle cropRect = new Rectangle(0, 0, 0, 0);

            // Background images always get an empty crop rectangle and no border.
            if (imageObject.HPPageType != IXVEVO.CUE.Gallery.Projects.HPType.PhotoDecoration)
            {
                try
                {
                    // Crop values are used as they stand, with no unit conversion. If any value
                    // fails to convert, the whole crop falls back to an empty rectangle, which the
                    // warning below reports as "no crop".
                    int cropWidth = Convert.ToInt32(imageObject.CropWidth.Value, CultureInfo.InvariantCulture);
                    int cropHeight = Convert.ToInt32(imageObject.CropHeight.Value, CultureInfo.InvariantCulture);
                    int cropLeft = Convert.ToInt32(imageObject.CropLeft.Value, CultureInfo.InvariantCulture);
                    int cropTop = Convert.ToInt32(imageObject.CropTop.Value, CultureInfo.InvariantCulture);
                    cropRect = new Rectangle(cropLeft, cropTop, cropWidth, cropHeight);
                }
                catch
                {
                    Trace.WriteLineIf(PrintCoreTracing.GetTrace().Warning, "     -        Invalid crop rectangle specified, using no crop on this image");
                    cropRect = new Rectangle(0, 0, 0, 0);
                }
            }
            IXVEVO.CUE.Printing.PageLayoutModel.CropUnit imageCropUnit = new IXVEVO.CUE.Printing.PageLayoutModel.CropUnit();	// only valid value right now
            Trace.WriteLineIf(PrintCoreTracing.GetTrace().DetailedData, "     -        Crop rectangle: " + cropRect.ToString());
            // Add border rectangle
            IXVEVO.CUE.Printing.PageLayoutModel.Rectangle borderRect = new IXVEVO.CUE.Printing.PageLayoutModel.Rectangle();
            if (imageObject.HPPageType != IXVEVO.CUE.Gallery.Projects.HPType.PhotoDecoration)
            {
                try
                {
                    // The border shares the image's z-index. Its own rotation is always None,
                    // because the box has already been rotated into page coordinates.
                    int zValue = imageObject.Z_index;

                    IXVEVO.CUE.Printing.PageLayoutModel.Rotation rotation = IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW0;
                    IXVEVO.CUE.Printing.PageLayoutModel.LineStyle lineStyle = IXVEVO.CUE.Printing.PageLayoutModel.LineStyle.SingleLine;

                    Color borderColor = Color.Black;
                    int borderWidth = 0;

                    Rectangle borderBoxRect = new Rectangle(0, 0, 0, 0);

                    // Get the border style from xml and translate it to hpprint style
                    switch (imageObject.BorderTopStyle)
                    {
                        // dashed
                        case BorderStyle.Dashed:
                            lineStyle = IXVEVO.CUE.Printing.PageLayoutModel.LineStyle.DashLine;
                            break;
                        // dotted
                        case BorderStyle.Dotted:
                            lineStyle = IXVEVO.CUE.Printing.PageLayoutModel.LineStyle.DotLine;
                            break;
                        case BorderStyle.Solid:
                            lineStyle = IXVEVO.CUE.Printing.PageLayoutModel.LineStyle.SingleLine;
                            break;
                        // none and not set
                        case BorderStyle.None:
                        default:
                            lineStyle = IXVEVO.CUE.Printing.PageLayoutModel.LineStyle.SingleLine;
                            break;
                    }
                    // The border box is rebuilt from the same Left, Top, Width and Height as the
                    // image, so it always frames the image rectangle exactly.
                    float borderLeft = Convert.ToInt32(ConvertToHundrethsOfInch(imageObject.Left.Value, imageObject.Left.Unit, 0), CultureInfo.InvariantCulture);
                    float borderTop = Convert.ToInt32(ConvertToHundrethsOfInch(imageObject.Top.Value, imageObject.Top.Unit, 0), CultureInfo.InvariantCulture);
                    int borderBoxWidth = Convert.ToInt32(ConvertToHundrethsOfInch(imageObject.Width.Value, imageObject.Width.Unit, 0), CultureInfo.InvariantCulture);
                    int borderHeight = Convert.ToInt32(ConvertToHundrethsOfInch(imageObject.Height.Value, imageObject.Height.Unit, 0), CultureInfo.InvariantCulture);

                    borderLeft = borderLeft + parentRect.Left;
                    borderTop = borderTop + parentRect.Top;
                    borderBoxRect = new Rectangle((int)borderLeft, (int)borderTop, borderBoxWidth, borderHeight);
                    borderBoxRect = RotateItemOnLogicalPage(rotatedLogicalPage, borderBoxRect, parentRotation);
                    borderColor = imageObject.BorderTopColor;
                    // Only the left border width and the top color and style are read. All four
                    // sides are drawn from these values.
                    borderWidth = (int)ConvertToHundrethsOfInch(imageObject.BorderLeftWidth.Value, imageObject.BorderLeftWidth.Unit, 0);

                    borderRect = new IXVEVO.CUE.Printing.PageLayoutModel.Rectangle(borderBoxRect, borderColor, borderWidth, new IXVEVO.CUE.Printing.PageLayoutModel.FillPattern (), lineStyle, zValue, rotation);
                }
                catch
                {
                }
            }
            Trace.WriteLineIf(PrintCoreTracing.GetTrace().DetailedData, "     -        Border rect: " + borderRect.ToString());
            IXVEVO.CUE.Printing.PageLayoutModel.Rotation imageRotation = new IXVEVO.CUE.Printing.PageLayoutModel.Rotation();
            // AutoRotate overrides both the image's own rotation and the parent's rotation.
            if (imageObject.AutoRotate)
            {
                imageRotation = IXVEVO.CUE.Printing.PageLayoutModel.Rotation.AutoRotate;
            }
            else
            {
                // The parent rotation is turned back into degrees so it can be added to the
                // image's own degrees. For example, an image at 90 on a Rotate270 parent (offset
                // 90) gives 180, which maps to Rotate180.
                int parentRectOffset = 0;
                int finalRotate = 0;
                switch (parentRotation)
                {
                    case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW0:
                        parentRectOffset = 0;
                        break;
                    case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW270:
                        parentRectOffset = 90;
                        break;
                    case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW180:
                        parentRectOffset = 180;
                        break;
                    case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW90:
                        parentRectOffset = 270;
                        break;
                }
                finalRotate = imageObject.ImageRotation + parentRectOffset;
                // Only exact multiples of 90 match a case. A negative total, or a total that is
                // not a multiple of 90, leaves imageRotation at its default value.
                switch (finalRotate % 360)
                {
                    case 0:
                        imageRotation = IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW0;
                        break;
                    case 90:
                        imageRotation = IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW270;
                        break;
                    case 180:
                        imageRotation = IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW180;
                        break;
                    case 270:
                        imageRotation = IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW90;
                        break;
                }
            }
            // Add image
            string imageFilename = imageObject.ImageSource;

            // Relative image paths are resolved against _PathName, so _PathName must be set before
            // any conversion runs.
            if (!System.IO.Path.IsPathRooted(imageFilename))
            {
                // Get path to image
                imageFilename = Path.Combine(_PathName, imageFilename);
            }

            int zIndex = imageObject.Z_index;
            bool useBestFit = true;
            bool scaleUp = true;
            bool isBackground = false;
            // Backgrounds are neither best-fitted nor scaled up, so they are placed at their
            // rectangle as given.
            if ( imageObject.HPPageType == IXVEVO.CUE.Gallery.Projects.HPType.PhotoDecoration )
            {
                useBestFit = false;
                scaleUp = false;
                isBackground = true;
            }

            IXVEVO.CUE.Printing.PageLayoutModel.Image pageLayoutImageObject = new IXVEVO.CUE.Printing.PageLayoutModel.Image(imageFilename, imageRect, cropRect, imageCropUnit, borderRect, imageRotation, scaleUp, zIndex);

            pageLayoutImageObject.UseThumbnailGenerator = generate;
            pageLayoutImageObject.UsingBestFit = useBestFit;

            if ( isBackground )
            {
                pageLayoutImageObject.SubType = IXVEVO.CUE.Printing.PageLayoutModel.ImageSubType.ImageDecoration;
            }

            printLayoutPage.AddDrawingObject(pageLayoutImageObject);

            return true;
        }

        /// <summary>
        /// Adds some text to a printlayout page
        /// </summary>
        /// <param name="printLayoutPage">PrintLayout page that we are adding the text to</param>
        /// <param name="textObject">Text from xml that we are trying to add</param>
        /// <param name="parentRect">parent's rectangle (used to position left, top)</param>
        /// <param name="parentRotation">Rotation of the parent</param>
        /// <param name="rotatedLogicalPage">Rectangle of the rotated logical page</param>
        /// <returns>True if we successfully added the text, false if we didn't</returns>

        private bool AddTextToPage(IXVEVO.CUE.Printing.PageLayoutModel.Page printLayoutPage, IXVEVO.CUE.Gallery.Projects.DrawingObject textObject, Rectangle parentRect, IXVEVO.CUE.Printing.PageLayoutModel.Rotation parentRotation, Rectangle rotatedLogicalPage)
        {
            Trace.WriteLineIf(PrintCoreTracing.GetTrace().Info, "PTLS - Text -------------------------------------");
            Trace.WriteLineIf(PrintCoreTracing.GetTrace().Info, "Type: " + textObject.HPPageType.ToString(CultureInfo.InvariantCulture));
            // Add a border
            if (textObject.BorderLeftStyle != BorderStyle.None)
            {
                try
                {
                    int zValue = textObject.Z_index;
                    IXVEVO.CUE.Printing.PageLayoutModel.Rotation rotation = IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW0;
                    IXVEVO.CUE.Printing.PageLayoutModel.LineStyle lineStyle = IXVEVO.CUE.Printing.PageLayoutModel.LineStyle.SingleLine;

                    Color borderColor = Color.Black;
                    int borderWidth = 0;
                    Rectangle borderBoxRect = new Rectangle(0, 0, 0, 0);
                    // Get the border style from xml and translate it to hpprint style
                    switch (textObject.BorderTopStyle)
                    {
                        // dashed
                        case BorderStyle.Dashed:
                            lineStyle = IXVEVO.CUE.Printing.PageLayoutModel.LineStyle.DashLine;
                            break;
                        // dotted
                        case BorderStyle.Dotted:
                            lineStyle = IXVEVO.CUE.Printing.PageLayoutModel.LineStyle.DotLine;
                            break;
                        case BorderStyle.Solid:
                            lineStyle = IXVEVO.CUE.Printing.PageLayoutModel.LineStyle.SingleLine;
                            break;
                        // none and not set
                        case BorderStyle.None:
                        default:
                            lineStyle = IXVEVO.CUE.Printing.PageLayoutModel.LineStyle.SingleLine;
                            break;
                    }

                    // Convert the object to correct values for print engine
                    int borderLeft = Convert.ToInt32(ConvertToHundrethsOfInch(textObject.Left.Value, textObject.Left.Unit, 0), CultureInfo.InvariantCulture);
                    int borderTop = Convert.ToInt32(ConvertToHundrethsOfInch(textObject.Top.Value, textObject.Top.Unit, 0), CultureInfo.InvariantCulture);
                    int borderBoxWidth = Convert.ToInt32(ConvertToHundrethsOfInch(textObject.Width.Value, textObject.Width.Unit, 0), CultureInfo.InvariantCulture);
                    int borderHeight = Convert.ToInt32(ConvertToHundrethsOfInch(textObject.Height.Value, textObject.Height.Unit, 0), CultureInfo.InvariantCulture);

                    borderLeft = borderLeft + parentRect.Left;
                    borderTop = borderTop + parentRect.Top;
                    borderBoxRect = new Rectangle(borderLeft, borderTop, borderBoxWidth, borderHeight);
                    borderBoxRect = RotateItemOnLogicalPage(rotatedLogicalPage, borderBoxRect, parentRotation);
                    borderColor = textObject.BorderTopColor;
                    borderWidth = Convert.ToInt32(ConvertToHundrethsOfInch(textObject.BorderLeftWidth.Value, textObject.BorderLeftWidth.Unit, 0), CultureInfo.InvariantCulture);
                    printLayoutPage.AddDrawingObject(new IXVEVO.CUE.Printing.PageLayoutModel.Rectangle(borderBoxRect, borderColor, borderWidth, new IXVEVO.CUE.Printing.PageLayoutModel.FillPattern(), lineStyle, zValue, rotation));
                }
                catch
                {
                    Trace.WriteLineIf(PrintCoreTracing.GetTrace().Warning, "ProjectTemplateLayoutServices - Can't draw border only object - id: " + textObject.Id);
                }
            }

			// Check to make sure it's a type of textbox we can do something withing IXVEVO Layout...
			if(textObject.HPPageType == IXVEVO.CUE.Gallery.Projects.HPType.PhotoInsertable)
			{
				return false; // can't do anything with this text type at this time
			}
            Rectangle textRect = new Rectangle(0, 0, 0, 0);
            try
            {
                // Convert the object to correct values for print engine
                int textLeft = Convert.ToInt32(ConvertToHundrethsOfInch(textObject.Left.Value, textObject.Left.Unit, 0), CultureInfo.InvariantCulture);
                int textTop = Convert.ToInt32(ConvertToHundrethsOfInch(textObject.Top.Value, textObject.Top.Unit, 0), CultureInfo.InvariantCulture);
                int textWidth = Convert.ToInt32(ConvertToHundrethsOfInch(textObject.Width.Value, textObject.Width.Unit, 0), CultureInfo.InvariantCulture);
                int textHeight = Convert.ToInt32(ConvertToHundrethsOfInch(textObject.Height.Value, textObject.Height.Unit, 0), CultureInfo.InvariantCulture);

                textRect = new Rectangle(0, 0, 0, 0);
                textLeft = textLeft + parentRect.Left;
                textTop = textTop + parentRect.Top;
                textRect = new Rectangle(textLeft, textTop, textWidth, textHeight);
                Rectangle textBoxRect = RotateItemOnLogicalPage(rotatedLogicalPage, textRect, parentRotation);
                // For the text, only the location moves to a corner of the rotated box, and the
                // unrotated width and height are kept. The text is then drawn with the parent
                // rotation, so the corner chosen for each angle is the one the rotated text starts
                // from.
                switch (parentRotation)
                {
                    case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW0:
                        textRect.X = textBoxRect.Left;
                        textRect.Y = textBoxRect.Top;
                        break;
                    case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW90:
                        textRect.X = textBoxRect.Left;
                        textRect.Y = textBoxRect.Bottom;
                        break;
                    case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW180:
                        textRect.X = textBoxRect.Right;
                        textRect.Y = textBoxRect.Bottom;
                        break;
                    case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW270:
                        textRect.X = textBoxRect.Right;
                        textRect.Y = textBoxRect.Top;
                        break;
                }
            }
            catch { }

			Color backColor = textObject.BackColor;

			string val = "";
			// A null first line prints as an empty string rather than rejecting the object.
			if ( textObject.TextFirstLine == null )
			{
				Trace.WriteLineIf( PrintCoreTracing.GetTrace().Warning, "ProjectTemplateLayout Services - DrawingObject.TextFirstLine value is null" );
			}
			else
			{
				val = textObject.TextFirstLine;
			}

			Trace.WriteLineIf(PrintCoreTracing.GetTrace().Info, @"" + "PTLS - Converting text object:" + @val + @" | Xval:" + textObject.Left.Value +  textObject.Left.Unit.ToString (CultureInfo.InvariantCulture) + @" | Yval:" + textObject.Top.Value +  textObject.Top.Unit.ToString (CultureInfo.InvariantCulture) + @" | Width:" + textObject.Width.Value +  textObject.Width.Unit.ToString(CultureInfo.InvariantCulture) + @" | Height:" +textObject.Height.Value + textObject.Height.Unit.ToString (CultureInfo.InvariantCulture));

			FontFamily fontFamily = null;
            System.Drawing.Text.InstalledFontCollection fonts = new System.Drawing.Text.InstalledFontCollection();            
            FontFamily[] retrievedFonts = fonts.Families;
			if ( textObject.TextFontFamily == null )
			{
				Trace.WriteLineIf( PrintCoreTracing.GetTrace().Error, "ProjectTemplateLayoutServices - font family not specified for text, can't add to print job" );
				return false;
			}

			bool stillSearching = true;
			// The requested families are tried in list order, each compared case-insensitively
			// with the installed names. The first requested family that is installed wins, and
			// stillSearching going false stops the search.
			for ( int i = 0; i < textObject.TextFontFamily.Count; i++ )
			{
				if ( !stillSearching )
					break;
				for ( int j = 0; j < retrievedFonts.Length; j++ )
				{
					if ( string.Compare( textObject.TextFontFamily[i].ToString(CultureInfo.InvariantCulture), retrievedFonts[j].Name, true, _InvariantCulture ) == 0 )
					{
						if ( stillSearching )
						{
							fontFamily = new FontFamily( retrievedFonts[j].Name );
							Trace.WriteLineIf( PrintCoreTracing.GetTrace().Info, "ProjectTemplateLayoutServices - Font found installed: " + retrievedFonts[j].Name );
							stillSearching = false;
						}
					}
				}
			}

			// If none of the requested families is installed, the generic monospace family is used
			// rather than dropping the text.
			if ( fontFamily == null )
			{
				fontFamily = new FontFamily( System.Drawing.Text.GenericFontFamilies.Monospace );
			}


			// Only point sizes are accepted, and a negative size rejects the text. The cast below
			// truncates, so 10.9 points becomes 10.
			if ( textObject.TextFontSize.Unit != UnitType.Point || textObject.TextFontSize.Value < 0 )
			{
				Trace.WriteLineIf(PrintCoreTracing.GetTrace().Warning, "ProjectTemplateLayoutServices error - Font_Size.Unit: " + textObject.Font_Size.Unit.ToString (CultureInfo.InvariantCulture) + " text size: " + textObject.Font_Size.Value);
				return false;
			}
			int fontPointSize = (int)textObject.TextFontSize.Value;

			FontStyle fontStyle = new FontStyle();
			fontStyle = textObject.TextFontStyle;

			Color textResourceTextColor = textObject.TextColor;

			// Left maps to Near and Right maps to Far. Center, Justify, NotSet and any other value
			// map to Center.
			StringAlignment justification = StringAlignment.Far;
			switch ( textObject.TextAlign )
			{
				case HorizontalAlign.Center:
					justification = StringAlignment.Center;
					break;
				case HorizontalAlign.Justify:
					justification = StringAlignment.Center;;
					break;
				case HorizontalAlign.Left:
					justification = StringAlignment.Near;
					break;
				case HorizontalAlign.NotSet:
					justification = StringAlignment.Center;
					break;
				case HorizontalAlign.Right:
					justification = StringAlignment.Far;
					break;
				default:
					justification = StringAlignment.Center;
					break;
			}
			// Text carries its parent's rotation. Unlike images, a text object has no rotation of
			// its own.
			IXVEVO.CUE.Printing.PageLayoutModel.Rotation textRotation = parentRotation;

			int zIndex = textObject.Z_index;

            IXVEVO.CUE.Printing.PageLayoutModel.FontInfo fontInfo = new IXVEVO.CUE.Printing.PageLayoutModel.FontInfo ( fontFamily, fontPointSize, fontStyle, textResourceTextColor );
			IXVEVO.CUE.Printing.PageLayoutModel.Text text = new IXVEVO.CUE.Printing.PageLayoutModel.Text( val, fontInfo, textRect, backColor, justification, zIndex, textRotation );
			// BackgroundText is marked KeepInBackground, and every other text type uses the
			// default subtype.
			if(textObject.HPPageType == IXVEVO.CUE.Gallery.Projects.HPType.TextStatic)
			{
				text.SubType = IXVEVO.CUE.Printing.PageLayoutModel.TextSubType.LabelTextObj;
			}
			else
			{
				text.SubType = IXVEVO.CUE.Printing.PageLayoutModel.TextSubType.TextObj;
			}
			printLayoutPage.AddDrawingObject(text);

			return true;
		}

		/// <summary>
		/// Converts css measurments (including px, in, cm, mm, pt, pc, %) to hundredths of an inch, 
		/// which is what the printing engine takes as input.
		/// </summary>
		/// <param name="val">double value of the css measurement</param>
		/// <param name="units">an enum specifying which unit type we are dealing with</param>
		/// <param name="extraValue">reference value used by relative units</param>
		/// <returns>returns the converted value, in hundredths of an inch</returns>

		private double ConvertToHundrethsOfInch( double val, UnitType units, double extraValue )
		{
			// Zero is returned at once whatever the unit, so a zero value never reaches a unit
			// branch.
			if ( val == 0 )
				return val;

			if ( UnitType.Point == units )
        {
				// 72 points make an inch, so 72 pt gives 100.
				return ( val * 100 / 72 );
        }
			if ( UnitType.Cm == units )
        {
				// 2.54 cm gives 100.
				return ( val*100 / 2.54 );
        }
			if ( UnitType.Inch == units )
        {
				return ( val*100 );
        }
			if ( UnitType.Mm == units )
        {
				// Millimetres are scaled by 10 instead of 100, so 25.4 mm gives 100.
				return ( val * 10 / 2.54 );
        }
			if ( UnitType.Pica == units )
        {
				// 6 picas make an inch, so 6 pc gives 100.
				return ( val*100 / 6 );
        }
			if ( UnitType.Em == units )
			{
				return ( extraValue * val );
			}
			if ( UnitType.Ex == units )
			{
				return ( extraValue * val );
			}
			if ( UnitType.Percentage == units )
			{
				return ( ( extraValue / 100 ) * val );
			}
			if ( UnitType.Pixel == units )
			{
				// 96 pixels make an inch, so 96 px gives 100.
				return ( val * 100 / 96 );
			}

			// Any unit not listed throws. Callers that are inside a try block lose that object or
			// that part of the object.
			throw new ArgumentException( "Project Template Layout Services - Unknown Unit value" );
		}

		/// <summary>
		/// Rotates a rect that will eventually be applied to a logical page by the
		/// LogicalPage rotation and returns a rect for that page
		/// to be used in a function like ConvertRelativeLogicalToPageLayoutAbsolute.
		/// </summary>
		/// <param name="rectToBeFit">The rect we are trying to fit into a logical page</param>
		/// <param name="logicalPageRect">The rect of the logical page; used for rotation calculations</param>
		/// <param name="angle">used for rotation of the logicalPageRect</param>
		/// <returns>returns a rect that is the new rect of the object to give the actual printing location</returns>

		private Rectangle RotateLogicalRect( Rectangle rectToBeFit, Rectangle logicalPageRect, IXVEVO.CUE.Printing.PageLayoutModel.Rotation angle )
		{
            RotateFlipType rotateflip = RotateFlipType.RotateNoneFlipNone;
            switch (angle)
            {
                case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW0:
                    rotateflip = RotateFlipType.RotateNoneFlipNone;
                    break;
                case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW90:
                    // Quarter turns use the FlipXY variants, which DrawingUtil.RotateImageCropRect
                    // is given as the rotation for the crop rectangle.
                    rotateflip = RotateFlipType.Rotate90FlipXY;
                    break;
                case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW180:
                    rotateflip = RotateFlipType.Rotate180FlipNone;
                    break;
                case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW270:
                    rotateflip = RotateFlipType.Rotate270FlipXY;
                    break;
            }
            return IXVEVO.CUE.Utilities.Drawing.DrawingUtil.RotateImageCropRect(rectToBeFit, logicalPageRect, rotateflip);

		}

        /// <summary>
        /// This uses the location information of the logical page that we just rotated and the item to convert the location
        /// (specified in terms of point to point absolute position)
        /// </summary>
        /// <param name="rectToBeFit">Absolute position that the item (image or text) is located at on the logical page</param>
        /// <param name="logicalPageRect">Absolute position that the logical page is relative to the entire physical page</param>
        /// <returns>Returns a rectange that is the absolute position the item is located at on the physical page</returns>

        private Rectangle ConvertRelativeLogicalToPageLayoutAbsolute( Rectangle rectToBeFit, Rectangle logicalPageRect )
		{
			// This only adds the page's offset. The item's size is kept and no rotation is
			// applied.
			int left = logicalPageRect.Left + rectToBeFit.X;
			int top = logicalPageRect.Top + rectToBeFit.Top;

			return new Rectangle( left, top, rectToBeFit.Width, rectToBeFit.Height );
		}

        /// <summary>
        /// This method will take the desired orientation and return a desired size for the project page regardless of
        /// what the size is in the project.
        /// </summary>
        /// <param name="orientation"></param>
        /// <returns>Page size in hundredths of an inch</returns>

        private Size GetCorrectPageSize(IXVEVO.CUE.Printing.PageLayoutModel.PageOrientation orientation)
        {
            int width = 0;
            int height = 0;

            //Some media has width and height switched (makes sense when you think it through a little and don't rely on names)
            if (_PaperSize.Width > _PaperSize.Height)
            {
                int temp = _PaperSize.Width;
                _PaperSize.Width = _PaperSize.Height;
                _PaperSize.Height = temp;
            }

            if (orientation == IXVEVO.CUE.Printing.PageLayoutModel.PageOrientation.Portrait)
            {
                // With _IsLandscape set, a Portrait page is given the long edge as its width, the
                // same as LandscapeFlipped.
                if (_IsLandscape)
                {
                    //These may look backward but it is because the new paper size scheme has 
                    // the "width" as the short edge and "height" as the long edge... for landscape
                    //portrait it should be the other way around for some reason
                    width = _PaperSize.Height;
                    height = _PaperSize.Width;
                }
                else
                {
                    width = _PaperSize.Width;
                    height = _PaperSize.Height;
                }
            }
            else if (orientation == IXVEVO.CUE.Printing.PageLayoutModel.PageOrientation.Document)
            {
                width = _PaperSize.Height;
                height = _PaperSize.Width;
            }
            else if (orientation == IXVEVO.CUE.Printing.PageLayoutModel.PageOrientation.Landscape)
            {
                width = _PaperSize.Width;
                height = _PaperSize.Height;
            }

            // An orientation not handled above returns a 0x0 size.
            return new Size(width, height);
        }

        /// <summary>
        ///  Is the document valid (does it have pages, do all the rendering objects exist, etc.)
        /// </summary>
        public bool ValidDocument
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Rotate the logical page's rectangle according to the parent's rotation.
        /// This is used to correctly calculate where logical page's children are (ie.. the objects that are on the logical page)
        /// </summary>
        /// <param name="logicalPage">Rectangle of the logical page, relative to its parent</param>
        /// <param name="angle">What to rotate the logical page rectangle by (that rectangle is usually set to 0,0). We need to do this because
        /// some logical pages are on their side compared to their parent</param>
        /// <returns>Normalized ("standardized") rectangle that we can compare objects against: ie.
        /// take the physical page, rotate it to desired orientation, compare logical page of 0, 0 to a local objects rect (say by overlapping)
        /// </returns>
        private Rectangle RotateLogicalPageRect(Size physicalPage, Rectangle logicalPage, IXVEVO.CUE.Printing.PageLayoutModel.Rotation angle)
        {

            // The result stays at its default of 0,0,0,0 for any rotation value not listed.
            Rectangle rotatedLogicalPage = new Rectangle();
            switch (angle)
            {
                case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW0:
                    rotatedLogicalPage = logicalPage;
                    break;
                case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW90:
                    // For a quarter turn the origin stays where it is and only width and height
                    // swap. For example, 0,0,400,600 becomes 0,0,600,400.
                    rotatedLogicalPage.Location = logicalPage.Location; // possibly change this to account for a translation here
                    rotatedLogicalPage.Width = logicalPage.Height;
                    rotatedLogicalPage.Height = logicalPage.Width;
                    break;
                case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW180:
                    // A half turn or AutoRotate keeps the rectangle's shape, so it is returned
                    // unchanged.
                    rotatedLogicalPage = logicalPage;
                    break;
                case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW270:
                    rotatedLogicalPage.Location = logicalPage.Location; // possibly change this to account for a translation here
                    rotatedLogicalPage.Width = logicalPage.Height;
                    rotatedLogicalPage.Height = logicalPage.Width;
                    break;
                case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.AutoRotate:
                    rotatedLogicalPage = logicalPage;
                    break;
            }
            return rotatedLogicalPage;
        }

        /// <summary>
        /// This function takes the calculated rotatedLogicalPage and the unrotated Item (object, ie text or image)
        /// and then rotates the values back to their proper (absolute positioned) values
        /// </summary>
        /// <param name="rotatedLogicalPage"></param>
        /// <param name="unRotatedItem"></param>
        /// <param name="angle"></param>
        /// <returns></returns>
        private Rectangle RotateItemOnLogicalPage(Rectangle rotatedLogicalPage, Rectangle unRotatedItem, IXVEVO.CUE.Printing.PageLayoutModel.Rotation angle)
        {
            Rectangle rotatedItemOnLogicalPage = new Rectangle();
            switch (angle)
            {
                case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.AutoRotate:
                    Trace.WriteLine("PTLS - I don't how to rotate item with rotation value of Autorotate");
                    rotatedItemOnLogicalPage = unRotatedItem;
                    break;
                case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW0:
                    rotatedItemOnLogicalPage = unRotatedItem;
                    break;
                case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW90:
                    // On a Rotate90 page, the item's top becomes X, and its distance from the
                    // right edge, measured from the page height, becomes Y. On page 0,0,600,400,
                    // item 10,20,100,50 becomes 20,290,50,100.
                    rotatedItemOnLogicalPage.X = rotatedLogicalPage.Left + unRotatedItem.Top;
                    rotatedItemOnLogicalPage.Y = rotatedLogicalPage.Height - (unRotatedItem.Right - rotatedLogicalPage.Left);
                    rotatedItemOnLogicalPage.Width = unRotatedItem.Height;
                    rotatedItemOnLogicalPage.Height = unRotatedItem.Width;
                    break;
                case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW180:
                    // A half turn mirrors the item in both axes within the page. On page
                    // 0,0,400,600, item 10,20,100,50 becomes 290,530,100,50.
                    rotatedItemOnLogicalPage.X = rotatedLogicalPage.Left + (rotatedLogicalPage.Right - unRotatedItem.Right);
                    rotatedItemOnLogicalPage.Y = rotatedLogicalPage.Top + (rotatedLogicalPage.Bottom - unRotatedItem.Bottom);
                    rotatedItemOnLogicalPage.Width = unRotatedItem.Width;
                    rotatedItemOnLogicalPage.Height = unRotatedItem.Height;
                    break;
                case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW270:
                    // For Rotate270, X is measured back from the page's right edge using the
                    // item's bottom, and Y takes the item's left. Width and height swap as they do
                    // for Rotate90.
                    rotatedItemOnLogicalPage.X = rotatedLogicalPage.Left + (rotatedLogicalPage.Right - unRotatedItem.Bottom);
                    rotatedItemOnLogicalPage.Y = rotatedLogicalPage.Top + unRotatedItem.Left;
                    rotatedItemOnLogicalPage.Width = unRotatedItem.Height;
                    rotatedItemOnLogicalPage.Height = unRotatedItem.Width;
                    break;
            }
            return rotatedItemOnLogicalPage;
        }

    }
}
