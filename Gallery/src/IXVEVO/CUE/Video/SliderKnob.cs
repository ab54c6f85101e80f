using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using IXVEVO.CUE.Skinning;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.CUE.Utilities.Diagnostics;

[assembly: System.CLSCompliant(true)]

namespace IXVEVO.CUE.Video
{
	/// <summary>
	/// SliderKnob control
	/// </summary>
	public class SliderKnob : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl
	{
		//Debug
		private static HPDebug _HPDebug = HPDebug.GetInstance();

		#region  Private members
		private System.Drawing.Color _Color2 = System.Drawing.SystemColors.ControlDark;
		private System.Drawing.Color _Color3 = System.Drawing.SystemColors.ControlDarkDark;
		private int _MouseOffset;
		private int _PositionStart;
		private int _Value = 0;		
		private System.Windows.Forms.HorizontalAlignment _ValueAlignment = System.Windows.Forms.HorizontalAlignment.Center;
		private KnobStyles _KnobStyle =  KnobStyles.NoPoint;
		private SliderKnob _LeftElement = null;
		private SliderKnob _RightElement = null;
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// SliderKnob Constructor
		/// </summary>
		public SliderKnob()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.Cursor = Cursors.Hand;
			// DoubleBuffer stops the knob flickering while it is moved on every drag step.
			this.SetStyle(ControlStyles.UserPaint|ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer,true);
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

		#region Designer generated code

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

		#region Events
		/// <summary>
		/// Custom Value Changed event
		/// </summary>
		public event EventHandler ValueChanged;
		protected virtual void OnValueChanged()
		{
			if(ValueChanged != null)
			{
				EventArgs e = new EventArgs();
				ValueChanged(this, e);
			}
		}

		/// <summary>
		/// Custom Scroll event
		/// </summary>
		public event EventHandler Scroll;
		protected virtual void OnScroll()
		{
			if(Scroll != null)
			{
				EventArgs e = new EventArgs();
				Scroll(this, e);
			}
		}
		#endregion

		/// <summary>
		/// Onload override
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{			
			if(!DesignMode)
			{			
				_Color2 = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Color2");
				_Color3 = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Color3");
			}			
			
			base.OnLoad (e);
		}

		/// <summary>
		/// OnMouseDown override
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// These record the drag origin: the knob's Left and the pointer's X inside the knob
			// when the button was pressed.
			_PositionStart = Left;
			_MouseOffset = e.X;
			// A knob with exactly one neighbour pushes its value onto that neighbour, so the pair
			// starts the drag together.
			if(LeftElement != null && RightElement == null)
			{
				LeftElement.Value = Value;
			}
			else if(LeftElement == null && RightElement != null)
			{
				RightElement.Value = Value;
			}

			base.OnMouseDown (e);
		}

		protected override void OnMove(EventArgs e)
		{
			base.OnMove(e);
		}

		/// <summary>
		/// OnMouseMove override
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if(Capture && e.Button == MouseButtons.Left)
			{
				// New left edge = Left at press + pointer travel. It is turned into a value and
				// then held inside the panel range, or inside the range set by the linked knobs.
				int val = this.PositionToValue(e.X - _MouseOffset + _PositionStart);
				int min = this.ParentPanel.Minimum;
				int max = this.ParentPanel.Maximum;
				if(this.LeftElement != null)
				{
					min = this.LeftElement.LeftLimit;
				}
				if(this.RightElement != null)
				{
					max = this.RightElement.RightLimit;
				}
				if(val < min)
				{
					val = min;
				}
				if(val > max)
				{
					val = max;
				}
				if(val != Value)
				{
					Value = val;
					// The knob has moved to the snapped value, and e.X is measured from the knob's
					// new location. So the origin is reset to keep the pointer offset consistent.
					_PositionStart = Left;
					// An end knob with only one neighbour drags that neighbour along and raises
					// Scroll on it as well as on itself.
					if(this.LeftElement == null && RightElement != null)
					{
						this.RightElement.Value = this.Value;
						RightElement.OnScroll();
					}
					if(this.LeftElement != null && RightElement == null)
					{
						this.LeftElement.Value = this.Value;
						LeftElement.OnScroll();
					}
					this.OnScroll();
				}
			}
			base.OnMouseMove (e);
		}

		#region protected methods

		private void PaintPolygonAndShadow(Graphics graphics, Point[] points)
		{
			using(Pen Pen2 = new Pen(_Color2,1.0f))
			{				
				using(Pen Pen3 = new Pen(_Color3,1.0f))
				{
					using(SolidBrush Brush2 = new SolidBrush(_Color2))
					{					
						using(SolidBrush Brush3 = new SolidBrush(_Color3))
						{
							graphics.DrawPolygon(Pen3, points);
							graphics.FillPolygon(Brush3, points);

							// This offsets the caller's array in place. The dark polygon stays 1px
							// down and right, showing as a shadow under the lighter copy.
							for(int i = 0; i < points.GetLength(0); i++)
								points[i].Offset(-1,-1);
						
							graphics.DrawPolygon(Pen2, points);
							graphics.FillPolygon(Brush2, points);
						}
					}
				}
			}
		}
		
		private int ValueOffset
		{
			//Calculate the offset depending on the Alignment
				get
				{
					// Example: with Width 11, Center gives (11-1)/2 = 5 and Right gives 10.
					int RetVal = 0;
					switch (this.ValueAlignment)
					{
						case System.Windows.Forms.HorizontalAlignment.Left:
							RetVal = 0;
							break;
						case System.Windows.Forms.HorizontalAlignment.Right:
							RetVal = this.Width - 1;
							break;
						case System.Windows.Forms.HorizontalAlignment.Center:
							RetVal = (this.Width - 1) / 2;
							break;
					}
					return RetVal;
				}
		}
		
		private int ValueToPosition(int val)
		{
			//Determine the scroller position depending on the given value
			//and the RightToLeft and ValueAlignment settings
			int pos = this.Right;
			if(this.ParentPanel != null)
			{
				if(this.RightToLeft == System.Windows.Forms.RightToLeft.No)
				{
					// Example: SliderWidth 200, Minimum 0, Maximum 100, SliderMargin 5, val 25
					// gives 200*25/100+5 = 55. Center alignment with Width 11 then gives 55-5 =
					// 50.
					pos = (int)((float)(this.ParentPanel.SliderWidth) * ((float)(val - this.ParentPanel.Minimum) / (float)(this.ParentPanel.Maximum - this.ParentPanel.Minimum))) + this.ParentPanel.SliderMargin;
				}
				else
				{
					// In right-to-left layout the value is mirrored as Min+Max-val, so Maximum
					// sits at the left end.
					pos = (int)((float)(this.ParentPanel.SliderWidth) * ((float)(this.ParentPanel.Minimum + this.ParentPanel.Maximum - val - this.ParentPanel.Minimum) / (float)(this.ParentPanel.Maximum - this.ParentPanel.Minimum))) + this.ParentPanel.SliderMargin;
				}
			}
			// This step turns the point on the track into the knob's Left edge, based on which
			// part of the knob marks the value.
			switch(this._ValueAlignment)
			{
				case System.Windows.Forms.HorizontalAlignment.Center:
					pos -= this.Width / 2;
					break;
				case System.Windows.Forms.HorizontalAlignment.Right:
					pos -= this.Width;
					break;
				case System.Windows.Forms.HorizontalAlignment.Left:
					break;
			}
			// A knob with a single neighbour is shifted by half that neighbour's width, so the
			// pair sits side by side around the value. PositionToValue undoes these same shifts.
			if(this.LeftElement == null && this.RightElement != null)
			{

				pos -= this.RightElement.Width / 2;
			}
			if(this.LeftElement != null && this.RightElement == null)
			{
				pos += this.LeftElement.Width / 2 + 1;
			}
			return pos;
			
		}

		#endregion

		#region properties
		//Used internally to recalc various control positions
		private SliderPanel ParentPanel
		{
			// The knob must be hosted directly in a SliderPanel. Any other parent type makes this
			// cast throw, and a knob without a parent gets null.
			get {return (SliderPanel)this.Parent;}
		}

		/// <summary>
		/// Aligns the value of the SliderKnob to the center, right, or left side
		/// of the control.
		/// </summary>
		[
		Browsable(true),
		LocalizableAttribute(false),
		Category("Appearance"),
		Description("Sets the location on the knob that indicates the value of the knob."),
		DefaultValue(System.Windows.Forms.HorizontalAlignment.Center)
		]
		public System.Windows.Forms.HorizontalAlignment ValueAlignment
		{
			get{return _ValueAlignment;}
			set{_ValueAlignment = value;}
		}

		//<summary>
		//Sets the x co-ordinate position of the slider knob
		//<summary>
		[
		Browsable(false),		
		DefaultValue(null),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizableAttribute(false)
		]
		public int ValuePosition
		{
			get
			{
				return this.Left + ValueOffset;
			}
		}

		/// <summary>
		/// Whether to draw points on either side of the knob.
		/// </summary>
		[
		Browsable(true),		
		DefaultValue(KnobStyles.NoPoint),
		LocalizableAttribute(false)
		]
		public KnobStyles KnobStyle
		{
			get{return _KnobStyle;}
			set{_KnobStyle = value;}
		}

		/// <summary>
		/// The SliderKnob that sets the lower boundary of this SliderKnob.
		/// </summary>
		[
		Browsable(false),		
		DefaultValue(null),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizableAttribute(false)
		]
		public SliderKnob LeftElement
		{
			get{return _LeftElement;}
			set{_LeftElement = value;}
		}
		/// <summary>
		/// The SliderKnob that sets the upper boundary of this SliderKnob.
		/// </summary>
		[
		Browsable(false),		
		DefaultValue(null),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizableAttribute(false)
		]
		public SliderKnob RightElement
		{
			get{return _RightElement;}
			set{_RightElement = value;}
		}
		/// <summary>
		/// The largest distance that this slider knob may move.
		/// </summary>
		[
		Browsable(false),		
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizableAttribute(false)
		]
		public int RightLimit
		{
			// This walks the RightElement chain to its last knob and returns that knob's Value.
			// The outermost knob therefore bounds every knob to its left.
			get
			{
				if(this._RightElement != null)
				{
					return this._RightElement.RightLimit;
				}
				else
				{
					return this.Value;
				}
			}
		}
		/// <summary>
		/// The left limit.
		/// </summary>
		[
		Browsable(false),		
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizableAttribute(false)
		]
		public int LeftLimit
		{
			// This follows the LeftElement chain to the first knob and returns its Value.
			get
			{
				if(this._LeftElement != null)
				{
					return this._LeftElement.LeftLimit;
				}
				else
				{
					return this.Value;
				}
			}
		}
		/// <summary>
		/// The actual value of the SliderKnob.
		/// </summary>
		[
		Browsable(false),		
		DefaultValue(0),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizableAttribute(false)
		]
		public int Value
		{		
			get{return _Value;}
			set
			{
				int LocalValue = value;
				// Without a parent panel or neighbours the range is 0..0, so any value set becomes
				// 0.
				int localMin = 0;
				int localMax = 0;
				if(this.ParentPanel != null)
				{
					localMin = this.ParentPanel.Minimum;
					localMax = this.ParentPanel.Maximum;
				}
				// Linked knobs override the panel range, so a knob can never pass the end knobs of
				// its chain.
				if(this.LeftElement != null)
				{
					localMin = this.LeftElement.LeftLimit;
				}
				if(this.RightElement != null)
				{
					localMax = this.RightElement.RightLimit;
				}
				if(value > localMax)
				{
					LocalValue = localMax;
				}
				else if(value < localMin)
				{
					LocalValue = localMin;
				}
				int localPosition = this.ValueToPosition(LocalValue);
				// Left is assigned only on a real change, so no extra move and repaint happen.
				if(localPosition != this.Left)
				{
					this.Left = localPosition;
				}
				// ValueChanged fires only when the clamped value differs, so setting the same
				// value, or one clamped back to the current value, stays silent.
				if(LocalValue != this._Value)
				{
					this._Value = LocalValue;
					this.OnValueChanged();
				}
			}
		}
		/// <summary>
		/// Returns the value that corresponds to a horizontal position
		/// on the control.
		/// </summary>
		public int PositionToValue(int position)
		{

			//Determines the value corresponding to a position on the scroller
			//depending on the RightToLeft and ValueAlignment settings
			double val = 0;
			// This reverses ValueToPosition, adding back the alignment and neighbour offsets
			// before scaling. Example: 50 + 5 = 55, and 100*(55-5)/200 + 0 = 25.
			switch (this._ValueAlignment)
			{
				case System.Windows.Forms.HorizontalAlignment.Center:
					position += this.Width / 2;
					break;
				case System.Windows.Forms.HorizontalAlignment.Right:
					position += this.Width;
					break;
				case System.Windows.Forms.HorizontalAlignment.Left:
					break;
			}
			if(this.LeftElement == null && this.RightElement != null)
			{
				position += this.RightElement.Width / 2;
			}
			if(this.LeftElement != null && this.RightElement == null)
			{
				position -= this.LeftElement.Width / 2;
			}
			if(this.RightToLeft == System.Windows.Forms.RightToLeft.No)
			{
				val = (((float)(ParentPanel.Maximum) - (float)(ParentPanel.Minimum)) * (float)(position - ParentPanel.SliderMargin) / (float)(this.ParentPanel.SliderWidth) + (float)(ParentPanel.Minimum));
			}
			else
			{
				val = this.ParentPanel.Minimum + ParentPanel.Maximum - (((float)(this.ParentPanel.Maximum) - (float)(this.ParentPanel.Minimum)) * (float)(position - this.ParentPanel.SliderMargin) / (float)(this.ParentPanel.SliderWidth) + (float)(this.ParentPanel.Minimum));
			}
			// Math.Round rounds halves to the nearest even number, so 12.5 gives 12 and 13.5 gives
			// 14.
			val = System.Math.Round(val);
			return (int)val;				 	
		}
		#endregion
	}
}
