using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using UserControl = IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl;
using Panel = IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Summary description for BitmapViewer.
	/// </summary>
	public class BitmapViewer : UserControl
	{
		/// <summary>
		/// Grid of fixed-size captioned items, one per entry in Images. It raises PictureSelected
		/// with the clicked entry and owns and disposes the images stored in the collection.
		/// </summary>
		private Panel _PicturesPanel;
		private PictureTextBox _SelectedControl;
		/// <summary>
		/// All sizes are in pixels. The borders are the outer margin and the spacing is the gap
		/// between items.
		/// </summary>
		private int _ItemWidth = 120;
		private int _ItemHeight = 132;
		private int _VerticalBorder = 5;
		private int _HorizontalBorder = 5;
		private int _VerticalSpacing = 20;
		private int _HorizontalSpacing = 20;
		private ImageInfoCollection _Images = new ImageInfoCollection();

		/// <summary>Required designer variable.</summary>        
		private Container components = null;

		/// <summary>Constructs a new BitmapViewer object.</summary>        
		public BitmapViewer()
		{
			InitializeComponent();
			// The scroll margin mirrors the borders. The border setters keep the two in step.
			_PicturesPanel.AutoScrollMargin = new Size(_HorizontalBorder, _VerticalBorder);
            // Every layout pass repositions the items, so scrolling and resizing reflow the grid.
            _PicturesPanel.Layout += new LayoutEventHandler(_PicturesPanel_Layout);
		}

		/// <summary>Clean up any resources being used.</summary>        
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Images still held in the collection are disposed with the control. Callers must
				// not dispose them separately or share them elsewhere.
				for (int i = 0; i < _Images.Count; i++)
				{
					ImageInfo info = _Images[i];
					if (info.Image != null)
					{
						info.Image.Dispose();
						info.Image = null;
					}
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>Required method for Designer support - do not modify
		/// the contents of this method with the code editor.</summary>        
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BitmapViewer));
			this._PicturesPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this.SuspendLayout();
			// 
			// _PicturesPanel
			// 
			this._PicturesPanel.AutoScroll = true;
			this._PicturesPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._PicturesPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._PicturesPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._PicturesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._PicturesPanel.Font = ((System.Drawing.Font)(resources.GetObject("_PicturesPanel.Font")));
			this._PicturesPanel.Location = ((System.Drawing.Point)(resources.GetObject("_PicturesPanel.Location")));
			this._PicturesPanel.Name = "_PicturesPanel";
			this._PicturesPanel.Size = ((System.Drawing.Size)(resources.GetObject("_PicturesPanel.Size")));
			this._PicturesPanel.TabIndex = 1;
			// 
			// BitmapViewer
			// 
			this.Controls.Add(this._PicturesPanel);
			this.DockPadding.All = 1;
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "BitmapViewer";
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>Gets the descriptors for the pictures to display.</summary>
		[LocalizableAttribute(false)]
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ImageInfoCollection Images
		{
			// Get-only. Changes to the collection are not shown until RefreshImages is called.
			get { return _Images; }
		}

		/// <summary>Gets or sets the width of image display items.</summary>
		[LocalizableAttribute(false)]
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ItemWidth
		{
			set
			{
				// Item size is fixed into each box when it is created, so a change rebuilds every
				// box. Setting the same value does nothing.
				bool changed = _ItemWidth != value;
				_ItemWidth = value;
				if (changed)
				{
					UpdateDisplay();
				}
			}
			get { return _ItemWidth; }
		}

		/// <summary>Gets or sets the height of image display items.</summary>
		[LocalizableAttribute(false)]
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ItemHeight
		{
			set
			{
				bool changed = _ItemHeight != value;
				_ItemHeight = value;
				if (changed)
				{
					UpdateDisplay();
				}
			}
			get { return _ItemHeight; }
		}

		/// <summary>Gets or sets the border around the corners of the items inside the 
		/// PictureViewer.</summary>
		[LocalizableAttribute(false)]
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int VerticalBorder
		{
			set
			{
				bool changed = _VerticalBorder != value;
				_VerticalBorder = value;
				if (changed)
				{
					// Borders only move items, so a relayout is enough and no boxes are rebuilt.
					_PicturesPanel.AutoScrollMargin = new Size(_PicturesPanel.AutoScrollMargin.Width, _VerticalBorder);
					_PicturesPanel.PerformLayout();
				}
			}
			get { return _VerticalBorder; }
		}

		/// <summary>Gets or sets the horizontal border around the items inside 
		/// the PictureViewer.</summary>
		[LocalizableAttribute(false)]
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int HorizontalBorder
		{
			set
			{
				bool changed = _HorizontalBorder != value;
				_HorizontalBorder = value;
				if (changed)
				{
					_PicturesPanel.AutoScrollMargin = new Size(_HorizontalBorder, _PicturesPanel.AutoScrollMargin.Height);
					_PicturesPanel.PerformLayout();
				}
			}
			get { return _HorizontalBorder; }
		}

		/// <summary>Gets or sets the vertical spacing between items inside 
		/// the PictureViewer.</summary>
		[LocalizableAttribute(false)]
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int VerticalSpacing
		{
			set
			{
				bool changed = _VerticalSpacing != value;
				_VerticalSpacing = value;
				if (changed)
				{
                    // Spacing only moves items, so a relayout is enough.
                    _PicturesPanel.PerformLayout();
				}
			}
			get { return _VerticalSpacing; }
		}

		/// <summary>Gets or sets the horizontal spacing between items inside 
		/// the PictureViewer.</summary>
		[LocalizableAttribute(false)]
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int HorizontalSpacing
		{
			set
			{
				bool changed = _HorizontalSpacing != value;
				_HorizontalSpacing = value;
				if (changed)
				{
                    _PicturesPanel.PerformLayout();				
				}
			}
			get { return _HorizontalSpacing; }
		}

		/// <summary>Event to notify parent of user selection.</summary>        
		public event PictureSelectedEventHandler PictureSelected;

		/// <summary>
		/// Clears the ImageInfoCollection and disposes any images that were
		/// loaded after placing them in the ImageInfo object.
		/// </summary>
		public void ClearAndDisposeImages()
		{
			// Boxes are removed and disposed before their images are disposed, so no live box
			// shows a disposed image.
			ClearPicturesPanel(true);
			for (int i = 0; i < Images.Count; i++)
			{
				Image image = Images[i].Image;
				if (image != null)
				{
					image.Dispose();
					Images[i].Image = null;
				}

			}
			// Cleared last. Clearing earlier would skip the disposal loop above.
			Images.Clear();
		}

		/// <summary>
		/// Force the control to refresh the images.
		/// </summary>
		public void RefreshImages()
		{
            // The rebuild runs with AutoScroll off, and it is turned back on once the new boxes
            // are in place.
            _PicturesPanel.AutoScroll = false;
            UpdateDisplay();
            _PicturesPanel.AutoScroll = true;
        }

        /// <summary>Clear the picture control collection.</summary>
        private void ClearPicturesPanel(bool immediateLayout)
        {
            _PicturesPanel.SuspendLayout();

            //Clear panel and dispose of controls
            PictureTextBox[] old = new PictureTextBox[_PicturesPanel.Controls.Count];
            // The copy target is a PictureTextBox array, so the panel must hold only
            // PictureTextBox children.
            _PicturesPanel.Controls.CopyTo(old, 0);
            // Removed from the panel before disposal, so no layout runs over controls being
            // disposed.
            _PicturesPanel.Controls.Clear();

            //Dispose all of the picture controls.
            for (int i = 0; i < old.Length; i++)
            {
                old[i].Dispose();
            }
            _PicturesPanel.ResumeLayout(immediateLayout);
        }

        /// <summary>Helper function to update the layout of the PictureViewer.</summary>
        private void UpdateDisplay()
        {
            // No layout runs on the empty panel. The single ResumeLayout below lays out the new
            // boxes.
            ClearPicturesPanel(false);

            _PicturesPanel.SuspendLayout();
            for (int i = 0; i < _Images.Count; i++)
            {
                ImageInfo info = _Images[i];
                PictureTextBox ptb = new PictureTextBox();
                ptb.Image = info.Image;
                // The click handler reads the entry back from Tag.
                ptb.Tag = info;
                ptb.Size = new Size(_ItemWidth, _ItemHeight);
                // Placeholder only. The Layout handler sets the real position.
                ptb.Location = new Point(0, 0);
                ptb.PictureBoxBorderStyle = BorderStyle.None;
                ptb.SizeMode = PictureBoxSizeMode.CenterImage;
                ptb.ToolTipText = info.ToolTip;
                ptb.Text = info.IconName;
                ptb.Click += new EventHandler(pic_Click);
                // Entries without an image are loaded from FileName on first paint.
                if (ptb.Image == null)
                {
                    ptb.Paint += new PaintEventHandler(pictureTextBox_Paint);
                }
                _PicturesPanel.Controls.Add(ptb);
            }
            _PicturesPanel.ResumeLayout(true);

        }

        /// <summary>Called when the user clicks on pictures in the PictureViewer.</summary>
        /// <remarks>
        /// If raising an event and PictureSelected is not null, the 
        /// new PictureSelectedEventArgs property is initialized to the 
        /// ImageInfo object stored in the PictureTextBox.Tag property.
        /// </remarks>
        private void pic_Click(object sender, EventArgs e)
        {
            // Only PictureTextBox controls are wired to this handler.
            _SelectedControl = (PictureTextBox)sender;
            PictureSelectedEventArgs args =
                new PictureSelectedEventArgs((ImageInfo)_SelectedControl.Tag);
            if (PictureSelected != null)
            {
                PictureSelected(this, args);
            }
        }

        /// <summary>Load a new copy of an image that was `closed.`</summary>
        /// <remarks>
        /// If the image couldn't be loaded with the FileName property, theres no image loaded, so set the ImageInfo image over to null.
        /// </remarks>
        private void pictureTextBox_Paint(object sender, PaintEventArgs e)
        {
            PictureTextBox ptb = sender as PictureTextBox;
            if (ptb.Image == null)
            {
                ImageInfo info = ptb.Tag as ImageInfo;
                // Another box for the same entry may already have loaded the image. It is reused
                // instead of being loaded twice.
                if (info.Image == null)
                {
                    try //to load the image if there is an invalid file name, or if the load fails
                    {
                        //load the image...
                        info.Image = Image.FromFile(info.FileName);
                    }
                    catch(Exception) //Couldn't load the image
                    {
                        // A missing or unreadable file leaves the entry without an image rather
                        // than failing the paint.
                        info.Image = null;
                    }
                }
                ptb.Image = info.Image;

                // Unhooked after one attempt whether or not the load worked. A rebuild creates new
                // boxes, so a failed load is retried only after a rebuild.
                ptb.Paint -= new PaintEventHandler(pictureTextBox_Paint);//in the called of an invalid path or other error, don't do this again.
            }
        }

        /// <summary>Called when ever a Layout event occurs and we should rearrange the picture controls.</summary>
        /// <remarks>
        /// Moves the pictures to the proper location within the picture container
        /// </remarks>
        private void _PicturesPanel_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            int y = _VerticalBorder;
            int x = _HorizontalBorder;
            // Width available inside the panel. Items wrap to a new row when they would cross it.
            int totalWidth = _PicturesPanel.ClientRectangle.Width;

            for (int i = 0; i < _PicturesPanel.Controls.Count; i ++)
            {
                System.Windows.Forms.Control control = _PicturesPanel.Controls[i];
                // For example, with a width of 420, borders of 5, items 120 wide and spacing of
                // 20, items sit at x = 5, 145 and 285. The next x of 425 wraps. When the panel is
                // narrower than one item plus both borders, this wraps even before the first item,
                // so that item starts one row down.
                if (x + _ItemWidth + _HorizontalBorder > totalWidth )
                {
                    x = _HorizontalBorder;
                    y += _ItemHeight + _VerticalSpacing;
                }
                //Set the location of the item being laid out
                control.Location =
                    new Point(x + _PicturesPanel.AutoScrollPosition.X,
                    y + _PicturesPanel.AutoScrollPosition.Y);

                //and increment the next x location
                x += _ItemWidth + _HorizontalSpacing;	
            }

            //Figure out the width of the panel we need
            x = x - _HorizontalSpacing + _HorizontalBorder;
            // Width comes from the last row's x. For example, five items in a width of 420 end
            // with x = 285, giving 285 - 20 + 5 = 270, and a height of 157 + 132 + 5 = 294.
            // AutoScrollPosition reads as negative offsets but is set with positive ones, hence
            // the Abs when the current position is written back.
            _PicturesPanel.AutoScrollMinSize = new Size(x, y + _ItemHeight + _VerticalBorder);
            //update the scroll position to force scrollbars to appear properly.
            _PicturesPanel.AutoScrollPosition = new Point(
                Math.Abs(_PicturesPanel.AutoScrollPosition.X),
                Math.Abs(_PicturesPanel.AutoScrollPosition.Y));
        }
    }
}
