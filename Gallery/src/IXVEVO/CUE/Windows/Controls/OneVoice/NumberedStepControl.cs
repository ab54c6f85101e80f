using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using IXVEVO.CUE.Skinning.OneVoiceSkin;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Button showing a step number over a round graphic, followed by the step text.
	/// </summary>
	public class NumberedStepControl : OVButton
	{
		// Constants
		public const int DefaultWidth = 159;
		public const int DefaultHeight = 22;

		private const int GraphicLeft = 0;
		private const int GraphicTop = 0;
		/// <summary>
		/// The graphic is a 22 x 22 square at the top-left, matching DefaultHeight.
		/// </summary>
		private const int GraphicDiameter = 22;

		/// <summary>
		/// Text starts 8 pixels right of the graphic and stops 10 pixels short of the right edge.
		/// At the default width of 159, the text area is 159 - 30 - 10 = 119 wide, spanning y 1 to
		/// 21.
		/// </summary>
		private const int TextLeft   = 30;					// Location of the text rect left edge
		private const int TextRight  = 10;
		private const int TextTop    = 1;
		private const int TextHeight = 20;

		// Member varibles which we initialize in OnLoad and Dispose
		private Color _StepNumberColor;
		private Font _StepNumberFont;
		private Bitmap _StepGraphic;
		private Bitmap _StepGraphicF2;

		// Member variables
		private int _StepNumber;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Called when a NumberedStepControl has been constructed.
		/// </summary>
		public NumberedStepControl()
		{
			InitializeComponent();
			// The font is a 12-pixel bold face in the control's own font family, disposed in
			// Dispose.
			_StepNumberFont = new Font( this.Font.FontFamily, 12, FontStyle.Bold, GraphicsUnit.Pixel );
			this.Cursor = Cursors.Hand;
		}

		/// <summary>
		/// Initialize the control.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);

			// In the Designer the Skin is not used, so fixed colours stand in. No bitmaps are
			// loaded, and PaintImage then draws only the number.
			if ( DesignMode )
			{
				//
				// Even though the Designer tries to assign these values the correct 
				// color, it tends to capture the Color.Red or Color.Yellow assigned
				// to them instead  That confuses people so we keep it;  we force
				// them back to the right colors when the control is created in the
				// Designer the same way we do at runtime
				//
				MouseDownBackColor = Color.Blue;
				MouseOverBackColor = Color.LightGray;
				DisabledForeColor = Color.DimGray;
				_StepNumberColor = Color.White;
			}
			else
			{
				// Configure my colors if I am not in the Designer
				LoadOVColors();
				LoadOVBitmaps();
			}
			// Every handle creation resets the size to 159 x 22, replacing any size set earlier.
			Size = new Size( DefaultWidth,DefaultHeight );
		}

		/// <summary>
		/// Dispose of the contorl.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The field is nulled so a second Dispose call does not dispose the font again.
				if (_StepNumberFont != null)
				{
					_StepNumberFont.Dispose();
					_StepNumberFont = null;
				}
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Initialize the designer-managed components; there are none.
		/// </summary>
		private void InitializeComponent()
		{
		}

		//////////////////////////////////////////////////////////////////////
		// Properties

		/// <summary>
		/// Return or set the step number displayed
		/// </summary>
		[Browsable(false), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("Appearance"), Description("Step sequence number displayed over round gray graphic")]
		public int StepNumber 
		{ 
			get 
			{ 
				return _StepNumber; 
			}
			set 
			{
				// Invalidate runs only on a real change, so assigning the same number does not
				// repaint.
				bool changed = ( _StepNumber != value );
				_StepNumber = value; 
				if ( changed ) 
					Invalidate(); 
			}
		}

		/// <summary>
		/// Compute and return the default size for the attached control.
		/// </summary>
		/// <remarks>
		/// The default size is a wide and short bar; you can make the control taller or
		/// narrower in the designer.
		/// The height of the text is fixed at 20 pixels where the graphic on
		/// the left is fixed at 22 pixels square.  The text is left justified.
		/// </remarks>
		[Browsable(false), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override System.Drawing.Size DefaultSize { get { return new Size(DefaultWidth,DefaultHeight); } }

		/// <summary>
		/// Overriden to extend the focusing rectangle slightly past the text
		/// on each side.
		/// </summary>
		[Browsable(false), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override System.Drawing.Rectangle FocusRectangle { get { return Rectangle.Inflate( TextRectangle, 1, -1 ); } }

		/// <summary>
		/// Override to return a round rectangle on the left side.
		/// </summary>
		[Browsable(false), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override System.Drawing.Rectangle ImageRectangle { get { 
			// The circle graphic and the step number are both drawn into this square.
			return new Rectangle( GraphicLeft, GraphicTop, GraphicDiameter, GraphicDiameter ); } }

		/// <summary>
		/// Overriden to extend the highlight horizontally around the text.
		/// </summary>
		[Browsable(false), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override System.Drawing.Rectangle SelectionHighlightRectangle { get
		{
			int alpha = 4;
			// This widens the text area by 4 pixels on each side. At default width that is x 26,
			// 127 wide.
			return Rectangle.Inflate( this.TextRectangle,alpha,0);
		}

		}
		/// <summary>
		/// Overriden to position the text on the right hand side of the control,
		/// adjacent to the graphic.
		/// </summary>
		[Browsable(false), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override System.Drawing.Rectangle TextRectangle { get { 
			// The width goes negative when the client width is under 40 pixels.
			return new Rectangle( TextLeft, TextTop, ClientRectangle.Width-TextLeft-TextRight, 
				TextHeight ); } }

		/// <summary>
		/// Override to indicate that the text is left justified
		/// </summary>
		[Browsable(false), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override StringAlignment HorizontalTextAlignment { get { return StringAlignment.Near; } }

		//////////////////////////////////////////////////////////////////////
		// Event Handlers

		/// <summary>
		/// Called when the user clicks the control; marks it as pressed.
		/// </summary>
		/// <remarks>
		/// If this button is Pressed, then we want to despress all the other buttons because
		/// this button can behave exclusively.  This may not be a completely standard user
		/// interface, but since the navigation works, I'll leave it.
		/// </remarks>
		/// <param name="e">Click event arguments</param>
		protected override void OnClick(EventArgs e)
		{
			// Pressed is set before base.OnClick, so Click subscribers see this step already
			// pressed.
			Pressed = true;
			base.OnClick (e);
		}

		/// <summary>
		/// Overriden to make sure only one button is selected at a time
		/// </summary>
		/// <param name="args"></param>
		protected override void OnPressedChanged(EventArgs args)
		{
			// Only the press transition clears the siblings. Clearing them does not recurse,
			// because they become unpressed. The result is at most one pressed step per parent.
			if ( Pressed )
				UnpressSimilarButtonsInParent();
			base.OnPressedChanged(args);
		}

		/// <summary>
		/// Overriden PaintBackground for this component just paints my background the same as my parent's background
		/// and draws nothing.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="brushBack"></param>
		protected override void PaintBackground( PaintEventArgs e, Brush brushBack )
		{
			// The control paints its parent's background, so only the graphic, number and text
			// stand out.
			PaintParentsBackColor( e );
		}

		/// <summary>
		/// Draw the graphic on the left side, a grey circle, over a highlight which makes the circle look
		/// slightly elevated.
		/// </summary>
		/// <param name="e"></param>
		protected override void PaintImage( PaintEventArgs e )
		{
			if ( Enabled )
			{
				// Hovering uses the second bitmap. When disabled, the normal bitmap is drawn
				// greyed. A missing bitmap is simply skipped.
				if ( Hovering )
				{
					if (_StepGraphicF2 != null)
						e.Graphics.DrawImage(_StepGraphicF2,ImageRectangle);
				}
				else
				{
					if (_StepGraphic != null)
						e.Graphics.DrawImage(_StepGraphic,ImageRectangle);
				}
			}
			else
			{
				if (_StepGraphic != null)
					ControlPaint.DrawImageDisabled( e.Graphics, _StepGraphic, 
						ImageRectangle.X, ImageRectangle.Y, BackColor );
			}

			// Draw the step number on top of the graphic
			SolidBrush stepNumberBrush = new SolidBrush( _StepNumberColor );
			try
			{
				if ( stepNumberBrush !=null)
				{
					StringFormat sf = new StringFormat();
					sf.Alignment = StringAlignment.Center;
					sf.LineAlignment = StringAlignment.Center;
					// With "D", an int is written as plain decimal digits, for example 3 as "3"
					// and -2 as "-2".
					string txt = String.Format("{0:D}", _StepNumber);
					e.Graphics.DrawString( txt, _StepNumberFont, stepNumberBrush, ImageRectangle, sf );
				}
			}
			finally
			{
				if ( stepNumberBrush != null )
					stepNumberBrush.Dispose();
			}
		}

		/// <summary>
		/// Overriden to turn off the mouse down color.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// The flag is cleared after the base call, so the mouse-down back colour is never
			// shown.
			IsMouseDown = false;
		}

		/// <summary>
		/// Load a selection of OneVoice colors into relevant member variables
		/// </summary>
		/// <remarks>
		/// You cannot use Skin until the control is created; to do so throws an argument
		/// exception and this control will not even load
		/// </remarks>
		private void LoadOVColors()
		{
			if ( !DesignMode )
			{
				MouseDownBackColor = Skin.GetColor( "Color8" );
				MouseOverBackColor = Skin.GetColor( "Grey6" );
				DisabledForeColor = Skin.GetColor( "Grey10" );
				_StepNumberColor = Skin.GetColor("White" );
			}
		}

		/// <summary>
		/// Retrieve and load the graphics from OneVoice.
		/// </summary>
		private void LoadOVBitmaps()
		{
			if ( !DesignMode )
			{
				_StepGraphic = Skin.GetBitmapByID("fw\\fw-step.png");
				_StepGraphicF2 = Skin.GetBitmapByID("fw\\fw-step-f2.png");
			}
		}

		/// <summary>
		/// Clear the pressed state of every other NumberedStepControl in my parent.
		/// </summary>
		private void UnpressSimilarButtonsInParent()
		{
			// Get parent control
			Control parent = this.Parent;
			if ( parent == null )
				return;
			// Only direct children of the same parent are cleared. Steps placed in other
			// containers keep their state.
			for (int i = 0; i < parent.Controls.Count; i++)
			{
				// Check child control if it is the same type - exclude itself
				// "this" is reference to myself - compare if its not pressed
				if ( parent.Controls[ i ] is NumberedStepControl && parent.Controls[ i ] != this )
				{
					( parent.Controls[ i ] as NumberedStepControl).Pressed = false;
				}
			}
		}

	}
}
