using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Framework;
using IXVEVO.CUE.Gallery.ImageVault;
using Xunit;

namespace Gallery.Tests
{
	// The image vault keeps the originals of the user's images (digital negatives) in a folder under the
	// user's data folder; the originals used here are in a temporary folder and are taken out again.
	public class ImageVaultTests : IDisposable
	{
		readonly string _Folder = Path.Combine(Path.GetTempPath(), "vault-" + Guid.NewGuid().ToString("N"));

		public ImageVaultTests()
		{
			Directory.CreateDirectory(_Folder);
		}

		public void Dispose()
		{
			foreach (string file in Directory.GetFiles(_Folder))
				ImageVault.Remove(file);
			Directory.Delete(_Folder, true);
		}

		string Jpeg(string name, Color color)
		{
			string path = Path.Combine(_Folder, name);
			using (Bitmap bitmap = new Bitmap(16, 12))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
					g.Clear(color);
				bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
			}
			return path;
		}

		// The vault keeps a copy of an original; after the original is edited, it is restored from that copy.
		[Fact]
		public void AnOriginalIsKeptAndRestoredAfterAnEdit()
		{
			string photo = Jpeg("beach.jpg", Color.SkyBlue);
			byte[] original = File.ReadAllBytes(photo);

			Assert.True(ImageVault.Add(photo));
			Assert.Equal(original, File.ReadAllBytes(DigitalNegative.PathInVault(photo)));
			Assert.True(DigitalNegative.Same(photo));

			File.WriteAllBytes(photo, File.ReadAllBytes(Jpeg("edited.jpg", Color.Red)));
			Assert.False(DigitalNegative.Same(photo));
			Assert.True(ImageVault.RestoreAsset(photo));
			Assert.Equal(original, File.ReadAllBytes(photo));
		}

		// The recover dialog lists the kept original of a deleted image, and the original is recovered
		// into its folder.
		[Fact]
		public void TheOriginalOfADeletedImageIsListedAndRecovered()
		{
			string photo = Jpeg("dunes.jpg", Color.SandyBrown);
			byte[] original = File.ReadAllBytes(photo);
			ImageVault.Add(photo);
			using (RecoverOriginals recoverOriginals = new RecoverOriginals())
			{
				recoverOriginals.Show();
				int deleted = recoverOriginals.ShowContents(0);
				File.Delete(photo);
				Assert.Equal(deleted + 1, recoverOriginals.ShowContents(0));
			}

			string recovered = null;
			using (RecoverOriginalOneImageOnly recover = new RecoverOriginalOneImageOnly(photo, DigitalNegative.PathInVault(photo)))
			{
				recover.PostRecover += delegate(string path) { recovered = path; };
				recover.Show();
				((Button)recover.AcceptButton).PerformClick();
				Assert.Equal(DialogResult.OK, recover.DialogResult);
			}
			Assert.Equal(photo, recovered);
			Assert.Equal(original, File.ReadAllBytes(photo));
		}

		// The preferences dialog shows the vault's page, and OK stores what was changed on it.
		[Fact]
		public void ThePreferencesDialogStoresTheVaultPage()
		{
			bool removeDeleted = ImageVault.RemoveDeleted;
			DigitalNegativePreferences preferences = new DigitalNegativePreferences();
			try
			{
				using (PreferencesDialog dialog = new PreferencesDialog(preferences))
				{
					dialog.Show();
					Control page = preferences.GetPageData(0);
					Assert.Same(dialog, page.FindForm());
					Assert.True(page.Visible);

					((CheckBox)page.Controls["_ImageDeletedCheckBox"]).Checked = !removeDeleted;
					((Button)dialog.AcceptButton).PerformClick();
				}
				Assert.Equal(!removeDeleted, ImageVault.RemoveDeleted);
			}
			finally
			{
				ImageVault.UpdateVaultPrefsFile(removeDeleted, ImageVault.ExcludeVideo, ImageVault.ExcludeAudio, ImageVault.VaultLocation, ImageVault.VaultSetting);
			}
		}

		// The storage reminder dialog stores whether to remind and below how many megabytes.
		[Fact]
		public void TheStorageReminderIsStored()
		{
			bool enabled = ImageVault.StorageReminderEnabled;
			int minimum = ImageVault.StorageReminderMinRemainingSpaceInMB;
			try
			{
				using (ImageVaultAlertSetting reminder = new ImageVaultAlertSetting(!enabled, minimum + 50))
				{
					reminder.Show();
					((Button)reminder.AcceptButton).PerformClick();
				}
				Assert.Equal(!enabled, ImageVault.StorageReminderEnabled);
				Assert.Equal(minimum + 50, ImageVault.StorageReminderMinRemainingSpaceInMB);
			}
			finally
			{
				ImageVault.UpdateVaultPrefsFile(enabled, minimum);
			}
		}

		// When the vault's folder is gone, the timed save of its settings fails; the settings then stay usable
		// from another thread (the vault's background copying), which waits for the same lock.
		[Fact]
		public void TheSettingsStayUsableFromAnotherThreadAfterAFailedSave()
		{
			string store = Path.Combine(_Folder, "store");
			Directory.CreateDirectory(store);
			AssetInfo info = new AssetInfo(Jpeg("lake.jpg", Color.Teal));
			using (AppSettings settings = new AppSettings(Path.Combine(store, Guid.NewGuid().ToString("N") + ".settings")))
			{
				settings[info.AssetKey] = info;
				Directory.Delete(store, true);
				TestHelpers.WaitFor(() => false, 4);	// the settings are saved every 3 seconds

				Thread other = new Thread(delegate() { settings[info.VaultKey] = info; });
				other.IsBackground = true;
				other.Start();
				Assert.True(other.Join(5000), "the other thread still waits for the settings' lock");
			}
		}

		// The name of a kept copy comes from the original's path, whatever its case, and keeps its extension.
		[Fact]
		public void TheCopysNameComesFromThePathWhateverItsCase()
		{
			string name = DigitalNegative.CalcDigitalNegativeFileName("/photos/Beach.JPG");
			Assert.Equal(name, DigitalNegative.CalcDigitalNegativeFileName("/PHOTOS/beach.jpg"));
			Assert.NotEqual(name, DigitalNegative.CalcDigitalNegativeFileName("/photos/beach2.jpg"));
			Assert.EndsWith(".jpg", name);
		}

		// An original is kept once, and the vault's own files are never kept.
		[Fact]
		public void AnOriginalIsKeptOnceAndTheVaultsOwnFilesNever()
		{
			string photo = Jpeg("reef.jpg", Color.Coral);
			Assert.True(ImageVault.Add(photo));
			Assert.False(ImageVault.Add(photo));
			Assert.False(ImageVault.Add(DigitalNegative.PathInVault(photo)));
			Assert.False(ImageVault.RestoreAsset(Path.Combine(_Folder, "never-kept.jpg")));
		}

		// A cleared list of originals stays cleared when the vault is opened again (as on the next start), so an
		// original kept before the clear is kept afresh.
		[Fact]
		public void AClearedListOfOriginalsStaysClearedWhenTheVaultOpensAgain()
		{
			string photo = Jpeg("harbour.jpg", Color.Navy);
			Assert.True(ImageVault.Add(photo));
			TestHelpers.WaitFor(() => false, 4);	// the settings are saved every 3 seconds
			DigitalNegative.ClearNegativesList();
			ImageVault.Create();
			Assert.True(ImageVault.Add(photo));
		}
	}
}
