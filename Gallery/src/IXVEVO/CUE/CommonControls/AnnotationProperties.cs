/*
 * A light-gray panel with a heading and a column of annotation property buttons. Another part of
 * the program registers one parameterless callback through FontPropBtnHandler, and a click on the
 * Fonts button runs it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXVEVO.CUE.CommonControls
{
	public class AnnotationProperties : UserControl
	{
        /// <summary>
        /// The callback type takes no arguments and returns nothing, so the handler learns only
        /// that Fonts was clicked.
        /// </summary>
        public delegate void FontPropBtnDelegate ();
		#region Constructors and Destructors
        public AnnotationProperties()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
		#endregion

		#region Event Handlers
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
            this._AnnPropertiesLabel = new System.Windows.Forms.Label();
            this._FontPropertiesBtn = new System.Windows.Forms.Button();
            this._LinePropertiesBtn = new System.Windows.Forms.Button();
            this._BackgroundColorBtn = new System.Windows.Forms.Button();
            this._ForegroundColorBtn = new System.Windows.Forms.Button();
            this._TransparentColorBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // _AnnPropertiesLabel
            //
            this._AnnPropertiesLabel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this._AnnPropertiesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte) (0)));
            this._AnnPropertiesLabel.Location = new System.Drawing.Point(8, 16);
            this._AnnPropertiesLabel.Name = "_AnnPropertiesLabel";
            this._AnnPropertiesLabel.Size = new System.Drawing.Size(176, 16);
            this._AnnPropertiesLabel.TabIndex = 0;
            this._AnnPropertiesLabel.Text = "Annotation Properties";
            //
            // _FontPropertiesBtn
            //
            this._FontPropertiesBtn.Location = new System.Drawing.Point(8, 48);
            this._FontPropertiesBtn.Name = "_FontPropertiesBtn";
            this._FontPropertiesBtn.Size = new System.Drawing.Size(184, 32);
            this._FontPropertiesBtn.TabIndex = 1;
            this._FontPropertiesBtn.Text = "Fonts";
            this._FontPropertiesBtn.Click += new System.EventHandler(this._FontPropertiesBtn_Click);
            //
            // _LinePropertiesBtn
            //
            this._LinePropertiesBtn.Location = new System.Drawing.Point(8, 90);
            this._LinePropertiesBtn.Name = "_LinePropertiesBtn";
            this._LinePropertiesBtn.Size = new System.Drawing.Size(184, 32);
            this._LinePropertiesBtn.TabIndex = 2;
            this._LinePropertiesBtn.Text = "Lines";
            //
            // _BackgroundColorBtn
            //
            this._BackgroundColorBtn.Location = new System.Drawing.Point(8, 132);
            this._BackgroundColorBtn.Name = "_BackgroundColorBtn";
            this._BackgroundColorBtn.Size = new System.Drawing.Size(184, 32);
            this._BackgroundColorBtn.TabIndex = 3;
            this._BackgroundColorBtn.Text = "Background Color";
            //
            // _ForegroundColorBtn
            //
            this._ForegroundColorBtn.Location = new System.Drawing.Point(8, 174);
            this._ForegroundColorBtn.Name = "_ForegroundColorBtn";
            this._ForegroundColorBtn.Size = new System.Drawing.Size(184, 32);
            this._ForegroundColorBtn.TabIndex = 4;
            this._ForegroundColorBtn.Text = "Foreground Color";
            //
            // _TransparentColorBtn
            //
            this._TransparentColorBtn.Location = new System.Drawing.Point(8, 216);
            this._TransparentColorBtn.Name = "_TransparentColorBtn";
            this._TransparentColorBtn.Size = new System.Drawing.Size(184, 32);
            this._TransparentColorBtn.TabIndex = 5;
            this._TransparentColorBtn.Text = "Transparent Color";
            //
            // AnnotationProperties
            //
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this._TransparentColorBtn);
            this.Controls.Add(this._ForegroundColorBtn);
            this.Controls.Add(this._BackgroundColorBtn);
            this.Controls.Add(this._LinePropertiesBtn);
            this.Controls.Add(this._FontPropertiesBtn);
            this.Controls.Add(this._AnnPropertiesLabel);
            this.Name = "AnnotationProperties";
            this.Size = new System.Drawing.Size(208, 269);
            this.ResumeLayout(false);

		}
		#endregion

        private void _FontPropertiesBtn_Click(object sender, System.EventArgs e)
        {
            // The null check means a click before any handler is registered does nothing instead
            // of throwing.
            if (fontPropBtnDelegate != null)
                fontPropBtnDelegate();
        }

        public void FontPropBtnHandler (FontPropBtnDelegate fontPropBtnHandler)
        {
            // Plain assignment replaces any earlier handler instead of adding to it; passing null
            // switches the click off again.
            fontPropBtnDelegate = fontPropBtnHandler;
        }

		#endregion

		#region Member Variables
        private System.Windows.Forms.Label _AnnPropertiesLabel;
        private System.Windows.Forms.Button _FontPropertiesBtn;
        private System.Windows.Forms.Button _LinePropertiesBtn;
        private System.Windows.Forms.Button _BackgroundColorBtn;
        private System.Windows.Forms.Button _ForegroundColorBtn;
        private System.Windows.Forms.Button _TransparentColorBtn;
        /// <summary>
        /// Holds at most one callback and stays null until FontPropBtnHandler is called.
        /// </summary>
        private FontPropBtnDelegate fontPropBtnDelegate = null;
        private System.ComponentModel.Container components = null;
		#endregion
	}
}
