using System;
using System.IO;
using System.Drawing;
using IXVEVO.CUE.ImageLibrary.Drawing;

namespace IXVEVO.InstantShare
{
	/// <summary>
	/// Holds no state, so one instance can serve any number of calls.
	/// </summary>
	public class ISDownsampler
	{
		public ISDownsampler()
		{

		}

		/// <summary>
		/// Downsamples a given file based on given filename and output specification.
		/// </summary>
		/// <param name="strFilename">The name of the file to downsample.</param>
		/// <param name="strViewName">The output setting - Print-Maximum, Print-Medium,
		/// Screen-Medium, Screen-Small, Original</param>
		/// <returns>Returns the filename that has been downsampled.</returns>
		public string DownsampleFile( string strFilename, ref string strViewName )
		{
			// This is the main function in this class - downsampling the user's
			// file to their requested view.

			if ( strViewName.ToLower() == "original" )
				return strFilename;

			// Default values are used in case the requested view is unknown
			int maxPixelsForLargeSize = 50000;
			int minPixelsForSmallSize = 50000;
			// These defaults are overwritten by GetSettings on every path, since its default case
			// sets the same values.
			int qualityFactor = 2;

			// Figure out the pixel limits and quality for the requested view
			GetSettings( strViewName, ref maxPixelsForLargeSize, ref minPixelsForSmallSize, ref qualityFactor );

			IXVEVO.CUE.ImageLibrary.Drawing.Bitmap bmSource = new IXVEVO.CUE.ImageLibrary.Drawing.Bitmap( strFilename );

			// Both sides must be under the large limit; the ref view is reset to "original" so the
			// caller knows no new file was made.
			if ( bmSource.Width < maxPixelsForLargeSize && bmSource.Height < maxPixelsForLargeSize ) 
			{
				// Nothing to downsample - use the original
				strViewName = "original";
				return strFilename;
			}

			Size szOutput = new Size( bmSource.Width, bmSource.Height );
			if ( bmSource.Width > bmSource.Height )
			{
				// Look at the long dimension first
				if ( bmSource.Width > maxPixelsForLargeSize )
				{
					// We've got some work to do here - make the width the max and
					// figure out the rest...
					szOutput.Width = maxPixelsForLargeSize;
					// Integer division truncates, so the short side can come out one pixel low.
					// Example: 3000x2000 becomes 2100x1400.
					szOutput.Height = ( bmSource.Height * maxPixelsForLargeSize ) / bmSource.Width;
					// See if our height ends up being ok
					if ( szOutput.Height < minPixelsForSmallSize )
					{
						// Now we need to use the smaller dimension as a starting point...
						szOutput.Height = minPixelsForSmallSize;
						// Unreachable when the limits are 2100/1500, 800/600 or 640/480, because a
						// height capped at the large limit cannot fall below the small one unless
						// the photo is wider than large/small. Example: 4000x1200 gives 2100x630,
						// then 1500 high by 5000 wide.
						szOutput.Width = ( bmSource.Width * minPixelsForSmallSize ) / bmSource.Height;
					}
				}
			}
			else
			{
				// The height must be >= width...
				if ( bmSource.Height > maxPixelsForLargeSize )
				{
					// We've got some work to do here - make the height the max and
					// figure out the rest...
					szOutput.Height = maxPixelsForLargeSize;
					szOutput.Width = ( bmSource.Width * maxPixelsForLargeSize ) / bmSource.Height;
					// See if our width ends up being ok
					if ( szOutput.Width < minPixelsForSmallSize )
					{
						// Now we need to use the smaller dimension as a starting point...
						szOutput.Width = minPixelsForSmallSize;
						szOutput.Height = ( bmSource.Height * minPixelsForSmallSize ) / bmSource.Width;
					}
				}
			}
			// Scale the image to the output size
			bmSource.Scale( szOutput );

			// Get the path to the temp directory
			string strName = CreateDownsampledFilename();

			// Save the downsampled image to the temporary location
			bmSource.Save( strName, qualityFactor );

			// Return the name to the file
			return strName;
		}

		private void GetSettings( string strViewName, ref int maxPixLargeDim, ref int minPixSmallDim, ref int qFactor )
		{
			// Pick out the settings for the requested view
			switch ( strViewName.ToLower() )
			{
				case "print-maximum":
					maxPixLargeDim = 2100;
					minPixSmallDim = 1500;
					qFactor = 20;
					break;
				case "print-medium":
					maxPixLargeDim = 2100;
					minPixSmallDim = 1500;
					qFactor = 30;
					break;
				case "screen-medium":
					maxPixLargeDim = 800;
					minPixSmallDim = 600;
					qFactor = 20;
					break;
				case "screen-small":
					maxPixLargeDim = 640;
					minPixSmallDim = 480;
					qFactor = 30;
					break;
				default:
					// If we don't understand the requested view, make these big!!
					maxPixLargeDim = 50000;
					// At 50000 no realistic photo reaches the large limit, so an unknown view
					// falls back to the original file.
					minPixSmallDim = 50000;
					qFactor = 2;
					break;
			}
		}

		private string CreateDownsampledFilename()
		{
			// Create the filename, we do not actually create the file so there 
			// could still be potential for collision (be nice if this function
			// created the file...
			string strResult, strTemp = Path.GetTempPath();
			// Names start at hpis_1000.jpg and count up past any existing file. The file is not
			// created here, so two callers can receive the same name.
			int i = 1000;
			// Try a file name
			do
			{
				strResult = strTemp + "hpis_" + i + ".jpg";
				i++;
			}
			while ( File.Exists( strResult ) );
			return strResult;
		}
	}
}
