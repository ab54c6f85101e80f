/*
 * Draws a fixed-height horizontal progress bar entirely in OnPaint: a background fill, a filled
 * segment sized to Current's fraction of the Minimum..Maximum range, a thin frame, and a shadow
 * line at the segment's edge. The Maximum and Current setters keep Current inside the range, and
 * every setter invalidates the control so each change repaints. Colours start as built-in greys
 * and are swapped for skin colours once the window handle exists outside the designer. In a
 * right-to-left UI culture the segment grows from the right edge, unless RTLInRTLLanguages is
 * turned off.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	// Summary:
	//  This class encapsulates a progress bar for use in messaging.

	public class ProgressBar : IXVEVO.CUE.Windows.Controls.LimitedL10N.Control
	{
		// members
		private bool _MirrorRTLInBidiLanguages = true;
		private int _Minimum = 0;
		private int _Maximum = 100;
		private int _CurrentProgressVal = 0;

		private int _BarHeight = 13;

		private int _BorderWidth = 1;
		private Color _BarColor = Color.FromArgb(102,102,102);
		private Color _ShadowColor = Color.FromArgb(179,179,179);
		private Color _BarShadowColor = Color.FromArgb(76,76,76);
		private Color _BarBackColor = Color.FromArgb(204,204,204);
		private System.ComponentModel.Container components = null;

		// Summary:
		//  This is the public constructor.
		public ProgressBar()
		{
			InitializeComponent();

			// UserPaint and AllPaintingInWmPaint make OnPaint the only drawing path, DoubleBuffer
			// avoids flicker on frequent updates, ResizeRedraw repaints the full width on resize,
			// and FixedHeight keeps the height when auto-scaled.
			SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.FixedHeight | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);

			this.Height = _BarHeight;
		}

		#region Dispose

		// Summary: 
		//  This is this control's clean up code.
		//
		// Args:
		//  disposing : true to allow us to manually clean up the control

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );

		}
		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		protected override void OnHandleCreated( EventArgs e )
		{
			// Skin lookups are skipped in the designer, which keeps the greys; the handle exists
			// before the first paint, so runtime drawing uses the skin colours.
			if ( !DesignMode )
			{
                _BarBackColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Grey1");
                _BarColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Grey2");
                _ShadowColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Grey14");
                _BarShadowColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Grey15");
			}

			base.OnHandleCreated( e );
		}

		#region Public Control Properties

		
		// Summary:
		//  These properties provide access to the progress bar's size.
		public new Size Size
		{
			get { return base.Size; }
			// Size and Height are hidden with new rather than overridden, so only calls made
			// through a ProgressBar reference are forced to _BarHeight; a Control-typed reference
			// reaches the base setter.
			set  { base.Size = new System.Drawing.Size( value.Width, _BarHeight );  }
		}

		
		// Summary:
		//  These properties provide access to the progress bar's height.
		public new int Height
		{
			get { return base.Height; }
			set  { base.Height = _BarHeight;  }
		}
		#endregion

	
		// Summary:
		//  Paint the custom progress bar style.
		//
		// Args:
		//  e : the paint event data

		protected override void OnPaint( PaintEventArgs e )
		{
			Graphics g = e.Graphics;
			Rectangle bar_region = ClientRectangle;

			using ( SolidBrush brush = new SolidBrush( _BarBackColor ) ) 
			{

				// Fraction of the range completed: Minimum 0, Maximum 200 and Current 50 give
				// 0.25. An empty range yields 0 instead of dividing by zero, so no segment is
				// drawn.
				float progress = ( _Maximum == _Minimum ) ? 0f : (float) (_CurrentProgressVal - _Minimum) / (float) (_Maximum - _Minimum);

				using ( Pen pen = new Pen( _ShadowColor, _BorderWidth ) )
				{
					g.FillRectangle( brush, ClientRectangle );
					g.DrawLine( pen, new Point( ClientRectangle.Left + _BorderWidth, ClientRectangle.Top + _BorderWidth) , new Point( ClientRectangle.Width - (_BorderWidth * 2), ClientRectangle.Top + _BorderWidth ) );

					// Scales the full client width: 0.25 of 160 pixels is 40, and the int cast
					// truncates toward zero.
					bar_region.Width = (int) (bar_region.Width * progress);
					
					// When mirrored, the segment keeps its width but starts at 160 - 40 = 120, so
					// it ends at the right edge.
					if ( !DesignMode && _MirrorRTLInBidiLanguages && RTLHelpers.IsRTLUICulture )
					{
						// mirror the left edge of the bar
						bar_region.X = ClientRectangle.Width - bar_region.Width;
					}

					brush.Color = _BarColor;
					g.FillRectangle( brush, bar_region );
					
					Draw3DBorder( g, bar_region.Width );
				}
			}
		}

		#region Public Control Properties

		
		// Summary:
		//  This property sets the minimum value of the progress.
        [Localizable(false)]
        public int Minimum
		{
			get { return _Minimum; }
			set 
			{ 		
				_Minimum = value;

				if ( _CurrentProgressVal < 0 )
				{
					_Minimum = 0;
				}

				if ( _CurrentProgressVal > Maximum )
				{
					_Minimum = _CurrentProgressVal;
					_Minimum = _CurrentProgressVal;
				}

				if ( _CurrentProgressVal < _Minimum )
				{
					// Raising the minimum above Current pulls Current up to it.
					_CurrentProgressVal = _Minimum;
				}
				
				this.Invalidate();  
			}
		}
				
		
		// Summary:
		//  This property sets the maximum value of the progress.
		[Localizable(false)]
		public int Maximum
		{
			get { return _Maximum; }
			set 
			{
				if ( _CurrentProgressVal < _Minimum )
				{
					_Minimum = _CurrentProgressVal;
				}

				_Maximum = value;

				// Lowering the maximum below Current pulls Current down: Current 80 with Maximum
				// set to 50 becomes 50.
				if ( _CurrentProgressVal > _Maximum )
				{
					_CurrentProgressVal = _Maximum;
				}
				
				this.Invalidate();  
			}
		}

		// Summary:
		//  This property sets the current value of the progress, kept between Min and Max.
        [Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public int Current
		{
			get { return _CurrentProgressVal; }
			set 
			{
				// Out-of-range values are clamped, not rejected: with a range of 0..100, 150
				// stores 100 and -5 stores 0.
				if ( value < _Minimum )
				{
					_CurrentProgressVal = _Minimum;
				}
				else if ( value > _Maximum )
				{
					_CurrentProgressVal = _Maximum;
				}
				else
				{
					_CurrentProgressVal = value;
				}

				this.Invalidate();
			}
		}

		#endregion
		
		/// <summary>
		/// x is the segment width. The shadow line goes at the segment's inner right edge (x - 1),
		/// or when mirrored at Width - x, which is its left edge. Four lines in the bar colour then
		/// frame the whole client area.
		/// </summary>
		private void Draw3DBorder( Graphics g, int x )
		{
			using ( Pen pen = new Pen( _BarShadowColor, _BorderWidth ) )
			{
				if ( !DesignMode && _MirrorRTLInBidiLanguages && RTLHelpers.IsRTLUICulture )
				{
					// mirror the left edge of the bar
					x = ClientRectangle.Width - x;
					g.DrawLine( pen, new Point( x, ClientRectangle.Top), 
						new Point( x, ClientRectangle.Height - _BorderWidth ) );
				}
				else 
				{
					g.DrawLine( pen, new Point( x - 1, ClientRectangle.Top), 
						new Point( x - 1, ClientRectangle.Height - _BorderWidth ) );
				}

				pen.Color = _BarColor;
				g.DrawLine( pen, new Point( ClientRectangle.Left, ClientRectangle.Top), 
					new Point( ClientRectangle.Width - (_BorderWidth), ClientRectangle.Top ) );

				g.DrawLine( pen, new Point( ClientRectangle.Left, ClientRectangle.Top), 
					new Point( ClientRectangle.Left, ClientRectangle.Height - _BorderWidth ) );

				g.DrawLine( pen, new Point( ClientRectangle.Left, ClientRectangle.Height - _BorderWidth), 
					new Point( ClientRectangle.Width - (_BorderWidth), ClientRectangle.Height - _BorderWidth ) );	

				g.DrawLine( pen, new Point( ClientRectangle.Width - (_BorderWidth), ClientRectangle.Top), 
					new Point( ClientRectangle.Width - (_BorderWidth), ClientRectangle.Height - _BorderWidth ) );
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false), Browsable(false)]
		public bool RTLInRTLLanguages
		{
			get { return _MirrorRTLInBidiLanguages; }
			set { _MirrorRTLInBidiLanguages = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false), Browsable(false)]
		public override RightToLeft RightToLeft
		{
			// RightToLeft is pinned to No and ignores writes, so mirroring is decided only by
			// RTLInRTLLanguages and the UI culture.
			get { return RightToLeft.No; }
			set {}
		}
	}
}
