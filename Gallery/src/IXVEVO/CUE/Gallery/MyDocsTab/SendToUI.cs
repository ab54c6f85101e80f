using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

namespace IXVEVO.CUE.Gallery.MyDocsTab
{
	/// <summary>
	/// Lets the user pick one of several send-to destinations. The list shows each destination's
	/// description; SelectedItem gives the internal name of the one chosen.
	/// </summary>
	public class SendToUI : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form
	{
		private System.Windows.Forms.ListBox _DestinationListBox;
		private System.Windows.Forms.Button _OKButton;
		private System.Windows.Forms.Button _CancelButton;
		// internal names, in the order of the list
		private ArrayList _InternalNames = new ArrayList();

		public SendToUI()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this._DestinationListBox = new System.Windows.Forms.ListBox();
			this._OKButton = new System.Windows.Forms.Button();
			this._CancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _DestinationListBox
			// 
			this._DestinationListBox.Location = new System.Drawing.Point(12, 12);
			this._DestinationListBox.Name = "_DestinationListBox";
			this._DestinationListBox.Size = new System.Drawing.Size(296, 160);
			this._DestinationListBox.TabIndex = 0;
			this._DestinationListBox.DoubleClick += new System.EventHandler(this.OnDestinationDoubleClick);
			// 
			// _OKButton
			// 
			this._OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._OKButton.Location = new System.Drawing.Point(152, 184);
			this._OKButton.Name = "_OKButton";
			this._OKButton.Size = new System.Drawing.Size(75, 26);
			this._OKButton.TabIndex = 1;
			this._OKButton.Text = "OK";
			// 
			// _CancelButton
			// 
			this._CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._CancelButton.Location = new System.Drawing.Point(233, 184);
			this._CancelButton.Name = "_CancelButton";
			this._CancelButton.Size = new System.Drawing.Size(75, 26);
			this._CancelButton.TabIndex = 2;
			this._CancelButton.Text = "Cancel";
			// 
			// SendToUI
			// 
			this.AcceptButton = this._OKButton;
			this.CancelButton = this._CancelButton;
			this.ClientSize = new System.Drawing.Size(320, 222);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this._DestinationListBox,
																		  this._OKButton,
																		  this._CancelButton});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SendToUI";
			this.ShowInTaskbar = false;
			this.Text = "Send To";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Lists the destinations (internal name to description), sorted by description; the first
		/// one starts selected.
		/// </summary>
		public void AddDestination(StringDictionary destinations)
		{
			SortedList byDescription = new SortedList(StringComparer.CurrentCultureIgnoreCase);
			foreach (DictionaryEntry entry in destinations)
				byDescription[(string)entry.Value + "\0" + (string)entry.Key] = entry.Key;
			foreach (DictionaryEntry entry in byDescription)
			{
				string key = (string)entry.Key;
				_DestinationListBox.Items.Add(key.Substring(0, key.IndexOf('\0')));
				_InternalNames.Add(entry.Value);
			}
			if (_DestinationListBox.Items.Count > 0)
				_DestinationListBox.SelectedIndex = 0;
		}

		/// <summary>Shows the dialog in the middle of the active window (else of the screen).</summary>
		public void CenterDialog()
		{
			this.StartPosition = Form.ActiveForm != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
		}

		/// <summary>The internal name of the destination chosen, or an empty string.</summary>
		public string SelectedItem()
		{
			int index = _DestinationListBox.SelectedIndex;
			return index < 0 ? string.Empty : (string)_InternalNames[index];
		}

		private void OnDestinationDoubleClick(object sender, EventArgs e)
		{
			if (_DestinationListBox.SelectedIndex >= 0)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
	}
}
