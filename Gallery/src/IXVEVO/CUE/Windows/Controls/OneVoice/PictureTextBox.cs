/*
 * Presents a picture box anchored on all sides and a label with centred text anchored to the
 * bottom, both laid out from resources, as a single clickable control. Clicks on either child are
 * raised again as this control's Click. Pressing on the picture draws a single-line border on it
 * until the button is released or the pointer leaves. Text, tooltip, image, size mode and border
 * style pass straight through to the child that holds them, so no value is stored twice.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	// Summary:
	//  This control overlays a picture and text to give the effect of a combo box.

	public class PictureTextBox : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl
	{
		private PictureBoxNoDistort _PictureBox;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _TextBox;
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.ToolTip _ToolTip = new System.Windows.Forms.ToolTip();

		// Summary:
		//  This is the public constructor
	
		public PictureTextBox()
		{
			InitializeComponent();

			// The hand cursor is set on the container; children with no cursor of their own show
			// the parent's, so the whole surface looks clickable.
			this.Cursor = Cursors.Hand;


			// A click goes to whichever child is under the pointer, not to this control, so both
			// children forward to OnClick; without this, Click subscribers here would miss clicks
			// on the picture and the label.
			this._PictureBox.Click += new EventHandler(this._PictureBox_Click);
			_TextBox.Click += new EventHandler(this._TextBox_Click);
			this._PictureBox.MouseEnter += new EventHandler(this._PictureBox_MouseEnter);
			this._PictureBox.MouseLeave += new EventHandler(this._PictureBox_MouseLeave);
			// Down and up drive the pressed look on the picture, and leave also clears it, so
			// dragging off while the button is held does not leave the border drawn.
			this._PictureBox.MouseDown += new MouseEventHandler(this._PictureBox_MouseDown);
			this._PictureBox.MouseUp += new MouseEventHandler(this._PictureBox_MouseUp);


		}

		// Summary:
		//  This is the clean up after the control
		//
		// Args:
		//  Disposing : true to allow us to manually clean up the control

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
                    components.Dispose();
				}
			}

            base.Dispose(disposing);
        }


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PictureTextBox));
            this._PictureBox = new PictureBoxNoDistort();
            this._TextBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this.SuspendLayout();
            // 
            // _PictureBox
            // 
            this._PictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._PictureBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._PictureBox.Location = ((System.Drawing.Point)(resources.GetObject("_PictureBox.Location")));
            this._PictureBox.Name = "_PictureBox";
            this._PictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_PictureBox.RightToLeft")));
            this._PictureBox.Size = ((System.Drawing.Size)(resources.GetObject("_PictureBox.Size")));
            this._PictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("_PictureBox.SizeMode")));
            this._PictureBox.TabIndex = 0;
            this._PictureBox.TabStop = false;
            // 
            // _TextBox
            // 
            this._TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._TextBox.Font = ((System.Drawing.Font)(resources.GetObject("_TextBox.Font")));
            this._TextBox.Image = null;
            this._TextBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._TextBox.Location = ((System.Drawing.Point)(resources.GetObject("_TextBox.Location")));
            this._TextBox.Name = "_TextBox";
            this._TextBox.Size = ((System.Drawing.Size)(resources.GetObject("_TextBox.Size")));
            this._TextBox.TabIndex = 1;
            this._TextBox.Text = resources.GetString("_TextBox.Text");
            this._TextBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PictureTextBox
            // 
            this.Controls.Add(this._TextBox);
            this.Controls.Add(this._PictureBox);
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "PictureTextBox";
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

		}



		#endregion

		#region Public Control Properties

		// Summary:
		//  This property lets you set a text value on the control.
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false), Localizable(false)]
		public override string Text
		{
			// Text lives only in the label and is hidden from designer serialization, so the
			// starting text comes from the resource read in InitializeComponent.
			get { return _TextBox.Text; }
			set { _TextBox.Text = value; }
		}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false), Localizable(false)]
        public string ToolTipText
        {
            get { return null; }
            set
            {
                // The same text goes to both children, because a tooltip belongs to the control
                // under the pointer and either one may be hovered.
                _ToolTip.SetToolTip(_PictureBox, value);
                _ToolTip.SetToolTip(_TextBox, value);
            }
        }

        // Summary:
        //  This property lets you set the image in the underlying PictureBox.
        [Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Image Image
        {
            get { return _PictureBox.Image; }
            set { _PictureBox.Image = value; }
        }

		// Summary:
		//  This property lets you set the size mode of the PictureBox.
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable(false)]
        public PictureBoxSizeMode SizeMode
		{
			get	{ return _PictureBox.SizeMode; }
			set { _PictureBox.SizeMode = value; }
		}

        /// <summary>
        /// The mouse handlers below overwrite this border (None after up or leave, FixedSingle
        /// while down), so a value set here lasts only until the next press or leave.
        /// </summary>
        [Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public BorderStyle PictureBoxBorderStyle
        {
            get { return _PictureBox.BorderStyle; }
            set { _PictureBox.BorderStyle = value; }
        }

		#endregion

		#region Private Control Events

		protected override void OnClick(EventArgs e)
		{
			base.OnClick (e);
		}

		private void _PictureBox_Click(object sender, EventArgs e)
		{
			this.OnClick(e);
		}

		private void _TextBox_Click(object sender, EventArgs e)
		{
			this.OnClick(e);
		}

		private void _PictureBox_MouseEnter(object sender, EventArgs e)
		{
		}

		private void _PictureBox_MouseLeave(object sender, EventArgs e)
		{
			_PictureBox.BorderStyle = BorderStyle.None;
		}

		private void _PictureBox_MouseDown(object sender, MouseEventArgs e)
		{
			_PictureBox.BorderStyle = BorderStyle.FixedSingle;
			
			// The picture box's event args are passed on unchanged, so their X and Y are relative
			// to the picture box rather than this control.
			base.OnMouseDown (e);
		}

		private void _PictureBox_MouseUp(object sender, MouseEventArgs e)
		{
			_PictureBox.BorderStyle = BorderStyle.None;
			
			base.OnMouseUp(e);
		}
		#endregion Private Control Events
	}
}
