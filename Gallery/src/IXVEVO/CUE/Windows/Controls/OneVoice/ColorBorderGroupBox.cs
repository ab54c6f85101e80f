using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IXVEVO.CUE.Windows.Controls.LimitedL10N;

namespace IXVEVO.CUE.Windows.Controls.OneVoice

{
	/// <summary>
	/// Summary description for ColorBorderGroupBox.
	/// </summary>
	public class ColorBorderGroupBox : IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox
	{
        //Exact lengths of the lines in various places
		private const int TOP_LEFT_LINE_LENGTH = 15;    
		/// <summary>
		/// The caption starts at TOP_LEFT_LINE_LENGTH + 5, so this offset leaves a 2-pixel gap
		/// after the text before the top-right line begins; for a caption 60 pixels wide that line
		/// starts at x = 82.
		/// </summary>
		private const int TOP_RIGHT_LINE_OFFSET = 22;
		private const int VERTICAL_LINE_EXTENTION = 5;
		/// <summary>
		/// Client width is one past the last visible pixel column, so the right edge is drawn one
		/// pixel inside it.
		/// </summary>
		private const int RIGHT_EDGE_OFFSET = -1;

		/// <summary>
		/// Both colours stay Empty until they are assigned or the handle is created in design mode.
		/// </summary>
		protected Color borderColor = Color.Empty;
		protected Color textColor = Color.Empty;

		private System.ComponentModel.Container components = null;

		public ColorBorderGroupBox()
			: base()
		{
			InitializeComponent();

            //The following flags are set to enable double buffering
            SetStyle(ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);

		}

		private void InitializeComponent()
		{
			// 
			// ColorBorderGroupBox
			// 
			this.Name = "ColorBorderGroupBox";
		}

		protected override void Dispose(bool disposing)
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


		/// <summary>
		/// Hidden from the designer and not serialized, so the colour has to be set in code at run
		/// time; setting it repaints the control.
		/// </summary>
		[DescriptionAttribute("The border color.")]
		[CategoryAttribute("Appearance")]
		[DesignerSerializationVisibility(
				 DesignerSerializationVisibility.Hidden)]
		[Browsable(false), Localizable(false)]
		public System.Drawing.Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; Invalidate(); }
		}

		/// <summary>
		/// Same rules as BorderColor: set in code, and each assignment triggers a repaint.
		/// </summary>
		[DescriptionAttribute("The text color.")]
		[CategoryAttribute("Appearance")]
		[DesignerSerializationVisibility(
				 DesignerSerializationVisibility.Hidden)]
		[Browsable(false), Localizable(false)]
		public System.Drawing.Color TextColor
		{
			get { return textColor; }
			set { textColor = value; Invalidate(); }
		}

        /// <summary>
        /// Loads the OV colors.  For now, we do nothing.
        /// </summary>
        private void LoadOVColors()
        {
        }


		//Overrides Control method
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// In the designer both colours are forced to black so the frame and caption stay
			// visible. At run time they keep whatever values were assigned.
			if (DesignMode)
			{
				borderColor = Color.Black;
				textColor = Color.Black;
			}
			else 
			{
				LoadOVColors();
			}
		}

		//Overrides control.  Paints the caption and the border edges
		protected override void OnPaint(PaintEventArgs pe)
		{
			Graphics g = pe.Graphics;

            //Generate a brush to color the text
            using (SolidBrush textBrush = new SolidBrush(textColor))
            {
                //Generate a pen to construct the edges
                using (Pen borderPen = new Pen(borderColor))
                {
                    //Measure the size of the string, so we know how long
                    //the top line is
                    SizeF textSize;
                    // The measured caption height places the top border through the middle of the
                    // text, and the width sets where the top-right line resumes.
                    textSize = g.MeasureString(this.Text, this.Font);


                    //make a draw point
                    PointF startStringAt = new PointF(TOP_LEFT_LINE_LENGTH + 5f, 0f);
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Near;

                    //Draw the string.
                    g.DrawString(this.Text, this.Font, textBrush, startStringAt, format);

                    //Cache some frequently used values
                    int decorLeft = this.ClientRectangle.Left;
                    // Every edge is drawn relative to the client rectangle, so the frame follows
                    // the control when it is resized.
                    int decorTop = this.ClientRectangle.Top;
                    // The bottom edge sits at Height - textHeight/2 + VERTICAL_LINE_EXTENTION;
                    // with a 14-pixel caption and a height of 100 that is y = 98.
                    int decorHeight = this.ClientRectangle.Height;
                    int decorWidth = this.ClientRectangle.Width;

                    //Draw the top-left line
                    g.DrawLine(borderPen,
                               decorLeft, textSize.Height / 2,
                               decorLeft + TOP_LEFT_LINE_LENGTH, textSize.Height / 2);

                    //Draw the top-right line
                    g.DrawLine(borderPen,
                               textSize.Width + TOP_RIGHT_LINE_OFFSET, textSize.Height / 2,
                               Width, textSize.Height / 2);

                    //Draw the left edge
                    g.DrawLine(borderPen,
                               decorLeft, textSize.Height / 2,
                               decorLeft, decorHeight - textSize.Height / 2 + VERTICAL_LINE_EXTENTION);

                    //Draw the right edge
                    g.DrawLine(borderPen,
                               decorWidth + RIGHT_EDGE_OFFSET, textSize.Height / 2,
                               decorWidth + RIGHT_EDGE_OFFSET, decorHeight - textSize.Height / 2 + VERTICAL_LINE_EXTENTION);

                    //Draw the bottom edge
                    g.DrawLine(borderPen,
                               decorLeft, decorHeight - textSize.Height / 2 + VERTICAL_LINE_EXTENTION,
                               decorWidth, decorHeight - textSize.Height / 2 + VERTICAL_LINE_EXTENTION);
                }
            }
		}
	}
}
