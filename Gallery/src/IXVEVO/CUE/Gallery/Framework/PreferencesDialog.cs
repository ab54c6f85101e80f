/*
 * Builds one tree node for each page every provider offers and tags it with its provider and page
 * ID. Selecting a node asks that provider for the page control, shows it on the right and
 * remembers the provider. OK calls UpdateData on the remembered providers only, then closes with
 * OK. Cancel closes without calling any of them.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.FrameworkResources;
using IXVEVO.CUE.Gallery.Interfaces;

namespace IXVEVO.CUE.Gallery.Framework
{
	/// <summary>
	/// The gallery's preferences: a list of the pages the providers offer on the left and the chosen
	/// page on the right. OK hands the edits to every provider whose page was shown.
	/// </summary>
	public class PreferencesDialog : Form
	{
		private TreeView _PageTree;
		private Panel _PageArea;
		private Button _OK;
		private Button _Cancel;
		private readonly ArrayList _ShownProviders = new ArrayList();

		public PreferencesDialog(params IPreference2[] providers)
		{
			InitializeComponent();
			foreach (IPreference2 provider in providers)
			{
				foreach (PreferencePage page in provider.GetPreferences())
				{
					TreeNode node = _PageTree.Nodes.Add(page.PageName);
					// The tag is read back in this order by OnPageSelected: the provider at index
					// 0, the page ID at index 1.
					node.Tag = new object[] { provider, page.PageID };
				}
			}
			if (_PageTree.Nodes.Count > 0)
				_PageTree.SelectedNode = _PageTree.Nodes[0];
		}

		private void InitializeComponent()
		{
			_PageTree = new TreeView();
			_PageArea = new Panel();
			_OK = new Button();
			_Cancel = new Button();
			SuspendLayout();

			_PageTree.Name = "_PageTree";
			_PageTree.Location = new Point(8, 8);
			_PageTree.Size = new Size(160, 420);
			_PageTree.HideSelection = false;
			_PageTree.AfterSelect += new TreeViewEventHandler(OnPageSelected);

			_PageArea.Name = "_PageArea";
			_PageArea.Location = new Point(176, 8);
			_PageArea.Size = new Size(500, 420);
			_PageArea.AutoScroll = true;

			_OK.Name = "_OK";
			_OK.Text = "OK";
			_OK.Location = new Point(520, 440);
			_OK.Click += new EventHandler(OnOKClick);

			_Cancel.Name = "_Cancel";
			_Cancel.Text = "Cancel";
			_Cancel.DialogResult = DialogResult.Cancel;
			_Cancel.Location = new Point(600, 440);

			Controls.Add(_PageTree);
			Controls.Add(_PageArea);
			Controls.Add(_OK);
			Controls.Add(_Cancel);
			AcceptButton = _OK;
			CancelButton = _Cancel;
			ClientSize = new Size(684, 472);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "PreferencesDialog";
			Text = FrameworkResourcesFactory.Resources.StringResourceManager.GetString(Resources.PreferencesButtonTooltip);
			ResumeLayout(false);
		}

		private void OnPageSelected(object sender, TreeViewEventArgs e)
		{
			object[] tag = (object[])e.Node.Tag;
			IPreference2 provider = (IPreference2)tag[0];
			Control page = provider.GetPageData((int)tag[1]);
			// A provider is remembered once, however many of its pages are opened, so OK calls its
			// UpdateData once.
			if (!_ShownProviders.Contains(provider))
				_ShownProviders.Add(provider);
			// Only one page sits in the area at a time; the earlier one is taken out before the
			// new one goes in at the top left.
			_PageArea.Controls.Clear();
			page.Location = new Point(0, 0);
			_PageArea.Controls.Add(page);
		}

		private void OnOKClick(object sender, EventArgs e)
		{
			foreach (IPreference2 provider in _ShownProviders)
				provider.UpdateData();
			DialogResult = DialogResult.OK;
		}
	}
}
