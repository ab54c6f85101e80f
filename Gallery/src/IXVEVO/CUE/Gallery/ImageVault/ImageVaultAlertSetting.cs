/*
 * Builds the reminder dialog in code. The number box is enabled only while the check box is
 * ticked, and it follows each change of the tick. OK writes the tick and the number to the vault
 * preferences through ImageVault.UpdateVaultPrefsFile and then closes with OK. Cancel closes
 * through its DialogResult without writing anything. The skin colours are applied once the window
 * handle exists, but not in the designer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Windows.Controls.OneVoice;

namespace IXVEVO.CUE.Gallery.ImageVault
{
	/// <summary>
	/// The storage reminder: whether to warn when the free space left on the vault's drive falls
	/// below a number of megabytes, and that number. OK stores both in the vault preferences.
	/// </summary>
	public class ImageVaultAlertSetting : Form
	{
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.CheckBox _ReminderCheckBox;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.NumericUpDown _MinRemainingSpaceUpDown;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _MegabytesLabel;
		private CommandButton _OK;
		private CommandButton _Cancel;

		public ImageVaultAlertSetting( bool storageReminderEnabled, int storageReminderMinRemainingSpaceInMB )
		{
			System.Resources.ResourceManager strings = ImageVaultResourcesFactory.Resources.StringResourceManager;

			_ReminderCheckBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.CheckBox();
			_ReminderCheckBox.Location = new Point( 12, 12 );
			_ReminderCheckBox.Size = new Size( 376, 36 );
			_ReminderCheckBox.Text = strings.GetString( Resources.StorageReminder );
			_ReminderCheckBox.Checked = storageReminderEnabled;
			_ReminderCheckBox.CheckedChanged += new EventHandler( _ReminderCheckBox_CheckedChanged );
			_MinRemainingSpaceUpDown = new IXVEVO.CUE.Windows.Controls.LimitedL10N.NumericUpDown();
			_MinRemainingSpaceUpDown.Location = new Point( 30, 54 );
			_MinRemainingSpaceUpDown.Size = new Size( 80, 20 );
			// Maximum is raised before Value is set, so a stored number above the earlier maximum
			// is already in range when it is assigned.
			_MinRemainingSpaceUpDown.Maximum = int.MaxValue;
			_MinRemainingSpaceUpDown.Value = storageReminderMinRemainingSpaceInMB;
			// Starts in step with the check box; _ReminderCheckBox_CheckedChanged keeps it in step
			// afterwards.
			_MinRemainingSpaceUpDown.Enabled = storageReminderEnabled;
			_MegabytesLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			_MegabytesLabel.Location = new Point( 116, 56 );
			_MegabytesLabel.Size = new Size( 100, 20 );
			_MegabytesLabel.Text = strings.GetString( Resources.Megabytes );
			_OK = new CommandButton();
			_OK.CommandButtonStyle = CommandButtonStyleEnum.StdCommandButton;
			_OK.Location = new Point( 12, 92 );
			_OK.Text = strings.GetString( Resources.OK );
			_OK.Click += new EventHandler( _OK_Click );
			_Cancel = new CommandButton();
			_Cancel.CommandButtonStyle = CommandButtonStyleEnum.StdCommandButton;
			_Cancel.Location = new Point( 110, 92 );
			_Cancel.Text = strings.GetString( Resources.Cancel );
			// Cancel has no click handler, so closing this way leaves the stored preferences as
			// they were.
			_Cancel.DialogResult = DialogResult.Cancel;

			Controls.AddRange( new Control[] { _ReminderCheckBox, _MinRemainingSpaceUpDown, _MegabytesLabel, _OK, _Cancel } );
			AcceptButton = _OK;
			CancelButton = _Cancel;
			ClientSize = new Size( 400, 132 );
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = strings.GetString( Resources.HPImageZoneTitle );
		}

		protected override void OnHandleCreated( EventArgs e )
		{
			base.OnHandleCreated( e );
			// The designer keeps its own colours; the skin is read only when the program runs.
			if( !DesignMode )
			{
				Color backColor;
				Color foreColor;
				Skin.GetApplicationColors( out backColor, out foreColor );
				BackColor = backColor;
				ForeColor = foreColor;
			}
		}

		private void _ReminderCheckBox_CheckedChanged( object sender, EventArgs e )
		{
			_MinRemainingSpaceUpDown.Enabled = _ReminderCheckBox.Checked;
		}

		private void _OK_Click( object sender, EventArgs e )
		{
			// Both values are written even when the box is unticked, so the number is stored
			// either way. The decimal Value is cast to int, which the int.MaxValue maximum allows.
			// DialogResult is set only after the write, so if the write throws, the dialog stays
			// open.
			ImageVault.UpdateVaultPrefsFile( _ReminderCheckBox.Checked, (int)_MinRemainingSpaceUpDown.Value );
			DialogResult = DialogResult.OK;
		}
	}
}
