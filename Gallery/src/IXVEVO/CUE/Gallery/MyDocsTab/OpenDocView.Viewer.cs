using System;
using System.Drawing;
using IXVEVO.CUE.Utilities.Events;

namespace IXVEVO.CUE.Gallery.MyDocsTab
{
	public partial class OpenDocView
	{
		/// <summary>
		/// Creates the raster view under the header and the annotation object, and hooks the
		/// annotation, zoom and page navigation events. ShowDoc calls it before the first document.
		/// </summary>
		private void InitializeComponent2()
		{
			this.axLEADRasterView1 = new AxLTRASTERVIEWLib.AxLEADRasterView();
			this.axLEADRasterView1.Name = "axLEADRasterView1";
			this.axLEADRasterView1.Location = new Point(0, this._OpenDocHeader.Height);
			this.axLEADRasterView1.Size = new Size(this.Width, Math.Max(0, this.Height - this._OpenDocHeader.Height));
			this.axLEADRasterView1.TabIndex = 1;
			this.Controls.Add(this.axLEADRasterView1);

			this.theAnn = new LTANNLib.LEADRasterAnnotationClass();
			this.theAnn.AnnDrawn += new LTANNLib.AnnDrawnEventHandler(this.OnAnnDrawn);
			this.theAnn.AnnChange += new LTANNLib.AnnChangeEventHandler(this.theAnn_AnnChange);
			this.theAnn.AnnMenu += new LTANNLib.AnnMenuEventHandler(this.theAnn_AnnMenu);
			this.CustomizeAnnMenu();

			this._OpenDocHeader._ZoomControl.ZoomChanged += new ZoomChangedEventHandler(this.OnZoom);
			this._OpenDocHeader._PageNavigationControl.NavigationRequested += new NavigationRequestedEventHandler(this._PageNavigationControl_NavigationRequested);
		}
	}
}
