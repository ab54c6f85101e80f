/*
 * Bundles a printable image's name, thumbnail and printing-subsystem Photo into one plain holder;
 * each property reads and writes its own field, with no validation or link between them.
 */
using System.Drawing;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
	[ComVisible(false), ClassInterface(ClassInterfaceType.None)]
	public class VirtualImage
	{
		private Printing.Subsystem.Photo _BpPhoto = null;
		private string _ImageName = string.Empty;
		private Image _ImageThumb = null;

		public VirtualImage()
		{
		}

		public string ImageName
		{
			get{return _ImageName;}
			set{_ImageName = value;}
		}
		public Image ImageThumb
		{
			get{return _ImageThumb;}
			set{_ImageThumb = value;}
		}

		public Printing.Subsystem.Photo BpPhoto
		{ 
			get{return _BpPhoto;}
			set{_BpPhoto = value;}
		}
	}

}
