/*
 * Builds one white, borderless display cell: a picture box with mouse interaction and scroll bars
 * turned off, hosted inside an outer panel. The asset it represents is kept in a public field that
 * starts null.
 */
using System.Drawing;
using System.Windows.Forms;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using LEAD.Windows.Forms;

namespace IXVEVO.CUE.Gallery.MyDocsTab 
{
	// Represents an Image
	public class DocAssets
	{

		// Public member variables
		public HPPictureBox pBox;
		public IXVEVO.CUE.Gallery.Asset.AssetBase docImage = null;
		public Panel outerPanel;
        /// <summary>
        /// Not set here, so it stays 0 until a caller assigns it.
        /// </summary>
        public int ShowLabel;

		public DocAssets()
		{
            //create new viewer object and controls
            pBox = new HPPictureBox();
            pBox.TabStop = false;

            // Mode None on both buttons keeps clicks from starting any interactive behaviour on
            // the image.
            pBox._pictureBox.LeftButtonInteractiveMode = LEAD.Windows.Forms.PictureBox.InteractiveMode.None;
            pBox._pictureBox.RightButtonInteractiveMode = LEAD.Windows.Forms.PictureBox.InteractiveMode.None;
            pBox._pictureBox.SizeMode = LEAD.Windows.Forms.PictureBox.PictureBoxSizeMode.StretchImage;
            pBox._pictureBox.BorderStyle = BorderStyle.None;
            pBox.BackColor = Color.White;

            // eliminate Scroll Bars
            pBox.AutoScroll = false;
             
            // initialize the outer panel used by the containers created above
			outerPanel = new Panel();
            outerPanel.TabStop = false;
			outerPanel.Visible = true;
			outerPanel.BackColor = System.Drawing.Color.White;
            outerPanel.BorderStyle = BorderStyle.None;
			// The picture box is the panel's only child.
			outerPanel.Controls.Add (pBox);		
		}
	}
}
