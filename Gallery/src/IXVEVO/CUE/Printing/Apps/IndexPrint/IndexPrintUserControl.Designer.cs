using System;
using System.Drawing;
using System.ComponentModel;
using IXVEVO.CUE.Printing.Apps.BasePrintComponent;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Printing.Subsystem;
using Tracing = IXVEVO.CUE.Gallery.PrintTab.Tracing;
using CRTWrapper = IXVEVO.CUE.Utilities.InteropServices.CUE.CRTWrapper;

using IXVEVO.CUE.Printing.Subsystem.PrintResources;


namespace IXVEVO.CUE.Printing.Apps.IndexPrint
{
    public partial class IndexPrintUserControl
    {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released here, and only when called from Dispose rather
			// than from a finalizer.
			if( disposing )
			{
				if (components != null) 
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
			// retrieve resource information for localization
			System.Resources.ResourceManager _rScaleRes =
				new System.Resources.ResourceManager( typeof(IndexPrintUserControl) );
			this.groupBoxIndexOptions = new IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox();
			this._IndexOptionsPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this.numericUpDownCopies = new IXVEVO.CUE.Printing.Apps.BasePrintComponent.ValidatingNumericUpDown();
			this.checkBoxPageNumber = new IXVEVO.CUE.Windows.Controls.LimitedL10N.CheckBox();
			this.textBoxPageTitle = new IXVEVO.CUE.Windows.Controls.LimitedL10N.TextBox();
			this.checkBoxAddPageTitle = new IXVEVO.CUE.Windows.Controls.LimitedL10N.CheckBox();
			this.labelCopies = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this.groupBoxIndexOptions.SuspendLayout();
			this._IndexOptionsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCopies)).BeginInit();
			this.SuspendLayout();
			
			this.groupBoxIndexOptions.Controls.Add( this._IndexOptionsPanel );
			this.groupBoxIndexOptions.Name = "groupBoxIndexOptions";
			this.groupBoxIndexOptions.TabIndex = 0;
			this.groupBoxIndexOptions.TabStop = false;
			this.groupBoxIndexOptions.Font = ((System.Drawing.Font)(_rScaleRes.GetObject("groupBoxIndexOptions.Font")));
			this.groupBoxIndexOptions.Location = ((System.Drawing.Point)(_rScaleRes.GetObject("groupBoxIndexOptions.Location")));
			this.groupBoxIndexOptions.Size = ((System.Drawing.Size)(_rScaleRes.GetObject("groupBoxIndexOptions.Size")));
			this.groupBoxIndexOptions.Text = _rScaleRes.GetString("groupBoxIndexOptions.Text");
			// 
			// indexOptionsPanel
			// 
			this._IndexOptionsPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._IndexOptionsPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			
			this._IndexOptionsPanel.Controls.Add( this.numericUpDownCopies );
			this._IndexOptionsPanel.Controls.Add( this.checkBoxPageNumber );
			this._IndexOptionsPanel.Controls.Add( this.textBoxPageTitle );
			this._IndexOptionsPanel.Controls.Add( this.checkBoxAddPageTitle );
			this._IndexOptionsPanel.Controls.Add( this.labelCopies );
			this._IndexOptionsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._IndexOptionsPanel.Name = "_IndexOptionsPanel";
			this._IndexOptionsPanel.TabIndex = 0;
			this._IndexOptionsPanel.Font = ((System.Drawing.Font)(_rScaleRes.GetObject("_IndexOptionsPanel.Font")));
			this._IndexOptionsPanel.Location = ((System.Drawing.Point)(_rScaleRes.GetObject("_IndexOptionsPanel.Location")));
			this._IndexOptionsPanel.Size = ((System.Drawing.Size)(_rScaleRes.GetObject("_IndexOptionsPanel.Size")));
			// 
			// numericUpDownCopies
			// 
			this.numericUpDownCopies.Maximum = new decimal(new int[] {
																	 99,
																	 0,
																	 0,
																	 0});
			this.numericUpDownCopies.Minimum = new decimal(new int[] {
																	 1,
																	 0,
																	 0,
																	 0});
			this.numericUpDownCopies.Name = "numericUpDownCopies";
			this.numericUpDownCopies.TabIndex = 5;
			this.numericUpDownCopies.ThousandsSeparator = ((bool)(_rScaleRes.GetObject("numericUpDownCopies.ThousandsSeparator")));
			this.numericUpDownCopies.Value = new decimal(new int[] {
                                                                       1,
                                                                       0,
                                                                       0,
                                                                       0});
			this.numericUpDownCopies.ValueChanged += new System.EventHandler(this.numericUpDownCopies_ValueChanged);
			this.numericUpDownCopies.Font = ((System.Drawing.Font)(_rScaleRes.GetObject("numericUpDownCopies.Font")));
			this.numericUpDownCopies.ImeMode = ((System.Windows.Forms.ImeMode)(_rScaleRes.GetObject("numericUpDownCopies.ImeMode")));
			this.numericUpDownCopies.Location = ((System.Drawing.Point)(_rScaleRes.GetObject("numericUpDownCopies.Location")));
			this.numericUpDownCopies.Size = ((System.Drawing.Size)(_rScaleRes.GetObject("numericUpDownCopies.Size")));
			// 
			// checkBoxPageNumber
			// 
			this.checkBoxPageNumber.CheckedChanged += new System.EventHandler(this.checkBoxPageNumber_CheckedChanged);
			this.checkBoxPageNumber.Image = null;
			this.checkBoxPageNumber.Name = "checkBoxPageNumber";
			this.checkBoxPageNumber.TabIndex = 2;
			this.checkBoxPageNumber.Text = _rScaleRes.GetString("checkBoxPageNumber.Text");
			this.checkBoxPageNumber.Font = ((System.Drawing.Font)(_rScaleRes.GetObject("checkBoxPageNumber.Font")));
			this.checkBoxPageNumber.Location = ((System.Drawing.Point)(_rScaleRes.GetObject("checkBoxPageNumber.Location")));
			this.checkBoxPageNumber.Size = ((System.Drawing.Size)(_rScaleRes.GetObject("checkBoxPageNumber.Size")));
			// 
			// textBoxPageTitle
			// 
			this.textBoxPageTitle.Name = "textBoxPageTitle";
			this.textBoxPageTitle.TabIndex = 1;
			this.textBoxPageTitle.Font = ((System.Drawing.Font)(_rScaleRes.GetObject("textBoxPageTitle.Font")));
			this.textBoxPageTitle.ImeMode = ((System.Windows.Forms.ImeMode)(_rScaleRes.GetObject("textBoxPageTitle.ImeMode")));
			this.textBoxPageTitle.Location = ((System.Drawing.Point)(_rScaleRes.GetObject("textBoxPageTitle.Location")));
			this.textBoxPageTitle.Size = ((System.Drawing.Size)(_rScaleRes.GetObject("textBoxPageTitle.Size")));
			this.textBoxPageTitle.Text = _rScaleRes.GetString("textBoxPageTitle.Text");
			this.textBoxPageTitle.TextChanged += new System.EventHandler(this.textBoxPageTitle_TextChanged);
			// 
			// checkBoxAddPageTitle
			// 
			this.checkBoxAddPageTitle.CheckedChanged += new System.EventHandler(this.checkBoxAddPageTitle_CheckedChanged);
			this.checkBoxAddPageTitle.Image = null;
			this.checkBoxAddPageTitle.Name = "checkBoxAddPageTitle";
			this.checkBoxAddPageTitle.TabIndex = 0;
			this.checkBoxAddPageTitle.Text = _rScaleRes.GetString("checkBoxAddPageTitle.Text");
			this.checkBoxAddPageTitle.Font = ((System.Drawing.Font)(_rScaleRes.GetObject("checkBoxAddPageTitle.Font")));
			this.checkBoxAddPageTitle.Location = ((System.Drawing.Point)(_rScaleRes.GetObject("checkBoxAddPageTitle.Location")));
			this.checkBoxAddPageTitle.Size = ((System.Drawing.Size)(_rScaleRes.GetObject("checkBoxAddPageTitle.Size")));
			// 
			// labelCopies
			// 
			this.labelCopies.Image = null;
			this.labelCopies.Name = "labelCopies";
			this.labelCopies.TabIndex = 4;
			this.labelCopies.Text = _rScaleRes.GetString("labelCopies.Text");
			this.labelCopies.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCopies.Font = ((System.Drawing.Font)(_rScaleRes.GetObject("labelCopies.Font")));
			this.labelCopies.Location = ((System.Drawing.Point)(_rScaleRes.GetObject("labelCopies.Location")));
			this.labelCopies.Size = ((System.Drawing.Size)(_rScaleRes.GetObject("labelCopies.Size")));
			// 
			// IndexPrintUserControl
			// 
			this.Controls.Add( this.groupBoxIndexOptions );
			this.Name = "IndexPrintUserControl";
			this.Font = ((System.Drawing.Font)(_rScaleRes.GetObject("$this.Font")));
			this.Location = ((System.Drawing.Point)(_rScaleRes.GetObject("$this.Location")));
			this.Size = ((System.Drawing.Size)(_rScaleRes.GetObject("$this.Size")));
			this.groupBoxIndexOptions.ResumeLayout(false);
			this._IndexOptionsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCopies)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
    }
}
