/*
 * Three themed Windows Forms controls take their colours and images from the skin once their
 * window handle exists, and use fixed fallbacks at design time. WhiteToolbarButton computes
 * highlight, text and focus rectangles that leave room for an image. ToolbarControl places its
 * visible children left to right with a two-pixel divider gap, and wraps tall children or explicit
 * groups in an inner ToolbarPanel. Each panel hides itself when none of its children is visible,
 * and that change re-runs the toolbar layout through its VisibleChanged subscription.
 * UndoRedoControl pairs two toolbar buttons and implements IUndoRedoUI by turning their clicks
 * into requested events and keeping the descriptions as tooltip text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using Control = System.Windows.Forms.Control;
using System.Drawing.Drawing2D;
using IXVEVO.CUE.Skinning.OneVoiceSkin;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	#region WhiteToolbarButton
	/// <summary>
	/// Toolbar button that overrides press, hover and disabled colours and reserves the image area
	/// when computing its highlight and text rectangles.
	/// </summary>
	public class WhiteToolbarButton : OVButton
	{
		#region Constructors
		public WhiteToolbarButton() : base()
		{
			InitializeComponent();
		}
		#endregion

		#region Overriden virtual functions
		protected override void OnHandleCreated(System.EventArgs e)
		{
			base.OnHandleCreated(e);
			// At design time fixed named colours are used instead of skin lookups; at run time the
			// skin supplies all three.
			if(DesignMode)
			{
				MouseDownBackColor = Color.DarkGray;
				MouseOverBackColor = Color.LightGray;
				DisabledForeColor  = Color.Gray;
			}
			else
			{
				LoadOVColors();
			}
		}//OnHandleCreated()
		#endregion

		#region Utility Methods
		private void LoadOVColors()
		{
			MouseDownBackColor = Skin.GetColor("Color8");
			MouseOverBackColor = Skin.GetColor("Grey6");
			DisabledForeColor  = Skin.GetColor("Grey12");
		}
		#endregion
		#region Overrides - Properties

		/// <summary>
		/// Only when both an image and text are present does the highlight skip the image. For a
		/// left-to-right button with a 16-pixel image and Right 80, left is 21 and the width is 59.
		/// Without an image the highlight keeps a two-pixel margin on the leading side.
		/// </summary>
		override protected Rectangle SelectionHighlightRectangle
		{
			get
			{
				int left	= (RightToLeft == RightToLeft.Yes? 0: 2);
				int right = (RightToLeft == RightToLeft.Yes? ClientRectangle.Right - 2: ClientRectangle.Right);
				if (this.Image != null && this.Text.Length > 0)
				{
					if (RightToLeft == RightToLeft.Yes)
					{
						right	= ClientRectangle.Right - Image.Width - 4 - 1;
						left	= 0;
					}
					else
					{
						left	= (Image.Width + 4 + 1);
						right	= ClientRectangle.Right;
					}
				}
				return new Rectangle( left, 0, right - left, ClientRectangle.Bottom);
			}
		}//SelectionHighlightRectangle
	
		/// <summary>
		/// The image is skipped whenever Image is set, even with no text, and with one more pixel
		/// than the highlight. A 16-pixel image with Right 80 gives left 22 and width 58, and in
		/// right-to-left mode right 58 and left 0.
		/// </summary>
		override protected Rectangle TextRectangle
		{
			get
			{
				int left	= (RightToLeft == RightToLeft.Yes? 0: 2);
				int right = (RightToLeft == RightToLeft.Yes? ClientRectangle.Right - 2: ClientRectangle.Right);
				if (Image != null)
				{
					if (RightToLeft == RightToLeft.Yes)
					{
						right = ClientRectangle.Right - Image.Width - 5 - 1;
						left = 0;
					}
					else
					{
						left = (Image.Width + 5 + 1);
						right = ClientRectangle.Right;
					}
				}
				return new Rectangle(left, 0 , right - left , ClientRectangle.Bottom);
			}
		}//TextRectangle

		/// <summary>
		/// Insets the highlight by one pixel on every side; a highlight of (21,0,59,24) becomes
		/// (22,1,57,22).
		/// </summary>
		override protected Rectangle FocusRectangle
		{
			get
			{
				Rectangle rect = SelectionHighlightRectangle;
				rect = new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 2);
				return rect;
			}
		}
		
		override protected StringAlignment HorizontalTextAlignment
		{
			get
			{
				// Text is placed at the near edge of TextRectangle regardless of the base class
				// setting.
				return StringAlignment.Near;
			}
		}
		#endregion
		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
	}
#endregion

	#region ToolbarControl
	/// <summary>
	/// ParentControlDesigner lets child controls be dropped onto the toolbar in the forms designer.
	/// </summary>
	[Designer("System.Windows.Forms.Design.ParentControlDesigner,System.Design", typeof(System.ComponentModel.Design.IDesigner))]
	[Description("Provides a toolbar container with auto-layout of child controls")]
	public class ToolbarControl : LimitedL10N.UserControl
	{
		#region Container Designer defined components field.
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Gap left after each visible child during layout, filled by the shadow and highlight
		/// lines that DrawDivider paints.
		/// </summary>
		private const int DividerWidth = 2;
		/// <summary>
		/// Height of the shadow strip painted along the bottom; dividers stop above it.
		/// </summary>
		private const int DropShadowHeight = 3;
		private const int ToolbarHeight = 27;
		/// <summary>
		/// A child whose bottom edge (Location.Y + Height) exceeds this is moved into a
		/// ToolbarPanel during layout; 27 minus the 3-pixel shadow gives 24.
		/// </summary>
		public const int MaxChildControlHeight = 24;
		#endregion
		#region Fields

		private Color _BackgroundColor = Color.FromKnownColor(KnownColor.Control);
		private Color _ShadowColor = Color.FromKnownColor(KnownColor.ControlDark);
		private Color _HighlightColor = Color.FromKnownColor(KnownColor.ControlLightLight);
		/// <summary>
		/// Re-entry guard for LayoutChildControls, which changes Controls and child visibility and
		/// so raises events that call it again on the same thread.
		/// </summary>
		private bool _PerformingLayout = false;
		#endregion

		#region Construction
		public ToolbarControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// This should be set so that we don't have a bunch of flicker.
			SetStyle(	ControlStyles.AllPaintingInWmPaint |
						ControlStyles.DoubleBuffer |
						ControlStyles.UserPaint, true);
		}
			
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// Colours are loaded before BackColor is assigned so the back colour matches the skin;
			// at design time the system-colour field defaults remain.
			if (!DesignMode)
				LoadOVColors();
			BackColor = _BackgroundColor;
		}

		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ToolbarControl));
			// 
			// ToolbarControl
			// 
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ToolbarControl";
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
		}
		#endregion

		#region Overrides
		protected override System.Drawing.Size DefaultSize
		{
			get 
			{
				// Keeps the base default width and fixes the height at 27 pixels.
				return new Size(base.DefaultSize.Width, ToolbarHeight);
			}
		}
		//DefaultSize

		protected override void OnLayout(LayoutEventArgs levent)
		{
			// Children are repositioned before the base layout runs.
			LayoutChildControls();
			base.OnLayout (levent);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			// Every child is watched so that showing or hiding it reflows the row and closes or
			// opens its slot.
			e.Control.VisibleChanged += new System.EventHandler(ChildControl_VisibleChanged);
			base.OnControlAdded (e);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged (e);
			// Groups are left as they were while the toolbar was hidden, so they are brought up
			// to date with their children once it is shown again.
			if (Visible)
			{
				// Each panel recomputes its visibility from its children now that they report
				// their real state.
				for (int i = 0; i < Controls.Count; i++)
				{
					if (Controls[i] is ToolbarPanel)
						((ToolbarPanel)Controls[i]).DetermineVisibility();
				}
			}
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			// Clearing a removed panel detaches its children, and the panel's own OnControlRemoved
			// drops its handlers on each of them.
			if (e.Control is ToolbarPanel)
				e.Control.Controls.Clear();
			// A fresh delegate removes the earlier subscription because delegates compare equal by
			// target and method.
			e.Control.VisibleChanged -= new System.EventHandler(ChildControl_VisibleChanged);
			base.OnControlRemoved (e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			using (SolidBrush b = new SolidBrush(_BackgroundColor))
			{
				using (SolidBrush shadowBrush = new SolidBrush(_ShadowColor))
				{
					// For a height of 27 the background covers rows 0 to 23 and the shadow covers
					// rows 24 to 26.
					Rectangle rect = new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height - DropShadowHeight);
					g.FillRectangle(b, rect);

					rect = new Rectangle( 0, ClientRectangle.Height - DropShadowHeight, ClientRectangle.Width, DropShadowHeight);
					g.FillRectangle(shadowBrush, rect);

					DrawChildDividers(g);
				}
			}
		}
		#endregion

		#region AddGroup
		/// <summary>
		/// Each public AddGroup overload suspends layout around the helper so only one layout pass
		/// runs after the panel is added; -1 appends it at the end.
		/// </summary>
		public Control AddGroup(Control[] controls)
		{
			Control ctrl = null;

			SuspendLayout();
			ctrl = AddGroup(controls, null, null, -1);
			ResumeLayout();

			return ctrl;
		}
		//AddGroup()

		public Control AddGroup(Control[] controls, int[] preSpacing)
		{
			Control ctrl = null;

			SuspendLayout();
			ctrl = AddGroup(controls, preSpacing, null, -1);
			ResumeLayout();

			return ctrl;
		}
		//AddGroup()

		public Control AddGroup(Control[] controls, int[] preSpacing, int[] postSpacing)
		{
			Control ctrl = null;

			SuspendLayout();
			ctrl = AddGroup(controls, preSpacing, postSpacing, -1);
			ResumeLayout();

			return ctrl;
		}
		//AddGroup()

		//This will remove the given controls that already exist in the toolbar and replace them with a toolbarpanel in there place
		public Control DefineGroup(Control[] controls)
		{
			Control ctrl = null;

			// Null spacing packs the grouped controls edge to edge.
			ctrl = DefineGroup(controls, null, null);

			return ctrl;
		}
		//DefineGroup()

		public Control DefineGroup(Control[] controls, int[] preSpacing)
		{
			Control ctrl = null;

			ctrl = DefineGroup(controls, preSpacing, null);

			return ctrl;
		}
		//DefineGroup()

		//This will remove the given controls that already exist in the toolbar and replace them with a toolbarpanel in there place
		public Control DefineGroup(Control[] controls, int[] preSpacing, int[] postSpacing)
		{
			Control ctrl = null;

			SuspendLayout();
			// A null or empty array changes nothing and returns null.
			if( (controls != null) && (controls.Length > 0) )
			{
				// The slot of the first control is read before removal so the panel takes its
				// place. If that control is not in the toolbar, IndexOf gives -1 and the panel is
				// appended.
				int index = Controls.IndexOf(controls[0]);
				for(int i=0; i < controls.Length; i++)
				{
					// Removing from the toolbar also drops the toolbar's VisibleChanged handler on
					// each control before it moves into the panel.
					Controls.Remove(controls[i]);
				}
				ctrl = AddGroup(controls,preSpacing, postSpacing, index);
			}
			ResumeLayout();

			return ctrl;
		}//DefineGroup()
		#endregion

		#region AddGroup - helper
		/// <summary>
		/// Packs controls horizontally and keeps each one's Y. With widths 20 and 30, preSpacing
		/// {2} and postSpacing {0,4}, the controls land at x 2 and 22 and the panel is 56 by 24.
		/// Spacing arrays shorter than controls add nothing for later indices.
		/// </summary>
		protected Control AddGroup(Control[] controls, int[] preSpacing, int[] postSpacing, int anchorIndex)
		{
			ToolbarPanel panel = null;

			if (((controls != null) && (controls.Length > 0)))
			{
				panel = new ToolbarPanel();
				int x = 0;
				for(int i=0; i < controls.Length; i++)
				{
					Control ctrl = controls[i];
					if ((preSpacing != null) && (i < preSpacing.Length))
					{
						x += preSpacing[i];
					}
					ctrl.Location = new Point(x, ctrl.Location.Y);
					panel.Controls.Add(ctrl);
					x += ctrl.Width;
					if ((postSpacing != null) && (i < postSpacing.Length))
						x += postSpacing[i];
				}

				panel.Size = new Size(x, MaxChildControlHeight);
				Controls.Add(panel);
				if (anchorIndex != -1)
					Controls.SetChildIndex(panel, anchorIndex);
			}
			return panel;
		}//AddGroup()
		#endregion

		#region Utility Methods
		protected void LoadOVColors()
		{
			_BackgroundColor =  Skin.GetColor("Grey1");
			_ShadowColor =      Skin.GetColor("Grey4");
			_HighlightColor =   Skin.GetColor("Grey6");
		}

		protected void LayoutChildControls()
		{
			// The lock is re-entrant on the same thread, so the flag is what actually stops nested
			// calls from running a second pass.
			lock(this)
			{
				if(_PerformingLayout == false)
				{
					_PerformingLayout = true;
					// Visible children are placed from x 0 with a DividerWidth gap; widths 24 and
					// 40 give x 0 and 26. Hidden children keep their location and take no space.
					int x = 0;
					for (int i = 0; i < this.Controls.Count; i++)
					{
						Control ctrl = Controls[i];

						//Design-time support for clicking on controls to set properties
						if (!this.DesignMode)
						{ //if the size of the control is more than the maximum height we will allow (toolbar height - 3px) then put it into the toolbarpanel
							// The tall child is replaced at the same index by a panel of its width
							// and 24 high, with the child at panel x 0. The panel copies the
							// child's visibility and is then positioned as if it were the child.
							// At its default location the panel's bottom is 24, so later passes do
							// not wrap it again.
							if (ctrl.Location.Y  + ctrl.Height > MaxChildControlHeight)
							{
								this.SuspendLayout();
								Controls.RemoveAt(i);
								ToolbarPanel panel = new ToolbarPanel();
								panel.Size = new Size(ctrl.Width, MaxChildControlHeight);
								ctrl.Location = new Point(0, ctrl.Location.Y);
								panel.Controls.Add(ctrl);
								panel.Visible = ctrl.Visible;
								Controls.Add(panel);
								Controls.SetChildIndex(panel, i);
								// Resuming without an immediate layout avoids a nested pass while
								// this loop is still walking Controls.
								this.ResumeLayout(false);
								ctrl = panel;
							}
						}
						if (ctrl.Visible)
						{
							ctrl.Location = new Point(x, ctrl.Location.Y);
							x += ctrl.Width + DividerWidth;
						}
					}
					_PerformingLayout = false;
					// Repaints so the dividers follow the new child positions.
					Invalidate();
				}
			}
		}//LayoutChildControls()

		/// <summary>
		/// Draws one divider after every visible child except the last, at that child's right edge.
		/// With A visible, B hidden and C visible, the count is 2 and one divider is drawn after A,
		/// because j skips B.
		/// </summary>
		protected void DrawChildDividers(Graphics g)
		{
			if( Controls.Count > 0 )
			{
				using (Pen shadowPen = new Pen(_ShadowColor))
				{
					using (Pen highlightPen = new Pen(_HighlightColor))
					{
						int visibleChildCount = 0;
						for (int i = 0; i < Controls.Count; i++)
						{
							if (Controls[i].Visible)
								visibleChildCount++;
						}
						int j = 0;
						for(int i = 0; i < visibleChildCount - 1; i++)
						{
							Control ctrl = Controls[j];
							while (!ctrl.Visible)
							{
								j++;
								ctrl = Controls[j];
							}
							int x = ctrl.Location.X + ctrl.Size.Width;
							
							DrawDivider( x, g, shadowPen, highlightPen );
							j++;
						}
					}
				}
			}
		}//DrawChildDividers()

		protected void DrawDivider( int x, Graphics g, Pen shadowPen, Pen highlightPen)
		{
            // Skips a divider whose highlight line would fall outside the control; for height 27
            // both lines run from y 0 to 23.
            if (x + 1 < this.Width)
            {
                g.DrawLine(shadowPen, x, 0, x, ClientRectangle.Height - DropShadowHeight - 1);
                g.DrawLine(highlightPen, x + 1, 0, x + 1, ClientRectangle.Height - DropShadowHeight - 1);
            }
		}//DrawDivider()
		#endregion

		#region Event Handlers
		private void ChildControl_VisibleChanged(object sender, EventArgs e)
		{
			LayoutChildControls();
		}
		#endregion

		#region Embedded Class - ToolbarPanel
		/// <summary>
		/// Panel that hides itself when it has no visible child, so the toolbar layout gives it no
		/// width and draws no divider for it.
		/// </summary>
		protected class ToolbarPanel: LimitedL10N.Panel
		{
			protected override void OnControlAdded(ControlEventArgs e)
			{
				e.Control.VisibleChanged += new System.EventHandler(Control_VisibleChanged);
				DetermineVisibility();
				base.OnControlAdded (e);
			}

			protected override void OnControlRemoved(ControlEventArgs e)
			{
				e.Control.VisibleChanged -= new System.EventHandler(Control_VisibleChanged);
				DetermineVisibility();
				base.OnControlRemoved (e);
			}

			private void Control_VisibleChanged(object sender, EventArgs e)
			{
				DetermineVisibility();
			}

			internal void DetermineVisibility()
			{
				// Setting Visible to true first and then to the computed value makes sure a
				// VisibleChanged event is raised whenever the panel ends up hidden, even if it was
				// already hidden.
				// While the toolbar itself is hidden, children report hidden regardless of their
				// own state, so the panel's state is left as it is.
				if (Parent != null && !Parent.Visible)
					return;
				Visible = true;
				bool anyVisible = false;
				// A panel with no children ends up hidden.
				for (int i = 0; i < Controls.Count; i++)
				{
					if (Controls[i].Visible)
					{
						anyVisible = true;
						break;
					}
				}
				Visible = anyVisible;
			}
		}
		#endregion
	}//ToolbarControl
	#endregion

	#region UndoRedoControl
	/// <summary>
	/// Undo/redo button pair whose clicks are raised as the IUndoRedoUI request events and whose
	/// descriptions live only as tooltip text.
	/// </summary>
	[Designer("System.Windows.Forms.Design.ParentControlDesigner,System.Design", typeof(System.ComponentModel.Design.IDesigner))]
	[Description("Provides a consolidated button pair for Undo / Redo operations")]
	public class UndoRedoControl : LimitedL10N.UserControl, IXVEVO.CUE.Utilities.UndoRedoUtilities.IUndoRedoUI
	{
		#region Designer defined fields.
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		public const int DefaultHeight = 24;
		public const int DefaultWidth = 51;//27 pixels for undo plus 24 pixels for redo
		
		private ToolbarButton	_UndoButton = null;
		private ToolbarButton	_RedoButton = null;

		/// <summary>
		/// One tooltip holds the text for both buttons; the public tooltip properties and the
		/// interface descriptions read and write this same store.
		/// </summary>
		private System.Windows.Forms.ToolTip _ToolTip = new System.Windows.Forms.ToolTip();

		/// <summary>
		/// Backing delegates for the explicitly implemented events; they stay null until something
		/// subscribes.
		/// </summary>
		private EventHandler	_UndoRequestedDelegate = null;
		private EventHandler	_RedoRequestedDelegate = null;

		#region Construction
		public UndoRedoControl() : base()
		{
			InitializeComponent();

			// Click handlers are attached after InitializeComponent, which is where both buttons
			// are created.
			_UndoButton.Click += new System.EventHandler(_UndoButton_Click);
			_RedoButton.Click += new System.EventHandler(_RedoButton_Click);

			// The local named Text hides the control's Text property; resource strings give the
			// initial tooltips until a description replaces them.
			String Text = Resources.StringResourceManager.GetString(Resources.UndoButtonToolTipText);
			_ToolTip.SetToolTip(_UndoButton, Text);

			Text = Resources.StringResourceManager.GetString(Resources.RedoButtonToolTipText);
			_ToolTip.SetToolTip(_RedoButton, Text);
			// The tooltip appears 100 milliseconds after the pointer settles.
			_ToolTip.InitialDelay = 100;

		}//UndoRedoControl()
		#endregion

		#region Overrides - virtual methods
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// In the designer the letters U and R replace the skin bitmaps.
			if(DesignMode)
			{
				_UndoButton.Text = "U";
				_RedoButton.Text = "R";
			}
			else
			{
				LoadOVBitmaps();
			}
		}//OnHandleCreated()

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UndoRedoControl));
			this._UndoButton = new IXVEVO.CUE.Windows.Controls.OneVoice.ToolbarButton();
			this._RedoButton = new IXVEVO.CUE.Windows.Controls.OneVoice.ToolbarButton();
			this.SuspendLayout();
			// 
			// _UndoButton
			// 
			this._UndoButton.Font = ((System.Drawing.Font)(resources.GetObject("_UndoButton.Font")));
			this._UndoButton.Image = null;
			this._UndoButton.Location = ((System.Drawing.Point)(resources.GetObject("_UndoButton.Location")));
			this._UndoButton.Name = "_UndoButton";
			this._UndoButton.Size = ((System.Drawing.Size)(resources.GetObject("_UndoButton.Size")));
			this._UndoButton.TabIndex = 0;
			this._UndoButton.Text = resources.GetString("_UndoButton.Text");
			// 
			// _RedoButton
			// 
			this._RedoButton.Font = ((System.Drawing.Font)(resources.GetObject("_RedoButton.Font")));
			this._RedoButton.Image = null;
			this._RedoButton.Location = ((System.Drawing.Point)(resources.GetObject("_RedoButton.Location")));
			this._RedoButton.Name = "_RedoButton";
			this._RedoButton.Size = ((System.Drawing.Size)(resources.GetObject("_RedoButton.Size")));
			this._RedoButton.TabIndex = 1;
			this._RedoButton.Text = resources.GetString("_RedoButton.Text");
			// 
			// UndoRedoControl
			// 
			this.Controls.Add(this._RedoButton);
			this.Controls.Add(this._UndoButton);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "UndoRedoControl";
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

		#region Nested Public Properties for the Undo redo interface

		/// <summary>
		/// Shares its storage with the interface UndoDescription, and is hidden from designer
		/// serialization so it is set only from code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		[Browsable(false)]
		public string UndoButtonToolTipText
		{
			get
			{
				return _ToolTip.GetToolTip(this._UndoButton);
			}
			set
			{
				_ToolTip.SetToolTip(this._UndoButton, value);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		[Browsable(false)]
		public string RedoButtonToolTipText
		{
			get
			{
				return _ToolTip.GetToolTip(this._RedoButton);
			}
			set
			{
				_ToolTip.SetToolTip(this._RedoButton, value);
			}
		}
		#endregion

		#region Nested Private Propertied for the Undo redo interface
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		[Browsable(false)]
		protected override Size DefaultSize
		{
			get
			{
				// 51 by 24 pixels unless the resource-loaded size in InitializeComponent overrides
				// it.
				return new Size(DefaultWidth, DefaultHeight); //27 pixels for undo plus 24 pixels for redo
			}
		}

		#endregion

		#region Nested Private IUndoRedoUI Members
		//Private retained redodescription field.  Consumer uses Public Method functionality.
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		[Browsable(false)]
		string IXVEVO.CUE.Utilities.UndoRedoUtilities.IUndoRedoUI.RedoDescription
		{
			get
			{
				return _ToolTip.GetToolTip(this._RedoButton);
			}
			set
			{
				_ToolTip.SetToolTip(this._RedoButton, value);
			}
		}

		//Private retained redo enabled field.  Consumer uses Public Method functionality.
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		[Browsable(false)]
		bool IXVEVO.CUE.Utilities.UndoRedoUtilities.IUndoRedoUI.RedoEnabled
		{
			get
			{
				return _RedoButton.Enabled;
			}
			set
			{
				_RedoButton.Enabled = value;
			}
		}

		//Private retained redo visible field.  Consumer uses Public Method functionality.
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		[Browsable(false)]
		bool IXVEVO.CUE.Utilities.UndoRedoUtilities.IUndoRedoUI.Visible
		{
			get
			{
				// The interface Visible forwards to the control's own Visible property.
				return this.Visible;
			}
			set
			{
				this.Visible = value;
			}
		}

		//Private Undo requested functionality.
		[Localizable(false)]
		[Browsable(false)]
		event EventHandler IXVEVO.CUE.Utilities.UndoRedoUtilities.IUndoRedoUI.UndoRequested
		{
			add
			{
				// Subscriptions are combined into the private delegate that OnUndoButtonClick
				// raises.
				_UndoRequestedDelegate += value;
			}
			remove
			{
				_UndoRequestedDelegate -= value;
			}
		}

		//Private Redo requested functionality.
		[Localizable(false)]
		[Browsable(false)]
		event EventHandler IXVEVO.CUE.Utilities.UndoRedoUtilities.IUndoRedoUI.RedoRequested
		{
			add
			{
				_RedoRequestedDelegate += value;
			}
			remove
			{
				_RedoRequestedDelegate -= value;
			}
		}

		//Private retained undo enabled field.  Consumer uses Public Method functionality.
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		[Browsable(false)]
		bool IXVEVO.CUE.Utilities.UndoRedoUtilities.IUndoRedoUI.UndoEnabled
		{
			get
			{
				return _UndoButton.Enabled;
			}
			set
			{
				_UndoButton.Enabled = value;
			}
		}

		//Private retained undo description field.  Consumer uses Public Method functionality.
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		[Browsable(false)]
		string IXVEVO.CUE.Utilities.UndoRedoUtilities.IUndoRedoUI.UndoDescription
		{
			get
			{
				return _ToolTip.GetToolTip(this._UndoButton);
			}
			set
			{
				_ToolTip.SetToolTip(this._UndoButton, value);
			}
		}
		#endregion

		#region private methods
		protected virtual void OnUndoButtonClick()
		{
			// Raises UndoRequested through EventsHelper with this control as sender and empty
			// arguments; being protected virtual, a subclass can override it.
			IXVEVO.CUE.Utilities.EventHelper.EventsHelper.RaiseEvent(_UndoRequestedDelegate, new object[]{this, EventArgs.Empty});
		}

		protected virtual void OnRedoButtonClick()
		{
			IXVEVO.CUE.Utilities.EventHelper.EventsHelper.RaiseEvent(_RedoRequestedDelegate, new object[]{this, EventArgs.Empty});
		}
		#endregion

		#region Utility Methods
		protected void LoadOVBitmaps()
		{
			// Bitmaps are fetched by skin ID. A null result is passed through as is and leaves
			// that button without an image.
			System.Drawing.Bitmap undoBitmap = Skin.GetBitmapByID("fw\\fw-undo-16.png");
			System.Drawing.Bitmap redoBitmap = Skin.GetBitmapByID("fw\\fw-redo-16.png");

			// For a right-to-left UI culture with mirroring enabled, each bitmap is flipped
			// horizontally in place so the arrows point the other way.
			if( MirrorRTLInBidiLanguages && RTLHelpers.IsRTLUICulture )
			{
				if( undoBitmap != null )
					undoBitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
				if( redoBitmap != null )
					redoBitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
			}

			_UndoButton.Image = undoBitmap;
			_UndoButton.ImageAlign = ContentAlignment.MiddleCenter;
			_RedoButton.Image = redoBitmap;
			_RedoButton.ImageAlign = ContentAlignment.MiddleCenter;
		}
		#endregion

		#region Event Handlers
		private void _UndoButton_Click(object sender, EventArgs e)
		{
			// Click events only forward to the overridable methods that raise the interface
			// events.
			OnUndoButtonClick();
		}

		private void _RedoButton_Click(object sender, EventArgs e)
		{
			OnRedoButtonClick();
		}
		#endregion
	}//UndoRedoControl
	#endregion
}
