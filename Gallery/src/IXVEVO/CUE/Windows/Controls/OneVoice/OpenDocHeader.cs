/*
 * Builds a document header whose toolbar holds page navigation and zoom controls. The designer
 * code puts the zoom control inside the toolbar, which fills the header; the constructor then
 * clears the toolbar and adds a navigation control first, then the zoom control again.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LTRASTERVIEWLib;
using LTANNLib;
using LEAD.Drawing.Imaging.Codecs;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;


namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// User control that holds the page navigation and zoom controls of an open document.  
	/// </summary>
	public class OpenDocHeader : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl
	{
		private System.ComponentModel.Container components = null;
		
		public ZoomControl _ZoomControl;

		public ToolbarControl _ToolbarControl;

		public FourButtonNavigationControl _PageNavigationControl;

		public OpenDocHeader()
		{
			InitializeComponent();
			_PageNavigationControl = new FourButtonNavigationControl();
			
			_PageNavigationControl.Location = new Point(0, 0);
			_PageNavigationControl.Name = "_PageNavigationControl";
			// Reads _ZoomControl, so InitializeComponent must run before this line or _ZoomControl
			// is still null.
			_PageNavigationControl.Size = _ZoomControl.Size;
		
		    // Removes the zoom control the designer added, so that both controls are added in this
		    // order.
		    _ToolbarControl.Controls.Clear();
			_ToolbarControl.Controls.Add(_PageNavigationControl);
			_ToolbarControl.Controls.Add(_ZoomControl);
		}

		/// <summary>
		/// Clean up any resources being used by the control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if ( components != null ) 
					components.Dispose();

			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OpenDocHeader));
			this._ZoomControl = new ZoomControl();
			this._ToolbarControl = new ToolbarControl();
			this._ToolbarControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// _ZoomControl
			// 
			this._ZoomControl.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._ZoomControl.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._ZoomControl.Dock = System.Windows.Forms.DockStyle.Right;
			this._ZoomControl.Font = ((System.Drawing.Font)(resources.GetObject("_ZoomControl.Font")));
			this._ZoomControl.Location = ((System.Drawing.Point)(resources.GetObject("_ZoomControl.Location")));
			this._ZoomControl.Name = "_ZoomControl";
			this._ZoomControl.Size = ((System.Drawing.Size)(resources.GetObject("_ZoomControl.Size")));
			this._ZoomControl.TabIndex = 0;
			// 
			// _ToolbarControl
			// 
			this._ToolbarControl.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._ToolbarControl.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._ToolbarControl.BackColor = System.Drawing.SystemColors.Control;
			this._ToolbarControl.Controls.Add(this._ZoomControl);
			this._ToolbarControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this._ToolbarControl.Font = ((System.Drawing.Font)(resources.GetObject("_ToolbarControl.Font")));
			this._ToolbarControl.Location = ((System.Drawing.Point)(resources.GetObject("_ToolbarControl.Location")));
			this._ToolbarControl.Name = "_ToolbarControl";
			this._ToolbarControl.Size = ((System.Drawing.Size)(resources.GetObject("_ToolbarControl.Size")));
			this._ToolbarControl.TabIndex = 1;
			// 
			// OpenDocHeader
			// 
			this.Controls.Add(this._ToolbarControl);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "OpenDocHeader";
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this._ToolbarControl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
