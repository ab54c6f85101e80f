/*
 * Holds an image file path, a rotation and a loaded image for a rectangular graphic, each guarded
 * by its own lock object. GetFullSizeImage reads the file through System.Drawing, falls back to
 * the LEAD codecs if that throws, and records the unrotated size of what it loads. Setting
 * ImagePath resets the rotation to none, so SetImagePathRotation sets the path before the
 * rotation. A public rotation change raises RedrawNeeded only when the value differs, while
 * ImageRotationInternal stores it silently. DisposeImage releases the held image, and Dispose
 * calls it only on the explicit disposal path.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Windows.Forms;
using System.Web.UI.WebControls;
using LEAD.Drawing;
using LEAD.Drawing.Imaging.Codecs;
using Image = System.Drawing.Image;

using IXVEVO.CUE.Utilities.Drawing;
using IXVEVO.CUE.LeadUtilities;

 
namespace IXVEVO.CUE.Printing.ActivePreview
{
	/// <summary>
	/// Representation of an image on the design surface, loaded from an image file path
	/// and drawn with a selectable rotation.
	/// </summary>
	public abstract class ImageGraphic:RectangularGraphicObject
	{
		protected ImageGraphic(){}


		/// <summary>
		/// Only explicit disposal releases the image; the finalizer passes false, so nothing is
		/// disposed on that path.
		/// </summary>
		protected override void Dispose(bool disposing) 
		{
			if( disposing )
			{
				DisposeImage();	
			}
		}
		#region Events
		
		public event ImageChangedEventHandler ImageChanged;

		protected void OnImageChanged(ImageChangedEventArgs e)
		{
			if(ImageChanged != null)
				ImageChanged(this, e);
		}
		#endregion
		//Private variables..

		private Image _Image = null;
		private RotateType _ImageRotateType = RotateType.RotateNone;
		private object _ImageRotationLock = new object();
		private object _ImagePathLock = new object();
		private object _ImageLock = new object();
		private RotateType[] _Rotations = new RotateType[] 
			{RotateType.RotateNone, RotateType.Rotate90, RotateType.Rotate180, RotateType.Rotate270};
		private int _CurrentRotation = 0;
		private string _ImagePath; // we want to have the path to the actual file

		private int _UnrotatedFullSizeImageWidth;
		private int _UnrotatedFullSizeImageHeight;

		//Methods ..
		protected internal virtual Image GetFullSizeImage()
		{
			Image image = null;
				
			// A null or empty path yields null without touching the file system.
			if(ImagePath == null || ImagePath.Length < 1)
				return null;
			
			if(!File.Exists(_ImagePath))
			{
				return null;
			}
			try
			{
				image = Image.FromFile(_ImagePath);			
				// A file that states no resolution reads as 0 dpi under Mono (96 under Windows), which SetResolution refuses.
				if (image.HorizontalResolution <= 0 || image.VerticalResolution <= 0) ((System.Drawing.Bitmap) image).SetResolution(96, 96);
			}
			catch
			{
				// Any exception from the System.Drawing load, including the resolution fix, lands
				// here; the file is then loaded again as 24-bit RGB through the LEAD codecs, and
				// if that also throws the result is null.
				try
				{
					// load with lead to trap hundreds of unsupported exceptions
					IXVEVO.CUE.LeadUtilities.Codecs c = new IXVEVO.CUE.LeadUtilities.Codecs();
					c.GetInfo(_ImagePath, 0, LEAD.Drawing.Imaging.Codecs.Codecs.GetInfoFlagsConstants.GetDimensions);									

					using(LEAD.Drawing.Bitmap b = new LEAD.Drawing.Bitmap())
					{
						c.Load(b, _ImagePath,  LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb, 1, 1);											
						image = b.ToImage();
					}
				}
				catch
				{
					image = null;
				}
			}			

			// The unrotated dimensions change only on a successful load, so a failed load leaves
			// the previous values in place.
			if(image != null)
			{
				_UnrotatedFullSizeImageHeight = image.Height;
				_UnrotatedFullSizeImageWidth = image.Width;
			}
	
			return image;
		}
		
		protected int CurrentRotation
		{
			get{return _CurrentRotation;}
		}
		protected RotateType[] Rotations 
		{
			get{return _Rotations;}
		}
		protected object ImageLock
		{
			get{return _ImageLock;}
		}
		
		protected int UnrotatedFullSizeImageHeight
		{
			get { return _UnrotatedFullSizeImageHeight; }
			set { _UnrotatedFullSizeImageHeight = value; }
		}

		protected int UnrotatedFullSizeImageWidth
		{
			get { return _UnrotatedFullSizeImageWidth; }
			set { _UnrotatedFullSizeImageWidth = value; }
		}

		protected internal virtual Image Image 
		{
			get
			{
				lock(_ImageLock)
				{
					return _Image;
				}
			}
			set
			{
				lock(_ImageLock)
				{
					_Image = value;
				}
			}
		}
		public virtual string ImagePath 
		{
			get
			{
				lock(_ImagePathLock)
				{
					return _ImagePath;
				}
			}
			set
			{
				lock(_ImagePathLock)
				{
					// image commits to a rotation only by imagepath, not by assignment of rotation type
					ResetRotation();
					_ImagePath = value;
				}
			}
		}
		public virtual RotateType ImageRotation
		{
			get
			{				
				lock(_ImageRotationLock)
				{
					return _ImageRotateType;					
				}
			}
			set
			{
				lock(_ImageRotationLock)
				{
					// Assigning the current value raises nothing; only an actual change fires
					// RedrawNeeded.
					if(_ImageRotateType != value)
					{
						_ImageRotateType = value;
						OnRedrawNeeded(EventArgs.Empty);
					}
				}
			}
		}

		protected internal RotateType ImageRotationInternal
		{
			get{return ImageRotation;}
			// Unlike ImageRotation, this setter stores the value without raising RedrawNeeded.
			set	
			{
				lock(_ImageRotationLock)
				{
					_ImageRotateType = value;
				}}

		}
		protected internal void SetCurrentRotation(RotateType rotation)
		{
			IList ilist = (IList)_Rotations;
			// IndexOf gives the table position, so Rotate180 gives 2; a value not in the table
			// gives -1.
			if(ilist != null)
				_CurrentRotation = ilist.IndexOf(rotation);
		}

		// this method disposes the image that is currently set as Image..
		public virtual void DisposeImage()
		{
			// The Image accessor locks this same object again; the monitor is re-entrant, so the
			// nesting does not block.
			lock(ImageLock)
			{
				if (Image != null)
				{
					Image.Dispose();
					Image = null;
				}				
			}
		}
		public void SetImagePathRotation(string imagePath, RotateType rotation)
		{
			// The path must come first: the ImagePath setter resets the rotation to none, so the
			// reverse order would discard the requested rotation.
			ImagePath = imagePath;
			ImageRotation = rotation;
		}

		public virtual void ResetRotation()
		{
			ImageRotation = RotateType.RotateNone;
			_CurrentRotation = 0;
		}
	} 
}
