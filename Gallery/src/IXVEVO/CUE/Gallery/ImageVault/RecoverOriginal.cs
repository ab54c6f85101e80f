using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Windows.Controls.OneVoice;

namespace IXVEVO.CUE.Gallery.ImageVault
{
	/// <summary>
	/// Recovers one original from the vault into a folder the user picks, its own folder to start
	/// with. Recover closes with OK and Skip with Cancel; Stop, shown while several originals are
	/// recovered one after another, closes with Abort so that the rest are not recovered.
	/// </summary>
	public class RecoverOriginal : Form
	{
		public delegate void PostRecoverEventHandler( string fileNamePath );

		/// <summary>
		/// Raised with the path of the recovered file.
		/// </summary>
		public event PostRecoverEventHandler PostRecover;

		private string _OriginalPath;
		private string _VaultFileName;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _RecoverLabel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.TextBox _FolderTextBox;
		private CommandButton _BrowseButton;
		private CommandButton _RecoverButton;
		private CommandButton _SkipButton;
		private CommandButton _StopButton;

		/// <param name="originalPath">where the original was</param>
		/// <param name="vaultFileName">its copy in the vault</param>
		/// <param name="fileNamePaths">every original being recovered, this one among them</param>
		public RecoverOriginal( string originalPath, string vaultFileName, string[] fileNamePaths )
		{
			_OriginalPath = originalPath;
			_VaultFileName = vaultFileName;
			System.Resources.ResourceManager strings = ImageVaultResourcesFactory.Resources.StringResourceManager;

			_RecoverLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			_RecoverLabel.Location = new Point( 12, 12 );
			_RecoverLabel.Size = new Size( 376, 40 );
			_RecoverLabel.Text = String.Format( strings.GetString( Resources.RecoverOriginalTo ), Path.GetFileName( originalPath ),
				Array.IndexOf( fileNamePaths, originalPath ) + 1, fileNamePaths.Length );
			_FolderTextBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.TextBox();
			_FolderTextBox.Location = new Point( 12, 56 );
			_FolderTextBox.Size = new Size( 290, 20 );
			_FolderTextBox.Text = Path.GetDirectoryName( originalPath );
			_BrowseButton = NewButton( strings.GetString( Resources.Browse ), new Point( 310, 54 ), DialogResult.None );
			_BrowseButton.Click += new EventHandler( _BrowseButton_Click );
			_RecoverButton = NewButton( strings.GetString( Resources.Recover ), new Point( 12, 96 ), DialogResult.None );
			_RecoverButton.Click += new EventHandler( _RecoverButton_Click );
			_SkipButton = NewButton( strings.GetString( Resources.Skip ), new Point( 110, 96 ), DialogResult.Cancel );
			_StopButton = NewButton( strings.GetString( Resources.Stop ), new Point( 208, 96 ), DialogResult.Abort );
			_StopButton.Visible = fileNamePaths.Length > 1;

			Controls.AddRange( new Control[] { _RecoverLabel, _FolderTextBox, _BrowseButton, _RecoverButton, _SkipButton, _StopButton } );
			AcceptButton = _RecoverButton;
			CancelButton = _SkipButton;
			ClientSize = new Size( 400, 136 );
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = strings.GetString( Resources.HPImageZoneTitle );
		}

		private CommandButton NewButton( string text, Point location, DialogResult result )
		{
			CommandButton button = new CommandButton();
			button.CommandButtonStyle = CommandButtonStyleEnum.StdCommandButton;
			button.Text = text;
			button.Location = location;
			button.DialogResult = result;
			return button;
		}

		protected override void OnHandleCreated( EventArgs e )
		{
			base.OnHandleCreated( e );
			if( !DesignMode )
			{
				Color backColor;
				Color foreColor;
				Skin.GetApplicationColors( out backColor, out foreColor );
				BackColor = backColor;
				ForeColor = foreColor;
			}
		}

		private void _BrowseButton_Click( object sender, EventArgs e )
		{
			using( FolderBrowserDialog folderDialog = new FolderBrowserDialog() )
			{
				folderDialog.SelectedPath = _FolderTextBox.Text;
				if( folderDialog.ShowDialog( this ) == DialogResult.OK )
				{
					_FolderTextBox.Text = folderDialog.SelectedPath;
				}
			}
		}

		/// <summary>
		/// Copies the vault's copy into the chosen folder under the original's name, replacing a file
		/// of that name, and closes with OK; a failure is shown and the dialog stays open.
		/// </summary>
		private void _RecoverButton_Click( object sender, EventArgs e )
		{
			string recovered = Path.Combine( _FolderTextBox.Text, Path.GetFileName( _OriginalPath ) );
			try
			{
				ImageVault.UsefulCopy( _VaultFileName, recovered );
			}
			catch( Exception exception )
			{
				MessageDialog.Show( exception.Message, Text, MessageBoxButtons.OK );
				return;
			}
			if( PostRecover != null )
			{
				PostRecover( recovered );
			}
			DialogResult = DialogResult.OK;
		}
	}
}
