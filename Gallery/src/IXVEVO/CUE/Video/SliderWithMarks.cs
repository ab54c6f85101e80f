using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IXVEVO.CUE.Windows.Controls.OneVoice;

namespace IXVEVO.CUE.Video
{
	/// <summary>
	/// A SliderPanel (current knob and the start and end limit marks) between two nudger buttons.
	/// A nudger moves the current knob by SmallChange; with the focus, the arrow keys do the same
	/// and the page keys move it by LargeChange. Value, range and limit properties and the
	/// slider's events are those of the SliderPanel, raised with this control as the sender.
	/// </summary>
	public class SliderWithMarks : IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel
	{
		private SliderPanel _Slider;
		private NudgerButton _DecreaseNudger;
		private NudgerButton _IncreaseNudger;
		private System.Windows.Forms.ToolTip _ToolTips;
		private System.ComponentModel.IContainer components;

		private bool _NudgerButtonsVisible = false;
		private string _DecreaseNudgerToolTipText;
		private string _IncreaseNudgerToolTipText;

		public event EventHandler ValueChanged;
		public event EventHandler Scroll;
		public event EventHandler MinValueChanged;
		public event EventHandler MaxValueChanged;

		public SliderWithMarks()
		{
			// Must run first: the steps below use _Slider, which exists only once
			// InitializeComponent has built it.
			InitializeComponent();
			// Taking the focus lets the arrow and page keys reach ProcessDialogKey.
			SetStyle(ControlStyles.Selectable, true);
			TabStop = true;

			// The knobs are linked once the slider holds them all.
			_Slider.Load();
		}

		/// <summary>
		/// Disposing components disposes the ToolTip created into it; the slider and the nudgers
		/// are disposed as child controls by base.Dispose.
		/// </summary>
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
		/// The children keep TabStop off so the focus stays on this control and its keys reach
		/// ProcessDialogKey. The nudgers are added after _Slider so they dock first and take the
		/// left and right 13 pixels; Fill then gets the rest, e.g. 274 of the default 300.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._Slider = new IXVEVO.CUE.Video.SliderPanel();
			this._DecreaseNudger = new IXVEVO.CUE.Video.NudgerButton();
			this._IncreaseNudger = new IXVEVO.CUE.Video.NudgerButton();
			this._ToolTips = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// _DecreaseNudger
			// 
			this._DecreaseNudger.Dock = System.Windows.Forms.DockStyle.Left;
			this._DecreaseNudger.Name = "_DecreaseNudger";
			this._DecreaseNudger.NudgerIcon = NudgerButton.NudgerIconType.LeftArrow;
			this._DecreaseNudger.Size = new System.Drawing.Size(13, 21);
			this._DecreaseNudger.TabStop = false;
			this._DecreaseNudger.Visible = false;
			this._DecreaseNudger.Click += new System.EventHandler(this._DecreaseNudger_Click);
			// 
			// _IncreaseNudger
			// 
			this._IncreaseNudger.Dock = System.Windows.Forms.DockStyle.Right;
			this._IncreaseNudger.Name = "_IncreaseNudger";
			this._IncreaseNudger.NudgerIcon = NudgerButton.NudgerIconType.RightArrow;
			this._IncreaseNudger.Size = new System.Drawing.Size(13, 21);
			this._IncreaseNudger.TabStop = false;
			this._IncreaseNudger.Visible = false;
			this._IncreaseNudger.Click += new System.EventHandler(this._IncreaseNudger_Click);
			// 
			// _Slider
			// 
			this._Slider.Dock = System.Windows.Forms.DockStyle.Fill;
			this._Slider.Name = "_Slider";
			this._Slider.TabStop = false;
			this._Slider.ValueChanged += new System.EventHandler(this._Slider_ValueChanged);
			this._Slider.Scroll += new System.EventHandler(this._Slider_Scroll);
			this._Slider.MinValueChanged += new System.EventHandler(this._Slider_MinValueChanged);
			this._Slider.MaxValueChanged += new System.EventHandler(this._Slider_MaxValueChanged);
			this._Slider.MouseDown += new System.Windows.Forms.MouseEventHandler(this._Slider_MouseDown);
			// 
			// SliderWithMarks
			// 
			this.Controls.Add(this._Slider);
			this.Controls.Add(this._DecreaseNudger);
			this.Controls.Add(this._IncreaseNudger);
			this.Size = new System.Drawing.Size(300, 21);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Each relay raises the slider's event again with this control as sender, so handlers
		/// never see the inner SliderPanel.
		/// </summary>
		protected virtual void OnValueChanged()
		{
			if (ValueChanged != null)
			{
				ValueChanged(this, EventArgs.Empty);
			}
		}

		protected virtual void OnScroll()
		{
			if (Scroll != null)
			{
				Scroll(this, EventArgs.Empty);
			}
		}

		protected virtual void OnMinValueChanged()
		{
			if (MinValueChanged != null)
			{
				MinValueChanged(this, EventArgs.Empty);
			}
		}

		protected virtual void OnMaxValueChanged()
		{
			if (MaxValueChanged != null)
			{
				MaxValueChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The arrow keys move the current knob by SmallChange, the page keys by LargeChange.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// keyData carries modifier bits, so Shift+Left or Ctrl+PageUp match no case and go to
			// the base handling. Returning true consumes the key, so Left and Right no longer move
			// the focus; Up and Down are left to the base. PageUp lowers the value and PageDown
			// raises it.
			switch (keyData)
			{
				case Keys.Left:
					Nudge(-SmallChange);
					return true;

				case Keys.Right:
					Nudge(SmallChange);
					return true;

				case Keys.PageUp:
					Nudge(-LargeChange);
					return true;

				case Keys.PageDown:
					Nudge(LargeChange);
					return true;

				default:
					return base.ProcessDialogKey(keyData);
			}
		}

		/// <summary>
		/// Keyboard and nudger moves raise Scroll here, as a drag on the slider does through
		/// _Slider_Scroll; ValueChanged arrives only through the slider's own event.
		/// </summary>
		private void Nudge(int change)
		{
			Value += change;
			OnScroll();
		}

		private void _DecreaseNudger_Click(object sender, EventArgs e)
		{
			Nudge(-SmallChange);
			// Returns the focus to this control, so the arrow and page keys keep working after a
			// click on a nudger.
			Focus();
		}

		private void _IncreaseNudger_Click(object sender, EventArgs e)
		{
			Nudge(SmallChange);
			Focus();
		}

		private void _Slider_ValueChanged(object sender, EventArgs e)
		{
			OnValueChanged();
		}

		private void _Slider_Scroll(object sender, EventArgs e)
		{
			OnScroll();
		}

		private void _Slider_MinValueChanged(object sender, EventArgs e)
		{
			OnMinValueChanged();
		}

		private void _Slider_MaxValueChanged(object sender, EventArgs e)
		{
			OnMaxValueChanged();
		}

		private void _Slider_MouseDown(object sender, MouseEventArgs e)
		{
			// Pressing the mouse on the slider moves the focus here, so the keys then act on the
			// slider just used.
			Focus();
		}

		/// <summary>
		/// Value is kept out of the designer and its generated code; only the range, change steps
		/// and ticks are design-time properties.
		/// </summary>
		[Browsable(false),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 DefaultValue(0),
		 Localizable(false)]
		public int Value
		{
			get { return _Slider.Value; }
			set { _Slider.Value = value; }
		}

		[Browsable(true), Localizable(false), Category("Appearance"),
		 Description("Minimum value of the slider.")]
		public int Minimum
		{
			get { return _Slider.Minimum; }
			set { _Slider.Minimum = value; }
		}

		[Browsable(true), Localizable(false), Category("Appearance"),
		 Description("Maximum value of the slider.")]
		public int Maximum
		{
			get { return _Slider.Maximum; }
			set { _Slider.Maximum = value; }
		}

		[Browsable(false),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Localizable(false)]
		public int MinSliderValue
		{
			get { return _Slider.MinSliderValue; }
			set { _Slider.MinSliderValue = value; }
		}

		[Browsable(false),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Localizable(false)]
		public int MaxSliderValue
		{
			get { return _Slider.MaxSliderValue; }
			set { _Slider.MaxSliderValue = value; }
		}

		[Browsable(true), Localizable(false), Category("Appearance"),
		 Description("Large increment when clicking on slider or using page-up/down keys.")]
		public int LargeChange
		{
			get { return _Slider.LargeChange; }
			set { _Slider.LargeChange = value; }
		}

		[Browsable(true), Localizable(false), Category("Appearance"),
		 Description("Small increment when clicking on on nudger buttons or using arrow keys.")]
		public int SmallChange
		{
			get { return _Slider.SmallChange; }
			set { _Slider.SmallChange = value; }
		}

		[Browsable(true), Localizable(false), Category("Appearance"),
		 Description("Sets the value to increment between displayed tickmarks.")]
		public int TickFrequency
		{
			get { return _Slider.TickFrequency; }
			set { _Slider.TickFrequency = value; }
		}

		[Browsable(true), Localizable(false), Category("Appearance"),
		 DefaultValue(TickStyles.None),
		 Description("Sets where the tick marks are displayed: none, above, below or both.")]
		public TickStyles TickStyle
		{
			get { return _Slider.TickStyle; }
			set { _Slider.TickStyle = value; }
		}

		/// <summary>
		/// Shows the start and end limit marks; without them the track outside the limits is
		/// shaded.
		/// </summary>
		[Browsable(false),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 DefaultValue(false),
		 Localizable(false)]
		public bool UseLimitMarks
		{
			get { return _Slider.UseLimitMarks; }
			set { _Slider.UseLimitMarks = value; }
		}

		[Browsable(true), Category("Appearance"), DefaultValue(false),
		 Description("Selects whether nudger buttons will be displayed or not.")]
		public bool NudgerButtonsVisible
		{
			// A separate field keeps the setting: Control.Visible reads false while any parent is
			// hidden, so the nudgers' Visible alone would report false before the form is shown.
			get { return _NudgerButtonsVisible; }
			set
			{
				_NudgerButtonsVisible = value;
				_DecreaseNudger.Visible = value;
				_IncreaseNudger.Visible = value;
			}
		}

		[Browsable(false),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 DefaultValue(null),
		 Localizable(false)]
		public string ToolTipText
		{
			get { return _Slider.ToolTipText; }
			set { _Slider.ToolTipText = value; }
		}

		[Browsable(false),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 DefaultValue(null),
		 Localizable(false)]
		public string KnobToolTipText
		{
			get { return _Slider.KnobToolTipText; }
			set { _Slider.KnobToolTipText = value; }
		}

		[Browsable(false),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 DefaultValue(null),
		 Localizable(false)]
		public string MinLimitToolTipText
		{
			get { return _Slider.MinLimitToolTipText; }
			set { _Slider.MinLimitToolTipText = value; }
		}

		[Browsable(false),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 DefaultValue(null),
		 Localizable(false)]
		public string MaxLimitToolTipText
		{
			get { return _Slider.MaxLimitToolTipText; }
			set { _Slider.MaxLimitToolTipText = value; }
		}

		[Browsable(false),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 DefaultValue(null),
		 Localizable(false)]
		public string DecreaseNudgerToolTipText
		{
			get { return _DecreaseNudgerToolTipText; }
			set
			{
				// Kept in a field so the getter returns exactly what was set, null included.
				_DecreaseNudgerToolTipText = value;
				_ToolTips.SetToolTip(_DecreaseNudger, value);
			}
		}

		[Browsable(false),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 DefaultValue(null),
		 Localizable(false)]
		public string IncreaseNudgerToolTipText
		{
			get { return _IncreaseNudgerToolTipText; }
			set
			{
				_IncreaseNudgerToolTipText = value;
				_ToolTips.SetToolTip(_IncreaseNudger, value);
			}
		}
	}
}
