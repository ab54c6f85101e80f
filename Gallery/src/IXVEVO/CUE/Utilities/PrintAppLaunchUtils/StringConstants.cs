/*
 * Shared names and values for the launch XML: element tags, attribute names and their allowed
 * values, used by the print option classes and by the reader. PrintAppLaunchDataReader compares
 * names and values case-insensitively, so input differing only in case still matches.
 */
using System;

namespace IXVEVO.CUE.Utilities.PrintAppLaunchUtils
{
	public sealed class StringConstants
	{
		/// <summary>
		/// The private constructor keeps the class from being instantiated. It holds only static
		/// fields.
		/// </summary>
		private StringConstants()  
		{
			// noop
		}		

		#region File declarations


		public static readonly String XML_DECLARATION	= "XML";
		public static readonly String MPV_DECLARATION	= "MPV";

		/// <summary>
		/// This is the extension passed to TempFileUtil when the launch XML file is created.
		/// </summary>
		public static readonly String XML_FILE_EXTENSION = ".xml";
		public static readonly String MPV_FILE_EXTENSION = ".pvm";
		#endregion

		#region Asset information
		/// <summary>
		/// Of the asset type values, Parse maps only still, video and audio to an AssetTypeOption.
		/// </summary>
		public static readonly String ASSET_TAG					   = "Asset";
		public static readonly String ASSET_ATTRIBUTENAME_TYPE     = "type";
		public static readonly String ASSET_ATTRIBUTEVALUE_TYPE_STILL = "still";
		public static readonly String ASSET_ATTRIBUTEVALUE_TYPE_VIDEO = "video";
		public static readonly String ASSET_ATTRIBUTEVALUE_TYPE_AUDIO = "audio";
		public static readonly String ASSET_ATTRIBUTEVALUE_TYPE_DOCIMAGE = "docImage";
		public static readonly String ASSET_ATTRIBUTEVALUE_TYPE_EDITABLEDOC = "editableDoc";
 
		public static readonly String ASSET_ATTRIBUTENAME_HASAUDIO = "hasAudio";
		/// <summary>
		/// The true and false values are matched case-insensitively, so "TRUE" also sets the flag.
		/// </summary>
		public static readonly String ASSET_ATTRIBUTEVALLUE_HASAUDIO_FALSE = "false";
		public static readonly String ASSET_ATTRIBUTEVALLUE_HASAUDIO_TRUE = "true";

		public static readonly String ASSET_ATTRIBUTENAME_DELETEME = "deleteMe";
		public static readonly String ASSET_ATTRIBUTEVALLUE_DELETEME_FALSE = "false";
		public static readonly String ASSET_ATTRIBUTEVALLUE_DELETEME_TRUE = "true";

		public static readonly String ASSETS_TAG = "Assets";
		#endregion

		#region Frame information
		public static readonly String FRAME_TAG = "Frame";
		public static readonly String FRAME_ATTRIBUTENAME_NUMBER = "number";
		#endregion

		#region ImageFolder information
		public static readonly String IMAGEFOLDER_TAG = "ImageFolder";
		public static readonly String IMAGEFOLDER_ATTRIBUTENAME_LOCATION = "location";
		public static readonly String IMAGEFOLDER_ATTRIBUTENAME_CLEANUP = "cleanup";
		/// <summary>
		/// These four values are the only ones that Parse maps to an ImageFolderCleanupOption.
		/// </summary>
		public static readonly String IMAGEFOLDER_ATTRIBUTEVALUE_CLEANUP_NONE = "None";
		public static readonly String IMAGEFOLDER_ATTRIBUTEVALUE_CLEANUP_ONINITANDEXIT = "OnInitAndExit";
		public static readonly String IMAGEFOLDER_ATTRIBUTEVALUE_CLEANUP_ONINIT = "OnInit";
		public static readonly String IMAGEFOLDER_ATTRIBUTEVALUE_CLEANUP_ONEXIT = "OnExit";
		#endregion
	
		#region Launch information
		/// <summary>
		/// The launch data tag names the root element and is also used in the comment written at
		/// the top of the XML document.
		/// </summary>
		public static readonly String PRINTAPPLAUNCHDATA_TAG				       = "PrintAppLaunchData";
		public static readonly String PRINTAPPLAUNCHDATA_ATTRIBUTENAME_VERSION = "version";
		#endregion

		#region QuickPrint information
		public static readonly String QUICKPRINT_TAG					  = "QuickPrint";
		public static readonly String QUICKPRINT_ATTRIBUTENAME_MODE       = "mode";
		/// <summary>
		/// Only this mode value sets ModeFlag to true. Any other mode clears it.
		/// </summary>
		public static readonly String QUICKPRINT_ATTRIBUTEVALUE_MODE_CURRENTIMAGE  = "currentImage";
		#endregion

		#region Title information
		public static readonly String TITLE_TAG              = "Title";
		public static readonly String TITLE_ATTRIBUTENAME_STRING = "string";
		#endregion
	}
}
