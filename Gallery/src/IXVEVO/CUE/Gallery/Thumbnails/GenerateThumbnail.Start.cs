#region Using directives
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using LEAD.Drawing;
using LEAD.Drawing.Imaging;
using LEAD.Drawing.Imaging.Codecs;
using LEAD.Drawing.Imaging.ImageProcessing;
#endregion

namespace IXVEVO.CUE.Gallery.Thumbnails
{
	public partial class GenerateThumbnail
	{
		/// <summary>
		/// The generator: makes the thumbnail of _FileName at most _ImageWidth x _ImageHeight. It is
		/// taken from the cache when the cached one is up to date; otherwise from the file's embedded
		/// thumbnail (as the preference allows), from the original picture, or from a video frame, and
		/// then added to the cache (at most MaxCachedThumbnailWidth x MaxCachedThumbnailHeight). The
		/// result is in ThumbnailImage and ThumbnailResult; with a method invoker the panel's thread is
		/// called back. Runs on the background thread or, from GenerateThumbnailInForeground, on the
		/// caller's.
		/// </summary>
		static void Start()
		{
			do
			{
				string file;
				int width, height;
				Panel panel;
				MethodInvoker methodInvoker;
				EmbeddedThumbnailPreference embeddedPreference;
				OriginalScalingPreference scalingPreference;
				lock (typeof(GenerateThumbnail))
				{
					_DoAnotherImage = false;
					file = _FileName;
					width = _ImageWidth;
					height = _ImageHeight;
					panel = _MethodInvokerPanel;
					methodInvoker = _MethodInvoker;
					embeddedPreference = _EmbeddedThumbnailPreference;
					scalingPreference = _OriginalScalingPreference;
				}

				ThumbnailResultCode result = ThumbnailResultCode.Failed;
				Bitmap bitmap = new Bitmap();
				bool hasAudio = false;
				bool isSupported = true;
				bool fromEmbedded = false;
				System.Drawing.Size sizeOriginal = new System.Drawing.Size(0, 0);
				LEAD.Drawing.Image thumbnail = null;
				ReadEXIFInfo(file);

				_MtxGenerateThumbNail.WaitOne();
				try
				{
					FileInfo fileInfo = new FileInfo(file);
					if (fileInfo.Exists)
					{
						// A cached thumbnail from an embedded one does not do when embedded ones are
						// not wanted.
						bool cached = FindFile(fileInfo, ref bitmap, ref hasAudio, ref isSupported, ref fromEmbedded,
							ref sizeOriginal, embeddedPreference == EmbeddedThumbnailPreference.Never);
						if (!cached || bitmap.FrameCount == 0)
						{
							fromEmbedded = false;
							bool made;
							if (IXVEVO.CUE.Gallery.Asset.AssetTypes.IsVideo(file))
							{
								made = MakeThumbnailFromVideo(ref bitmap, file, ref isSupported, ref result, ref sizeOriginal);
							}
							else
							{
								made = false;
								if (embeddedPreference != EmbeddedThumbnailPreference.Never && _MayHaveEmbeddedThumbnail)
								{
									made = MakeThumbnailFromEmbedded(ref bitmap, file, embeddedPreference, width, height, ref sizeOriginal);
									fromEmbedded = made;
								}
								if (!made)
								{
									made = MakeThumbnailFromOriginal(ref bitmap, file, ref sizeOriginal)
										|| MakeThumbnailFromOriginalUsingGDI(ref bitmap, file, ref sizeOriginal);
								}
							}
							if (!made)
							{
								isSupported = false;
								GetResourceBitmaps();
								if (_BadImageBitmap != null)
								{
									bitmap.Dispose();
									bitmap = new Bitmap(LEAD.Drawing.Image.FromImage(_BadImageBitmap));
									made = true;
								}
							}
							if (made)
							{
								FitInto(bitmap, MaxCachedThumbnailWidth, MaxCachedThumbnailHeight, scalingPreference);
								if (result != ThumbnailResultCode.FailedTryAgainLater)
								{
									AddThumbnailToCache(bitmap, fileInfo, hasAudio, isSupported, fromEmbedded, sizeOriginal);
								}
							}
						}
						if (bitmap.FrameCount > 0)
						{
							thumbnail = bitmap;
							FitInto(thumbnail, width, height, scalingPreference);
							if (result != ThumbnailResultCode.FailedTryAgainLater)
							{
								result = ThumbnailResultCode.OK;
							}
						}
					}
				}
				catch (ThreadAbortException)
				{
					throw;
				}
				catch (Exception exc)
				{
					Trace.WriteLine("GenerateThumbnail failed for " + file + ": " + exc.Message);
					result = ThumbnailResultCode.Failed;
				}
				finally
				{
					_MtxGenerateThumbNail.ReleaseMutex();
				}

				if (thumbnail == null)
				{
					bitmap.Dispose();
				}
				_HasAudio = hasAudio;
				_FileTypeIsSupported = isSupported;
				_FromEmbeddedThumbnail = fromEmbedded;
				_SizeOriginal = sizeOriginal;
				_ThumbnailImage = thumbnail;
				_ThumbnailResult = result;

				if (methodInvoker != null && panel != null && !_StopBackgroundThread)
				{
					_WaitingForUIThread = true;
					try
					{
						panel.Invoke(methodInvoker);
					}
					catch (Exception exc)
					{
						Trace.WriteLine("GenerateThumbnail callback failed: " + exc.Message);
					}
					finally
					{
						_WaitingForUIThread = false;
					}
				}
			}
			while (_DoAnotherImage && !_StopBackgroundThread);
		}

		/// <summary>Reads the EXIF date, user comment and GPS position of a file, and whether it may keep a
		/// thumbnail of its own (an EXIF JPEG).</summary>
		static void ReadEXIFInfo(string file)
		{
			_MayHaveEmbeddedThumbnail = false;
			_EXIFDateTimeOriginal = null;
			_EXIFUserComment = null;
			_EXIFGPSLatitude = null;
			_EXIFGPSRefLatitude = null;
			_EXIFGPSLongitude = null;
			_EXIFGPSRefLongitude = null;
			try
			{
				using (Codecs codecs = new Codecs())
				{
					codecs.GetInfo(file, 1);
					if (codecs.InfoImageFormat != ImageFormat.ExifJpeg422 && codecs.InfoImageFormat != ImageFormat.ExifJpeg411)
					{
						return;
					}
					_MayHaveEmbeddedThumbnail = true;
					Comment comment = codecs.ReadComment(file, 1, Comment.TypeConstants.EXIFDATETIME);
					_EXIFDateTimeOriginal = comment == null ? null : comment.String;
					comment = codecs.ReadComment(file, 1, Comment.TypeConstants.ExifUserComment);
					_EXIFUserComment = comment == null ? null : comment.ByteArray;
					comment = codecs.ReadComment(file, 1, Comment.TypeConstants.GPSLATITUDE);
					_EXIFGPSLatitude = comment == null ? null : comment.IntArray;
					comment = codecs.ReadComment(file, 1, Comment.TypeConstants.GPSLATITUDEREF);
					_EXIFGPSRefLatitude = comment == null ? null : comment.String;
					comment = codecs.ReadComment(file, 1, Comment.TypeConstants.GPSLONGITUDE);
					_EXIFGPSLongitude = comment == null ? null : comment.IntArray;
					comment = codecs.ReadComment(file, 1, Comment.TypeConstants.GPSLONGITUDEREF);
					_EXIFGPSRefLongitude = comment == null ? null : comment.String;
				}
			}
			catch (Exception exc)
			{
				Trace.WriteLine("GenerateThumbnail could not read the EXIF data of " + file + ": " + exc.Message);
			}
		}

		/// <summary>Takes the thumbnail the file keeps in its EXIF data. With IfLargeEnough it must not need
		/// enlarging to fill width x height.</summary>
		static bool MakeThumbnailFromEmbedded(ref Bitmap bitmap, string fileName, EmbeddedThumbnailPreference preference,
			int width, int height, ref System.Drawing.Size sizeOriginal)
		{
			Bitmap stamp = new Bitmap();
			try
			{
				_LEADCodec.LoadStamp(stamp, fileName);
				if (preference == EmbeddedThumbnailPreference.IfLargeEnough &&
					(stamp.Width < Math.Min(width, MaxCachedThumbnailWidth) && stamp.Height < Math.Min(height, MaxCachedThumbnailHeight)))
				{
					stamp.Dispose();
					return false;
				}
				_LEADCodec.GetInfo(fileName, 1);
				sizeOriginal = _LEADCodec.InfoSize;
				bitmap.Dispose();
				bitmap = stamp;
				return true;
			}
			catch (Exception)
			{
				stamp.Dispose();
				return false;
			}
		}

		/// <summary>Loads the first page of the original picture through the codecs.</summary>
		static bool MakeThumbnailFromOriginal(ref Bitmap bitmap, string fileName, ref System.Drawing.Size sizeOriginal)
		{
			Bitmap original = new Bitmap();
			try
			{
				_LEADCodec.Load(original, fileName, PixelFormat.Format24bppRgb, 1, 1);
				sizeOriginal = original.Size;
				bitmap.Dispose();
				bitmap = original;
				return true;
			}
			catch (Exception)
			{
				original.Dispose();
				// The codec object is replaced after a LEAD error, so later calls do not reuse it.
				_LEADCodec.Dispose();
				_LEADCodec = new Codecs();
				return false;
			}
		}

		/// <summary>Shrinks an image (never enlarges it) to fit width x height, keeping its proportions.</summary>
		static void FitInto(LEAD.Drawing.Image image, int width, int height, OriginalScalingPreference scalingPreference)
		{
			if (width <= 0 || height <= 0 || (image.Width <= width && image.Height <= height))
			{
				return;
			}
			double scale = Math.Min((double) width / image.Width, (double) height / image.Height);
			System.Drawing.Size size = new System.Drawing.Size(Math.Max(1, (int) Math.Round(image.Width * scale)),
				Math.Max(1, (int) Math.Round(image.Height * scale)));
			ImageProcessing.ResizeConstants flags = scalingPreference == OriginalScalingPreference.BetterQuality ?
				ImageProcessing.ResizeConstants.HighQuality : ImageProcessing.ResizeConstants.ResizeCommand;
			new ImageProcessing().Size(image, size, flags);
		}
	}
}
