using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Globalization;
using Resources = IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources;

using LEAD.Drawing;
using LEAD.Drawing.Imaging;
using LEAD.Drawing.Imaging.Codecs;
using LEAD.Drawing.Imaging.ImageProcessing;


namespace IXVEVO.CUE.Gallery.MyDocsTab
{
	/// <summary>
	/// Writes the LEAD image held in _srcImage as one of the formats in _FileTypeList. Ext and
	/// Description of each entry are resource keys, resolved through the string resource manager.
	/// </summary>
	public class LTFileSave
	{
		/// <summary>
		/// Lists the formats in _FileTypes order, with their description and extension keys.
		/// </summary>
		public LTFileSave()
		{
			_MyDocsRes = IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.ResourcesFactory.Resources;
			_FileTypeList = new LTFileSave.FileTypeDescriptor[(int)_FileTypes.enNumFileTypes];
			_FileTypeList[(int)_FileTypes.enTif8]  = new FileTypeDescriptor(ImageFormat.Tif, PixelFormat.GrayScale, Resources.FileTypeTif8, Resources.FileTypeExtTif, true, false, false);
			_FileTypeList[(int)_FileTypes.enTif24] = new FileTypeDescriptor(ImageFormat.Tif, PixelFormat.Format24bppRgb, Resources.FileTypeTif24, Resources.FileTypeExtTif, true, false, false);
			_FileTypeList[(int)_FileTypes.enPdf1]  = new FileTypeDescriptor(ImageFormat.Pdf, PixelFormat.Format1bppIndexed, Resources.FileTypePdf1, Resources.FileTypeExtPdf, true, false, false);
			_FileTypeList[(int)_FileTypes.enPdf8]  = new FileTypeDescriptor(ImageFormat.Pdf, PixelFormat.GrayScale, Resources.FileTypePdf8, Resources.FileTypeExtPdf, true, false, false);
			_FileTypeList[(int)_FileTypes.enPdf24] = new FileTypeDescriptor(ImageFormat.Pdf, PixelFormat.Format24bppRgb, Resources.FileTypePdf24, Resources.FileTypeExtPdf, true, false, false);
			_FileTypeList[(int)_FileTypes.enJpg8]  = new FileTypeDescriptor(ImageFormat.Jpeg, PixelFormat.GrayScale, Resources.FileTypeJpg8, Resources.FileTypeExtJpg, false, false, false);
			_FileTypeList[(int)_FileTypes.enJpg24] = new FileTypeDescriptor(ImageFormat.Jpeg, PixelFormat.Format24bppRgb, Resources.FileTypeJpg24, Resources.FileTypeExtJpg, false, false, false);
		}


		//***************************** PUBLIC CODE *******************************

		/// <summary>
		/// Converts the input file to the output format using the default color depth
		/// </summary>
		/// <param name="inFileName">Input file name</param>
		/// <param name="outFileName">Output file name</param>
		/// <param name="outFormat">Output format</param>
		public void ConvertFile(string inFileName, string outFileName,
			ImageFormat outFormat)

		{
			// convert the file using default color depths
			ConvertFile(inFileName,outFileName,outFormat,PixelFormat.Undefined);
		}


		/// <summary>
		/// Get the file from the input file name and open for writing at the output file name.
		/// Writes the image to the either the specified color depth or the default
		/// </summary>
		/// <param name="inFileName">Input file name</param>
		/// <param name="outFileName">Output file name</param>
		/// <param name="outFormat">Output format</param>
		/// <param name="outPixels">Output pixel format</param>
		public void ConvertFile(string inFileName, string outFileName,
			ImageFormat outFormat, PixelFormat outPixels)
		{


			// Errors from loading or saving are shown in a message box and not rethrown, so the
			// caller cannot tell whether the file was written. The loaded image is disposed in
			// finally.
			try
			{
				// release any previously loaded image
				if ( _srcImage != null )
				{
					_srcImage.Dispose();
				}

				// load the file to memory
				_srcImage = LEAD.Drawing.Image.FromFile(inFileName);
				// call the internal save function
				SaveImage(outFileName, outFormat, outPixels);

			}
			catch (System.Exception exp)
			{
				MessageBox.Show(exp.Message);
			}
			finally
			{
				// dispose of the image
				if( null != _srcImage )
				{
					_srcImage.Dispose();
				}
			}
		}



		/// <summary>
		/// Passed image to SAveAs dialog's filter
		/// </summary>
		/// <param name="inImage">Image to save</param>
		/// <param name="owner">Form object that owns the file dialog</param>
		/// <returns>Path of file if save was suucessful, null otherwise</returns>
		public string SaveAsDialog(LEAD.Drawing.Image inImage, IWin32Window owner)
		{
			// SaveImage works on _srcImage, so it must be set before any save.
			_srcImage = inImage;
			string retFileName = null;

			// One "description|*.ext|" pair per list entry, so the 1-based FilterIndex N selects
			// _FileTypeList[N-1].
			string filter="";
			//Build the filter string  
			for(int i=0; i < _FileTypeList.Length; i++)
			{
				filter += _MyDocsRes.StringResourceManager.GetString(this._FileTypeList[i].Description);
				filter += "|";
				filter += "*." + _MyDocsRes.StringResourceManager.GetString(_FileTypeList[i].Ext);
				filter += "|";
			}

			filter += "|";  

			SaveFileDialog winSFD = new SaveFileDialog();
			winSFD.FileOk += new CancelEventHandler(winSFD_FileOk);
			winSFD.Filter = filter;
			winSFD.RestoreDirectory = true;

			// Bilevel and grayscale images preselect the first list entry; all others preselect
			// the second.
			if (inImage.PixelFormat == PixelFormat.Format1bppIndexed || 
				inImage.PixelFormat == PixelFormat.GrayScale)
			{
				winSFD.FilterIndex = 1;
			}
			else
			{
				winSFD.FilterIndex = 2;
			}
  


			if(DialogResult.OK == winSFD.ShowDialog(owner))
			{
				retFileName = winSFD.FileName;
				int  iFileType = 0;
				bool bFound = false;
				int  iSearch=-1;
				string sFilterExt;
            
				// FilterIndex is 1-based.
				sFilterExt = _MyDocsRes.StringResourceManager.GetString(
					_FileTypeList[winSFD.FilterIndex-1].Ext);


				// Assumes if extension applied is in case (don't know why user would
				//  want to do that, so range check the FilterIndex
				if(!retFileName.ToLower(CultureInfo.CurrentCulture).EndsWith(sFilterExt.ToLower(CultureInfo.CurrentCulture)))
				{
					// The typed name ends in a different listed extension than the chosen filter,
					// so pick the matching entry for the image's depth instead. The offsets assume
					// list order: the 1-, 8- and 24-bit PDF entries are consecutive, and each
					// 8-bit TIFF or JPEG entry is directly followed by its 24-bit entry. The first
					// entry with that extension must be the lowest-depth one.
					for(int i=0; i<_FileTypeList.Length; i++)
					{
						string strExt;
						strExt = _MyDocsRes.StringResourceManager.GetString(
							_FileTypeList[i].Ext);

						if(retFileName.ToLower(CultureInfo.CurrentCulture).EndsWith(strExt.ToLower(CultureInfo.CurrentCulture)))
						{
							switch(_FileTypeList[i].Description)
							{
								case "FileTypePdf1":
									switch(_srcImage.PixelFormat)
									{
										case PixelFormat.Format1bppIndexed:
											iSearch = i;
											bFound = true;
											break;
										case PixelFormat.GrayScale:
											iSearch = i+1;
											bFound = true;
											break;
										default:
											iSearch = i+2;
											bFound = true;
											break;
									}
									break;
								case "FileTypeTif8":
								case "FileTypeJpg8":
									if(_srcImage.PixelFormat == PixelFormat.GrayScale)
									{
										iSearch = i;
										bFound = true;
									}
									else
									{
										iSearch = i+1;
										bFound = true;
									}
									break;
								default:
									break;
							}
						}
						if(bFound)
							break;
					}
				}
				// Without a match, the chosen filter decides the format.
				if(bFound && iSearch >= 0 )
					iFileType=iSearch;
				else
					iFileType=winSFD.FilterIndex-1;

				// SaveImage may append an extension. It returns the final path, or null when it
				// refuses to save or the save fails.
				retFileName = SaveImage(retFileName,
					_FileTypeList[iFileType].FormatType,
					_FileTypeList[iFileType].PixelType);
				// A new delegate for the same target and method removes the one added above.
				winSFD.FileOk -= new CancelEventHandler(winSFD_FileOk);
			}

			// the caller keeps ownership of inImage
			_srcImage = null;
			return retFileName;
		}




		/// Saves image to the specified file, file type, and at the default color
		/// depth. 
		/// <param name="inImage">Image to save.</param>
		/// <param name="outFileName">Path of the file to write.</param>
		/// <param name="outFormat">FileFormat of file to write the image to.</param>
		public void SaveAs(LEAD.Drawing.Image inImage, string outFileName,
			ImageFormat outFormat)

		{
			_srcImage = inImage;

			// call the internal save function with the default color depth
			SaveImage(outFileName, outFormat);
			// the caller keeps ownership of inImage
			_srcImage = null;

		}




		//***************************** PRIVATE CODE *******************************
		/// <summary>
		/// Saves image to the specified file, file type, and at the default color
		/// depth. 
		/// </summary>
		/// <param name="outFileName">path of file to write</param>
		/// <param name="outFormat">file type to write</param>
		private void SaveImage(string outFileName, ImageFormat outFormat)
		{
			// call the internal save function with the default color depth
			SaveImage(outFileName, outFormat,PixelFormat.Undefined);
		}





		/// <summary>
		/// Saves image to the specified file, file type, and color depth.
		/// </summary>
		/// <param name="outFileName">Path of file to write.</param>
		/// <param name="outFormat">File type to write.</param>
		/// <param name="pixels">Color depth to save the image at.</param>
		/// <returns>filename written to, or null if saving was refused or failed</returns>
		private string SaveImage(string outFileName,  ImageFormat outFormat,
			PixelFormat pixels)
		{

			// Linear search for the first entry with outFormat; ext and multipage come from that
			// entry. The loop runs enNumFileTypes times, so _FileTypeList needs at least that many
			// entries.
			string ext;
			bool multipage = false;
			int k = 0;
			do
			{
				if(_FileTypeList[k].FormatType == outFormat)
				{
					ext = _MyDocsRes.StringResourceManager.GetString(_FileTypeList[k].Ext);
					multipage =	_FileTypeList[k].IsMultiPage;

				}
				else
				{
					// If nothing matches, ext ends up empty. EndsWith("") is true, so the name is
					// kept unchanged and multipage stays false.
					ext = "";
				}

				if(ext.Length > 0)
				{
					break;
				}
				k++;
			}	while( (int)_FileTypes.enNumFileTypes > k );

			// The comparison ignores case. With ext "tif", "scan" becomes "scan.tif", while
			// "SCAN.TIF" is left alone.
			if ( !outFileName.ToLower(CultureInfo.CurrentCulture).EndsWith(ext.ToLower(CultureInfo.CurrentCulture)) )
			{
				outFileName += ".";
				outFileName += ext;
			}

			// check whether an existing read-only file can be written
			try
			{

				// Touching the write time is the probe for a read-only file. If it fails, the user
				// is told and null is returned before anything is written. Errors from the checks
				// themselves are swallowed and saving goes on.
				if (File.Exists(outFileName) &&
					((File.GetAttributes(outFileName) & System.IO.FileAttributes.ReadOnly) ==
					System.IO.FileAttributes.ReadOnly))
				{
					// read-only so try to touch it
					try 
					{
						File.SetLastWriteTime(outFileName, DateTime.Now); 
					}
					catch (System.Exception ex)
					{ 
						MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return null;
					}
				}
			}
			catch
			{
				//probably no permission
			}


			// A full page scan is refused with a message and null. Errors while reading RawFormat
			// are ignored.
			try
			{
				// full page scans can't be saved
				if (_srcImage.RawFormat == ImageFormat.FullPageScan)
				{
					MessageBox.Show(_MyDocsRes.StringResourceManager.GetString(Resources.CantPrintFullPage));
					return null;
				}
			}
			catch {}
			// do any image processing necessary to convert
			// to the dest color depth
			ImageProcessing ip = new ImageProcessing();
			// Conversion runs frame by frame on _srcImage itself. Undefined keeps the current
			// depth. Any other depth that is not 1-bit or gray is converted to 32-bit ARGB, while
			// the save below writes 24-bit RGB.
			if(_srcImage.PixelFormat != pixels)
			{
				switch(pixels)
				{
					case PixelFormat.Undefined:
						break;

					case PixelFormat.Format1bppIndexed:
						//halftone
						for(int j=0; j < _srcImage.FrameCount;j++)
						{
							_srcImage.ActiveFrameIndex = j;
							ip.HalfTone(_srcImage,
								ImageProcessing.HalfToneConstants.QuickTone, 
								45, 
								1);
						}
						break;

					case PixelFormat.GrayScale:
						//gray it
						for(int j=0; j < _srcImage.FrameCount;j++)
						{
							_srcImage.ActiveFrameIndex = j;
							ip.GrayScale(_srcImage,PixelFormat.GrayScale);
						}
						break;
					default:
						//everything else
						for(int j=0; j < _srcImage.FrameCount;j++)
						{
							_srcImage.ActiveFrameIndex = j;
							ip.ColorRes(_srcImage,
								PixelFormat.Format32bppArgb,
								ImageProcessing.ColorResPaletteConstants.Optimized,
								ImageProcessing.ColorResDitherConstants.ErrorDiffusion,
								null);
						}
						break;
				}
			}
			// create a temp file, we will need to save the filename  before we will
			// delete the original file (if is exists) 
			string backupFileName=null;
			// The existing file is copied to a temp file and then deleted. backupSuceed is set
			// only after the copy worked, and only then is the backup restored on failure and
			// removed afterwards. Errors here are ignored and the save still runs.
			bool backupSuceed=false;
			if(File.Exists(outFileName))
			{
				try
				{
					// GetTempFileName creates an empty file, so Copy needs overwrite set to true.
					backupFileName= Path.GetTempFileName();
					if(backupFileName != null)
					{
						File.Copy(outFileName, backupFileName, true);
						backupSuceed=true;

						//delete this file
						if(outFileName != null)
							File.Delete(outFileName);
					}
				}
				catch
				{
					//ignore error
				}
			}

			// try to write the file , may fail if backupFileName is 
			// null. Make sure, we restore the file and delete the backup
			try
			{
				// get codec
				Codecs c = new Codecs();

				//Get the x/y DPI as a size to save for WMF/EMF/PDF
				System.Drawing.Size imageResolution = new System.Drawing.Size((int)_srcImage.HorizontalResolution,
					(int)_srcImage.VerticalResolution);
				System.Drawing.Size imageNativeSize = new System.Drawing.Size(_srcImage.Width,
					_srcImage.Height);
				//if PDF or WMF, set the DPI for the two bitmap based vector images
				if(outFormat == ImageFormat.WMF ||
					outFormat == ImageFormat.EMF ||
					outFormat == ImageFormat.EMZ ||
					outFormat == ImageFormat.WMZ ||
					outFormat == ImageFormat.PDF ||
					outFormat == ImageFormat.TextPDF ||
					outFormat == ImageFormat.TransTextPDF )
				{
					// Vector and PDF output uses the image's own DPI, truncated to whole numbers.
					c.PDFOptions.Resolution = imageResolution;
					c.PDFOptions.SaveUseDPI = true;
				}


				if(_srcImage.PixelFormat == PixelFormat.GrayScale)
				{
					// Grayscale images are written without a palette.
					c.SaveNoPalette = true;
				}
				
				for(int j=0; j < _srcImage.FrameCount;j++)
				{
					_srcImage.ActiveFrameIndex = j;
					// A single-page format with several frames writes each frame to its own file,
					// numbered from 1 before the extension. For example, frame 0 of
					// "C:\docs\scan.jpg" goes to "C:\docs\scan1.jpg" and outFileName itself is not
					// written.
					if(!multipage && _srcImage.FrameCount > 1)
					{
						//error checking for existing file before doin this fancy stuff
						string nextFileName =	Path.GetDirectoryName(outFileName) 
							+ "\\"
							+ Path.GetFileNameWithoutExtension(outFileName)
							+ (j+1)
							+ Path.GetExtension(outFileName);

						// With no backup made and the numbered file present, File.Move onto an
						// existing path throws IOException. Its message is shown, the temp file is
						// removed, and that frame is skipped.
						if((!backupSuceed) && 
							File.Exists(nextFileName))
						{
							string tempName = "";
							try 
							{
								tempName = Path.GetTempFileName();
								File.Move(tempName, nextFileName);
							}
							catch(IOException ex) 
							{
								IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(ex.Message, Path.GetFileName(nextFileName));
							}
							finally
							{
								File.Delete(tempName);
							}
							continue;

						}
						// write the file to another page.
						c.Save(_srcImage,nextFileName,outFormat,
							PixelFormat.Format24bppRgb,
							Codecs.SaveModifyConstants.SMC_PRESERVE_SRC);
						continue;
					}
					// SavePage is 1-based; each frame becomes the next page of outFileName.
					c.SavePage = _srcImage.ActiveFrameIndex + 1;
					// write the image to the new file
					c.Save(_srcImage,outFileName,outFormat,
						PixelFormat.Format24bppRgb,
						Codecs.SaveModifyConstants.SMC_PRESERVE_SRC);
				}
			}
			catch (System.Exception exp)
			{
				// On failure the backup is copied back over outFileName.
				if(backupFileName != null)
				{
					if (backupSuceed)
						File.Copy(backupFileName, outFileName,true);
				}
				MessageBox.Show(exp.Message);
				outFileName = null;
			}
			finally
			{
				// The backup is removed whether the save worked or not.
				if(backupFileName != null)
				{
					//delete the backupfile
					if(backupSuceed)
						File.Delete(backupFileName);
				}
			}

			// null after the refusals above or a failed save whose error was shown.
			return outFileName;
		}



		/// <summary>
		/// Enum of file formats supported by this control
		/// </summary>
		enum _FileTypes
		{
			/// <summary>
			/// Depths ascend within each format; the offsets in SaveAsDialog rely on _FileTypeList
			/// following this order.
			/// </summary>
			enTif8=0,
			enTif24,
			enPdf1,
			enPdf8,
			enPdf24,
			enJpg8,
			enJpg24,
			/// <summary>
			/// The count of entries SaveImage searches.
			/// </summary>
			enNumFileTypes
		};

		/// <summary>
		/// Descriptor containing information on the file formats supported by this object.
		/// </summary>
		public struct FileTypeDescriptor
		{
			private ImageFormat _FormatType;
			private PixelFormat _PixelType;
			private string _strExt;
			private string _strDesc;
			private bool _bMultiPage;
			private bool _bResizeWidth;
			private bool _bResizeHeight;

			public FileTypeDescriptor(ImageFormat in_FormatType,
				PixelFormat in_PixelType,
				string in_strDesc,
				string in_strExt,
				bool in_bMultiPage, 
				bool in_bResizeWidth,
				bool in_bResizeHeight)
			{
				_FormatType   = in_FormatType;   
				_PixelType    = in_PixelType;    
				_strExt       = in_strExt;       
				_strDesc      = in_strDesc; 
				_bMultiPage   = in_bMultiPage;   
				_bResizeWidth = in_bResizeWidth;   
				_bResizeHeight= in_bResizeHeight;   
			}


			public ImageFormat FormatType
			{
				get
				{
					return this._FormatType;
				}
				set
				{
					_FormatType = value;
				}
			}
			public PixelFormat PixelType
			{
				get
				{
					return this._PixelType;
				}
				set
				{
					_PixelType = value;
				}
			}
			public string Ext
			{
				get
				{
					return this._strExt;
				}
				set
				{
					_strExt = value;
				}
			}

			public string Description
			{
				get
				{
					return this._strDesc;
				}
				set
				{
					_strDesc = value;
				}
			}
			public bool IsMultiPage
			{
				get
				{
					return this._bMultiPage;
				}
				set
				{
					_bMultiPage = value;
				}
			}
			public bool ResizeWidth
			{
				get
				{
					return this._bResizeWidth;
				}
				set
				{
					_bResizeWidth = value;
				}
			}
			public bool ResizeHeight
			{
				get
				{
					return this._bResizeHeight;
				}
				set
				{
					_bResizeHeight = value;
				}
			}

			/// <summary>
			/// Returns the extension's resource key, not the resolved extension.
			/// </summary>
			public override string ToString()
			{
				return _strExt;
			}
		}

		// default to a 8 bit file
		private const LTFileSave._FileTypes _defaultFileType8  = LTFileSave._FileTypes.enTif8;
		//default to a 24 bit file
		private const LTFileSave._FileTypes _defaultFileType24 = LTFileSave._FileTypes.enTif24;

		private LEAD.Drawing.Image _srcImage;  // Image to save
		private IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources _MyDocsRes;
		private LTFileSave.FileTypeDescriptor[] _FileTypeList;
		/// <summary>
		/// Rejects names whose file part starts with "." such as ".tif". Setting Cancel keeps the
		/// dialog open.
		/// </summary>
		private void winSFD_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			SaveFileDialog sdFileDialog = sender as SaveFileDialog;
			System.IO.FileInfo file = new System.IO.FileInfo(sdFileDialog.FileName);
			//check whether the file name is valid
			if(file.Name.StartsWith("."))
			{
				MessageBox.Show(_MyDocsRes.StringResourceManager.GetString(Resources.InvalidFileName), _MyDocsRes.StringResourceManager.GetString(Resources.Warning));
				e.Cancel=true;
			}
		} 
	}
}
