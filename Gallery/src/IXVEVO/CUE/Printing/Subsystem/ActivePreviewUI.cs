using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Printing.PageLayoutModel;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;

namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// The active preview dialog of the print services: shows the pages of a page layout in the
	/// active preview editor, where the user can change them before printing, and hands back the
	/// page layout as edited when the user chooses Print.
	/// </summary>
	[ComVisible(false)]
	[ClassInterface(ClassInterfaceType.None)]
	public class ActivePreviewUI
	{
		private const int BUTTON_WIDTH = 90;
		private const int BUTTON_MARGIN = 8;

		public ActivePreviewUI()
		{
		}

		/// <summary>
		/// Shows every page of the layout. Returns true and the edited layout when the user chose
		/// Print, false (and the layout unchanged) when the user canceled.
		/// </summary>
		public bool ShowActivePreviewDialog(ref string xmlPageLayout)
		{
			PageLayoutToActivePreview toPreview = new PageLayoutToActivePreview();
			ActivePreviewControl preview = toPreview.CreateAndPopulateActivePreview(xmlPageLayout);
			if (preview == null)
			{
				throw new InvalidXmlPageLayoutException("The page layout cannot be shown in the active preview.");
			}
			if (!ShowDialog(preview))
			{
				return false;
			}
			xmlPageLayout = new ActivePreviewToPageLayout().CreatePageLayoutDoc(preview);
			return true;
		}

		/// <summary>
		/// Shows the pages of the layout that customPages names (1-based page numbers). On Print the
		/// edited pages go back into the layout at their page numbers, so the layout keeps all its
		/// pages and the same page numbers can be printed from it.
		/// </summary>
		public bool ShowActivePreviewDialog(ref string xmlPageLayout, int[] customPages)
		{
			if (customPages == null)
			{
				return ShowActivePreviewDialog(ref xmlPageLayout);
			}

			PageLayoutToActivePreview toPreview = new PageLayoutToActivePreview();
			ActivePreviewControl preview = toPreview.CreateAndPopulateActivePreview(xmlPageLayout, customPages);
			if (preview == null)
			{
				throw new InvalidXmlPageLayoutException("The page layout cannot be shown in the active preview.");
			}
			if (!ShowDialog(preview))
			{
				return false;
			}

			PrintLayout layout = PrintLayout.DeSerialize(xmlPageLayout);
			PrintLayout edited = new ActivePreviewToPageLayout().CreatePrintLayout(preview);
			bool[] replaced = new bool[layout.Pages.Count];
			int editedPage = 0;
			for (int i = 0; i < customPages.Length; i++)
			{
				int page = customPages[i];
				// the preview skipped the page numbers the layout does not have
				if (page < 1 || page > layout.Pages.Count)
				{
					continue;
				}
				// a page shown twice goes back once, as first shown
				if (!replaced[page - 1] && editedPage < edited.Pages.Count)
				{
					layout.Pages[page - 1] = edited.Pages[editedPage];
					replaced[page - 1] = true;
				}
				editedPage++;
			}
			xmlPageLayout = PrintLayout.Serialize(layout);
			return true;
		}

		/// <summary>
		/// The dialog: the preview above, Print and Cancel below. True when Print was chosen.
		/// </summary>
		private bool ShowDialog(ActivePreviewControl preview)
		{
			System.Resources.ResourceManager strings = PrintResources.ResourcesFactory.Resources.StringResourceManager;
			using (Form dialog = new Form())
			{
				dialog.Text = strings.GetString(PrintResources.Resources._PreviewTitle);
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.Size = new Size(800, 640);
				dialog.MinimizeBox = false;
				dialog.ShowInTaskbar = false;

				Panel buttonPanel = new Panel();
				buttonPanel.Dock = DockStyle.Bottom;
				buttonPanel.Height = 40;

				Button printButton = new Button();
				printButton.Text = strings.GetString(PrintResources.Resources._PrintButtonText);
				printButton.DialogResult = DialogResult.OK;
				printButton.Width = BUTTON_WIDTH;
				printButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				printButton.Location = new Point(buttonPanel.Width - 2 * (BUTTON_WIDTH + BUTTON_MARGIN), BUTTON_MARGIN);

				Button cancelButton = new Button();
				cancelButton.Text = "Cancel";
				cancelButton.DialogResult = DialogResult.Cancel;
				cancelButton.Width = BUTTON_WIDTH;
				cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				cancelButton.Location = new Point(buttonPanel.Width - (BUTTON_WIDTH + BUTTON_MARGIN), BUTTON_MARGIN);

				buttonPanel.Controls.Add(printButton);
				buttonPanel.Controls.Add(cancelButton);

				preview.Dock = DockStyle.Fill;
				dialog.Controls.Add(preview);
				dialog.Controls.Add(buttonPanel);
				dialog.AcceptButton = printButton;
				dialog.CancelButton = cancelButton;

				DialogResult result = dialog.ShowDialog();
				// the preview outlives the dialog: its pages are read after it closes
				dialog.Controls.Remove(preview);
				return result == DialogResult.OK;
			}
		}
	}
}
