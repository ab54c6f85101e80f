/*
 * A plain holder of a cancel flag, a template region, bin-packing data, an image collection and an
 * item tray, each exposed through a get/set property with no checks.
 */
using System.Windows.Forms;

using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Gallery.Framework.Tray;
using IXVEVO.CUE.Gallery.Framework;

namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
	public class CustomizeData
	{
		private bool _Canceled;
		private TemplateRegion _TemplateRegion;
		private BinPackData _BinPackData = null;
		private VirtualImageCollection _AllImages = null;
		private ItemTray _Tray = null;

		public CustomizeData()
		{
			// Only the tray is created here; the other references start null and Canceled starts
			// false until a caller sets them.
			_Tray = new ItemTray();
		}

		public bool Canceled
		{
			get{ return _Canceled; }
			set{ _Canceled = value; }
		}

		public BinPackData BinPackData
		{
			get{ return _BinPackData; }
			set{ _BinPackData = value; }
		}

		public TemplateRegion TemplateRegion 
		{
			get{ return _TemplateRegion; }
			set{ _TemplateRegion = value; }
		}

		public ItemTray Tray 
		{
			get{ return _Tray; }
			set{ _Tray = value; }
		}

		public VirtualImageCollection AllImages 
		{
			get{ return _AllImages; }
			set{ _AllImages = value; }
		}

	}
}
