using System;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Gallery.FrameworkResources;
using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;

namespace IXVEVO.CUE.Gallery.Framework.Tray
{
	/// <summary>
	/// The gallery's item tray: the files gathered for the tabs to work on. The main window shows it
	/// and hands it to every tab. Its header opens the active tab's quick tip and hides or shows the
	/// row of items.
	/// </summary>
	public class ItemTray : TrayBase
	{
		/// <summary>
		/// Makes the tip dialog of the tab that is showing; the tray shows it when the user asks.
		/// </summary>
		public delegate Form TipDialogForm();

		/// <summary>
		/// Event announcing that files of the tray items were deleted
		/// </summary>
		public event EventHandler ItemsDeleted;
		/// <summary>
		/// Event announcing that items were taken out of the tray
		/// </summary>
		public event EventHandler ItemsRemoved;
		/// <summary>
		/// Event announcing that the order of the tray items changed
		/// </summary>
		public event EventHandler ItemsReordered;
		/// <summary>
		/// Event announcing that the tray was emptied
		/// </summary>
		public event EventHandler AllItemsRemoved;

		private TipDialogForm _TipDialog;
		private LinkLabel _TipLink;
		private LinkLabel _StateLink;
		private bool _Expanded = true;
		private int _ExpandedHeight;
		private bool _Clearing;

		public ItemTray()
		{
			_TipLink = new LinkLabel();
			_TipLink.Name = "_TipLink";
			_TipLink.AutoSize = true;
			_TipLink.Dock = DockStyle.Right;
			_TipLink.Text = GetString(Resources.ViewQuickTip);
			// Shown once a tab gives the tray its tip dialog.
			_TipLink.Visible = false;
			_TipLink.LinkClicked += new LinkLabelLinkClickedEventHandler(TipLink_LinkClicked);

			_StateLink = new LinkLabel();
			_StateLink.Name = "_StateLink";
			_StateLink.AutoSize = true;
			_StateLink.Dock = DockStyle.Right;
			_StateLink.Text = GetString(Resources.HideSelectionTray);
			_StateLink.LinkClicked += new LinkLabelLinkClickedEventHandler(StateLink_LinkClicked);

			TrayHeaderPanel.Controls.Add(_TipLink);
			TrayHeaderPanel.Controls.Add(_StateLink);

			ItemRemoved += new TrayItemHandler(ItemTray_ItemRemoved);
		}

		/// <summary>
		/// Makes the tip dialog of the tab that is showing; null when the tab has no tip.
		/// </summary>
		public TipDialogForm TipDialog
		{
			get { return _TipDialog; }
			set
			{
				_TipDialog = value;
				_TipLink.Visible = (value != null);
			}
		}

		/// <summary>
		/// Take every item out of the tray
		/// </summary>
		public void ClearTray()
		{
			_Clearing = true;
			try
			{
				RemoveItem(AllItems());
			}
			finally
			{
				_Clearing = false;
			}

			if (AllItemsRemoved != null)
			{
				AllItemsRemoved(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Select the item at a position in the tray, used by the tray navigation controls
		/// </summary>
		/// <param name="index">position of the item, 0 for the first</param>
		public void SelectItem(int index)
		{
			AssetList items = AllItems();
			if (items != null && index >= 0 && index < items.Count)
			{
				SelectItem(items[index]);
			}
		}

		/// <summary>
		/// Show or hide the whole tray
		/// </summary>
		public void SetTrayVisibility(bool visible)
		{
			Visible = visible;
		}

		/// <summary>
		/// Show the row of items (true) or fold the tray to its header (false)
		/// </summary>
		public void SetTrayState(bool expanded)
		{
			if (expanded == _Expanded)
				return;

			_Expanded = expanded;
			if (expanded)
			{
				TrayItemPanel.Visible = true;
				Height = _ExpandedHeight;
			}
			else
			{
				_ExpandedHeight = Height;
				TrayItemPanel.Visible = false;
				Height = TrayHeaderPanel.Height;
			}
			_StateLink.Text = GetString(expanded ? Resources.HideSelectionTray : Resources.ShowSelectionTray);
		}

		/// <summary>
		/// Show the tip dialog of the tab that is showing
		/// </summary>
		public void ShowTip()
		{
			if (_TipDialog != null)
			{
				Form tip = _TipDialog();
				if (tip != null)
				{
					tip.Show();
				}
			}
		}

		private void TipLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ShowTip();
		}

		private void StateLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			SetTrayState(!_Expanded);
		}

		private void ItemTray_ItemRemoved(object sender, TrayEventArgs e)
		{
			// Emptying the tray is announced once, by AllItemsRemoved.
			if (!_Clearing && ItemsRemoved != null)
			{
				ItemsRemoved(this, EventArgs.Empty);
			}
		}

		private static string GetString(string key)
		{
			return FrameworkResourcesFactory.Resources.StringResourceManager.GetString(key);
		}
	}
}
