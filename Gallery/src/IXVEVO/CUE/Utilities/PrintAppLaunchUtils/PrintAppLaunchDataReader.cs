/*
 * Parses a print-launch XML file into properties and a list of asset nodes. Each static Load
 * method creates a reader and runs Parse with one asset-type filter. Parse streams the file once
 * and matches element and attribute names case-insensitively against StringConstants. From the
 * Title, ImageFolder, Frame and QuickPrint elements it fills the scalar properties, and it adds
 * one PrintAppLaunchDataAssetNode per matching Asset element. When an image folder was given,
 * Parse then swaps it for a fresh, empty subfolder named by the current process ID. Any failure
 * makes the Load method return null.
 */
using System;
using System.Globalization;
using System.IO;
using System.Diagnostics;
using System.Xml;

namespace IXVEVO.CUE.Utilities.PrintAppLaunchUtils
{
	public class PrintAppLaunchDataReader
	{
		// instance members..
		private String                               _dataFile;
		private String                               _title;
		private String				                 _imageFolderLocation;
		private ImageFolderCleanupOption             _cleanUp;
		/// <summary>
		/// Stays 0 when no Frame element or number attribute is present. Set to -1 when the number
		/// text does not convert.
		/// </summary>
		private Int32								 _frameNumber;
		/// <summary>
		/// Becomes true only when the QuickPrint mode is "currentImage".
		/// </summary>
		private Boolean                              _modeFlag;
		private PrintAppLaunchDataAssetCollection    _assetList;


		public String DataFile
		{
			get
			{
				return this._dataFile;
			}
			set
			{
				this._dataFile = value;
			}
		}

		public String Title
		{
			get
			{
				return this._title;
			}
			set
			{
				this._title = value;
			}
		}

		public String ImageFolderLocation
		{
			get
			{
				return this._imageFolderLocation;
			}
			set
			{
				this._imageFolderLocation = value;
			}
		}

		public ImageFolderCleanupOption CleanUp
		{
			get
			{
				return this._cleanUp;
			}
			set
			{
				this._cleanUp = value;
			}
		}

		public Int32 FrameNumber
		{
			get
			{
				return this._frameNumber;
			}
			set
			{
				this._frameNumber = value;
			}
		}

		public Boolean ModeFlag
		{
			get
			{
				return this._modeFlag;
			}
			set
			{
				this._modeFlag = value;
			}
		}

		public PrintAppLaunchDataAssetCollection AssetList
		{
			get
			{
				return this._assetList;
			}
			set
			{
				this._assetList = value;
			}
		}

		public PrintAppLaunchDataReader()
		{
			// Defaults that remain for any element the XML leaves out: an empty asset list,
			// OnInitAndExit cleanup, frame 0, mode false, and null title and image folder.
			this.AssetList      = new PrintAppLaunchDataAssetCollection();
			this.CleanUp        = ImageFolderCleanupOption.OnInitAndExit;
			this.FrameNumber    = 0;
			this.DataFile       = null;
			this.ImageFolderLocation = null;
			this.Title          = null;
			this.ModeFlag       = false;
		}

		/// <summary>
		/// All four Load methods differ only in the AssetTypeOption passed to Parse. The returned
		/// reader holds the parsed data, or null on any failure, so callers must check for null.
		/// </summary>
		public static PrintAppLaunchDataReader LoadAllAssetsFromXML( String xmlDocLoc )
		{
			PrintAppLaunchDataReader pclDataReader = null;
			try
			{
				pclDataReader = new PrintAppLaunchDataReader();
				pclDataReader.Parse( AssetTypeOption.AllAssets, xmlDocLoc );

				return pclDataReader;
			}
			catch( Exception exception )
			{
				// Parse has already traced this message before rethrowing, so a failure is traced
				// twice.
				Trace.WriteLine( exception.Message );

				return null;
			}
		}

		public static PrintAppLaunchDataReader LoadAudioAssetsFromXML( String xmlDocLoc )
		{
			PrintAppLaunchDataReader pclDataReader = null;
			try 
			{
				pclDataReader = new PrintAppLaunchDataReader();
				pclDataReader.Parse( AssetTypeOption.AudioAsset, xmlDocLoc );

				return pclDataReader;
			}
			catch( Exception exception )
			{
				Trace.WriteLine( exception.Message );

				return null;
			}
		}

		public static PrintAppLaunchDataReader LoadStillAssetsFromXML( String xmlDocLoc )
		{
			PrintAppLaunchDataReader pclDataReader = null;
			try 
			{
				pclDataReader = new PrintAppLaunchDataReader();
				pclDataReader.Parse( AssetTypeOption.StillAsset, xmlDocLoc );

				return pclDataReader;
			}
			catch( Exception exception )
			{
				Trace.WriteLine( exception.Message );

				return null;
			}
		}

		public static PrintAppLaunchDataReader LoadVideoAssetsFromXML( String xmlDocLoc )
		{
			PrintAppLaunchDataReader pclDataReader = null;
			try
			{
				pclDataReader = new PrintAppLaunchDataReader();
				pclDataReader.Parse( AssetTypeOption.VideoAsset, xmlDocLoc );

				return pclDataReader;
			}
			catch( Exception exception )
			{
				Trace.WriteLine( exception.Message );

				return null;
			}

		}

	
		/// <summary>
		/// Order matters. All elements are read first, and only afterwards is the per-process image
		/// subfolder prepared, because ImageFolderLocation is known only once the ImageFolder
		/// element has been seen. The stream and reader are closed in finally on every path.
		/// </summary>
		private void Parse( AssetTypeOption type, String dataFile )
		{
			FileStream                fs            = null;
			XmlTextReader             xmlReader     = null;
			
			//	Element retrieval variables
			String                    cleanUp       = null;
			String                    imageLocation = null;
			String                    number        = null;
			String                    mode          = null;
			String                    assetType     = null;
			String                    hasAudio      = null;
			String					  deleteMe		= null;
			String                    location      = null;
			AssetTypeOption           aType         = AssetTypeOption.AllAssets;
			bool					  aHasAudio     = false;
			bool					  aDeleteMe     = false;

			//	Image folder preparation variables
			Process                   proc          = null;
			String                    procID        = null;
			String[]                  files         = null;
			
			//	Node holder 
			PrintAppLaunchDataAssetNode node		= null;

			try
			{
				//	validate the data file..
				if( dataFile == null )
				{
					// A null path is rejected before File.Exists is called, and so is a path to a
					// file that does not exist.
					throw new ArgumentNullException( "XML Document Location is Null!" );
				}

				//	validate that its in a .existing filepath..
				if( !File.Exists( dataFile ) )
				{
					throw new ArgumentException( "XML Document Location is Invalid!" );
				}

				//	track file in the class..
				this.DataFile = dataFile;
			
				//	open fs for data file..
				fs = new FileStream
					(
						dataFile,
						System.IO.FileMode.Open,
						FileAccess.Read,
						FileShare.Read
					);

				//  validate
				if( fs == null )
				{
					throw new ArgumentNullException
						(
							"Unable to create FileStream Object!"
						);
				}

				//	Create an XmlReader for our data file..
				xmlReader = new XmlTextReader( fs );

				//	validate
				if( xmlReader == null )
				{
					throw new ArgumentNullException
						(
							"Unable to create XmlTextReader Object!"
						);
				}

				//	never resolve external entities..
				xmlReader.XmlResolver = null;

				// With this setting, insignificant whitespace from indented XML is not reported as
				// nodes.
				xmlReader.WhitespaceHandling = WhitespaceHandling.Significant;
				// MoveToContent stops on the root element, and the loop's first Read moves past
				// it. As a result, only elements below the root are matched.
				xmlReader.MoveToContent();
				
				//	Read the document, getting relevant element data..
				while( xmlReader.Read() )
				{
					if(xmlReader.NodeType == XmlNodeType.Element )
					{
						//------------------------------------------------------
						//	Grab Title element
						//------------------------------------------------------
						if( String.Compare( xmlReader.Name.ToString(), StringConstants.TITLE_TAG, true, CultureInfo.InvariantCulture ) == 0 )
						{
							// The attribute index loop lets the title attribute appear in any
							// position. If it appears more than once, the last one wins.
							for( int i = 0; i < xmlReader.AttributeCount; i++ )
							{
								xmlReader.MoveToAttribute( i );
								if( String.Compare( xmlReader.Name.ToString(), StringConstants.TITLE_ATTRIBUTENAME_STRING, true, CultureInfo.InvariantCulture ) == 0 )
								{
									this.Title = xmlReader.Value;
								}
							}
						}

						//------------------------------------------------------
						//	Grab imageFolder element
						//------------------------------------------------------
						if( String.Compare( xmlReader.Name.ToString(), StringConstants.IMAGEFOLDER_TAG, true, CultureInfo.InvariantCulture ) == 0 )
						{
							String attributeName = null;

							//	Loop through and check out the attributes in this
							//	imageFolder element
							for( int i = 0; i < xmlReader.AttributeCount; i++ )
							{
								xmlReader.MoveToAttribute( i );
								attributeName = xmlReader.Name;

								if( String.Compare( attributeName, StringConstants.IMAGEFOLDER_ATTRIBUTENAME_LOCATION, true, CultureInfo.InvariantCulture ) == 0 )
								{
									imageLocation = xmlReader.Value;

									// trim off the trailing "/" or "\" from the end of the location..
									if( imageLocation.EndsWith( @"\" ) || imageLocation.EndsWith( @"/" ) )
									{
										// Only one trailing separator is removed. For example,
										// "C:\img\" becomes "C:\img", and a relative "imgs/"
										// becomes "imgs", which GetFullPath then resolves against
										// the current directory.
										imageLocation = imageLocation.Substring( 0, imageLocation.Length - 1 );
									}
				
									// ... and convert relative paths into absolute paths..
									ImageFolderLocation = Path.GetFullPath( imageLocation );

									// If the ImageFolderLocation does not exist.. create it..
									if( !Directory.Exists( ImageFolderLocation ) )
									{
										// The folder is created as soon as the attribute is read,
										// before the rest of the document is parsed.
										Directory.CreateDirectory( ImageFolderLocation );
									}
								}

								if( String.Compare( attributeName, StringConstants.IMAGEFOLDER_ATTRIBUTENAME_CLEANUP, true, CultureInfo.InvariantCulture ) == 0 )
								{
									cleanUp = xmlReader.Value;

									// The value is compared case-insensitively. A value that
									// matches none of the four options leaves CleanUp unchanged,
									// which by default means OnInitAndExit.
									if( String.Compare( cleanUp, StringConstants.IMAGEFOLDER_ATTRIBUTEVALUE_CLEANUP_NONE, true, CultureInfo.InvariantCulture )  == 0 )
									{
										this.CleanUp = ImageFolderCleanupOption.None;
									}
									else if( String.Compare( cleanUp, StringConstants.IMAGEFOLDER_ATTRIBUTEVALUE_CLEANUP_ONEXIT, true, CultureInfo.InvariantCulture ) == 0 )
									{
										this.CleanUp = ImageFolderCleanupOption.OnExit;
									}
									else if( String.Compare( cleanUp, StringConstants.IMAGEFOLDER_ATTRIBUTEVALUE_CLEANUP_ONINIT, true, CultureInfo.InvariantCulture ) == 0 )
									{
										this.CleanUp = ImageFolderCleanupOption.OnInit;
									}
									else if( String.Compare( cleanUp, StringConstants.IMAGEFOLDER_ATTRIBUTEVALUE_CLEANUP_ONINITANDEXIT, true, CultureInfo.InvariantCulture ) == 0 )
									{
										this.CleanUp = ImageFolderCleanupOption.OnInitAndExit;
									}
								}
							}
						}

						//------------------------------------------------------
						//	Grab Frame element
						//------------------------------------------------------
						if( string.Compare( xmlReader.Name.ToString(), StringConstants.FRAME_TAG, true, CultureInfo.InvariantCulture ) == 0 )
						{
							for( int i = 0; i < xmlReader.AttributeCount; i++ )
							{
								xmlReader.MoveToAttribute( i );

								if( String.Compare( xmlReader.Name.ToString(), StringConstants.FRAME_ATTRIBUTENAME_NUMBER, true, CultureInfo.InvariantCulture ) == 0 )
								{
									number = xmlReader.Value;

									try
									{
										// For example, "12" gives 12, while "abc" throws
										// FormatException and lands in the catch.
										this.FrameNumber = System.Convert.ToInt32( number, CultureInfo.InvariantCulture );
									}
									catch
									{
										this.FrameNumber = -1;
									}
								}
							}
						}

						//------------------------------------------------------
						//	Grab QuickPrint element
						//------------------------------------------------------
						if( String.Compare( xmlReader.Name.ToString(), StringConstants.QUICKPRINT_TAG, true, CultureInfo.InvariantCulture ) == 0 )
						{
							for( int i = 0; i < xmlReader.AttributeCount; i++ )
							{
								xmlReader.MoveToAttribute( i );

								if( String.Compare( xmlReader.Name.ToString(), StringConstants.QUICKPRINT_ATTRIBUTENAME_MODE, true, CultureInfo.InvariantCulture ) == 0 )
								{
									mode = xmlReader.Value;

									try
									{
										// Any mode value other than "currentImage", in any case,
										// gives false.
										if( String.Compare( mode, StringConstants.QUICKPRINT_ATTRIBUTEVALUE_MODE_CURRENTIMAGE, true, CultureInfo.InvariantCulture ) == 0 )
										{
											this.ModeFlag = true;
										}
										else
										{
											this.ModeFlag = false;
										}
									}
									catch
									{
										this.ModeFlag = false;
									}
								}
							}
						}

						//------------------------------------------------------
						//	Grab Asset elements
						//------------------------------------------------------
						if( String.Compare( xmlReader.Name.ToString(), StringConstants.ASSET_TAG, true, CultureInfo.InvariantCulture ) == 0 )
						{
							// The flags are cleared for each Asset element so that one asset's
							// hasAudio or deleteMe does not carry over to the next.
							aHasAudio  = false;
							aDeleteMe  = false;

							String attributeName = null;

							for( int i = 0; i < xmlReader.AttributeCount; i++ )
							{
								xmlReader.MoveToAttribute( i );
								attributeName = xmlReader.Name;

								if( String.Compare( attributeName, StringConstants.ASSET_ATTRIBUTENAME_TYPE, true, CultureInfo.InvariantCulture ) == 0 )
								{
									assetType = xmlReader.Value;

									if( String.Compare( assetType, StringConstants.ASSET_ATTRIBUTEVALUE_TYPE_AUDIO, true, CultureInfo.InvariantCulture ) == 0 )
									{
										aType = AssetTypeOption.AudioAsset;
									}
									else if( String.Compare( assetType, StringConstants.ASSET_ATTRIBUTEVALUE_TYPE_STILL, true, CultureInfo.InvariantCulture ) == 0 )
									{
										aType = AssetTypeOption.StillAsset;
									}
									else if( String.Compare( assetType, StringConstants.ASSET_ATTRIBUTEVALUE_TYPE_VIDEO, true, CultureInfo.InvariantCulture ) == 0 )
									{
										aType = AssetTypeOption.VideoAsset;
									}
									else // An asset type has not been defined in the schema yet, so skip this element..
									{
										break;
									}
								}

								if( String.Compare( attributeName, StringConstants.ASSET_ATTRIBUTENAME_HASAUDIO, true, CultureInfo.InvariantCulture ) == 0 )
								{
									hasAudio = xmlReader.Value;

									// Values other than true or false, compared
									// case-insensitively, leave the flag at its false default.
									if( String.Compare( hasAudio, StringConstants.ASSET_ATTRIBUTEVALLUE_HASAUDIO_TRUE, true, CultureInfo.InvariantCulture ) == 0 )
									{
										aHasAudio = true;
									}
									else if( String.Compare( hasAudio, StringConstants.ASSET_ATTRIBUTEVALLUE_HASAUDIO_FALSE, true, CultureInfo.InvariantCulture ) == 0 )
									{
										aHasAudio = false;
									}
								}

								if( String.Compare( attributeName, StringConstants.ASSET_ATTRIBUTENAME_DELETEME, true, CultureInfo.InvariantCulture ) == 0 )
								{
									deleteMe = xmlReader.Value;

									if( String.Compare( deleteMe, StringConstants.ASSET_ATTRIBUTEVALLUE_DELETEME_TRUE, true, CultureInfo.InvariantCulture ) == 0 )
									{
										aDeleteMe = true;
									}
									else if( String.Compare( deleteMe, StringConstants.ASSET_ATTRIBUTEVALLUE_DELETEME_FALSE, true, CultureInfo.InvariantCulture ) == 0 )
									{
										aDeleteMe = false;
									}
								}
							}

							// The filter keeps an asset whose type equals the requested type. It
							// keeps every asset when AllAssets was requested.
							if( aType == type || type == AssetTypeOption.AllAssets )
							{

								// get the FILE PATH here..
								location = xmlReader.ReadString();
								// Trimming removes the newlines and indentation around the path
								// text in indented XML.
								location = location.Trim();

								node = new PrintAppLaunchDataAssetNode( aType, aHasAudio, aDeleteMe, location );
								AssetList.Add( node );
							}
						}
					}	// if( xmlReader.NodeType == XmlNodeType.Element )
				}	// while( xmlReader.Read() )

				// Give this process its own subfolder of the image folder, named
				// by the process ID, so that no two processes share one.. and
				// start it out empty.
				if( this.ImageFolderLocation != null )
				{
					// The process ID names the subfolder. For example, with a location of C:\img
					// and PID 4120, the folder becomes C:\img\4120.
					proc   = Process.GetCurrentProcess();
					procID = proc.Id.ToString( CultureInfo.InvariantCulture );

					ImageFolderLocation = Path.Combine( ImageFolderLocation, procID );

					// Only top-level files are removed. If the subfolder holds subdirectories,
					// Directory.Delete throws, and the Load method returns null.
					if( Directory.Exists( ImageFolderLocation ) )
					{
						files = Directory.GetFiles( ImageFolderLocation );

						foreach( string file in files )
						{
							// Clearing the attributes first lets read-only files be deleted.
							File.SetAttributes( file, FileAttributes.Normal );
							File.Delete( file );
						}

						File.SetAttributes( ImageFolderLocation, FileAttributes.Normal );

						// ... and finally, delete the directory..
						Directory.Delete( ImageFolderLocation );
					}

					// This runs whether or not the folder existed, so the subfolder always starts
					// out empty.
					Directory.CreateDirectory( ImageFolderLocation );
				}
			}
			catch( Exception exception )
			{
				Trace.WriteLine( exception.Message );
				// The exception is traced and rethrown so that the static Load method turns it
				// into a null result.
				throw exception;
			}
			finally
			{
				if( xmlReader != null )
				{
					// The XmlTextReader is closed before the FileStream it reads from.
					xmlReader.Close();
				}

				if( fs != null )
				{
					fs.Close();
				}
			}
		}
	} // class PrintAppLaunchDataReader
}
