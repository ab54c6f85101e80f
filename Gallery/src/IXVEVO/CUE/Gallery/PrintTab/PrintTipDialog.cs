/*
 * Builds a tip dialog on BaseTipDialog that adds its own label inside the inherited developer
 * panel. The constructor first creates that label through InitializeComponent, then makes the
 * form, the panel and the label each 100 pixels taller. On load, outside the designer, it shows
 * the more-info label for a quality code before base loading runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.CUE.Utilities.InteropServices;
using WERResources = IXVEVO.CUE.Printing.Subsystem.PrintResources;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;

namespace IXVEVO.CUE.Gallery.PrintTab
{
    /// <summary>
    /// This tip dialog adds another label at the bottom of the developer panel, 
    /// a label that the WER tip dialog doesn't have.
    /// </summary>
    public class PrintTipDialog : BaseTipDialog
    {
        #region Member Variables

        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _TipDialogLabel;

        #endregion


        public PrintTipDialog()
        {
            // This must run first because it creates _TipDialogLabel; the height changes below
            // would dereference null without it.
            InitializeComponent();

            // Make the form taller, make the developer panel taller, and make the label taller.
            int labelWidthIncrease = 100;
            // The same 100 goes to form, panel and label, so the taller label still fits inside
            // the panel and the panel inside the form.
            this.Height += labelWidthIncrease;
            this._DeveloperPanel.Height = _DeveloperPanel.Height + labelWidthIncrease;
            this._TipDialogLabel.Height = _TipDialogLabel.Height + labelWidthIncrease;
        }

        protected override void OnLoad(EventArgs e)
        {
            // The DesignMode check keeps this runtime call out of the designer. It runs before
            // base.OnLoad, so it happens before any Load event subscribers run.
            if (!(this.DesignMode))
            {
                this.ShowMoreInfoLabel(TapasCode.TAPAS_Q_QUALITY);
            }

            base.OnLoad(e);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintTipDialog));
            this._TipDialogLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._DeveloperPanel.SuspendLayout();
            // 
            // _DeveloperPanel
            // 
            this._DeveloperPanel.Controls.Add(this._TipDialogLabel);
            this._DeveloperPanel.Name = "_DeveloperPanel";
            this._DeveloperPanel.Size = ((System.Drawing.Size)(resources.GetObject("_DeveloperPanel.Size")));
            // 
            // _TipDialogLabel
            // 
            this._TipDialogLabel.Font = ((System.Drawing.Font)(resources.GetObject("_TipDialogLabel.Font")));
            this._TipDialogLabel.Image = null;
            this._TipDialogLabel.Location = ((System.Drawing.Point)(resources.GetObject("_TipDialogLabel.Location")));
            this._TipDialogLabel.Name = "_TipDialogLabel";
            this._TipDialogLabel.Size = ((System.Drawing.Size)(resources.GetObject("_TipDialogLabel.Size")));
            this._TipDialogLabel.TabIndex = 0;
            this._TipDialogLabel.Text = resources.GetString("_TipDialogLabel.Text");
            // 
            // PrintTipDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "PrintTipDialog";
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this._DeveloperPanel.ResumeLayout(false);

        }
        #endregion
    }
}
