/*
 * Describes images by file name, tag, tooltip and icon name, passes one to handlers through a
 * selection event argument, and keeps them in a typed list built on CollectionBase. ImageInfo
 * fixes every field at construction except Image, which can be replaced later. The collection adds
 * entries and reads, replaces or removes them by position, checking the index only on removal.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using IXVEVO.CUE.Windows.Controls.LimitedL10N;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	public class PictureSelectedEventArgs : EventArgs
	{
        private ImageInfo _ImageInfo;

		public PictureSelectedEventArgs(ImageInfo imageInfo)
		{
            _ImageInfo = imageInfo;
		}

		public ImageInfo ImageInfo
		{
			get
			{
				return _ImageInfo;
			}
		}

	}

	public class ImageInfo
	{
		private Image	_Image;
		private string	_FileName;
		private object	_Tag;
		private string	_ToolTip;

		private string  _IconName;

        public string IconName
        {
            get { return _IconName; }
        }

		public string ToolTip
		{
			get { return _ToolTip; }	
		}

		public Image Image
		{
			get { return _Image; }
			set { _Image = value; }
		}

		public string FileName
		{
			get { return _FileName; }
		}

		public object Tag
		{
			get { return _Tag; }
		}

		/// <summary>
		/// Passes an empty tooltip, so both the tooltip and the icon name end up empty.
		/// </summary>
		public ImageInfo( Image image, string fileName, object tag ) : this( image, fileName, tag, string.Empty ) { }

		public ImageInfo( Image image, string fileName, object tag, string toolTip )
		{
			
			_Image = image;
			_FileName = fileName;
			_Tag = tag;
			_ToolTip = toolTip;
			// With no separate icon name given, the tooltip text doubles as the icon name.
			_IconName = toolTip;
		}

        public ImageInfo(Image image, string fileName, object tag, string toolTip, string iconName)
        {

            _Image = image;
            _FileName = fileName;
            _Tag = tag;
            _ToolTip = toolTip;
            _IconName = iconName;
        }
	}


	//////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////

	//
	// Define a Collection class for Images
	//

	public class ImageInfoCollection : CollectionBase
	{
		public void Add(ImageInfo ImageInfoToAdd) 
		{
			List.Add(ImageInfoToAdd);
		}

		/// <summary>
		/// Valid indexes run from 0 to Count - 1; on an empty collection every index is rejected
		/// with an ArgumentException.
		/// </summary>
		public void Remove(int index) 
		{
			// Check to see if there is a Image at the supplied index.
			if (index > Count - 1 || index < 0)
			{
				throw new ArgumentException ("Argument out of range", "index");
			}
			else
			{
				List.RemoveAt(index);
			}
		}

		//Default Property
		public ImageInfo this[int index]
		{
			get
			{
				return (ImageInfo) List[index];
			}
			set
			{
				List[index] = value;
			}
		}
	}


}
