namespace IXVEVO.CUE.Gallery.Asset
{
	using System;
	using LEAD.Drawing;
	using LEAD.Drawing.Imaging.Codecs;
	using System.Windows.Forms;
	using System.IO;
	using System.Drawing;
	using System.Globalization;
	using IXVEVO.CUE.IO.PathUtilities;
	using IXVEVO.CUE.Imaging;

	/// <summary>
	/// Still image that can be rotated or flipped on disk; JPEG and CMP files are rotated
	/// losslessly.
	/// </summary>
	public class StillImageAsset : AssetBase, IRotateFlippable, IRotateFlippable2
	{	
		// keep track of whether or not the media has audio
		// or an audio note
		private bool _HasAudio;
		
		public StillImageAsset()
		{
			_HasAudio = false;
		}

		public bool HasAudio
		{
			get
			{
				return this._HasAudio;
			}
			set
			{
				this._HasAudio = value;
			}
		}

		/// <summary>
		/// Same as the overload below, with the saved-as file name thrown away.
		/// </summary>
		public RotateError RotateFlip(RotateFlipType rotateFlipType)
		{
			String newSavedFile;
			return RotateFlip(rotateFlipType, out newSavedFile);
		}


		/// <summary>
		/// Rotates or flips the file and, when the original is overwritten, also the thumbnail. For
		/// a read-only file the user picks a new name, which is returned in newSavedFile; the
		/// thumbnail then stays unchanged. Errors come back as RotateError values and are never
		/// thrown.
		/// </summary>
		public RotateError RotateFlip(RotateFlipType rotateFlipType, out String newSavedFile)
		{
			bool replaceThumb = true;
			bool losslessOp = false;
			String shortName = null;
			bool isShortName = false;

			newSavedFile = null;

			try
			{
				String fileName = this.PathName;
				String fileNameToSave = fileName;
				
				FileInfo fi = new FileInfo(fileName);

				//	determine whether image is a multiimage file
				Codecs c1 = new Codecs();
				String infoCompress = null;
				int infoHeight = 0;
				int infoWidth = 0;
				try
				{
					// Multipage files are refused, since only one page would be rotated.
					c1.GetInfo(fileName, 0, Codecs.GetInfoFlagsConstants.cgifTotalPagesOnly);
					if (c1.InfoTotalPages > 1)
						return RotateError.MultipageError;
					infoCompress = c1.InfoCompress;
					infoHeight = c1.InfoSize.Height;
					infoWidth = c1.InfoSize.Width;
				}
					#region HPS EXCEPTION HANDLING
				catch (LEAD.Exception lex)
				{
					// On code -10 with an existing file, the path is retried as a short name; any
					// other failure means the file cannot be read.
					if (File.Exists(fileName) == true && lex.Code == LEAD.Exception.FileOpenError)
					{
						// try to get a short name
						try
						{
							shortName = LegacyPaths.GetShortFilename(fileName, false);
							// try again
							c1.GetInfo(shortName, 0, Codecs.GetInfoFlagsConstants.cgifTotalPagesOnly);
							if (c1.InfoTotalPages > 1)
								return RotateError.MultipageError;

							isShortName = true;
							infoCompress = c1.InfoCompress;
							infoHeight = c1.InfoSize.Height;
							infoWidth = c1.InfoSize.Width;
						}
							// short name transform failed - mark file as invalid
						catch
						{
							return RotateError.InvalidFileError;
						}
					}
					else
						return RotateError.InvalidFileError;

				}
				catch (Exception)
				{
					return RotateError.InvalidFileError;
				}
				finally
				{
					// c1 is disposed here; the info needed below was copied from it beforehand.
					if (c1 != null)
						c1.Dispose();
				}
				#endregion

				if (String.Compare(infoCompress, "JPEG", true, CultureInfo.InvariantCulture) == 0
					|| String.Compare(infoCompress, "CMP", true,  CultureInfo.InvariantCulture) == 0)
					losslessOp = true;
				else
					losslessOp = false;

				if (String.Compare(fi.Extension, ".FPX", true, CultureInfo.InvariantCulture) == 0)
				{
					// FlashPix never goes through the lossless path.
					losslessOp = false;
				}
				
				// rotating a jpeg that's no good
				if (losslessOp == true && (infoHeight < 8 || infoWidth < 8))
				{
					// Lossless JPEG transforms work on 8x8 blocks, so an image under 8 pixels on
					// either side is refused.
					return RotateError.LessThan8Error;    
				}
				
				// if file is read-only, first show save file dialog
				if ((FileAttributes.ReadOnly.CompareTo((fi.Attributes & FileAttributes.ReadOnly)) == 0))
				{
					// rotating a read only file

					// send in orig file name and directory - return new file name or
					// null if save as was cancelled
					fileNameToSave = getSaveFile(fi.Extension, fi.DirectoryName, fi.Name);

					// return to the caller if user clicked Cancel button
					// save as was cancelled
					newSavedFile = fileNameToSave;
					// The original file is unchanged, so its thumbnail must not be rotated.
					replaceThumb = false;
					

					if (fileNameToSave == null)
						return RotateError.SaveAsCancelledError;
				
					// if the file that we are saving to exists and is read-only
					// throw that error to the caller
					if (File.Exists(fileNameToSave) == true)
					{
						FileInfo savefileInfo = new FileInfo(fileNameToSave);
						if ((FileAttributes.ReadOnly.CompareTo((savefileInfo.Attributes & FileAttributes.ReadOnly)) == 0))
						{
							// file is read-only
							newSavedFile = null;
							return RotateError.ReadOnlyFileError;
						}
					}
				}



				// Only 90 and 270 degree rotations are handled losslessly; anything else on a JPEG
				// or CMP gives LosslessRotateFailedError and never a lossy resave.
				if (losslessOp == true)
				{
					// if read-only, will save to a new thing, otherwise
					// we will save to the original
				
					// rotate JPEG 90 degrees
					if (rotateFlipType == RotateFlipType.Rotate90FlipNone)
					{
						// rotate the actual image file in place
						Codecs c = null;

						// try to perform the lossless rotate
						try
						{
							c = new Codecs();

							// it's a short name transform
							if (isShortName == true)
							{
								// When the source needed a short name, the target is converted to
								// one as well.
								String shortTempFile = LegacyPaths.GetShortFilename(fileNameToSave, true);
								c.TransformFile(shortName, shortTempFile, Codecs.TransformFileConstants.ctffRotate90, 1);
							}
							else
								c.TransformFile(fileName, fileNameToSave, Codecs.TransformFileConstants.ctffRotate90, 1);
							// update the thumbnail if this is not an initial 
							// rotate upon save
							// rotate the thumbnail in place
							if (replaceThumb == true && this.ThumbnailImage != null)
								this.ThumbnailImage.RotateFlip(rotateFlipType);

							return RotateError.Success;
						}
							// lossless failed
						catch(Exception)
						{

						}
						finally
						{
							if (c != null)
								c.Dispose();
						}
					}

					// rotate JPEG 270 degrees
					if (rotateFlipType == RotateFlipType.Rotate270FlipNone)
					{
						// rotate the actual image file in place
						Codecs c = null;

						// try to perform the lossless rotate
						try
						{
							c = new Codecs();

							// it's a short name transform
							if (isShortName == true)
							{
								String shortTempFile = LegacyPaths.GetShortFilename(fileNameToSave, true);
								// 90 and 180 combined make the 270 degree rotation.
								c.TransformFile(shortName, shortTempFile, Codecs.TransformFileConstants.ctffRotate90 | Codecs.TransformFileConstants.ctffRotate180,1);
							}
							else
								c.TransformFile(fileName, fileNameToSave, Codecs.TransformFileConstants.ctffRotate90 | Codecs.TransformFileConstants.ctffRotate180,1);
							// update the thumbnail if this is not an initial 
							// rotate upon save
							// rotate the thumbnail in place
							if (replaceThumb == true && this.ThumbnailImage != null)
								this.ThumbnailImage.RotateFlip(rotateFlipType);

							return RotateError.Success;
						}
							// lossless failed
						catch(Exception)
						{

						}
						finally
						{
							if (c != null)
								c.Dispose();
						}
					}

					// lossless rotate failed or is not supported for this operation
					newSavedFile = null;
					return RotateError.LosslessRotateFailedError;
				}

				// save and then update the thumbnail rotation
				try
				{
					// Lossy path: decode, rotate in memory, then re-encode to fileNameToSave.
					LEAD.Drawing.Image temp;

					if (isShortName == true)
						temp = LEAD.Drawing.Image.FromFile(shortName);
					else
						temp = LEAD.Drawing.Image.FromFile(fileName);			// create new temp image

					temp.RotateFlip(rotateFlipType);
				
					if (this.saveRotatedFile(fileName, fileNameToSave, temp) == false)
					{
						newSavedFile = null;
						return RotateError.SaveFailedError;
					}
				}
				catch (System.Exception)
				{
					newSavedFile = null;
					return RotateError.OtherError;
				}

				// update the thumbnail if this is not an initial 
				// rotate upon save
				// rotate the thumbnail in place
				if (replaceThumb == true && this.ThumbnailImage != null)
					this.ThumbnailImage.RotateFlip(rotateFlipType);

				return RotateError.Success;


			}
			catch
			{
				newSavedFile = null;
				return RotateError.OtherError;
			}
		}


		/// <summary>
		/// Launches a save file dialog
		/// </summary>
		/// <returns>
		/// returns a string representing the file name to save, returns null when if user clicks cancel
		/// </returns>
		private String getSaveFile(String extension, string directory, String originalName)
		{
			
			//prompt to save to another file
			SaveFileDialog saveFileDialog = new SaveFileDialog();

			saveFileDialog.AddExtension = true;
			saveFileDialog.DefaultExt = extension;
			saveFileDialog.Filter = "*" + extension + "|*" + extension;
			saveFileDialog.FilterIndex = 0;
			saveFileDialog.InitialDirectory = directory;

			saveFileDialog.FileName = originalName;

			// initial directory was still being changed
			saveFileDialog.RestoreDirectory = true;

			// return to the caller if user clicked Cancel button
			// save as was cancelled
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				// set the filename
				string fileName = saveFileDialog.FileName;

				return fileName;
			}
			// save canceled
			else
			{
				return null;
			}
		}

	
		/// <summary>
		/// Re-encodes rotatedImage to fileName in the source file's format. Returns false on any
		/// failure.
		/// </summary>
		private bool saveRotatedFile(String sourceFileName, String fileName, LEAD.Drawing.Image rotatedImage)
		{
			bool success = true;
			String shortName = null;


			
			// save the file after the rotation or flip
			try
			{
						
				Codecs c1 = new Codecs();
				try
				{
					c1.GetInfo(sourceFileName, 0, Codecs.GetInfoFlagsConstants.cgifBasicAndComments);
				}
					#region HPS EXCEPTION HANDLING
				catch (LEAD.Exception lex)
				{
					if (File.Exists(sourceFileName) == true && lex.Code == LEAD.Exception.FileOpenError)
					{
						// try to get a short name
						try
						{
							shortName = LegacyPaths.GetShortFilename(sourceFileName, false);
							c1.GetInfo(shortName, 0, Codecs.GetInfoFlagsConstants.cgifBasicAndComments);
						}
						catch
						{
							return false;
						}
					}
					else
						return false;
				}
				#endregion

				


				MetadataManagerFactory fact = new MetadataManagerFactory();
				// LTPixelFormat.DontCare is passed as is to the metadata manager's Save.
				using(IMetadataManager meta = fact.CreateInstance(sourceFileName))
					meta.Save(rotatedImage, fileName, (int)c1.InfoImageFormat, LTPixelFormat.DontCare, System.Drawing.Size.Empty, 1);
					
			}
			catch (System.Exception)
			{
				return false;
			}

			if (success == false)
				return false;

			return true;
		}
	} // class StillImageAsset
}
