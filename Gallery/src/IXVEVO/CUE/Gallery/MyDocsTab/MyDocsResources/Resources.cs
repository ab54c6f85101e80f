/*
 * Maps the names used to look up embedded resources onto two ResourceManager instances, one for
 * text and one for graphics, and hands out one shared instance of the holder through a static
 * factory. The Resources constructor creates both managers from the assembly that declares the
 * class. Callers read a manager through a property and pass it one of the many public static
 * string keys declared below. The key fields are plain strings, so nothing ties a key to a
 * particular manager or checks that it exists until a lookup runs. ResourcesFactory creates the
 * holder on the first read of its property and returns that same object on every later read.
 */
using System;
using System.Resources;
using System.Reflection;

// Wrapper for the strings and graphics embedded resources.
namespace IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources
{
	// Resource string identifiers for elements in strings.txt.
	public class Resources
	{
		/// <summary>
		/// Assigned once in the constructor and never replaced, because there is no setter. Every
		/// read of StringResourceManager on one instance therefore returns the same manager.
		/// </summary>
		private ResourceManager _stringsResourceManager;
		/// <summary>
		/// Holds the manager for the ".graphics" resource. A name passed to it is matched only
		/// against entries in that resource, so a key that exists only in ".strings" is not found
		/// here.
		/// </summary>
		private ResourceManager _graphicsResourceManager;
		
		/// <summary>
		/// Creates both managers eagerly. This is cheap because ResourceManager reads nothing until
		/// the first lookup. The constructor is public, so code that calls it directly gets a
		/// separate instance rather than the one ResourcesFactory shares.
		/// </summary>
		public Resources()
		{
			// Both fields hold null only until the assignments below run. Because the constructor
			// then sets each field to a newly created manager, neither property can return null
			// once construction finishes.
			_stringsResourceManager = null;
			_graphicsResourceManager = null;
			// The base name is this class's namespace plus ".strings", so lookups go to
			// "IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.strings" in this assembly. Renaming
			// or moving the namespace changes that name, and the embedded resource must be renamed
			// to match. Otherwise no error shows here, because ResourceManager loads nothing when
			// it is constructed; the failure only appears when the first string is requested.
			_stringsResourceManager = new ResourceManager(typeof(Resources).Namespace + ".strings", 
				GetType().Assembly);
			// This uses the same rule with ".graphics", so the images resolve from
			// "IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.graphics". Both managers read from
			// the assembly that defines this class, not the assembly of whoever calls it.
			_graphicsResourceManager = new ResourceManager(typeof(Resources).Namespace + ".graphics", 
				GetType().Assembly);
		}

		/// Get the resource manager for the strings resources.
		public ResourceManager StringResourceManager
		{
			// Returns the manager created in the constructor. No lookup happens here, so reading
			// this property never fails because of a missing resource. Failures surface only when
			// a string is requested from the manager.
			get 
			{
				// The keys declared in this class are the names meant for lookups through this
				// manager or the graphics one. A lookup succeeds only if the chosen manager holds
				// an entry with exactly that name.
				return _stringsResourceManager;
			}
		}

		/// Get the resource manager for the graphics resources.
		public ResourceManager GraphicsResourceManager
		{
			// Returns the same manager object on every read, for the lifetime of this Resources
			// instance.
			get 
			{
				// Because ResourceManager caches the resource sets it has already loaded, reusing
				// this one manager lets repeated image lookups share that cache instead of
				// starting a new one.
				return _graphicsResourceManager;
			}
		}
		
		///**************************************************
		/// strings.txt HELP resource ids
		///**************************************************
		public static readonly String MyResourceKey  												= "Sample";

		///**************************************************
		/// strings.txt RESOURCE ids
		///**************************************************
		public static readonly String EmptyTray                                   = "EmptyTray";

		///**************************************************
		/// strings.txt VERBS ids
		///**************************************************
		public static readonly String PrintBtnClick                         			= "PrintBtnClick";

		///**************************************************
		/// strings.txt TEST ids
		///**************************************************
		public static readonly String TabSample                         					= "TabSample";
		/// <summary>
		/// These keys are static readonly fields, not const. Other assemblies therefore read the
		/// value at run time and are not given a copy at build time. It also means the keys cannot
		/// appear as case labels or attribute arguments.
		/// </summary>
		public static readonly String TabText                         					  = "TabText";

		///**************************************************
		/// graphics.txt EMBEDDED RESOURCE STREAM ids
		///**************************************************
		public static readonly String _35FLOPPY                     							= "35FLOPPY";
		/// <summary>
		/// A C# identifier cannot start with a digit, which is why a key such as "35FLOPPY" is
		/// stored in a field whose name begins with an underscore. The same prefix is used on the
		/// neighbouring image keys. The key text itself never includes that underscore.
		/// </summary>
		public static readonly String _FIXEDDRV													  = "FIXEDDRV";
		public static readonly String _CDROMDRV						 								= "CDROMDRV";
		public static readonly String _NETWKDRV    	 						  					= "NETWKDRV";
		public static readonly String _REMOVDRV														= "REMOVDRV";
		public static readonly String _OPENFOLD                      					= "OPENFOLD";
		public static readonly String _CLSDFOLD  					           			= "CLSDFOLD";
		/// <summary>
		/// The field names in this group use mixed case, but the key values are all upper case. A
		/// lookup uses the value, so the resource entries must be named in upper case as well.
		/// </summary>
		public static readonly String _MSWordIcon		          							= "MSWORDICON";
		public static readonly String _TextIcon				          						= "TEXTICON";
		public static readonly String _PDFIcon					          					= "PDFICON";
		/// <summary>
		/// This key and the ones after it sit under the graphics header, but a key is only a string
		/// and the header binds it to neither manager. Whichever manager the caller passes it to
		/// must hold an entry with this exact name.
		/// </summary>
		public static readonly String Error				 			  							  = "Error";
		public static readonly String TTFileName				 			  					= "TTFileName";
		public static readonly String FileDate				 			  						= "FileDate";
		/// <summary>
		/// The value "FileSize" is also the value of LTFileStrFileSize further down, so both fields
		/// read the same resource entry. Changing one value would split them, and they would then
		/// need two separate entries.
		/// </summary>
		public static readonly String FileSize             						  		= "FileSize";
		public static readonly String LaunchError         						  		= "LaunchError";
		public static readonly String FileMissing 					  							= "FileMissing";
		public static readonly String ScansFolderName	 					 			  = "ScansFolderName";
		public static readonly String CantSendTo		  					 			    = "CantSendTo";
		public static readonly String MixedPrint		  					 			    = "MixedPrint";
		public static readonly String MixedPrint2	  					 			      = "MixedPrint2";
		public static readonly String CannotConvert					  				    = "CannotConvert";
		public static readonly String CannotConvert2				  				    = "CannotConvert2";
		public static readonly String XOfYSelected					 	  			    = "XOfYSelected";
		public static readonly String RefreshView		  					 			    = "RefreshView";
		public static readonly String SelectAllChkBox	  					 			    = "SelectAllChkBox";
		public static readonly String SendRemaining		  					 			    = "SendRemaining";
		public static readonly String CantFindFile		  					 			    = "CantFindFile";
		public static readonly String ResTooLow		      					 			    = "ResTooLow";
		public static readonly String NoDevice		       					 			    = "NoDevice";
		public static readonly String CantEmailPDF		   					 			    = "CantEmailPDF";
		public static readonly String CantConvertToText	   					 			  = "CantConvertToText";
		public static readonly String AnnotationsLost	   					 			    = "AnnotationsLost";
		public static readonly String SendToFailed		   					 			    = "SendToFailed";
		public static readonly String Preferences		     					 			    = "Preferences";
		public static readonly String CantPrintFullPage  					 			    = "CantPrintFullPage";
		public static readonly String DirectoryTreeFontName  				 			  = "DirectoryTreeFontName";
		public static readonly String DirectoryTreeFontSize  				 		    = "DirectoryTreeFontSize";
		public static readonly String Fit				     					 			        = "Fit";
		public static readonly String DoNotDisplay		   					 			    = "DoNotDisplay";
		public static readonly String Warning			      					 			    = "Warning";
		public static readonly String AnnWarning		     					 			    = "AnnWarning";
		/// <summary>
		/// The key text "AnnWarningwithPDF" has a lower-case "w" that the field name lacks.
		/// ResourceManager compares names case-sensitively unless IgnoreCase is set, so the
		/// resource entry must use this exact casing.
		/// </summary>
		public static readonly String AnnWarningWithPDF  					 			    = "AnnWarningwithPDF";
		public static readonly String DestWarning		     					 			    = "DestWarning";
		public static readonly String NoFilesSelected	     					 			    = "NoFilesSelected";
		public static readonly String NoFaxDrivers		     					 			    = "NoFaxDrivers";
		/// <summary>
		/// The field name and the key differ: a lookup through NameTooLong asks for "TooLong".
		/// Renaming the field leaves the key unchanged, and changing the value means renaming the
		/// resource entry to match.
		/// </summary>
		public static readonly String NameTooLong		      					 			    = "TooLong";
		public static readonly String PDFWarning		      					 			    = "PDFWarning";
	
		///**************************************************
		/// AnnotationsTack strings
		///**************************************************
		public static readonly String HilightMenuProp		    			 			      = "AnnTextMenuHilightProperties";
		/// <summary>
		/// This value also appears as LTAnnStrMenuHiBack, and the HilightMenuProp value just above
		/// also appears as LTAnnStrMenuHighlightProperties. Each of these pairs therefore shares
		/// one resource entry, and editing one value of a pair breaks the sharing.
		/// </summary>
		public static readonly String HilightBackColor         				 		    = "AnnTextMenuHiBack";
		
		/// <summary>
		/// The fields in this block follow no alphabetical or grouped order. To check whether a key
		/// already exists, search for its value rather than looking near related names.
		/// </summary>
		public static readonly String LTAnnStrLineNull				              = "AnnAutoTextLineNull";
		public static readonly String LTAnnStrLineSolid				              = "AnnAutoTextLineSolid";
		public static readonly String LTAnnStrFillAlternate			              = "AnnAutoTextFillAlternate";
		/// <summary>
		/// The values "Line", "Color", "ForeColor", "BackColor", "Font", "NoteColor" and
		/// "HilightColor" are short words without the "AnnAutoText" prefix the block otherwise
		/// uses. Any new key elsewhere with the same text would read the same entry.
		/// </summary>
		public static readonly String LTAnnStrLine					                = "Line";
		public static readonly String LTAnnStrFillTranslucent		              = "AnnAutoTextFillTranslucent";
		public static readonly String LTAnnStrColor				                  = "Color";
		public static readonly String LTAnnStrLineStyle			                  = "AnnAutoTextLineStyle";
		public static readonly String LTAnnStrFillTransparent		              = "AnnAutoTextFillTransparent";
		public static readonly String LTAnnStrFillCaption				            = "AnnAutoTextFillCaption";
		public static readonly String LTAnnStrFillOpaque			                = "AnnAutoTextFillOpaque";
		public static readonly String LTAnnStrFillBackDiag			              = "AnnAutoTextFillBackwardDiagonal";
		public static readonly String LTAnnStrFillCross				              = "AnnAutoTextFillCross";
		public static readonly String LTAnnStrForeColor				              = "ForeColor";
		public static readonly String LTAnnStrLineOK					              	= "AnnAutoTextLineOK";
		public static readonly String LTAnnStrFillCancel				              = "AnnAutoTextFillCancel";
		public static readonly String LTAnnStrFillOK					              	= "AnnAutoTextFillOK";
		public static readonly String LTAnnStrFillSolid				              	= "AnnAutoTextFillSolid";
		public static readonly String LTAnnStrLineDashDot 			              = "AnnAutoTextLineDashDot";
		public static readonly String LTAnnStrHighlightColor 		              = "HilightColor";
		public static readonly String LTAnnStrTextFont				              	= "Font";
		public static readonly String LTAnnStrFillPolygon			              	= "AnnAutoTextFillPolygon";
		public static readonly String LTAnnStrFillWinding 			              = "AnnAutoTextFillWinding";
		public static readonly String LTAnnStrMenuUndo				              	= "AnnMenuUndo";
		public static readonly String LTAnnStrLineCaption				              = "AnnAutoTextLineCaption";
		public static readonly String LTAnnStrLineDot					              	= "AnnAutoTextLineDot";
		public static readonly String LTAnnStrFillForDiag 			              = "AnnAutoTextFillForwardDiagonal";
		public static readonly String LTAnnStrNoteColor				              	= "NoteColor";
		public static readonly String LTAnnStrFillHorz 				              	= "AnnAutoTextFillHorizontal";
		public static readonly String LTAnnStrFillMode				              	= "AnnAutoTextFillMode";
		public static readonly String LTAnnStrFillDiagCross			              = "AnnAutoTextFillDiagonalCross";
		public static readonly String LTAnnStrBackgroundColor		              = "BackColor";
		public static readonly String LTAnnStrLineDash 				              	= "AnnAutoTextLineDash";
		public static readonly String LTAnnStrFillPatterns			              = "AnnAutoTextFillPatterns";
		public static readonly String LTAnnStrLineWidth				                = "AnnAutoTextLineWidth";
		public static readonly String LTAnnStrLineCancel 			                = "AnnAutoTextLineCancel";
		public static readonly String LTAnnStrFillVert				                = "AnnAutoTextFillVertical";
		/// <summary>
		/// The "2" suffix is part of the key name. It is a separate entry from
		/// "AnnAutoTextLineDashDot" just above.
		/// </summary>
		public static readonly String LTAnnStrLineDashDot2			                = "AnnAutoTextLineDashDot2";

		/// <summary>
		/// The keys in this block use the prefix "AnnTextMenu", but several of them differ from
		/// that pattern. Each one must still match its resource entry character for character.
		/// </summary>
		public static readonly String LTAnnStrMenuCut					              	= "AnnTextMenuCut";
		public static readonly String LTAnnStrMenuCopy				              	= "AnnTextMenuCopy";
		public static readonly String LTAnnStrMenuPaste				              	= "AnnTextMenuPaste";
		public static readonly String LTAnnStrMenuDel					             		= "AnnTextMenuDelete";
		public static readonly String LTAnnStrMenuSelectAll			              = "AnnTextMenuSelectAll";
		public static readonly String LTAnnStrMenuBringToFront		              = "AnnTextMenuBringToFront";
		public static readonly String LTAnnStrMenuSendToBack		                = "AnnTextMenuSendToBack";
		public static readonly String LTAnnStrMenuDefProperties		              = "AnnTextMenuDefaultProperties";
		public static readonly String LTAnnStrMenuSelProperties		              = "AnnTextMenuSelectedProperties";
		public static readonly String LTAnnStrMenuPointerProperties	            = "AnnTextMenuPointerProperties";
		public static readonly String LTAnnStrMenuEllipseProperties	            = "AnnTextMenuEllipseProperties";
		public static readonly String LTAnnStrMenuFreehandProperties             = "AnnTextMenuFreehandProperties";
		public static readonly String LTAnnStrMenuHighlightProperties	          = "AnnTextMenuHilightProperties";
		public static readonly String LTAnnStrMenuLineProperties		            = "AnnTextMenuLineProperties";
		public static readonly String LTAnnStrMenuNoteProperties		            = "AnnTextMenuNoteProperties";
		public static readonly String LTAnnStrMenuPolygonProperties	            = "AnnTextMenuPolygonProperties";
		public static readonly String LTAnnStrMenuPolylineProperties	          = "AnnTextMenuPolylineProperties";
		public static readonly String LTAnnStrMenuRectangleProperties	          = "AnnTextMenuRectProperties";
		public static readonly String LTAnnStrMenuStampProperties		            = "AnnTextMenuStampProperties";
		public static readonly String LTAnnStrMenuTextProperties		            = "AnnTextMenuTextProperties";
		public static readonly String LTAnnStrMenuLine					              	= "AnnTextMenuLine";
		/// <summary>
		/// The key is "AnnTextMenFill", without the "u" that the other menu keys have. The resource
		/// entry must carry this spelling, or the lookup will not find it.
		/// </summary>
		public static readonly String LTAnnStrMenuFill					              	= "AnnTextMenFill";
		public static readonly String LTAnnStrMenuForeColor			              = "AnnTextMenuForeColor";
		public static readonly String LTAnnStrMenuBackColor			              = "AnnTextMenuBackColor";
		public static readonly String LTAnnStrMenuFont					              	= "AnnTextMenuFont";
		/// <summary>
		/// The key uses a lower-case "m" in "AnnTextmenuBitmap". Under the default case-sensitive
		/// matching, the resource entry needs that casing.
		/// </summary>
		public static readonly String LTAnnStrMenuBitmap				              	= "AnnTextmenuBitmap";
		public static readonly String LTAnnStrMenuText					              	= "AnnTextMenuText";
		public static readonly String LTAnnStrMenuFile					              	= "AnnTextMenuFile";
		/// <summary>
		/// The field name ends in "ROP", but the key ends in "Rop". The resource entry must use the
		/// key's casing.
		/// </summary>
		public static readonly String LTAnnStrMenuROP					              	= "AnnTextMenuRop";
		public static readonly String LTAnnStrMenuNoteBack				              = "AnnTextMenuNoteBack";
		public static readonly String LTAnnStrMenuHiBack				              	= "AnnTextMenuHiBack";
		public static readonly String LTAnnStrMenuGroup				              	= "AnnTextMenuGroup";
		public static readonly String LTAnnStrMenuUngroup				              = "AnnTextMenuUngroup";
		public static readonly String LTAnnStrMenuNodes				              	= "AnnTextMenuNodes";
		/// <summary>
		/// From here through the "AddNode" and "DelNode" keys, the prefix is "AnnMenu" rather than
		/// "AnnTextMenu". The same is true of the Undo key declared earlier.
		/// </summary>
		public static readonly String LTAnnStrMenuName					              	= "AnnMenuName";
		public static readonly String LTAnnStrMenuMetafile			              = "AnnMenuMetafile";
		public static readonly String LTAnnStrMenuAddNode				              	= "AnnMenuAddNode";
		public static readonly String LTAnnStrMenuDelNode				              	= "AnnMenuDelNode";
		public static readonly String LTAnnStrTextDefault				              = "AnnTextDefault";
		public static readonly String LTAnnStrNameCaption				              = "AnnNameCaption";
		public static readonly String LTAnnStrNameShow					              	= "AnnNameShow";
		public static readonly String LTAnnStrNameOffset				              = "AnnNameOffset";
		public static readonly String LTAnnStrNameOffsetX				              = "AnnNameOffsetX";
		public static readonly String LTAnnStrNameOffsetY				              = "AnnNameOffsetY";
		public static readonly String LTAnnStrNameRestrict				              = "AnnNameRestrict";
		public static readonly String LTAnnStrNameOK					              	= "AnnNameOK";
		public static readonly String LTAnnStrNameCancel				              = "AnnNameCancel";
		public static readonly String LTAnnStrNameApply					              = "AnnNameApply";
		public static readonly String LTAnnStrNodesCaption			              = "AnnNodesCaption";
		public static readonly String LTAnnStrNodesDisplay				              = "AnnNodesDisplay";
		public static readonly String LTAnnStrNodesGap					              	= "AnnNodesGap";
		public static readonly String LTAnnStrNodesOK					              	= "AnnNodesOK";
		public static readonly String LTAnnStrNodesCancel				              = "AnnNodesCancel";
		public static readonly String LTAnnStrNodesApply				              	= "AnnNodesApply";
		public static readonly String LTAnnStrRopCaption				              = "AnnRopCaption";
		public static readonly String LTAnnStrRopText					              	= "AnnRopText";
		public static readonly String LTAnnStrRopOK					              	  = "AnnRopOK";
		public static readonly String LTAnnStrRopCancel				              	= "AnnRopCancel";
		public static readonly String LTAnnStrRopCopy					              	= "AnnRopCopy";
		public static readonly String LTAnnStrRopAnd					              	= "AnnRopAnd";
		public static readonly String LTAnnStrRopXOR					              	= "AnnRopXOR";
		public static readonly String LTAnnStrStampCaption			              = "AnnStampCaption";
		public static readonly String LTAnnStrStampFilter				              = "AnnStampFilter";
		/// <summary>
		/// Both stamp metafile keys use the shortened "Met" in their names ("AnnStampMetCaption"
		/// and "AnnStampMetFilter"), not "Meta".
		/// </summary>
		public static readonly String LTAnnStrStampMetaCaption		              = "AnnStampMetCaption";
		public static readonly String LTAnnStrStampMetaFilter		                = "AnnStampMetFilter";
		public static readonly String LTAnnStrTextCaption				              = "AnnTextCaption";
		public static readonly String LTAnnStrTextOK					              	= "AnnTextOK";
		public static readonly String LTAnnStrTextCancel				              = "AnnTextCancel";

		///**************************************************
		/// AnnotationTk save strings
		///**************************************************
		public static readonly String LTFileStrFileName                     			= "FileName";
		/// <summary>
		/// This value repeats the "FileSize" key declared among the general strings, so the
		/// save-dialog label and that other use share one resource entry.
		/// </summary>
		public static readonly String LTFileStrFileSize                     			= "FileSize";
		public static readonly String LTFileStrSaveIn                       			= "SaveIn";
		public static readonly String LTFileStrSaveAs                       			= "SaveAs";
		public static readonly String LTFileStrSaveAsType                   			= "SaveAsType";
		public static readonly String LTFileStrSubfileType                  			= "SaveSubfileType";
		/// <summary>
		/// "Save" and "Cancel" are generic names. The annotation dialogs use their own prefixed
		/// keys for OK and Cancel, so these two are separate entries from those.
		/// </summary>
		public static readonly String LTFileStrSave                         			= "Save";
		public static readonly String LTFileStrCancel                       			= "Cancel";
		public static readonly String LTFileStrCompControl                  			= "SaveCompControl";
		public static readonly String LTFileStrProgOrder                    			= "SaveProgressingOrder";
		public static readonly String LTFileStrCompRatio                    			= "SaveCompRatio";
		public static readonly String LTFileStrTargetSize                   			= "SaveTargetSize";
		/// <summary>
		/// The file-type keys combine a format with a numeric suffix, and each combination is its
		/// own entry. Adding a new combination means adding both a field here and a matching entry
		/// in the resource.
		/// </summary>
		public static readonly String FileTypeTif1	                        			= "FileTypeTif1";
		public static readonly String FileTypeTif8                          			= "FileTypeTif8";
		public static readonly String FileTypeTif24                         			= "FileTypeTif24";
		public static readonly String FileTypePdf1	                        			= "FileTypePdf1";
		public static readonly String FileTypePdf8                          			= "FileTypePdf8";
		public static readonly String FileTypePdf24                         			= "FileTypePdf24";
		public static readonly String FileTypeJpg8                          			= "FileTypeJpg8";
		public static readonly String FileTypeJpg24                         			= "FileTypeJpg24";
		/// <summary>
		/// The extension keys for TIFF, JPEG and PDF are separate entries from the descriptive
		/// file-type keys above. The filter key after them is a separate entry again.
		/// </summary>
		public static readonly String FileTypeExtTif                        			= "FileTypeExtTif";
		public static readonly String FileTypeExtJpg                        			= "FileTypeExtJpg";
		public static readonly String FileTypeExtPdf                        			= "FileTypeExtPdf";
		public static readonly String FileSaveFilter                        			= "FileSaveFilter";
		public static readonly String InvalidFileName                       			= "InvalidFileName";

		///**************************************************
		/// AnnotationTk MISC strings
		///**************************************************
		public static readonly String LTFontName                                 	= "LTFontName";
		/// <summary>
		/// These font keys are distinct from DirectoryTreeFontName and DirectoryTreeFontSize
		/// declared earlier. Each pair reads its own entries.
		/// </summary>
		public static readonly String LTFontSize                                 	= "LTFontSize";
		public static readonly String LeaveViewPage                              	= "LeaveViewPage";

		///**************************************************
		/// strings.txt FUNCTIONS KEYS ids
		///**************************************************
		public static readonly String _AnnNoneF1 		                    = "AnnNoneF1";
		/// <summary>
		/// Each name in this section gets four keys, suffixed F1 through F4. There are 21 such
		/// groups, from AnnNone to ZoomFit, which makes 84 fields. A new group needs four fields
		/// here and four matching resource entries.
		/// </summary>
		public static readonly String _AnnNoneF2 		                    = "AnnNoneF2";
		public static readonly String _AnnNoneF3 		                    = "AnnNoneF3";
		public static readonly String _AnnNoneF4 		                    = "AnnNoneF4";
		public static readonly String _AnnLineF1 		                    = "AnnLineF1";
		public static readonly String _AnnLineF2 		                    = "AnnLineF2";
		public static readonly String _AnnLineF3 		                    = "AnnLineF3";
		public static readonly String _AnnLineF4 		                    = "AnnLineF4";
		public static readonly String _AnnRectF1 		                    = "AnnRectF1";
		public static readonly String _AnnRectF2 		                    = "AnnRectF2";
		public static readonly String _AnnRectF3 		                    = "AnnRectF3";
		public static readonly String _AnnRectF4 		                    = "AnnRectF4";
		public static readonly String _AnnEllipseF1 		                = "AnnEllipseF1";
		public static readonly String _AnnEllipseF2 		                = "AnnEllipseF2";
		public static readonly String _AnnEllipseF3 		                = "AnnEllipseF3";
		public static readonly String _AnnEllipseF4 		                = "AnnEllipseF4";
		public static readonly String _AnnPolyLineF1 		                = "AnnPolyLineF1";
		public static readonly String _AnnPolyLineF2 		                = "AnnPolyLineF2";
		public static readonly String _AnnPolyLineF3 		                = "AnnPolyLineF3";
		public static readonly String _AnnPolyLineF4 		                = "AnnPolyLineF4";
		public static readonly String _AnnPolygonF1 		                = "AnnPolygonF1";
		public static readonly String _AnnPolygonF2 		                = "AnnPolygonF2";
		public static readonly String _AnnPolygonF3 		                = "AnnPolygonF3";
		public static readonly String _AnnPolygonF4 		                = "AnnPolygonF4";
		public static readonly String _AnnPointerF1 		                = "AnnPointerF1";
		public static readonly String _AnnPointerF2 		                = "AnnPointerF2";
		public static readonly String _AnnPointerF3 		                = "AnnPointerF3";
		public static readonly String _AnnPointerF4 		                = "AnnPointerF4";
		public static readonly String _AnnFreehandF1 		                = "AnnFreehandF1";
		public static readonly String _AnnFreehandF2 		                = "AnnFreehandF2";
		public static readonly String _AnnFreehandF3 		                = "AnnFreehandF3";
		public static readonly String _AnnFreehandF4 		                = "AnnFreehandF4";
		public static readonly String _AnnHighlightF1 		                = "AnnHighlightF1";
		public static readonly String _AnnHighlightF2 		                = "AnnHighlightF2";
		public static readonly String _AnnHighlightF3 		                = "AnnHighlightF3";
		public static readonly String _AnnHighlightF4 		                = "AnnHighlightF4";
		public static readonly String _AnnTextF1 		                    = "AnnTextF1";
		public static readonly String _AnnTextF2 		                    = "AnnTextF2";
		public static readonly String _AnnTextF3 		                    = "AnnTextF3";
		public static readonly String _AnnTextF4 		                    = "AnnTextF4";
		/// <summary>
		/// As with every group in this section, the field names carry a leading underscore, but the
		/// key values do not.
		/// </summary>
		public static readonly String _AnnStickyF1 		                    = "AnnStickyF1";
		public static readonly String _AnnStickyF2 		                    = "AnnStickyF2";
		public static readonly String _AnnStickyF3 		                    = "AnnStickyF3";
		public static readonly String _AnnStickyF4 		                    = "AnnStickyF4";
		public static readonly String _AnnStampF1 		                    = "AnnStampF1";
		public static readonly String _AnnStampF2 		                    = "AnnStampF2";
		public static readonly String _AnnStampF3 		                    = "AnnStampF3";
		public static readonly String _AnnStampF4 		                    = "AnnStampF4";
		public static readonly String _AnnRubberStampF1 	                = "AnnRubberStampF1";
		public static readonly String _AnnRubberStampF2 	                = "AnnRubberStampF2";
		public static readonly String _AnnRubberStampF3 	                = "AnnRubberStampF3";
		public static readonly String _AnnRubberStampF4 	                = "AnnRubberStampF4";
		public static readonly String _ToTextF1 			                  = "ToTextF1";
		public static readonly String _ToTextF2 			                  = "ToTextF2";
		public static readonly String _ToTextF3 			                  = "ToTextF3";
		public static readonly String _ToTextF4 			                  = "ToTextF4";
		public static readonly String _ToEmailF1 			                  = "ToEmailF1";
		public static readonly String _ToEmailF2 			                  = "ToEmailF2";
		public static readonly String _ToEmailF3 			                  = "ToEmailF3";
		public static readonly String _ToEmailF4 			                  = "ToEmailF4";
		public static readonly String _ToFaxF1 			                    = "ToFaxF1";
		public static readonly String _ToFaxF2 			                    = "ToFaxF2";
		public static readonly String _ToFaxF3 			                    = "ToFaxF3";
		public static readonly String _ToFaxF4 			                    = "ToFaxF4";
		public static readonly String _ToProgramsF1 		                  = "ToProgramsF1";
		public static readonly String _ToProgramsF2 		                  = "ToProgramsF2";
		public static readonly String _ToProgramsF3 		                  = "ToProgramsF3";
		public static readonly String _ToProgramsF4 		                  = "ToProgramsF4";
		/// <summary>
		/// The FromScanner, ZoomIn, ZoomOut and ZoomFit groups follow the same four-key pattern as
		/// the annotation groups above them.
		/// </summary>
		public static readonly String _FromScannerF1 		                = "FromScannerF1";
		public static readonly String _FromScannerF2 		                = "FromScannerF2";
		public static readonly String _FromScannerF3 		                = "FromScannerF3";
		public static readonly String _FromScannerF4 		                = "FromScannerF4";
		public static readonly String _ZoomInF1 			                  = "ZoomInF1";
		public static readonly String _ZoomInF2 			                  = "ZoomInF2";
		public static readonly String _ZoomInF3 			                  = "ZoomInF3";
		public static readonly String _ZoomInF4 			                  = "ZoomInF4";
		public static readonly String _ZoomOutF1 			                  = "ZoomOutF1";
		public static readonly String _ZoomOutF2 			                  = "ZoomOutF2";
		public static readonly String _ZoomOutF3 			                  = "ZoomOutF3";
		public static readonly String _ZoomOutF4 			                  = "ZoomOutF4";
		public static readonly String _ZoomFitF1 			                  = "ZoomFitF1";
		public static readonly String _ZoomFitF2 			                  = "ZoomFitF2";
		public static readonly String _ZoomFitF3 			                  = "ZoomFitF3";
		public static readonly String _ZoomFitF4 			                  = "ZoomFitF4";
		/// <summary>
		/// The field name and the key differ here: the lookup asks for "HeaderBrowse", and the next
		/// field asks for "HeaderViewPage".
		/// </summary>
		public static readonly String HeaderLabelBrowse                    = "HeaderBrowse";
		public static readonly String HeaderLabelViewPage                  = "HeaderViewPage";
		public static readonly String ControlPanelTextFolder               = "ControlPanelTextFolder";
		public static readonly String ControlPanelTextAnnot                = "ControlPanelTextAnnot";
		/// <summary>
		/// The tooltip keys use the same text as their field names, so each field maps to one entry
		/// of the same name.
		/// </summary>
		public static readonly String ViewPageToolTip                      = "ViewPageToolTip";
		public static readonly String ViewThumbnailsToolTip                = "ViewThumbnailsToolTip";
		public static readonly String ScanButtonToolTip                    = "ScanButtonToolTip";
		public static readonly String OCRButtonToolTip                     = "OCRButtonToolTip";
		public static readonly String EmailButtonToolTip                   = "EmailButtonToolTip";
		public static readonly String FaxButtonToolTip                     = "FaxButtonToolTip";
		public static readonly String ProgramsButtonToolTip                = "ProgramsButtonToolTip";
		public static readonly String PrintButtonToolTip                   = "PrintButtonToolTip";
	}
	
	/// Resource factory class. A single Resource object can be obtained from a ResourceFactory.
	public class ResourcesFactory
	{
		/// <summary>
		/// Static, so one cached Resources object is shared by every caller of the factory in the
		/// application domain. It stays null until the property below is first read.
		/// </summary>
		private static Resources _Resources = null;

		/// <summary>
		/// The only constructor is private and every member is static, so no code outside this
		/// class can create a ResourcesFactory. It is used only through the static property.
		/// </summary>
		private ResourcesFactory()
		{
		}

		/// <summary>
		/// Inside this class, the name Resources refers both to this property and to the Resources
		/// type. The expression "new Resources()" appears where a type is expected, so it resolves
		/// to the class.
		/// </summary>
		public static Resources Resources
		{
			// Creates the instance on first use. For example, the first read finds the field null,
			// builds the instance and stores it. A second read takes the early return and gets
			// that same object.
			get 
			{
				// Once the field has been set, it is never cleared anywhere in this class. After
				// the first successful read, this branch is taken on every later call.
				if (_Resources != null) 
				{
					return _Resources;
				}
				// Running the Resources constructor creates both ResourceManager objects. No
				// resource data is read until a lookup is made through one of them.
				_Resources = new Resources();
				// Returns the object just stored in the field, so the caller that triggered
				// creation receives the same instance that later callers will get.
				return _Resources;
			}
		}
	}

}
