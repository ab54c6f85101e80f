using System;
using System.Collections;
using System.Globalization;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// A media (paper) type of a printer: the name shown to the user and the DEVMODE media code.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(false)]
	public class MediaTypeWrapper
	{
		private string _MediaName = null;
		private uint _MediaCode = 0;

		public MediaTypeWrapper(string mediaName, uint mediaCode)
		{
			_MediaName = mediaName;
			_MediaCode = mediaCode;
		}

		public string MediaName
		{
			get
			{
				return _MediaName;
			}
			set
			{
				_MediaName = value;
			}
		}

		public uint MediaCode
		{
			get
			{
				return _MediaCode;
			}
		}

		public override string ToString()
		{
			// A selection list shows the name; an unnamed media type shows as empty.
			if (_MediaName == null)
			{
				return string.Empty;
			}
			return _MediaName;
		}
	}

	/// <summary>
	/// Collection to hold MediaTypeWrapper items.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(false)]
	public class MediaTypeCollection : CollectionBase
	{
		public void Add(MediaTypeWrapper mediaType)
		{
			List.Add(mediaType);
		}

		public MediaTypeWrapper this[int index]
		{
			get
			{
				return (MediaTypeWrapper)List[index];
			}
		}

		/// <summary>
		/// Position of the first media type with this code, or -1.
		/// </summary>
		public int IndexOfMatchingMediaCode(uint mediaCode)
		{
			for (int i = 0; i < Count; i++)
			{
				if (this[i].MediaCode == mediaCode)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Position of the first media type with this name (compared without regard to case), or -1.
		/// </summary>
		public int IndexOfMatchingMediaName(string mediaName)
		{
			for (int i = 0; i < Count; i++)
			{
				if (string.Compare(this[i].MediaName, mediaName, true, CultureInfo.CurrentCulture) == 0)
				{
					return i;
				}
			}
			return -1;
		}
	}
}
