/*
 * Print options control built on PrintUIBaseControl. It reapplies fonts, positions, sizes and
 * texts from its own resources, and hides the printer name, orientation, copies, features and
 * group-box controls while keeping the printer, paper, tray, quality and borderless controls.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IXVEVO.CUE.Printing.Subsystem
{
	public class PrintUICtrl : PrintUIBaseControl
	{
		#region Default Constructor

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The child controls are inherited, and InitializeComponent casts and adjusts them in
		/// place.
		/// </summary>
		public PrintUICtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Always check for borderless sizes
			AlwaysCheckForBorderless = true;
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
			// Called on both paths so the base control releases its own resources.
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{ 
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintUICtrl));
			((System.ComponentModel.ISupportInitialize)(this._NumberCopiesUpDown)).BeginInit();
			// 
			// _PrinterName
			// 
			((System.Windows.Forms.Control)(this._PrinterName)).Location = ((System.Drawing.Point)(resources.GetObject("_PrinterName.Location")));
			((System.Windows.Forms.Control)(this._PrinterName)).Name = "_PrinterName";
			this._PrinterName.Visible = false;
			// 
			// _PrinterCombo
			// 
			((System.Windows.Forms.Control)(this._PrinterCombo)).Font = ((System.Drawing.Font)(resources.GetObject("_PrinterCombo.Font")));
			((System.Windows.Forms.ComboBox)(this._PrinterCombo)).ItemHeight = ((int)(resources.GetObject("_PrinterCombo.ItemHeight")));
			((System.Windows.Forms.Control)(this._PrinterCombo)).Location = ((System.Drawing.Point)(resources.GetObject("_PrinterCombo.Location")));
			((System.Windows.Forms.Control)(this._PrinterCombo)).Name = "_PrinterCombo";
			((System.Windows.Forms.Control)(this._PrinterCombo)).Size = ((System.Drawing.Size)(resources.GetObject("_PrinterCombo.Size")));
			// 
			// _PaperSizeLabel
			// 
			((System.Windows.Forms.Control)(this._PaperSizeLabel)).Font = ((System.Drawing.Font)(resources.GetObject("_PaperSizeLabel.Font")));
			((System.Windows.Forms.Control)(this._PaperSizeLabel)).Location = ((System.Drawing.Point)(resources.GetObject("_PaperSizeLabel.Location")));
			((System.Windows.Forms.Control)(this._PaperSizeLabel)).Name = "_PaperSizeLabel";
			((System.Windows.Forms.Control)(this._PaperSizeLabel)).Size = ((System.Drawing.Size)(resources.GetObject("_PaperSizeLabel.Size")));
			((System.Windows.Forms.Control)(this._PaperSizeLabel)).Text = resources.GetString("_PaperSizeLabel.Text");
			// 
			// _PaperTypeLabel
			// 
			((System.Windows.Forms.Control)(this._PaperTypeLabel)).Font = ((System.Drawing.Font)(resources.GetObject("_PaperTypeLabel.Font")));
			((System.Windows.Forms.Control)(this._PaperTypeLabel)).Location = ((System.Drawing.Point)(resources.GetObject("_PaperTypeLabel.Location")));
			((System.Windows.Forms.Control)(this._PaperTypeLabel)).Name = "_PaperTypeLabel";
			((System.Windows.Forms.Control)(this._PaperTypeLabel)).Size = ((System.Drawing.Size)(resources.GetObject("_PaperTypeLabel.Size")));
			((System.Windows.Forms.Control)(this._PaperTypeLabel)).Text = resources.GetString("_PaperTypeLabel.Text");
			// 
			// _PropertiesButton
			// 
			((System.Windows.Forms.Control)(this._PropertiesButton)).Location = ((System.Drawing.Point)(resources.GetObject("_PropertiesButton.Location")));
			((System.Windows.Forms.Control)(this._PropertiesButton)).Name = "_PropertiesButton";
			// 
			// _OrientationGroup
			// 
			((System.Windows.Forms.Control)(this._OrientationGroup)).Location = ((System.Drawing.Point)(resources.GetObject("_OrientationGroup.Location")));
			((System.Windows.Forms.Control)(this._OrientationGroup)).Name = "_OrientationGroup";
			((System.Windows.Forms.Control)(this._OrientationGroup)).Size = ((System.Drawing.Size)(resources.GetObject("_OrientationGroup.Size")));
			this._OrientationGroup.Visible = false;
			// 
			// _NumberCopiesLabel
			// 
			((System.Windows.Forms.Control)(this._NumberCopiesLabel)).Location = ((System.Drawing.Point)(resources.GetObject("_NumberCopiesLabel.Location")));
			((System.Windows.Forms.Control)(this._NumberCopiesLabel)).Name = "_NumberCopiesLabel";
			this._NumberCopiesLabel.Visible = false;
			// 
			// _PaperSizeCombo
			// 
			((System.Windows.Forms.Control)(this._PaperSizeCombo)).Font = ((System.Drawing.Font)(resources.GetObject("_PaperSizeCombo.Font")));
			((System.Windows.Forms.ComboBox)(this._PaperSizeCombo)).ItemHeight = ((int)(resources.GetObject("_PaperSizeCombo.ItemHeight")));
			((System.Windows.Forms.Control)(this._PaperSizeCombo)).Location = ((System.Drawing.Point)(resources.GetObject("_PaperSizeCombo.Location")));
			((System.Windows.Forms.Control)(this._PaperSizeCombo)).Name = "_PaperSizeCombo";
			((System.Windows.Forms.Control)(this._PaperSizeCombo)).Size = ((System.Drawing.Size)(resources.GetObject("_PaperSizeCombo.Size")));
			// 
			// _PaperTypeCombo
			// 
			((System.Windows.Forms.Control)(this._PaperTypeCombo)).Font = ((System.Drawing.Font)(resources.GetObject("_PaperTypeCombo.Font")));
			((System.Windows.Forms.ComboBox)(this._PaperTypeCombo)).ItemHeight = ((int)(resources.GetObject("_PaperTypeCombo.ItemHeight")));
			((System.Windows.Forms.Control)(this._PaperTypeCombo)).Location = ((System.Drawing.Point)(resources.GetObject("_PaperTypeCombo.Location")));
			((System.Windows.Forms.Control)(this._PaperTypeCombo)).Name = "_PaperTypeCombo";
			((System.Windows.Forms.Control)(this._PaperTypeCombo)).Size = ((System.Drawing.Size)(resources.GetObject("_PaperTypeCombo.Size")));
			// 
			// _PortraitRadioButton
			// 
			((System.Windows.Forms.Control)(this._PortraitRadioButton)).Name = "_PortraitRadioButton";
			// 
			// _LandscapeRadioButton
			// 
			((System.Windows.Forms.Control)(this._LandscapeRadioButton)).Name = "_LandscapeRadioButton";
			// 
			// _PrinterLabel
			// 
			((System.Windows.Forms.Control)(this._PrinterLabel)).Font = ((System.Drawing.Font)(resources.GetObject("_PrinterLabel.Font")));
			((System.Windows.Forms.Control)(this._PrinterLabel)).Name = "_PrinterLabel";
			((System.Windows.Forms.Control)(this._PrinterLabel)).Size = ((System.Drawing.Size)(resources.GetObject("_PrinterLabel.Size")));
			// 
			// _PaperSettingsLabel
			// 
			((System.Windows.Forms.Control)(this._PaperSettingsLabel)).Location = ((System.Drawing.Point)(resources.GetObject("_PaperSettingsLabel.Location")));
			((System.Windows.Forms.Control)(this._PaperSettingsLabel)).Name = "_PaperSettingsLabel";
			this._PaperSettingsLabel.Visible = false;
			// 
			// _PrinterGroupBox
			// 
			((System.Windows.Forms.Control)(this._PrinterGroupBox)).Location = ((System.Drawing.Point)(resources.GetObject("_PrinterGroupBox.Location")));
			((System.Windows.Forms.Control)(this._PrinterGroupBox)).Name = "_PrinterGroupBox";
			((System.Windows.Forms.Control)(this._PrinterGroupBox)).Size = ((System.Drawing.Size)(resources.GetObject("_PrinterGroupBox.Size")));
			this._PrinterGroupBox.Visible = false;
			// 
			// _PaperSettingsGroupBox
			// 
			((System.Windows.Forms.Control)(this._PaperSettingsGroupBox)).Location = ((System.Drawing.Point)(resources.GetObject("_PaperSettingsGroupBox.Location")));
			((System.Windows.Forms.Control)(this._PaperSettingsGroupBox)).Name = "_PaperSettingsGroupBox";
			((System.Windows.Forms.Control)(this._PaperSettingsGroupBox)).Size = ((System.Drawing.Size)(resources.GetObject("_PaperSettingsGroupBox.Size")));
			this._PaperSettingsGroupBox.Visible = false;
			// 
			// _FeaturesGroupBox
			// 
			((System.Windows.Forms.Control)(this._FeaturesGroupBox)).Location = ((System.Drawing.Point)(resources.GetObject("_FeaturesGroupBox.Location")));
			((System.Windows.Forms.Control)(this._FeaturesGroupBox)).Name = "_FeaturesGroupBox";
			((System.Windows.Forms.Control)(this._FeaturesGroupBox)).Size = ((System.Drawing.Size)(resources.GetObject("_FeaturesGroupBox.Size")));
			this._FeaturesGroupBox.Visible = false;
			// 
			// _NumberCopiesUpDown
			// 
			((System.Windows.Forms.Control)(this._NumberCopiesUpDown)).Location = ((System.Drawing.Point)(resources.GetObject("_NumberCopiesUpDown.Location")));
			((System.Windows.Forms.Control)(this._NumberCopiesUpDown)).Name = "_NumberCopiesUpDown";
			this._NumberCopiesUpDown.Visible = false;
			// 
			// _FeaturesLabel
			// 
			((System.Windows.Forms.Control)(this._FeaturesLabel)).Location = ((System.Drawing.Point)(resources.GetObject("_FeaturesLabel.Location")));
			((System.Windows.Forms.Control)(this._FeaturesLabel)).Name = "_FeaturesLabel";
			this._FeaturesLabel.Visible = false;
			// 
			// _PrintQualityGroup
			// 
			((System.Windows.Forms.Control)(this._PrintQualityGroup)).Font = ((System.Drawing.Font)(resources.GetObject("_PrintQualityGroup.Font")));
			((System.Windows.Forms.Control)(this._PrintQualityGroup)).Location = ((System.Drawing.Point)(resources.GetObject("_PrintQualityGroup.Location")));
			((System.Windows.Forms.Control)(this._PrintQualityGroup)).Name = "_PrintQualityGroup";
			((System.Windows.Forms.Control)(this._PrintQualityGroup)).Size = ((System.Drawing.Size)(resources.GetObject("_PrintQualityGroup.Size")));
			// 
			// _BestQualityRadio
			// 
			((System.Windows.Forms.Control)(this._BestQualityRadio)).Name = "_BestQualityRadio";
			((System.Windows.Forms.Control)(this._BestQualityRadio)).Size = ((System.Drawing.Size)(resources.GetObject("_BestQualityRadio.Size")));
			// 
			// _NormalQualityRadio
			// 
			((System.Windows.Forms.Control)(this._NormalQualityRadio)).Name = "_NormalQualityRadio";
			((System.Windows.Forms.Control)(this._NormalQualityRadio)).Size = ((System.Drawing.Size)(resources.GetObject("_NormalQualityRadio.Size")));
			// 
			// _OtherQualityRadio
			// 
			((System.Windows.Forms.Control)(this._OtherQualityRadio)).Name = "_OtherQualityRadio";
			((System.Windows.Forms.Control)(this._OtherQualityRadio)).Size = ((System.Drawing.Size)(resources.GetObject("_OtherQualityRadio.Size")));
			// 
			// _BorderlessSizesCheckbox
			// 
			((System.Windows.Forms.Control)(this._BorderlessSizesCheckbox)).Font = ((System.Drawing.Font)(resources.GetObject("_BorderlessSizesCheckbox.Font")));
			((System.Windows.Forms.Control)(this._BorderlessSizesCheckbox)).Location = ((System.Drawing.Point)(resources.GetObject("_BorderlessSizesCheckbox.Location")));
			((System.Windows.Forms.Control)(this._BorderlessSizesCheckbox)).Name = "_BorderlessSizesCheckbox";
			((System.Windows.Forms.Control)(this._BorderlessSizesCheckbox)).Size = ((System.Drawing.Size)(resources.GetObject("_BorderlessSizesCheckbox.Size")));
			// 
			// _PaperTrayLabel
			// 
			((System.Windows.Forms.Control)(this._PaperTrayLabel)).Font = ((System.Drawing.Font)(resources.GetObject("_PaperTrayLabel.Font")));
			((System.Windows.Forms.Control)(this._PaperTrayLabel)).Location = ((System.Drawing.Point)(resources.GetObject("_PaperTrayLabel.Location")));
			((System.Windows.Forms.Control)(this._PaperTrayLabel)).Name = "_PaperTrayLabel";
			((System.Windows.Forms.Control)(this._PaperTrayLabel)).Size = ((System.Drawing.Size)(resources.GetObject("_PaperTrayLabel.Size")));
			((System.Windows.Forms.Control)(this._PaperTrayLabel)).Text = resources.GetString("_PaperTrayLabel.Text");
			// 
			// _PaperTrayCombo
			// 
			((System.Windows.Forms.Control)(this._PaperTrayCombo)).Font = ((System.Drawing.Font)(resources.GetObject("_PaperTrayCombo.Font")));
			((System.Windows.Forms.ComboBox)(this._PaperTrayCombo)).ItemHeight = ((int)(resources.GetObject("_PaperTrayCombo.ItemHeight")));
			((System.Windows.Forms.Control)(this._PaperTrayCombo)).Location = ((System.Drawing.Point)(resources.GetObject("_PaperTrayCombo.Location")));
			((System.Windows.Forms.Control)(this._PaperTrayCombo)).Name = "_PaperTrayCombo";
			((System.Windows.Forms.Control)(this._PaperTrayCombo)).Size = ((System.Drawing.Size)(resources.GetObject("_PaperTrayCombo.Size")));
			// 
			// PrintUICtrl
			// 
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "PrintUICtrl";
			this.OrientationOptionsVisible = false;
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			((System.ComponentModel.ISupportInitialize)(this._NumberCopiesUpDown)).EndInit();

		}
		#endregion

	}
}
