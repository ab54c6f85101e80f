/*
 * Builds a playback control that adds a black, fill-docked video panel to the base PlaybackControl
 * and hands that panel to the base class as its ViewingWindow. The nested panel class reacts to
 * two raw window messages, taking focus on mouse activation and raising DoubleClick on a left
 * double-click, before normal processing continues. Mouse, focus and double-click events from the
 * panel are forwarded to the control's own handlers, so code subscribed to the control sees input
 * made over the video. The panel's context menu is kept equal to the control's, at construction
 * and whenever ShowContextMenu is set.
 */
using System;
using System.ComponentModel;

using System.Drawing;
using System.Drawing.Imaging;					// required for PixelFormat
using System.Runtime.InteropServices;	// required for Marshal
using System.Windows.Forms;

using Interop.torrorel;

using IXVEVO.CUE.Windows.Controls.LimitedL10N;

namespace IXVEVO.CUE.Video
{
	public class VideoPlaybackControl : PlaybackControl
	{
		protected class VideoPanel : IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel
		{
			private const int WM_MOUSEACTIVATE	= 0x0021;
			private const int WM_LBUTTONDBLCLK	= 0x0203;

			protected override void WndProc(ref System.Windows.Forms.Message m)
			{
				// Focus is taken on mouse activation, and the message is still passed on to
				// base.WndProc so normal activation goes ahead.
				if (m.Msg == WM_MOUSEACTIVATE)
				{
					Focus();
				}
				else if (m.Msg == WM_LBUTTONDBLCLK)
				{
					OnDoubleClick (EventArgs.Empty);
				}

				base.WndProc (ref m);
			}
		}

		protected VideoPanel _PlaybackWindow;
		private System.ComponentModel.Container components = null;

		public VideoPlaybackControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Copies the menu held by the base class; the ShowContextMenu setter repeats this
			// whenever it changes.
			_PlaybackWindow.ContextMenu = ContextMenu;

			ViewingWindow = _PlaybackWindow;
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VideoPlaybackControl));
            this._PlaybackWindow = new VideoPanel();
            this.SuspendLayout();
            // 
            // _ControlPanel
            // 
            this._ControlPanel.Location = ((System.Drawing.Point)(resources.GetObject("_ControlPanel.Location")));
            this._ControlPanel.Name = "_ControlPanel";
            // 
            // _PlaybackWindow
            // 
            this._PlaybackWindow.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this._PlaybackWindow.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this._PlaybackWindow.BackColor = System.Drawing.Color.Black;
            this._PlaybackWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this._PlaybackWindow.Font = ((System.Drawing.Font)(resources.GetObject("_PlaybackWindow.Font")));
            this._PlaybackWindow.Location = ((System.Drawing.Point)(resources.GetObject("_PlaybackWindow.Location")));
            this._PlaybackWindow.Name = "_PlaybackWindow";
            this._PlaybackWindow.Size = ((System.Drawing.Size)(resources.GetObject("_PlaybackWindow.Size")));
            this._PlaybackWindow.TabIndex = 6;
            this._PlaybackWindow.Enter += new System.EventHandler(this._PlaybackWindow_Enter);
            // 
            // VideoPlaybackControl
            // 
            this.Controls.Add(this._PlaybackWindow);
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "VideoPlaybackControl";
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Controls.SetChildIndex(this._ControlPanel, 0);
            this.Controls.SetChildIndex(this._PlaybackWindow, 0);
            this.ResumeLayout(false);
            this._PlaybackWindow.DoubleClick += new System.EventHandler(this._PlaybackWindow_DoubleClick);
            this._PlaybackWindow.MouseEnter += new System.EventHandler(this._PlaybackWindow_MouseEnter);
            this._PlaybackWindow.MouseHover += new System.EventHandler(this._PlaybackWindow_MouseHover);
            this._PlaybackWindow.MouseLeave += new System.EventHandler(this._PlaybackWindow_MouseLeave);
            this._PlaybackWindow.MouseDown += new System.Windows.Forms.MouseEventHandler(this._PlaybackWindow_MouseDown);
            this._PlaybackWindow.MouseUp += new System.Windows.Forms.MouseEventHandler(this._PlaybackWindow_MouseUp);
            this._PlaybackWindow.MouseMove += new System.Windows.Forms.MouseEventHandler(this._PlaybackWindow_MouseMove);

        }
		#endregion

		protected override void OnResize (EventArgs e)
		{
			base.OnResize (e);

			// Resize can arrive before InitializeComponent has created the panel, so the refresh
			// waits until the panel exists.
			if (_PlaybackWindow != null)
			{
				RefreshPlaybackWindow ();
			}
		}

		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyDown(e);
		}

		private void _PlaybackWindow_Enter(object sender, System.EventArgs e)
		{
			Focus();
		}

		private void _PlaybackWindow_DoubleClick(object sender, System.EventArgs e)
		{
			OnDoubleClick(e);
		}

		private void _PlaybackWindow_MouseEnter(object sender, System.EventArgs e)
		{
			OnMouseEnter(e);
		}

		private void _PlaybackWindow_MouseHover(object sender, System.EventArgs e)
		{
			OnMouseHover(e);
		}

		private void _PlaybackWindow_MouseLeave(object sender, System.EventArgs e)
		{
			OnMouseLeave(e);
		}

		/// <summary>
		/// Mouse arguments are forwarded as received, so their coordinates stay relative to the
		/// panel.
		/// </summary>
		private void _PlaybackWindow_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseDown(e);
		}

		private void _PlaybackWindow_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			OnMouseUp(e);		
		}

		private void _PlaybackWindow_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseMove(e);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),]
		[Localizable (false),]
		[Browsable(false),]
		public override bool ShowContextMenu
		{
			get
			{
				return base.ShowContextMenu;
			}
			set
			{
				base.ShowContextMenu = value;
				// The base setter runs first, so the panel picks up whatever menu the base holds
				// after the change.
				_PlaybackWindow.ContextMenu = ContextMenu;
			}
		}
	}
}
