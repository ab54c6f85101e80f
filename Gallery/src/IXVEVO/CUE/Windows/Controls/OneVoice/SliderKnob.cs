/*
 * A draggable knob that lives inside a SliderPanel parent and converts between an integer value
 * and a horizontal Left position, using the panel's Minimum, Maximum, SliderWidth and
 * SliderMargin. Setting Value clamps it, moves the control and raises ValueChanged. Dragging turns
 * the pointer position back into a value through PositionToValue and assigns it to Value, then
 * raises Scroll. Knobs can be chained through LeftElement and RightElement: neighbours bound how
 * far a knob may go, and a knob with exactly one neighbour copies its value onto that neighbour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	public class SliderKnob : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl
	{
		#region Private Member Data
		private System.Drawing.Color _ControlDarkDarkColor = SystemColors.ControlDarkDark;
		private System.Drawing.Color _ControlDarkColor = SystemColors.ControlDark;
		private System.Drawing.Color _ControlColor = SystemColors.Control;
		private System.Drawing.Color _ControlLightLightColor = SystemColors.ControlLightLight;
		private int _Value = 0;
		private int _MouseOffset = 0;
		private int _PositionStart = 0;
		private HorizontalAlignment _ValueAlignment = HorizontalAlignment.Center;
		private KnobStyles _KnobStyle = KnobStyles.NoPoint;
		private SliderKnob _LeftElement = null;
		private SliderKnob _RightElement = null;
		private System.ComponentModel.Container components = null;
		#endregion
		#region Events
		public event EventHandler ValueChanged;
		public event EventHandler Scroll;
		#endregion
		#region Constructor

		public SliderKnob()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.Cursor = Cursors.Hand;
			// Double buffering with all painting in WM_PAINT keeps the frequent Refresh calls made
			// while dragging from flickering.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}
		#endregion
		#region Events Needing Overriding

		protected override void OnKeyDown(KeyEventArgs e)
		{
			
			base.OnKeyDown (e);
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "SliderKnob";
			this.Size = new System.Drawing.Size(11, 21);

		}
		#endregion
		protected virtual void OnValueChanged()
		{
			if (ValueChanged != null)
			{
				EventArgs e = new EventArgs();
				this.ValueChanged(this, e);
			}
		}

		protected virtual void OnScroll()
		{
			if (Scroll != null)
			{
				EventArgs e = new EventArgs();
				this.Scroll(this, e);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			if (!this.DesignMode)
			{
				// Outside design mode the skin colours replace the system colours set in the field
				// initializers, so the designer keeps showing the defaults.
				this._ControlDarkDarkColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Color3");
				this._ControlDarkColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Color3");
				this._ControlColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Color2");
				this._ControlLightLightColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Color8");
			}
			base.OnLoad(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Stores the knob's Left and the grab point inside the knob, so OnMouseMove can move
			// the knob without it jumping under the pointer.
			_PositionStart = this.Left;
			_MouseOffset = e.X;

			// With exactly one neighbour, pressing the knob snaps that neighbour to this knob's
			// value; with none or two, nothing is copied.
			if (_LeftElement != null && _RightElement == null)
				_LeftElement.Value = this.Value;
			else if (_LeftElement == null && _RightElement != null)
				_RightElement.Value = this.Value;
			
			base.OnMouseDown (e);
		}

		protected override void OnMove(EventArgs e)
		{
			base.OnMove (e);
		}

		protected override void OnMouseMove(MouseEventArgs e) 
		{
			// Capture stays true while the button that pressed on the control is held, so this
			// runs only during a left-button drag.
			if (this.Capture && e.Button == MouseButtons.Left) 
			{
				// e.X is relative to the knob, so adding the stored Left and subtracting the grab
				// offset gives the Left the knob would have if it followed the pointer. This reads
				// ParentPanel without a null check, so the knob must sit in a SliderPanel.
				int newValue = PositionToValue(e.X - _MouseOffset + _PositionStart);  
				int minimum = this.ParentPanel.Minimum;
				int maximum = this.ParentPanel.Maximum;

				// Neighbour limits replace the panel range, as in the Value setter.
				if (_LeftElement != null)
					minimum = _LeftElement.LeftLimit;
				if (_RightElement != null)
					maximum = _RightElement.RightLimit;

				if(newValue < minimum)
					newValue = minimum;

				if(newValue > maximum)
					newValue = maximum;

				if(newValue != this.Value)
				{
					this.Value = newValue;
					// The knob has moved, so the next e.X is measured from the new Left; without
					// this reset the offset would build up on every move.
					_PositionStart = this.Left;
					
					if (_LeftElement == null && _RightElement != null)
					{
						_RightElement.Value = Value;
						_RightElement.OnScroll();
					}
					if (_LeftElement != null && _RightElement == null)
					{
						_LeftElement.Value = Value;
						_LeftElement.OnScroll();
					}

					this.Refresh();
					this.OnScroll();
				}
			}
			base.OnMouseMove (e);
		}
		#endregion

		#region Private Properties and Methods
		/// <summary>
		/// The pixel inside the knob that marks its value; with Width 11 and Center alignment this
		/// is (11 - 1) / 2 = 5.
		/// </summary>
		private int ValueOffset
		{
			get
			{
				int retval = 0;
				switch (ValueAlignment)
				{
					case HorizontalAlignment.Left:
					{
						retval = 0;
						break;
					}
					case HorizontalAlignment.Right:
					{
						retval = this.Width - 1;
						break;
					}
					case HorizontalAlignment.Center:
					{
						retval = (this.Width - 1) / 2;
						break;
					}
				}

				return retval;
			}
		}

		private int ValueToPosition(int val)
		{
			int pos = Right;

			if (ParentPanel != null)
			{
				
				// Linear mapping, for example Minimum 0, Maximum 100, SliderWidth 200,
				// SliderMargin 5 and val 25 give 200 * 0.25 + 5 = 55. In right-to-left layout the
				// fraction becomes (Maximum - val) / (Maximum - Minimum), which mirrors the
				// position to 200 * 0.75 + 5 = 155.
				if (this.RightToLeft == RightToLeft.No)
					pos = (int)(ParentPanel.SliderWidth * (((float)val - (float)ParentPanel.Minimum) / ((float)ParentPanel.Maximum - (float)ParentPanel.Minimum)))
						+ ParentPanel.SliderMargin;
				else
					pos = (int)(ParentPanel.SliderWidth * (((float)ParentPanel.Minimum + (float)ParentPanel.Maximum - (float)val - (float)ParentPanel.Minimum) / ((float)ParentPanel.Maximum - (float)ParentPanel.Minimum)))
						+ ParentPanel.SliderMargin;
			}

			// Turns the value point into Left; with Width 11 and Center, 55 becomes 55 - 5 = 50.
			// PositionToValue adds back the same amounts.
			switch (_ValueAlignment)
			{
				case HorizontalAlignment.Center:
				{
					pos -= (Width / 2);
					break;
				}
				case HorizontalAlignment.Right:
				{
					pos -= Width;
					break;
				}
				case HorizontalAlignment.Left:
				{
					break;
				}
			}

			// A knob with one neighbour is shifted by half that neighbour's width, which keeps the
			// pair from covering each other at the same value.
			if (_LeftElement == null && _RightElement != null)
			{
				pos -=  _RightElement.Width / 2;
			}
			if (_LeftElement != null && _RightElement == null)
			{
				pos +=  _LeftElement.Width / 2;
			}
			return pos;
		}

		private SliderPanel ParentPanel
		{
			get
			{
				// The cast throws if Parent is not a SliderPanel; a knob with no parent yields
				// null.
				return (SliderPanel)this.Parent;
			}
		}
		#endregion
		#region Properties

		
		[
		Category("Appearance"),
		Description("Sets the location on the knob that indicates the value of the knob."),
		Browsable(true),
		DefaultValue(HorizontalAlignment.Center),
		LocalizableAttribute(false)
		]
		public HorizontalAlignment ValueAlignment
		{
			get 
			{
				return _ValueAlignment;
			}
			set
			{
				_ValueAlignment = value;
			}
		}
	
		
		[
		DefaultValue(null),
		Browsable(false),
		LocalizableAttribute(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int ValuePosition
		{
			get
			{
				return Left + ValueOffset;
			}
		}

		
		[
		DefaultValue(KnobStyles.NoPoint),
		Browsable(true),
		LocalizableAttribute(false)
		]
		public KnobStyles KnobStyle
		{
			get
			{
				return _KnobStyle;
			}
			set
			{
				_KnobStyle = value;
			}
		}

		
		[
		DefaultValue(null),
		Browsable(false),
		LocalizableAttribute(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public SliderKnob LeftElement
		{
			get
			{
				return _LeftElement;
			}
			set 
			{
				_LeftElement = value;
			}
		}

		
		[
		DefaultValue(null),
		Browsable(false),
		LocalizableAttribute(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public SliderKnob RightElement
		{
			get
			{
				return _RightElement;
			}
			set
			{
				_RightElement = value;
			}
		}

		[
		Browsable(false),
		LocalizableAttribute(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int RightLimit
		{
			// Follows RightElement links to the last knob in the chain and returns its value, so
			// the links must not form a loop or the recursion never ends.
			get
			{
				if (_RightElement != null)
					return _RightElement.RightLimit;
				else
					return this.Value;
			}
		}

		
		[
		Browsable(false),
		LocalizableAttribute(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int LeftLimit
		{
			get
			{
				if (_LeftElement != null)
					return _LeftElement.LeftLimit;
				else
					return this.Value;
			}
		}
		
		
		[
		DefaultValue(0),
		Browsable(false),
		LocalizableAttribute(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int Value
		{
			get 
			{
				return _Value;
			}
			set
			{
				int finalValue = value;

				//test against the paren panels boundaries
				int minimum = 0;
				int maximum = 0;
				// Without a parent both bounds stay 0, so unless neighbours set them the value is
				// clamped to 0.
				if (ParentPanel != null)
				{
					minimum = this.ParentPanel.Minimum;
					maximum = this.ParentPanel.Maximum;
				}

				//test against the left and right elements

				if (_LeftElement != null)
					minimum = _LeftElement.LeftLimit;
				if (_RightElement != null)
					maximum = _RightElement.RightLimit;

				// The maximum is tested first, so when minimum exceeds maximum the result is
				// maximum.
				if (value > maximum)
					finalValue = maximum;
				else if (value < minimum)
					finalValue = minimum;

				int newPosition = ValueToPosition(finalValue);
				// The position is updated even when the value is unchanged, so reassigning the
				// same value re-places the knob after the panel is resized.
				if (newPosition != this.Left)
				{
					this.Left = newPosition;
					this.Refresh();
				}
				// ValueChanged fires only when the clamped value actually differs from the stored
				// one.
				if (finalValue != _Value)
				{
					_Value = finalValue;
					this.OnValueChanged();
				}
			}
		}

		/// <summary>
		/// Inverse of ValueToPosition: with the numbers traced there, Left 50 becomes 55 after the
		/// alignment step and then (100 * (55 - 5)) / 200 + 0 = 25.
		/// </summary>
		public int PositionToValue(int position)
		{
			double retval = 0;
			switch (_ValueAlignment)
			{
				case HorizontalAlignment.Center:
				{
					position += (Width / 2);
					break;
				}
				case HorizontalAlignment.Right:
				{
					position += Width;
					break;
				}
				case HorizontalAlignment.Left:
				{
					break;
				}
			}

			if (_LeftElement == null && _RightElement != null)
			{
				position += _RightElement.Width / 2;
			}
			if (_LeftElement != null && _RightElement == null)
			{
				position -= _LeftElement.Width / 2;
			}


			if (this.RightToLeft == RightToLeft.No)
				retval = (((float)ParentPanel.Maximum - (float)ParentPanel.Minimum) * (position - ParentPanel.SliderMargin)) / ParentPanel.SliderWidth + ParentPanel.Minimum;
			else
				retval = ParentPanel.Minimum + ParentPanel.Maximum - ((((float)ParentPanel.Maximum - (float)ParentPanel.Minimum) * (position - ParentPanel.SliderMargin)) / ParentPanel.SliderWidth + ParentPanel.Minimum);

			// Math.Round with its default mode rounds halves to the nearest even number, so 2.5
			// becomes 2 and 3.5 becomes 4.
			retval = System.Math.Round(retval);
			return (int)retval;
		}
		#endregion
	}
}
