using System;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

using IXVEVO.CUE.Utilities.InteropServices;
using IXVEVO.CUE.Utilities.InteropServices.CUE;
using IXVEVO.CUE.Utilities.InteropServices.Win32;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;
using IXVEVO.CUE.Utilities.Diagnostics;
using ResourceFactory = IXVEVO.CUE.Printing.Subsystem.PrintResources.ResourcesFactory;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;

namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// PrintSettingData encapsulates all the data and methods that provide a seamless programmatic interface to print
	/// </summary>
    [ComVisible(false)]
    [ClassInterface(ClassInterfaceType.None)]
	public class PrintSettingData
	{
        private TraceOptionSwitch _TraceSwitch = null;
        private ContextManager _ContextManager = new ContextManager();
        private string _LocalAppFolder = String.Empty;
        private string _FullCachePathName = String.Empty;
        private MediaTypeCollection _MediaTypes = null;
        private PaperSizeWrapperCollection _FilteredPaperSizes = new PaperSizeWrapperCollection();
        private PaperSizeWrapperCollection _BorderlessPaperSizes = new PaperSizeWrapperCollection();
        public static readonly PaperSizeWrapper _NoPaperSizeAvailable = new PaperSizeWrapper(new PaperSize(ResourceFactory.Resources.StringResourceManager.GetString(PrintResources.Resources._NoPaperSizeAvailable), 
																											 0, 
																											 0));
        private bool _IsMarconiPrinter = false;
        private bool _IsConvertTicketPrinter = false;
        private PrintDocument _PrintDocument = null;
        private Size _FilterPaperSizesRect = new Size();
		private const int INITIAL_HASH_TABLE_CAPACITY = 8;
		private const string BORDERLESS_PAPERSIZES_CACHE_NAME = "hpqpapsz.xml";
        private AllowableSize[] _AllowablePaperSizes = null;
        private short _DefaultPrintQuality;
        private uint _DefaultMediaType;
        private PaperSource _DefaultPaperSource;
		private bool _BorderlessPaperSizesOnly = false;
		private bool _PaperSizeOnPerPrinterBasis = false;
        private PaperSizeManager _PaperSizeMgr = new PaperSizeManager();
		private bool _SizeChangedThroughProperties = false;
		private ResourceManager _ResourceManager = PrintResources.ResourcesFactory.Resources.StringResourceManager;
		private string _BestQualityString = ResourceFactory.Resources.StringResourceManager.GetString(PrintResources.Resources.QualityBest);
		private string _NormalQualityString = ResourceFactory.Resources.StringResourceManager.GetString(PrintResources.Resources.QualityNormal);
		private string _OtherQualityString = ResourceFactory.Resources.StringResourceManager.GetString(PrintResources.Resources.QualityOther);
 
		/// <summary>
		/// Custom event type for event dispatch after a successful printer selection
		/// </summary>
		public delegate void PrinterChangedEventHandler(object sender, PrinterChangedEventArgs e);
		public event PrinterChangedEventHandler PrinterChanged;
 
		/// <summary>
		/// Custom event type for event dispatch after a successful paper size selection
		/// </summary>
        public delegate void PaperSizeChangedEventHandler(object sender, PaperSizeChangedEventArgs e);
		public event PaperSizeChangedEventHandler PaperSizeChanged;
 
		/// <summary>
		/// Custom event type for event dispatch after a successful orientation selection
		/// </summary>
        public delegate void OrientationChangedEventHandler(object sender, OrientationChangedEventArgs e);
		public event OrientationChangedEventHandler OrientationChanged;
 
		/// <summary>
		/// Custom event type for event dispatch after a successful tray selection
		/// </summary>
        public delegate void PaperTrayChangedEventHandler(object sender, PaperTrayChangedEventArgs e);
		public event PaperTrayChangedEventHandler PaperTrayChanged;
 
		/// <summary>
		/// Custom event type for event dispatch after an unsupported paper size selection
		/// </summary>
        public delegate void UnsupportedPaperSizeSelectedEventHandler(object sender, UnsupportedPaperSizeSelectedEventArgs e);
		public event UnsupportedPaperSizeSelectedEventHandler UnsupportedPaperSizeSelected;
 
		/// <summary>
		/// Custom event type for event dispatch after a successful media type change
		/// </summary>
		public event EventHandler MediaTypeChanged;
 
		/// <summary>
		/// Custom event type for event dispatch after a successful print quality change
		/// </summary>
		public event EventHandler PrintQualityChanged;
 
        protected virtual void OnPaperTrayChanged(PaperTrayChangedEventArgs e)
		{
			PaperTrayChanged?.Invoke(this, e);
		}
 
        protected virtual void OnPrinterChanged(PrinterChangedEventArgs e)
		{
			PrinterChanged?.Invoke(this, e);
		}
 
        protected virtual void OnPaperSizeChanged(PaperSizeChangedEventArgs e)
		{
			PaperSizeChanged?.Invoke(this, e);
		}
 
        protected virtual void OnOrientationChanged(OrientationChangedEventArgs e)
		{
			OrientationChanged?.Invoke(this, e);
		}
 
        protected virtual void OnUnsupportedPaperSizeSelected(UnsupportedPaperSizeSelectedEventArgs e)
		{
			UnsupportedPaperSizeSelected?.Invoke(this, e);
		}
 
		protected virtual void OnMediaTypeChanged()
		{
			if (MediaTypeChanged != null)
                {
                    MediaTypeChanged(this, EventArgs.Empty);
                }
		}
 
		protected virtual void OnPrintQualityChanged()
		{
			if (PrintQualityChanged != null)
                {
                    PrintQualityChanged(this, EventArgs.Empty);
                }
		}
 
        /// <summary>
        /// Default constructor, initializes instance of the class and retrives all supported settings in valid state
        /// </summary>
        public PrintSettingData() : this(true)
        {
        }
 
        /// <summary>
        /// Proper contstructor, initializes instance of the class and retrives all supported settings in valid state
        /// </summary>
        public PrintSettingData(bool getBorderlessInfo)
        {
            _PrintDocument = new PrintDocument();
            _TraceSwitch = PrintServiceTracing.GetTrace();

            if (Win32Print.IsPrinterSettingsValid(_PrintDocument.PrinterSettings))
            {
                try
                {
                    _IsConvertTicketPrinter = false; 
                    _IsMarconiPrinter = false; 
                    // The ConvertTicket check runs first; the Marconi check is made only for
                    // printers that are not ConvertTicket, so the two flags are never both true
                    // after construction.
                    _IsConvertTicketPrinter = IsConvertTicketPrinter(); 

                    if (!_IsConvertTicketPrinter)
                    {
                        _IsMarconiPrinter = IsMarconiPrinter();
                    }

					// The media types must be read after the Marconi flag is known, because
					// GetMediaTypesForSelectedPrinter asks Marconi only when that flag is set.
					_MediaTypes = GetMediaTypesForSelectedPrinter(); 
					SetupPaperSizeCollection(); 

                    if (!_IsConvertTicketPrinter)
                    {
                        // ConvertTicket printers get no default quality or media, so
                        // DefaultMediaAndQualitySettings does nothing for them.
                        _DefaultPrintQuality = (short) _PrintDocument.DefaultPageSettings.PrinterResolution.X;
                        _DefaultMediaType = SelectedMediaType;
                    }

					_DefaultPaperSource = SelectedPaperTray;
                }
                catch (Exception)
                {
                    // Any failure during setup is reported as an InvalidPrinterException for the
                    // default printer. If the settings are invalid to begin with, the object is
                    // left with empty paper lists and a null media type list.
                    throw new InvalidPrinterException(PrintDocument.PrinterSettings);
                }
            }
        }
 
        private void SetupCachePath()
        {
            FileVersionInfo fileVersionInfo =  FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            _LocalAppFolder = _ContextManager.GetPath(MacroStrings.UserLocalAppDataDir);
            _FullCachePathName = Path.Combine(_LocalAppFolder, 
                                                fileVersionInfo.FileVersion.ToString(CultureInfo.InvariantCulture) + BORDERLESS_PAPERSIZES_CACHE_NAME);        
        }
 
        /// <summary>
        /// Sets up a default media and print quality settings and adds them to printerSettings & document
        /// </summary>
        public void DefaultMediaAndQualitySettings()
        {
            if (!_IsConvertTicketPrinter)
            {
                SelectedMediaType = _DefaultMediaType;
                PrintQuality = _DefaultPrintQuality;
            }
        } 
 
        /// <summary>
        /// Shows the properties UI window as retrieved from the spooler for the current printer
        /// </summary>
        public void ShowPropertiesUI()
        {
			ShowPropertiesUI(IntPtr.Zero);
        }

		/// <summary>
		/// Shows the properties UI window as retrieved from the spooler for the current printer
		/// </summary>
		public void ShowPropertiesUI(IntPtr parentWindow)
		{
			// The PrinterSettings instance is the lock object for all reads and writes, so that
			// the DEVMODE cannot change between GethDevmode and SethDevmode. The
			// SelectedPrinterName setter replaces this instance, so a thread waiting on the old
			// one then locks a different object.
			lock (_PrintDocument.PrinterSettings)
			{
				int ret;
				IntPtr hDevMode;
				IntPtr pDevMode;
				// The paper size and orientation are captured before the dialog opens, so change
				// events fire only when the driver dialog really changed them.
				PaperSize currentSelectedPaper = SelectedPaperSize;
				bool wasLandscape = IsLandscape;

				hDevMode = GethDevmode();
				pDevMode = Win32GDI.GlobalLock(hDevMode);

				// GethDevmode returns zero on failure, and GlobalLock then returns zero as well,
				// so this check also covers an invalid printer.
				if (pDevMode == IntPtr.Zero)
				{
					throw new OutOfMemoryException("Failed to GlobalLock hDevmode");
				}

				ret = Win32Print.ShowPrinterProperties(parentWindow, SelectedPrinterName, pDevMode);
				// The DEVMODE is unlocked before SethDevmode reads the handle again. On Cancel the
				// edited memory is discarded and the current settings stay as they were.
				Win32GDI.GlobalUnlock(hDevMode);

				if (ret == (int)Win32GDI.DialogCommandID.IDOK)
				{
					SethDevmode(hDevMode);

					// If paper we just selected was not borderless then we are done with
					// the borderless switch - otherwise we keep it unless changed explicitly
					if (!Win32Print.IsPaperSizeBorderless(_PrintDocument.DefaultPageSettings.PaperSize,
										   _PrintDocument.PrinterSettings.PrinterName))
					{
						BorderlessPaperSizesOnly = false;
					}

					// While this flag is set, the SelectedPaperSize getter knows that the driver
					// dialog made the selection. If the size is not in the current list, the
					// getter then also raises UnsupportedPaperSizeSelected and clears the flag.
					_SizeChangedThroughProperties = true;

					// If the value is different fire our change notification event

					if (!String.Equals(currentSelectedPaper?.ToString(),
										              SelectedPaperSize?.ToString()))
					{
						OnPaperSizeChanged(new PaperSizeChangedEventArgs(SelectedPaperSize));
					}

					// The flag is cleared again here in case the getter did not clear it, so a
					// later, unrelated read of SelectedPaperSize does not report an unsupported
					// size.
					_SizeChangedThroughProperties = false;

					if (wasLandscape != IsLandscape)
					{
						OnOrientationChanged(new OrientationChangedEventArgs(IsLandscape));
					}
				}
			}
		}
 
        private bool IsPaperSizeAllowed(PaperSize ps)
        {
            bool retVal = false;

            // A null filter means no restriction, so every paper size is allowed.
            if (_AllowablePaperSizes == null)
            {
                retVal = true;
            }
            else
            {
                for (int i = 0; i < _AllowablePaperSizes.GetLength(0); i++)
                {
                    // Allowable sizes may be given in any PrinterUnit and are converted to Display
                    // units (hundredths of an inch), the unit PaperSize uses. The sizes must match
                    // exactly: 210 x 297 mm converts to 827 x 1169, which must equal the PaperSize
                    // width and height.
                    Size convertedSize = PrinterUnitConvert.Convert(_AllowablePaperSizes[i].PaperSize,
                                                                                    _AllowablePaperSizes[i].Units,
                                                                                    PrinterUnit.Display);

                    if (ps.Height == convertedSize.Height &&
                        ps.Width == convertedSize.Width)
                    {
                        retVal = true;
                        break;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Gets the DevMode handle that represents the full GDI DevMode structure
        /// </summary>
        /// <returns>IntPtr to DevMode handle or System.IntPtr.Zero in case of a faileure</returns>
        public IntPtr GethDevmode()
        {
			lock (_PrintDocument.PrinterSettings)
			{
				// GDI+ and printer drivers can change the floating-point exception control word;
				// it is saved here and restored in the finally block so the caller's
				// floating-point behaviour never changes after a DEVMODE round trip.
				uint oldCW = CRTWrapper.GetFPUExceptionControlWord();

				try
				{
					// The DEVMODE handle is built from the PrinterSettings' own
					// DefaultPageSettings, so values set only on PrintDocument.DefaultPageSettings
					// are not part of it; the setters below write both copies for this reason.
					return _PrintDocument.PrinterSettings.GetHdevmode(_PrintDocument.PrinterSettings.DefaultPageSettings);
				}
				catch(InvalidPrinterException)
				{
					// Any failure yields IntPtr.Zero instead of an exception; every caller must
					// check for zero before calling GlobalLock.
					return IntPtr.Zero;
				}
				catch(NotImplementedException)	// a runtime without DEVMODEs (Mono): one made from the settings
				{
					return PrinterSettingsDevMode.GetHdevmode(_PrintDocument.PrinterSettings, _PrintDocument.PrinterSettings.DefaultPageSettings);
				}
				catch(Exception)
				{
					return IntPtr.Zero;
				}
				finally
				{
					CRTWrapper.SetFPUExceptionControlWord(oldCW);
				}
			}
        }
 
        /// <summary>
        /// Sets the DevMode handle that represents the full GDI DevMode structure to be valid across different classes
        /// </summary>
        public void SethDevmode(IntPtr hDevMode)
        {
			lock (_PrintDocument.PrinterSettings)
			{
				// The control word is saved and restored here for the same reason as in
				// GethDevmode.
				uint oldCW = CRTWrapper.GetFPUExceptionControlWord();

				try
				{
					// The handle is applied to PrinterSettings first and then to its
					// DefaultPageSettings, because each keeps its own copy of the DEVMODE fields.
					try { _PrintDocument.PrinterSettings.SetHdevmode(hDevMode); _PrintDocument.PrinterSettings.DefaultPageSettings.SetHdevmode(hDevMode); }
					catch (NotImplementedException) { PrinterSettingsDevMode.SetHdevmode(_PrintDocument.PrinterSettings, _PrintDocument.PrinterSettings.DefaultPageSettings, hDevMode); } // a runtime without DEVMODEs (Mono)

					// Fix up PrintDocument's settings from PrinterSettings now as PrintDocument
					// does that in GetHdevmode
					_PrintDocument.DefaultPageSettings = (PageSettings) _PrintDocument.PrinterSettings.DefaultPageSettings.Clone();
				}
				finally
				{
					CRTWrapper.SetFPUExceptionControlWord(oldCW);
				}
			}
        }
 
        /// <summary>
        /// Sets a minimal PaperSize filter to decide what paper sizes are to be retrieved and filtered as supported by the UI
        /// </summary>
        public void SetPaperSizeFilter(Size paperSizeFilter)
        {
            _FilterPaperSizesRect = paperSizeFilter;
            SetupPaperSizeCollection();
        }
 
        /// <summary>
        /// Sets a filter of paper sizes that are to be retrieved and filtered as supported by the UI
        /// </summary>
        public void SetAllowablePaperSizes(AllowableSize[] paperSizes)
        {
            _AllowablePaperSizes = paperSizes;
            SetupPaperSizeCollection();
        }
 
		/// <summary>
		/// Clears all the cached borderless paper sizes for all printers from memory and from disk
		/// </summary>
		public void ClearPaperSizeCache()
		{
			if (_PaperSizeMgr != null)
			{
				_PaperSizeMgr.ClearCache();
			}
		}

        private bool IsConvertTicketPrinter()
        {
            // Ask spooler if this is a ConvertTicket printer, GDI driver will answer YES
			return ConvertTicket.IsConvertTicketPrinter(SelectedPrinterName);
        }

        private bool IsMarconiPrinter()
        {
            IntPtr hDevMode;
            IntPtr pDevMode;

            hDevMode = GethDevmode();
            if (hDevMode == IntPtr.Zero)
            {
				throw new InvalidPrinterException(_PrintDocument.PrinterSettings);
            }
            pDevMode = Win32GDI.GlobalLock(hDevMode);

            if (pDevMode == IntPtr.Zero)
            {
                throw new OutOfMemoryException("Failed to GlobalLock hDevmode");
            }       
         
            bool isMarconi = Marconi.IsMarconiPrinter(SelectedPrinterName, pDevMode);

            // The DEVMODE is unlocked only after a successful query. If Marconi throws, it stays
            // locked; the caller in SelectedPrinterName catches the exception and treats the
            // printer as not Marconi.
            Win32GDI.GlobalUnlock(hDevMode);
            return isMarconi;
        }

        private Win32GDI.DevModeStructure GetDevModeFromIntPtr(IntPtr pDevMode)
        {
            return (Win32GDI.DevModeStructure) Marshal.PtrToStructure(pDevMode, typeof(Win32GDI.DevModeStructure));
        }
 
        private bool SetIntPtrFromDevModeAndValidate(string printerName, Win32GDI.DevModeStructure dm, IntPtr pDevMode)
        {
            // The final argument true frees the previous structure at that address before
            // overwriting it; this is the required marshalling behaviour when the same DEVMODE
            // block is rewritten.
            Marshal.StructureToPtr(dm, pDevMode, true); 
            // The driver validates the edited DEVMODE; a false result means it rejected the new
            // field values.
            return Win32Print.ValidatePrinterProperties(printerName, pDevMode);
        }

        private MediaTypeCollection GetMediaTypesForSelectedPrinter()
        {
			lock (_PrintDocument.PrinterSettings)
			{
				MediaTypeCollection mediaList = new MediaTypeCollection();

				if (_IsMarconiPrinter)
				{
					IntPtr hDevMode = GethDevmode();

					if (hDevMode == IntPtr.Zero)
					{
						throw new OutOfMemoryException("Failed to GethDevmode");
					}

					IntPtr pDevMode = Win32GDI.GlobalLock(hDevMode);

					if (pDevMode == IntPtr.Zero)
					{
						throw new OutOfMemoryException("Failed to GlobalLock hDevmode");
					}

					try
					{
						mediaList = Marconi.GetMediaTypes(SelectedPrinterName, pDevMode);
					}
					catch(Exception)
					{
						// A failed Marconi query leaves an empty list, which sends control to the
						// generic fallback below.
						mediaList.Clear();
					}
					finally
					{
						Win32GDI.GlobalUnlock(hDevMode);
					}
				}

				// If non-marconi printer or previous attempt to retrieve media types failed
				// build a generic collection that holds only plain and photo media
				if (mediaList.Count == 0)
				{
					mediaList = new MediaTypeCollection();
					mediaList.Add(new MediaTypeWrapper(ResourceFactory.Resources.StringResourceManager.GetString(PrintResources.Resources._PhotoPaper), 
																				(uint)Win32GDI.DMMEDIA.GLOSSY));
					mediaList.Add(new MediaTypeWrapper(ResourceFactory.Resources.StringResourceManager.GetString(PrintResources.Resources._PlainPaper), 
																				(uint)Win32GDI.DMMEDIA.STANDARD));
				}

				return mediaList;
			}
        }
      
        private bool IsPaperSizeFiltered(PaperSize ps)
        {
            // A paper is filtered out if either side is smaller than the minimum, or if it has no
            // size at all (a spooler's size-less "Custom" entry); with the default empty Size (0 x 0)
            // no other paper is filtered.
            return (ps.Height <= 0 || ps.Width <= 0 || (ps.Height < _FilterPaperSizesRect.Height || ps.Width < _FilterPaperSizesRect.Width));
        }
 
        private void PropagatePrinterSettingsToNewPrinter(short numCopies, MediaTypeWrapper originalMediaType)
        {
			lock (_PrintDocument.PrinterSettings)
			{
				// Set Landscape first, get the page size heights right
				SetLandscapeInPrintDocument(_PrintDocument.DefaultPageSettings.Landscape);

				// Set copies second
				_PrintDocument.PrinterSettings.Copies = numCopies;

				PaperSize matchingPaperSize = null;
				// This reads PaperSizes, which throws ArgumentNullException when borderless-only
				// mode is on and there are no borderless sizes. SetupPaperSizeCollection resets
				// that mode first, so on a printer change the filtered list is used.
				PaperSizeWrapperCollection paperSizes = PaperSizes;

				if (_PaperSizeOnPerPrinterBasis)
				{
					PaperSize ps = _PaperSizeMgr.GetPaperSizeForPrinter(_PrintDocument.PrinterSettings.PrinterName);
					bool paperSizeSet = false;

					// A size of 0 x 0 marks the "no paper size available" entry, so it is never
					// restored as a remembered per-printer size.
					if (ps != null && ps.Height > 0 && ps.Width > 0)
					{
						int pos = paperSizes.IndexOf(new PaperSizeWrapper(ps));

						if (pos != -1)
						{
							_PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize = ps;
							SetPaperSizeInPrintDocument(ps);
							paperSizeSet = true;
						}
					}

					if (!paperSizeSet)
					{
						_PrintDocument.DefaultPageSettings.PaperSize = _PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize;
					}
				}
				else
				{
					// We need to find a matching paper size name working with the blessed PrintDocument.Pagesize here as PrinterSettings.PageSize does not have a
					// valid name returned
					int pos = paperSizes.IndexOf(new PaperSizeWrapper(_PrintDocument.DefaultPageSettings.PaperSize));

					if (pos != -1)
					{
						_PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize = paperSizes[pos].PaperSize;
					}
					else
					{
						// Keep on the defaults selection (_PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize)
						// Try to find a match for paper size height/width though in case both don't match, default
						for (int i = 0; i<paperSizes.Count; i++)
						{
							PaperSizeWrapper psw = paperSizes[i];

							if (_PrintDocument.DefaultPageSettings.PaperSize.Height == psw.PaperSize.Height &&
								_PrintDocument.DefaultPageSettings.PaperSize.Width == psw.PaperSize.Width)
							{
								matchingPaperSize = psw.PaperSize;
								break;
							}
						}

						if (matchingPaperSize != null)
						{
							SetPaperSizeInPrintDocument(matchingPaperSize);
						}
						else
						{
							// With no match at all, the new printer's own default paper size is
							// copied into PrintDocument so that both copies agree.
							_PrintDocument.DefaultPageSettings.PaperSize = _PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize;
						}
					}
				}		

				// Get the resolution for this printer
				PrintQuality = (short)_PrintDocument.DefaultPageSettings.PrinterResolution.X;
	
				// Now try to get media from the old printer also if available in the new printer
				if (IsStandardMediaType(originalMediaType.MediaCode))
				{
					SelectedMediaType = originalMediaType.MediaCode;
				}
				else if (originalMediaType.MediaName != null)
				{
					int pos = _MediaTypes.IndexOfMatchingMediaName(originalMediaType.MediaName);

					if (pos != -1)
					{
						SelectedMediaType = _MediaTypes[pos].MediaCode;
					}
					else
					{
						SelectedMediaType = (uint)Win32GDI.DMMEDIA.GLOSSY;
					}
				} else {
					SelectedMediaType = (uint)Win32GDI.DMMEDIA.GLOSSY;
				}
			}
        }
          
        private bool IsStandardMediaType(uint mediaCode)
        {
            // These three DMMEDIA values are standard GDI media codes, so they mean the same thing
            // on any driver.
            if ((mediaCode == (uint)Win32GDI.DMMEDIA.GLOSSY) || (mediaCode == (uint)Win32GDI.DMMEDIA.STANDARD) || (mediaCode == (uint)Win32GDI.DMMEDIA.TRANSPARENCY))
            {
                return true;
            }

            return false;
        }

        private void SetLandscapeInPrintDocument(bool isLandscape)
        {
			lock (_PrintDocument.PrinterSettings)
			{
				// Both page-setting copies are written so that the PrintDocument copy and the
				// DEVMODE built from the PrinterSettings copy agree.
				_PrintDocument.DefaultPageSettings.Landscape = isLandscape;
				_PrintDocument.PrinterSettings.DefaultPageSettings.Landscape = isLandscape;
			}
        }
 
        private ListDictionary DeserializeDiskCachedBorderlessSizes()
        {
            ListDictionary returnData = null;
            StreamReader cacheFile = null;

            try
            {
                // A missing cache file is not an error and gives an empty dictionary.
                if (!File.Exists(_FullCachePathName))
                {
                    System.Diagnostics.Trace.WriteLine("No Serialized Borderless Sizes available");
                    returnData = new ListDictionary();
                }
                else
                {
                    returnData = new ListDictionary();
                    cacheFile = new StreamReader(_FullCachePathName);
                    XmlTextReader reader = new XmlTextReader(cacheFile);
                    // DTD processing is prohibited, so a cache file that contains a DOCTYPE fails
                    // to load and ends up in the catch below instead of being expanded.
                    reader.DtdProcessing = DtdProcessing.Prohibit;

                    String data = String.Empty;
                    Hashtable paperSizeCollection = null;
 
                    try
                    {
                        while (reader.Read())
                        {
                            // The second test is always true once the first holds, because an
                            // element node is never an EndElement.
                            if (reader.NodeType == XmlNodeType.Element &&
                                reader.NodeType != XmlNodeType.EndElement)
                            {
                                switch(reader.Name)
                                {
                                    // Each PrinterName element opens a new table that the
                                    // following PaperSize elements fill. A duplicate printer name
                                    // makes ListDictionary.Add throw, and the whole cache is then
                                    // discarded.
                                    case "PrinterName":
                                        reader.MoveToNextAttribute();
                                        paperSizeCollection = new Hashtable(INITIAL_HASH_TABLE_CAPACITY);
                                        returnData.Add(reader.Value, paperSizeCollection);
                                        reader.MoveToElement();
                                        break;

                                    // A PaperSize element that comes before any PrinterName
                                    // element finds a null table and throws, which discards the
                                    // whole cache. A repeated size under one printer throws as
                                    // well.
                                    case "PaperSize":
                                        reader.MoveToNextAttribute();
                                        paperSizeCollection.Add(reader.Value, null);
                                        reader.MoveToElement();
                                        break;
                                }
                            }
                        }
                    }
                    catch(Exception e)
                    {
                        String msg = e.Message;
                        System.Diagnostics.Trace.WriteLine("Failed to read Serialized Borderless Sizes: " + msg);
                        // A partly read cache is replaced with an empty one, so callers never see
                        // half-loaded data.
                        returnData = new ListDictionary();
                    }
                    finally
                    {
                        reader.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                String msg = ex.Message;
                returnData = new ListDictionary();
            }
            finally
            {
                if (cacheFile != null)
                {
                    cacheFile.Close();
                }
            }

            return returnData;
        }
 
        private void SerializeDiskCachedBorderlessSizes(ListDictionary cachedSizes)
        {
            XmlTextWriter cacheFile = null;
            StreamWriter cacheStream = null;

            try
            {
                cacheStream = new StreamWriter(_FullCachePathName);
                cacheFile = new XmlTextWriter(cacheStream);

                cacheFile.Formatting = Formatting.Indented;
                cacheFile.WriteStartDocument();
                cacheFile.WriteStartElement("data");
    
                foreach(String printer in cachedSizes.Keys)
                {
                    // Only serialize if its installed printer
                    if (IsInstalledPrinter(printer))
                    {
                        cacheFile.WriteStartElement("PrinterName");
                        cacheFile.WriteAttributeString("value", printer);	
		
                        Hashtable ht = (Hashtable) cachedSizes[printer];

                        foreach(String paperSize in ht.Keys)
                        {
                            cacheFile.WriteStartElement("PaperSize");
                            cacheFile.WriteAttributeString("value", paperSize);	
                            cacheFile.WriteEndElement();	// PaperSize
                        }
                        cacheFile.WriteEndElement();	// PrinterName
                    }
                }
            }
            catch(Exception ex)
            {
                String msg = ex.Message;	// FXCOP
            }
            finally
            {
                if (cacheFile != null)
                {
                    cacheFile.Close();
                }

                if (cacheStream != null)
                {
                    cacheStream.Close();
                }
            }
        }        
  
        private bool IsInstalledPrinter(string printerName)
        {
			lock (_PrintDocument.PrinterSettings)
			{
				// The comparison is exact and case-sensitive, using string equality.
				for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
					if (PrinterSettings.InstalledPrinters[i] == printerName)
					{
						return true;
					}

				return false;
			}
        }

        private void SetupPaperSizeCollection()
        {
			lock (_PrintDocument.PrinterSettings)
			{
				try
				{
					// Borderless-only mode is reset every time the lists are rebuilt, because the
					// borderless list is cleared right after and would otherwise be empty while
					// the mode is still on.
					BorderlessPaperSizesOnly = false;
 
					// Clear the two paper lists first
					_FilteredPaperSizes.Clear();
					_BorderlessPaperSizes.Clear();
					PrinterSettings.PaperSizeCollection spoolerPaperSizes = _PrintDocument.PrinterSettings.PaperSizes;
 
					for (int i = 0; i < spoolerPaperSizes.Count; i++)
					{
						PaperSize paper = spoolerPaperSizes[i];

						// The minimum-size filter runs before the allowable-size check, so a paper
						// must pass both.
						if (IsPaperSizeFiltered(paper))
						{
							continue;
						}
					
						if (_AllowablePaperSizes != null)
						{
							bool found = false;

							for (int j = 0; j < _AllowablePaperSizes.GetLength(0); j++)
							{
								Size convertedSize = PrinterUnitConvert.Convert(_AllowablePaperSizes[j].PaperSize,
																_AllowablePaperSizes[j].Units,
																PrinterUnit.Display);

								if (paper.Height == convertedSize.Height &&
									paper.Width == convertedSize.Width)
								{
									found = true;
									break;
								}
							}

							if (!found) 
							{
								continue;
							}
						}

						PaperSizeWrapper psw = new PaperSizeWrapper(paper);
						_FilteredPaperSizes.Add(psw);
					}
	
					// The list is never left empty. The 0 x 0 placeholder keeps index 0 valid for
					// SelectedPaperSize and for UI bindings.
					if (_FilteredPaperSizes.Count <= 0)
					{
						_FilteredPaperSizes.Add(_NoPaperSizeAvailable);
					}
				}
				catch(Exception)
				{
					// Any failure from the spooler leaves only the placeholder instead of a
					// partial list.
					_FilteredPaperSizes.Clear();
					_FilteredPaperSizes.Add(_NoPaperSizeAvailable);
				}
			}
        }

 
        private uint SetMediaType(uint mediaType)
        {
			lock (_PrintDocument.PrinterSettings)
			{
				IntPtr hDevMode;
				IntPtr pDevMode;
				Win32GDI.DevModeStructure dm;
				uint originalMediaType;

				hDevMode = GethDevmode();
				if (hDevMode == IntPtr.Zero)
				{
					throw new InvalidPrinterException(_PrintDocument.PrinterSettings);
				}

				pDevMode = Win32GDI.GlobalLock(hDevMode);
				if (pDevMode == IntPtr.Zero)
				{
					throw new OutOfMemoryException("Failed to GlobalLock hDevmode");
				}

				dm = GetDevModeFromIntPtr(pDevMode);

				originalMediaType = dm.dmMediaType;
              
				// The DM_MEDIATYPE bit in dmFields tells the driver that dmMediaType is set;
				// without it, the driver ignores the new value.
				dm.dmFields = (dm.dmFields | (uint)Win32GDI.dmFields.MediaType);
				dm.dmMediaType = mediaType;	

				if (!SetIntPtrFromDevModeAndValidate(SelectedPrinterName, dm, pDevMode))
				{
					// The DEVMODE is unlocked before the exception is thrown so the handle is not
					// left locked; the settings themselves are unchanged because SethDevmode is
					// never called.
					Win32GDI.GlobalUnlock(hDevMode);
					throw new ArgumentException("SetIntPtrFromDevModeAndValidate failed", "pDevMode");
				}

				Win32GDI.GlobalUnlock(hDevMode);
				SethDevmode(hDevMode);
			
				// The previous code is returned so the setter can tell whether the value really
				// changed and raise MediaTypeChanged only then.
				return originalMediaType;
			}
        }
      
        private void SetPrintQualityInPrintDocument(PrinterResolution pr)
        {
			lock (_PrintDocument.PrinterSettings)
			{
				_PrintDocument.DefaultPageSettings.PrinterResolution = pr;
				_PrintDocument.PrinterSettings.DefaultPageSettings.PrinterResolution = pr;
			}
        }
          
        private PrinterResolution FindPrintResolutionFromCode(short printQuality)
        {
			lock (_PrintDocument.PrinterSettings)
			{
				PrinterResolution pr;

				for (int i = 0; i < _PrintDocument.PrinterSettings.PrinterResolutions.Count; i++)
				{
					pr = _PrintDocument.PrinterSettings.PrinterResolutions[i];

					// Only the X resolution is compared. PrinterResolutionKind values such as High
					// = -4 are stored in X for kind-based resolutions, so a kind code matches its
					// entry here.
					if (pr.X == printQuality)
					{
						return pr;
					}
				}

				return null;
			}
        }

        private short SetPrintQuality(short printQuality)
        {
			lock (_PrintDocument.PrinterSettings)
			{
				short originalResolutionCode = (short) _PrintDocument.PrinterSettings.DefaultPageSettings.PrinterResolution.X;
				PrinterResolution pr = FindPrintResolutionFromCode(printQuality);

				// If not found, fall back to the high resolution
				if (pr == null)
				{
					// If the High entry is missing as well, pr stays null and null is written as
					// the resolution.
					pr = FindPrintResolutionFromCode((short) PrinterResolutionKind.High); 
				}

				SetPrintQualityInPrintDocument(pr);
				// The returned code is the raw X value, not the Kind that the PrintQuality getter
				// reports. The setter compares this value with the requested one to decide whether
				// to raise PrintQualityChanged.
				return originalResolutionCode;
			}
        }
          
        private void SetPaperSizeInPrintDocument(PaperSize ps)
        {
			lock (_PrintDocument.PrinterSettings)
			{
				_PrintDocument.DefaultPageSettings.PaperSize = ps;
				_PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize = ps;
			}
        }
          
        /// <summary>
        /// Determines if the selected printer supports procurement of media type and page mode information through Marconi
        /// </summary>
        public bool DoesPrinterSupportMarconi
        {
            get
            {
                return _IsMarconiPrinter;
            }
        }
 
        /// <summary>
        /// Determines if the selected printer supports raster spooling through ConvertTicket
        /// </summary>
        public bool DoesPrinterSupportConvertTicket
        {
            get
            {
                return _IsConvertTicketPrinter;
            }
        }

        /// <summary>
        /// Gets a reference to the blessed underlying .NET print document instance
        /// </summary>
        public PrintDocument PrintDocument
        {
            get
            {
                return _PrintDocument;
            }
        }

        /// <summary>
        /// Retrieves the list of all installed printer names as returned by spooler
        /// </summary>
        public static PrinterSettings.StringCollection InstalledPrinters
        {
            get 
            {
                return PrinterSettings.InstalledPrinters;
            }
        }
 
        /// <summary>
        /// Gets and sets the name of the active printer in the PrintDocument instance
        /// </summary>
        public string SelectedPrinterName
        {
            get 
            {
				lock (_PrintDocument.PrinterSettings)
				{
					return _PrintDocument.PrinterSettings.PrinterName;
				}
            }
            set 
            {
				lock (_PrintDocument.PrinterSettings)
				{
					// Selecting the current printer again returns at once: no settings are carried
					// over and no event is raised.
					if (_PrintDocument.PrinterSettings.PrinterName == value)
					{
						return;
					}

					// The media type is read from the old printer before PrinterSettings is
					// replaced. After that point it could no longer be read.
					MediaTypeWrapper originalMediaType = new MediaTypeWrapper(null, SelectedMediaType);
					int pos = -1;
					// The name of a driver-specific media type is looked up now, while the old
					// printer's media list is still loaded, so the new printer's list can be
					// searched by name later.
					if (!IsStandardMediaType(originalMediaType.MediaCode))
					{
						pos = _MediaTypes.IndexOfMatchingMediaCode(originalMediaType.MediaCode);

						if (pos != -1)
						{
							originalMediaType.MediaName = _MediaTypes[pos].MediaName;
						}
					}

					short copies = _PrintDocument.PrinterSettings.Copies;

					// New printer requested, decide which info to propagate from this old printer to the new one:
					// 1. PaperSize will be propagated as OPTIONAL setting, i.e. if not supported we silently default to the printer check

					_PaperSizeMgr.AddPaperSize(_PrintDocument.PrinterSettings.PrinterName, 
													_PrintDocument.DefaultPageSettings.PaperSize);

					// 2. Replace the printerSettings for the document, just setting the PrinterSettins.PrinterName will not throw a
					// PaperSize validity failure unless the orientation and PaperSize on the device contradicts to the MSDN documentation
					// that it shouldn't (!) anything in the bidi only to YIELD this wierd behavior

					_PrintDocument.PrinterSettings = new PrinterSettings();  
					_PrintDocument.PrinterSettings.PrinterName = value;

					// Unlike the constructor, the Marconi check runs first here and ConvertTicket
					// is checked only for printers that are not Marconi. Failure in either check
					// only clears its flag.
					try
					{
						_IsMarconiPrinter = IsMarconiPrinter();
					}
					catch(Exception)
					{
						_IsMarconiPrinter = false;
					}

					// 3. Determine Marconi setting format type of the new printer
        
					_IsConvertTicketPrinter = false;
					try
					{
						if (!_IsMarconiPrinter)
						{
							_IsConvertTicketPrinter = IsConvertTicketPrinter();
						}
					}
					catch	// If something goes wrong just ignore ConvertTicket stuff
					{
						_IsConvertTicketPrinter = false;
					}
          
					// 4. Retrieve Media types
					try
					{
						_MediaTypes = GetMediaTypesForSelectedPrinter();
					}
					catch(Exception)	 // If something goes wrong use an empty media type list
					{
						_MediaTypes = new MediaTypeCollection();
					}

					// 5. Retrieve Paper sizes
					SetupPaperSizeCollection();
          
					// 6. Propagate that information from the removed printer setting collection to the new one
					PropagatePrinterSettingsToNewPrinter(copies, originalMediaType);
          
					// 7. Fire our notification event that a new printer was selected and all data should be refreshed
					OnPrinterChanged(new PrinterChangedEventArgs(_PrintDocument.PrinterSettings.PrinterName));
				}
            }
        }
 
 
        /// <summary>
        /// Retrieves a list of paper sizes
        /// </summary>
        public PaperSizeWrapperCollection PaperSizes
        {
            get
            {
                if (_BorderlessPaperSizesOnly)
                {
                    // In borderless-only mode an empty borderless list throws instead of returning
                    // an empty collection. SetupPaperSizeCollection clears that list and resets
                    // the mode.
                    if(NumberOfBorderlessPaperSizes < 1)
                    {
                        throw new ArgumentNullException("No borderless paper sizes");
                    }
                    return _BorderlessPaperSizes;
                }
                else
                {
                    return _FilteredPaperSizes;
                }
            }
        }
 
        /// <summary>
        /// Retrieves a list of media  types
        /// </summary>
        public MediaTypeCollection MediaTypes
        {
            get
            {
                return _MediaTypes;
            }
        }
 
        /// <summary>
        /// Retrieves a list of supported paper sources - bins, trays
        /// </summary>
        public PrinterSettings.PaperSourceCollection PaperSources
        {
            get
            {
                return _PrintDocument.PrinterSettings.PaperSources;
            }
        }
 
        /// <summary>
        /// Gets and sets the orientation of the paper
        /// </summary>
        public bool IsLandscape
        {
            get 
            {
				lock (_PrintDocument.PrinterSettings)
				{
					return _PrintDocument.PrinterSettings.DefaultPageSettings.Landscape;
				}
            }
            set 
            {
				lock (_PrintDocument.PrinterSettings)
				{
					// The current orientation is read from the PrintDocument copy, while the
					// getter reads the PrinterSettings copy. They agree only while both are
					// written together, as SetLandscapeInPrintDocument does.
					bool commitedOrientation = _PrintDocument.DefaultPageSettings.Landscape;

					if (commitedOrientation != value)
					{
                        // If the value is different 
                        SetLandscapeInPrintDocument(value);
                        OnOrientationChanged(new OrientationChangedEventArgs(value));
					}
				}
            }
        }
  
        /// <summary>
        /// Gets or sets the number of copies
        /// </summary>
        public Int16 Copies
        {
            get 
            {
				lock (_PrintDocument.PrinterSettings)
				{
					return _PrintDocument.PrinterSettings.Copies;
				}
            }
            set 
            {
				lock (_PrintDocument.PrinterSettings)
				{
					_PrintDocument.PrinterSettings.Copies = value;
				}
            }
        }
 
        /// <summary>
        /// Gets or sets the selected paper tray
        /// </summary>
        public System.Drawing.Printing.PaperSource SelectedPaperTray
        {
            get 
            {
				lock (_PrintDocument.PrinterSettings)
				{
					return _PrintDocument.PrinterSettings.DefaultPageSettings.PaperSource;
				}
            }
            set 
            {
				lock (_PrintDocument.PrinterSettings)
				{
					String originalTrayName = _PrintDocument.PrinterSettings.DefaultPageSettings.PaperSource.SourceName;

					// Trays are compared by source name, ignoring case, with the invariant
					// culture. Selecting a tray whose name differs only in case changes nothing
					// and raises no event. A null value throws.
					if (String.Compare(originalTrayName,value.SourceName,true,CultureInfo.InvariantCulture) != 0)
					{
						_PrintDocument.DefaultPageSettings.PaperSource = value;
						_PrintDocument.PrinterSettings.DefaultPageSettings.PaperSource = value;
						OnPaperTrayChanged(new PaperTrayChangedEventArgs(value));
					}
				}
            }
        }

        /// <summary>
        /// Gets or sets the selected paper size
        /// </summary>
        public PaperSize SelectedPaperSize
        {
            get 
            {
				lock (_PrintDocument.PrinterSettings)
				{
					PaperSize retVal ;

					try
					{
						retVal = _PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize;

						bool found;
						// The current paper is looked up in the list that is active, which is the
						// borderless list in borderless-only mode.
						int pos = PaperSizes.IndexOf(new PaperSizeWrapper(retVal));

						// Ok, found it in the official list	

						found = (pos != -1);

						if (!found)
						{
							// The filtered list always holds at least the placeholder after
							// SetupPaperSizeCollection, so this null return is reached only before
							// that list has been built.
							if (_FilteredPaperSizes.Count <= 0)
							{
								return null;
							}
							else
							{
								if (_BorderlessPaperSizesOnly)
								{
									if (_BorderlessPaperSizes.Count <= 0)
									{
										return null;
									}

									// Set the very first as this is kosher
									_PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize = _BorderlessPaperSizes[0].PaperSize;
									_PrintDocument.DefaultPageSettings.PaperSize = _BorderlessPaperSizes[0].PaperSize;
								}
								else
								{
									// The paper of the same name (Mono sizes a queue's default A4 827 wide, its
									// listed A4 826), else the very first as this is kosher
									PaperSizeWrapper paper = _FilteredPaperSizes[0];
									foreach (PaperSizeWrapper named in _FilteredPaperSizes)
										if (named.PaperSize.PaperName == retVal.PaperName) { paper = named; break; }
									_PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize = paper.PaperSize;
									_PrintDocument.DefaultPageSettings.PaperSize = paper.PaperSize;
								}
							}

							OnPaperSizeChanged(new PaperSizeChangedEventArgs(_PrintDocument.DefaultPageSettings.PaperSize));
						
							if (_SizeChangedThroughProperties)
							{
								OnUnsupportedPaperSizeSelected(new UnsupportedPaperSizeSelectedEventArgs(retVal));
								_SizeChangedThroughProperties = false;
							}
						}

						// Any exception, including the one PaperSizes throws for an empty
						// borderless list, makes the getter return null.
						return  _PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize;
					}
					catch (Exception)
					{
						return null;
					}
				}
            }
            set 
            {
				lock (_PrintDocument.PrinterSettings)
				{
					// The event fires only when the new size's text differs from both stored
					// copies. If either copy already matches, the size is still written but no
					// event is raised. A null value throws.
					bool fireNotification = ((_PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize.ToString() != value.ToString()) &&
														(_PrintDocument.DefaultPageSettings.PaperSize.ToString() != value.ToString()));

					SetPaperSizeInPrintDocument(value);

					if (fireNotification)
					{
						OnPaperSizeChanged(new PaperSizeChangedEventArgs(_PrintDocument.DefaultPageSettings.PaperSize));
					}
				}
            }
        }
 
        /// <summary>
        /// Gets or sets the selected media type
        /// </summary>
        public uint SelectedMediaType
        {
            get 
            {
				lock (_PrintDocument.PrinterSettings)
				{
					IntPtr hDevMode;
					IntPtr pDevMode;
					Win32GDI.DevModeStructure dm;
					uint mediaCode;

					hDevMode = GethDevmode();
					if (hDevMode == IntPtr.Zero)
					{
						throw new InvalidPrinterException(_PrintDocument.PrinterSettings);
					}

					pDevMode = Win32GDI.GlobalLock(hDevMode);
					if (pDevMode == IntPtr.Zero)
					{
						throw new OutOfMemoryException("Failed to GlobalLock hDevmode");
					}

					dm = GetDevModeFromIntPtr(pDevMode);

					mediaCode = dm.dmMediaType;

					// Only dmMediaType is read here; the handle from GethDevmode is freed once it
					// is unlocked.
					Win32GDI.GlobalUnlock(hDevMode);
					Win32GDI.GlobalFree(hDevMode);

					return mediaCode;
				}
            }
            set 
            {
				// Only needed for non-convert ticket, default passthru printers
				if (!_IsConvertTicketPrinter)
				{
					uint tempCode = SetMediaType(value);

					// SetMediaType returns the previous code, so the event fires only when the
					// type really changed.
					bool valueChanged = (tempCode != value);

					if (valueChanged)
					{
						OnMediaTypeChanged();
					}
				}
            }
        }

        /// <summary>
        /// Gets the selected media type name for the media type
        /// </summary>
        public string SelectedMediaTypeName
        {
            get
            {
                string retVal = String.Empty;

				int pos = _MediaTypes.IndexOfMatchingMediaCode(SelectedMediaType);
				if (pos != -1)
				{
					retVal = _MediaTypes[pos].MediaName;
				}
				else
				{
                    retVal = ResourceFactory.Resources.StringResourceManager.GetString(PrintResources.Resources.PaperTypeUnknown);
				}
                
				return retVal;
            }
        }

        /// <summary>
        /// Gets the current print quality as string
        /// </summary>
		public string SelectedPrintQuality
        {
			get
			{
                short quality = PrintQuality;

				switch (quality)
				{
					// Only High and Medium have their own names; Low, Draft and any DPI value are
					// shown as "other".
					case (short) PrinterResolutionKind.High:
						return _BestQualityString;
 
					case (short) PrinterResolutionKind.Medium:
						return _NormalQualityString;

                    default:
						return _OtherQualityString;
				}
			}
        }
 
        /// <summary>
        /// Gets or sets the print quality, normal, high, best, draft
        /// </summary>
        public Int16 PrintQuality
        {
            get 
            {
				lock (_PrintDocument.PrinterSettings)
				{
					PrinterResolutionKind res = _PrintDocument.PrinterSettings.DefaultPageSettings.PrinterResolution.Kind;

					switch(res)
					{
						case PrinterResolutionKind.High:
						case PrinterResolutionKind.Medium:
						case PrinterResolutionKind.Low:
						case PrinterResolutionKind.Draft:
							// Kind-based resolutions are reported by their negative
							// PrinterResolutionKind code, for example High = -4 and Draft = -1;
							// custom resolutions are reported by their X DPI, such as 600.
							return (short) res;

						default:
							return (short) _PrintDocument.PrinterSettings.DefaultPageSettings.PrinterResolution.X;
					}
				}
			}
            set 
            {
				// Only for non-converticket, default, passthru driver scenarios required
				if (!_IsConvertTicketPrinter)
				{
					short tempCode;

					tempCode = SetPrintQuality(value);
					// SetPrintQuality returns the old raw X value, so a quality that was missing
					// and replaced by High still raises the event when the old value differs from
					// the requested one.
					bool valueChanged = (tempCode != value);

					if (valueChanged)
					{
						OnPrintQualityChanged();
					}
				}
            }
        }
 
        /// <summary>
        /// Marconi printing: Gets or sets page mode option
        /// </summary>
        public Win32GDI.HPDJ_PDMVALUE_PAGEMODE PageMode
        {
            get 
            {
				lock (_PrintDocument.PrinterSettings)
				{
					IntPtr hDevMode;
					IntPtr pDevMode;
					Win32GDI.HPDJ_PDMVALUE_PAGEMODE pm;

					hDevMode = GethDevmode();
					if (hDevMode == IntPtr.Zero)
					{
						throw new InvalidPrinterException(_PrintDocument.PrinterSettings);
					}

					pDevMode = Win32GDI.GlobalLock(hDevMode);
					if (pDevMode == IntPtr.Zero)
					{
						throw new OutOfMemoryException("Failed to GlobalLock hDevmode");
					}

					try
					{
						pm = Marconi.GetPageMode(SelectedPrinterName, pDevMode);
					}
					catch(Exception e)
					{
						throw new ApplicationException("Failed to get page mode through marconi", e);
					}
					finally
					{
						Win32GDI.GlobalUnlock(hDevMode);
					}

					return pm;
				}
			}
            set 
            {
				lock (_PrintDocument.PrinterSettings)
				{
					IntPtr hDevMode;
					IntPtr pDevMode;

					hDevMode = GethDevmode();
					if (hDevMode == IntPtr.Zero)
					{
						throw new InvalidPrinterException(_PrintDocument.PrinterSettings);
					}

					pDevMode = Win32GDI.GlobalLock(hDevMode);
					if (pDevMode == IntPtr.Zero)
					{
						// GlobalUnlock is called here even though GlobalLock returned zero.
						Win32GDI.GlobalUnlock(hDevMode);
						throw new OutOfMemoryException("Failed to GlobalLock hDevmode");
					}
                
					try
					{
						Marconi.SetPageMode(SelectedPrinterName, pDevMode, value);
					}
					catch(Exception e)
					{
						throw new ApplicationException("Failed to set page mode through marconi", e);
					}
					finally
					{
						Win32GDI.GlobalUnlock(hDevMode);
					}

					// The DEVMODE that Marconi edited is applied only after it is unlocked, so
					// both page-setting copies pick up the new page mode.
					SethDevmode(hDevMode);
				}
			}
        }
        
        /// <summary>
        /// Marconi printing: Gets or sets automatic duplexing
        /// </summary>
        public bool AutoDuplex
        {
            get 
            {
				lock (_PrintDocument.PrinterSettings)
				{
					IntPtr hDevMode;
					IntPtr pDevMode;
					bool auto;

					hDevMode = GethDevmode();
					if (hDevMode == IntPtr.Zero)
					{
						throw new InvalidPrinterException(_PrintDocument.PrinterSettings);
					}

					pDevMode = Win32GDI.GlobalLock(hDevMode);
					if (pDevMode == IntPtr.Zero)
					{
						throw new OutOfMemoryException("Failed to GlobalLock hDevmode");
					}

					try
					{
						auto = Marconi.GetAutoDuplexSetting(SelectedPrinterName, pDevMode);
					}
					catch(Exception e)
					{
						throw new ApplicationException("Failed to get AutoDuplex Printing through marconi", e);
					}
					finally
					{
						Win32GDI.GlobalUnlock(hDevMode);
					}

					return auto;
				}
            }
            set 
            {
				lock (_PrintDocument.PrinterSettings)
				{
					IntPtr hDevMode;
					IntPtr pDevMode;

					hDevMode = GethDevmode();
					if (hDevMode == IntPtr.Zero)
					{
						throw new InvalidPrinterException(_PrintDocument.PrinterSettings);
					}

					pDevMode = Win32GDI.GlobalLock(hDevMode);
					if (pDevMode == IntPtr.Zero)
					{
						throw new OutOfMemoryException("Failed to GlobalLock hDevmode");
					}

					try
					{
						Marconi.SetAutoDuplexSetting(SelectedPrinterName, pDevMode, value);
					}
					catch(Exception e)
					{
						throw new ApplicationException("Failed to set AutoDuplex Printing through marconi", e);
					}
					finally
					{
						Win32GDI.GlobalUnlock(hDevMode);
					}

					// As with page mode, the edited DEVMODE is applied only after the unlock.
					SethDevmode(hDevMode);
				}
			}
        }
        
        /// <summary>
        /// Marconi printing: Gets or sets mirrored printing
        /// </summary>
        public bool IsMirrored
        {
            get 
            {
				lock (_PrintDocument.PrinterSettings)
				{
					IntPtr hDevMode;
					IntPtr pDevMode;
					bool mirrored;

					hDevMode = GethDevmode();
					if (hDevMode == IntPtr.Zero)
					{
						throw new InvalidPrinterException(_PrintDocument.PrinterSettings);
					}

					pDevMode = Win32GDI.GlobalLock(hDevMode);
					if (pDevMode == IntPtr.Zero)
					{
						throw new OutOfMemoryException("Failed to GlobalLock hDevmode");
					}

					try
					{
						mirrored = Marconi.GetMirroredPrinting(SelectedPrinterName, pDevMode);
					}
					catch(Exception e)
					{
						throw new ApplicationException("Failed to get Mirrored Printing through marconi", e);
					}
					finally
					{
						Win32GDI.GlobalUnlock(hDevMode);
					}

					return mirrored;
				}
			}
            set 
            {
				lock (_PrintDocument.PrinterSettings)
				{
					IntPtr hDevMode;
					IntPtr pDevMode;

					hDevMode = GethDevmode();
					if (hDevMode == IntPtr.Zero)
					{
						throw new InvalidPrinterException(_PrintDocument.PrinterSettings);
					}

					pDevMode = Win32GDI.GlobalLock(hDevMode);
					if (pDevMode == IntPtr.Zero)
					{
						throw new OutOfMemoryException("Failed to GlobalLock hDevmode");
					}

					try
					{
						Marconi.SetMirroredPrinting(SelectedPrinterName, pDevMode, value);
					}
					catch(Exception e)
					{
						throw new ApplicationException("Failed to set Mirrored Printing through marconi", e);
					}
					finally
					{
						Win32GDI.GlobalUnlock(hDevMode);
					}

					// As with page mode, the edited DEVMODE is applied only after the unlock.
					SethDevmode(hDevMode);
				}
			}
        }

        /// <summary>
        /// Determines whether the selected printer name is a valid printer as determined by the spooler by a) being installed and b) working settings
        /// leading to a valid default PaperSize and resolution default
        /// </summary>
        public bool ValidPrinterSelected
        {
            get 
            {
				lock (_PrintDocument.PrinterSettings)
				{
					return (Win32Print.IsPrinterSettingsValid(_PrintDocument.PrinterSettings));
				}
            }
        }

        /// <summary>
        /// Gets or sets whether we support borderless printing at all and whether printer supports borderless
        /// </summary>
        public bool BorderlessPaperSizesOnly
        {
            get
            {
                return _BorderlessPaperSizesOnly;
            }
            set
            {
                // Nothing is checked when this is set. Turning it on with no borderless sizes
                // makes PaperSizes throw, and makes the SelectedPaperSize getter return null.
                _BorderlessPaperSizesOnly = value;
            }
        }
 
        /// <summary>
        /// Gets the number of borderless paper sizes the current printer
        /// </summary>
        public int NumberOfBorderlessPaperSizes
        {
            get
            {
                return _BorderlessPaperSizes.Count;
            }
        }

		/// <summary>
		/// PaperSizeOnPerPrinterBasis: If set then when switching printers the library will match paper size and media type of the new printer with that of the last
        /// request to set a paper size for that printer. If not set bit the library will match those versus the current settings although the printer may not support them
		/// </summary>
		public bool PaperSizeOnPerPrinterBasis
		{
			get
			{
				return _PaperSizeOnPerPrinterBasis;
			}
			set
			{
				_PaperSizeOnPerPrinterBasis = value;
			}
		}
	}
}
