/*
 * Holds the settings for printing one photo, mostly as plain get/set properties. The original
 * image path comes from a wrapped still-image asset while one is attached, otherwise from a stored
 * string.
 */
using System;
using System.Drawing;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Utilities.WorldPhoto;

namespace IXVEVO.CUE.Printing.Apps.QuickPrint
{
	public class QuickPrintAsset
	{
		private StillImageAsset						_StillImageAsset								= null;
		private string									_OriginalImageURL								= String.Empty;
		private string									_AutoEnhancedImageURL						= String.Empty;
		private WorldSize								_PhotoSize										= null;
		private int										_UniqueIDNumber								= 0;
		private bool									_HasLowImageQuality						= false;
		private bool									_IsLandscape									= false;
		private Rectangle								_CropRect											= Rectangle.Empty;
		private RotateType							_RotateType										= RotateType.RotateNone;

		public QuickPrintAsset()
		{}

		public QuickPrintAsset(StillImageAsset stillImageAsset)
		{
			_StillImageAsset			= stillImageAsset;
		}

		public String OriginalImageURL
		{
			get	
			{	
				// While an asset is attached, its PathName takes precedence, so any string stored
				// earlier stays hidden until the setter drops the asset.
				if(_StillImageAsset != null)
				{
					return _StillImageAsset.PathName;
				}
				else
				{
					return _OriginalImageURL;					
				}
			}
			set	
			{	
				if(_StillImageAsset != null)
				{
					// Dropping the asset makes later reads return this value: setting a path on an
					// asset-built instance switches the getter from PathName to the new string for
					// good.
					_StillImageAsset	= null;
				}
				_OriginalImageURL		= value;					
			}
		}

		public String AutoEnhancedImageURL
		{
			get	{	return _AutoEnhancedImageURL;					}
			set	{	_AutoEnhancedImageURL	= value;					}
		}

		public WorldSize PhotoSize
		{
			get	{	return _PhotoSize;					}
			set	{	_PhotoSize	= value;					}
		}

		public RotateType RotateType
		{
			get	{	return _RotateType;					}
			set	{	_RotateType	= value;					}
		}

		public Rectangle CropRect
		{
			get	{	return _CropRect;					}
			set	{	_CropRect	= value;					}
		}

		public bool IsLandscape
		{
			get	{	return _IsLandscape;					}
			set	{	_IsLandscape	= value;					}
		}

		public int UniqueIDNumber
		{
			get	{	return _UniqueIDNumber;					}
			set	{	_UniqueIDNumber = value;				}
		}

		public bool HasLowImageQuality 
		{
			get	
			{	
				// Only this flag is read and written under the instance's monitor; the other
				// properties take no lock.
				lock(this)
				{ 
					return _HasLowImageQuality;
				}					
			}
			set	
			{
				lock(this)
				{ 
					_HasLowImageQuality = value;					
				}
			}
		}
	}
}
