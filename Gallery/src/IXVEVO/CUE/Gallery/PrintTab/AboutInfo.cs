/*
 * A white panel with two resource-loaded labels; after the designer layout runs, the constructor
 * rewrites a year in one label and appends the module's file version to the other.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Reflection;

using IXVEVO.CUE.Windows.Controls.LimitedL10N;

namespace IXVEVO.CUE.Gallery.PrintTab
{
	public class AboutInfo : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl
	{
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _InfoPanel;
		public IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _HPLabel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _VersionLabel;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AboutInfo()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Every occurrence of "2004" in the resource text becomes "2005"; text without that
			// substring stays as loaded.
			_HPLabel.Text = _HPLabel.Text.Replace("2004","2005");

			// Append the version number to the label
			string version = this.GetVersion();

			_VersionLabel.Text = _VersionLabel.Text + " " + version;

		}

		private string GetVersion()
		{
			// Reads the Win32 version resource of the first module's file on disk, so the shown
			// value is its file version rather than the assembly version attribute.
			System.Diagnostics.FileVersionInfo versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(
				Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

			return versionInfo.FileVersion;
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
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutInfo));
         this._InfoPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
         this._HPLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
         this._VersionLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
         this._InfoPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // _InfoPanel
         // 
         this._InfoPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
         this._InfoPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
         this._InfoPanel.BackColor = System.Drawing.Color.White;
         this._InfoPanel.Controls.Add(this._HPLabel);
         this._InfoPanel.Controls.Add(this._VersionLabel);
         this._InfoPanel.Font = ((System.Drawing.Font)(resources.GetObject("_InfoPanel.Font")));
         this._InfoPanel.Location = ((System.Drawing.Point)(resources.GetObject("_InfoPanel.Location")));
         this._InfoPanel.Name = "_InfoPanel";
         this._InfoPanel.Size = ((System.Drawing.Size)(resources.GetObject("_InfoPanel.Size")));
         this._InfoPanel.TabIndex = 0;
         // 
         // _HPLabel
         // 
         this._HPLabel.Font = ((System.Drawing.Font)(resources.GetObject("_HPLabel.Font")));
         this._HPLabel.Image = null;
         this._HPLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this._HPLabel.Location = ((System.Drawing.Point)(resources.GetObject("_HPLabel.Location")));
         this._HPLabel.Name = "_HPLabel";
         this._HPLabel.Size = ((System.Drawing.Size)(resources.GetObject("_HPLabel.Size")));
         this._HPLabel.TabIndex = 1;
         this._HPLabel.Text = resources.GetString("_HPLabel.Text");
         // 
         // _VersionLabel
         // 
         this._VersionLabel.Font = ((System.Drawing.Font)(resources.GetObject("_VersionLabel.Font")));
         this._VersionLabel.Image = null;
         this._VersionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this._VersionLabel.Location = ((System.Drawing.Point)(resources.GetObject("_VersionLabel.Location")));
         this._VersionLabel.Name = "_VersionLabel";
         this._VersionLabel.Size = ((System.Drawing.Size)(resources.GetObject("_VersionLabel.Size")));
         this._VersionLabel.TabIndex = 0;
         this._VersionLabel.Text = resources.GetString("_VersionLabel.Text");
         // 
         // AboutInfo
         // 
         this.BackColor = System.Drawing.Color.White;
         this.Controls.Add(this._InfoPanel);
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "AboutInfo";
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this._InfoPanel.ResumeLayout(false);
         this.ResumeLayout(false);

      }
		#endregion
	}
}
