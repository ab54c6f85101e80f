/*
 * Tests of the skin's static lookups and of the dialogs and controls built on it. The skin tests
 * read colours, bitmaps and icons through Skin's static methods. RestartSkin reruns Skin's static
 * start-up after a test has changed files in the user data folder, and the test then checks what
 * start-up made of them. The dialog tests queue their answers with Answer, Step and Click before
 * ShowDialog blocks, so a timer drives each modal dialog from inside its own loop. The control
 * tests host a control on a Form and press its buttons with PerformClick, or call its protected
 * handlers directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using Xunit;
using static Gallery.Tests.TestHelpers;

namespace Gallery.Tests
{
	public class SkinsAndControlsTests
	{
		// The skin named in Data/Shared/all_skins2.xml gives palette and element colours, bitmaps and icons.
		[Fact]
		public void SkinGivesColoursBitmapsAndIcons()
		{
			// Colours are compared with ToArgb, because Color equality also compares names and
			// known-colour state, not just the values.
			Assert.Equal(Color.FromArgb(0x75, 0x91, 0xAC).ToArgb(), Skin.GetColor(OVColors.Color2).ToArgb());

			Color back, fore, shadow;
			Skin.GetPrimaryTabColors(OVTabStates.Selected, out back, out fore, out shadow);
			// Element colours are checked against palette entries, so the test holds even if the
			// palette values change.
			Assert.Equal(Skin.GetColor(OVColors.Grey1), back);
			Skin.GetCommandButtonColors(OVButtonStates.Disabled, out back, out fore, out shadow);
			Assert.Equal(Skin.GetColor(OVColors.Grey12), fore);
			Skin.GetGlobalMenuColors(OVMenuStates.RollOver, out back, out fore);
			Assert.Equal(Skin.GetColor(OVColors.Color5), back);

			Bitmap zoomIn = Skin.GetBitmapByID(OVBitmaps.Common_ZoomIn);
			Assert.NotNull(zoomIn);
			// The second lookup has to return the very same Bitmap instance, so bitmaps are kept
			// per ID once they are loaded.
			Assert.Same(zoomIn, Skin.GetBitmapByID(OVBitmaps.Common_ZoomIn));
			Assert.NotNull(Skin.GetIconByID(OVBitmaps.Common_IZShrekIcon));
		}

		[Fact]
		public void ColourNamesOutsideThePaletteAreConvertedOrWhite()
		{
			// "Red" is not looked up in the palette here; it is converted as a colour name.
			Assert.Equal(Color.Red.ToArgb(), Skin.GetColor("Red").ToArgb());
			Assert.Equal(Color.White, Skin.GetColor("NoSuchColour"));
			// An empty name gives Color.Empty rather than the White that an unknown name gives.
			Assert.Equal(Color.Empty, Skin.GetColor(""));
		}

		[Fact]
		public void MissingBitmapIsNullUnlessItMayNotBe()
		{
			Assert.Null(Skin.GetBitmapByID("fw\\no-such-image.png"));
			// With the flag set, a missing bitmap comes back as a 1 x 1 bitmap instead of null.
			Assert.Equal(new Size(1, 1), Skin.GetBitmapByID("fw\\no-such-image.png", true).Size);
		}

		// The skin is read once per start; running its start-up again stands for the next start of the program.
		private static void RestartSkin()
		{
			// Invoking the type initializer on the loaded type runs Skin's static constructor
			// again and reassigns its static fields.
			typeof(Skin).TypeInitializer.Invoke(null, null);
		}

		private static string UserDataDir
		{
			get { return new ContextManager().GetPath(MacroStrings.UserLocalAppDataDir); }
		}

		[Fact]
		public void StaleSkinCacheIsRebuiltFromTheSkinFile()
		{
			// The skin definition's path is found through the same lookup that finds bitmap paths.
			string skinXml = Skin.GetFullPathForBitmapID("oov1_skindef.xml");
			string cache = Path.Combine(UserDataDir, "oov1_skindefV3.dat");
			// a cache that says White is black, from an older skin file
			File.WriteAllText(cache, File.ReadAllText(skinXml).Replace("<PaletteColor Name=\"White\">0xFFFFFF", "<PaletteColor Name=\"White\">0x000000"));
			// Dating the cache one day before the skin file marks it as older than the file it
			// came from.
			File.SetLastWriteTime(cache, File.GetLastWriteTime(skinXml).AddDays(-1));

			RestartSkin();

			// White comes back white, so the colours were read from the skin file and not from the
			// altered cache.
			Assert.Equal(Color.White.ToArgb(), Skin.GetColor(OVColors.White).ToArgb());
			Assert.Contains("Name=\"White\">0xFFFFFF<", File.ReadAllText(cache));
			// Ticks / 10000000 gives whole seconds, because there are 10,000,000 ticks in a
			// second. The cache must carry the skin file's write time to the second, and
			// differences below a second are ignored.
			Assert.Equal(File.GetLastWriteTime(skinXml).Ticks / 10000000, File.GetLastWriteTime(cache).Ticks / 10000000);
		}

		[Fact]
		public void UserSkinListBelowTheShippedVersionIsDeleted()
		{
			string userList = Path.Combine(UserDataDir, "all_skins2.xml");
			// The list names only a skin called "old", which has no files behind it.
			File.WriteAllText(userList, "<skins minimum_version=\"0.5\"><current>old</current>" +
				"<skin id=\"old\" path=\"Data/UISkins/old\" name=\"Old\">old_skindef.xml</skin></skins>");

			RestartSkin();

			Assert.False(File.Exists(userList));
			// After the user list is deleted, the colours come from the shipped skin again.
			Assert.Equal(Color.FromArgb(0x75, 0x91, 0xAC).ToArgb(), Skin.GetColor(OVColors.Color2).ToArgb());
		}

		// A step of Answer that clicks the button. Clicks are posted, so a dialog the click opens runs its own loop
		// while steps go on.
		private static KeyValuePair<string, Action<Form>> Click(string formType, string button)
		{
			// Find searches all child controls, and [0] throws if no control has that name.
			// BeginInvoke lets the timer tick return before the click runs, so a dialog the click
			// opens does not block the steps that follow.
			return Step(formType, f => f.BeginInvoke((MethodInvoker)(() => ((Button)f.Controls.Find(button, true)[0]).PerformClick())));
		}

		private static SaveAsImageDialog NewSaveAsDialog(string fileName)
		{
			SaveAsImageDialog dialog = new SaveAsImageDialog();
			// FilterIndex counts from 1, so 1 is JPEG.
			dialog.Filter = "JPEG|*.jpg|PNG|*.png";
			dialog.FilterIndex = 1;
			dialog.JpegFilterIndex = 1;
			dialog.ImageResizeList = "Original size|Half size";
			dialog.FileName = fileName;
			return dialog;
		}

		// The message dialog with a "don't show again" box hands back what the user chose.
		[Fact]
		public void MessageDialogKeepsTheDoNotShowAgainChoice()
		{
			bool doNotShow = false;
			// The answers are queued before ShowWithCheckbox, because that call does not return
			// until the dialog closes, and the timer ticks inside the dialog's loop.
			Answer(Step("MessageDialogWithCheckbox", f => ((CheckBox)f.Controls.Find("_DoNotShowLabel", true)[0]).Checked = true),
				Click("MessageDialogWithCheckbox", "_OK3"));

			DialogResult result = MessageDialog.ShowWithCheckbox("The files were copied.", "Copy", ref doNotShow, MessageBoxButtons.OKCancel);

			Assert.Equal(DialogResult.OK, result);
			Assert.True(doNotShow);
		}

		// Saving an image as another type gives that type's extension in the chosen folder.
		[Fact]
		public void SaveAsImageDialogSavesUnderTheChosenType()
		{
			string folder = NewTempFolder();
			using (SaveAsImageDialog dialog = NewSaveAsDialog(Path.Combine(folder, "photo.jpg")))
			{
				// SelectedIndex counts from 0, so 1 picks PNG. Afterwards FilterIndex, which
				// counts from 1, is 2, and photo.jpg becomes photo.png.
				Answer(Step("SaveAsImageDialog", f => ((ComboBox)f.Controls.Find("_TypeComboBox", true)[0]).SelectedIndex = 1),
					Click("SaveAsImageDialog", "_OKButton"));

				Assert.Equal(DialogResult.OK, dialog.ShowDialog());
				Assert.Equal(Path.Combine(folder, "photo.png"), dialog.FileName);
				Assert.Equal(2, dialog.FilterIndex);
			}
		}

		[Fact]
		public void SavingOverAnExistingFileAsksFirst()
		{
			string folder = NewTempFolder();
			string existing = Path.Combine(folder, "photo.jpg");
			File.WriteAllText(existing, "old");
			using (SaveAsImageDialog dialog = NewSaveAsDialog(existing))
			{
				List<string> asked = new List<string>();
				// The first OK brings up the warning, and No goes back to the save dialog. The
				// second OK brings up the warning again, and Yes accepts. Only the first warning's
				// text is recorded.
				Answer(Click("SaveAsImageDialog", "_OKButton"),
					Step("SaveExistsWarningDialog", f => asked.Add(f.Controls.Find("_Par1Label", true)[0].Text)),
					Click("SaveExistsWarningDialog", "_NoButton"),
					Click("SaveAsImageDialog", "_OKButton"),
					Click("SaveExistsWarningDialog", "_YesButton"));

				Assert.Equal(DialogResult.OK, dialog.ShowDialog());
				Assert.Equal(existing, dialog.FileName);
				// Single also proves that only one warning text was recorded.
				Assert.Equal(existing + " already exists.", asked.Single());
			}
		}

		[Fact]
		public void SavingIntoAMissingFolderCreatesItWhenTheUserAgrees()
		{
			// "new" is never created, so the folder is missing when OK is pressed.
			string folder = Path.Combine(NewTempFolder(), "new");
			using (SaveAsImageDialog dialog = NewSaveAsDialog(Path.Combine(folder, "photo.jpg")))
			{
				Answer(Click("SaveAsImageDialog", "_OKButton"), Click("SavePathNotFoundDialog", "_YesButton"));

				Assert.Equal(DialogResult.OK, dialog.ShowDialog());
				Assert.True(Directory.Exists(folder));
				Assert.Equal(Path.Combine(folder, "photo.jpg"), dialog.FileName);
			}
		}

		[Fact]
		public void SavingWithoutANameWarnsAndKeepsTheDialogOpen()
		{
			string folder = NewTempFolder();
			using (SaveAsImageDialog dialog = NewSaveAsDialog(Path.Combine(folder, "photo.jpg")))
			{
				bool warned = false;
				// The empty name brings up a message box. That step closes it, and Cancel then
				// ends the dialog, which shows it stayed open after the warning.
				Answer(Step("SaveAsImageDialog", f => f.Controls.Find("_FileNameTextBox", true)[0].Text = ""),
					Click("SaveAsImageDialog", "_OKButton"),
					Step("MessageBoxForm", f => { warned = true; f.Close(); }),
					Click("SaveAsImageDialog", "_CancelButton"));

				Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
				Assert.True(warned);
			}
		}

		[Fact]
		public void NavigationToTheLastItemIsRequestedAndShown()
		{
			using (Form host = new Form())
			using (FourButtonNavigationControl navigation = new FourButtonNavigationControl())
			{
				host.Controls.Add(navigation);
				host.Show();
				navigation.Total = 5;
				navigation.CurrentIndex = 1;
				List<string> requests = new List<string>();
				// The handler is attached after Total and CurrentIndex are set, so only the click
				// is recorded.
				navigation.NavigationRequested += (sender, args) => requests.Add(args.NavigationRequest + " " + args.Position);

				((Button)navigation.Controls.Find("_LastButton", true)[0]).PerformClick();

				// The request carries the zero-based position: with Total 5, Last gives 4.
				Assert.Equal(new[] { "Last 4" }, requests);
				Assert.Equal(4, navigation.CurrentIndex);
				// The label shows positions counting from 1, so index 4 of 5 reads "5 of 5".
				Assert.Equal("5 of 5", navigation.Controls.Find("_CurrentPositionLabel", true)[0].Text);
			}
		}

		// A tab strip too narrow for its tabs lists the hidden ones on its chevron menu; choosing one selects it.
		[Fact]
		public void TabChosenFromTheChevronMenuIsSelected()
		{
			using (Form host = new Form())
			{
				Panel strip = new Panel();
				// The test counts on a strip 150 pixels wide being too narrow for both primary
				// tabs.
				strip.Width = 150;
				host.Controls.Add(strip);
				TabCollection tabs = new TabCollection();
				tabs.ContainerPanel = strip;
				Tab print = new Tab();
				print.Text = "Print";
				print.TabState = TabStateEnum.Selected;
				Tab documents = new Tab();
				documents.Text = "My Documents";
				foreach (Tab tab in new[] { print, documents })
				{
					tab.TabButtonStyle = TabButtonStyleEnum.PrimaryTab;
					strip.Controls.Add(tab);
					tabs.Add(tab);
				}
				host.Show();
				// Chevrons are switched on after the form is shown, when the strip and tabs have
				// their real sizes; the hidden tabs then become items of the strip's ContextMenu.
				tabs.ShowChevronsIfNotFit = true;
				List<Tab> selected = new List<Tab>();
				tabs.SelectedTabChanged += (sender, args) => selected.Add(args.NewTab);

				// Single fails unless exactly one menu item is titled "My Documents".
				strip.ContextMenu.MenuItems.Cast<MenuItem>().Single(item => item.Text == "My Documents").PerformClick();

				Assert.Equal(new[] { documents }, selected);
				Assert.Equal(TabStateEnum.Selected, documents.TabState);
				Assert.Equal(TabStateEnum.Normal, print.TabState);
			}
		}

		// The slider's number box takes a value typed digit by digit when its range starts at 10.
		[Fact]
		public void SliderTakesATypedValueAboveAMinimumOfTen()
		{
			using (SliderCombo slider = new SliderCombo())
			{
				slider.Minimum = 10;
				NumericBox box = Find<NumericBox>(slider, "_NumericBox");
				foreach (char key in "25\r")
				{
					// OnKeyPress is protected, so each key is passed to it by reflection. With a
					// minimum of 10, the box must accept the lone "2" until '\r' commits 25.
					typeof(NumericBox).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyPressEventArgs(key) });
				}
				Assert.Equal(25, slider.Value);
			}
		}

		// The number box hides its up and down buttons until the mouse comes over it (or it has the focus),
		// unless it is read-only.
		[Fact]
		public void NumberBoxShowsItsButtonsOnHoverUnlessReadOnly()
		{
			using (Form host = new Form())
			using (HoveredNumberBox box = new HoveredNumberBox())
			{
				// The TextBox is added first and can take the focus when the form shows, so focus
				// does not show the box's buttons.
				host.Controls.Add(new TextBox());
				host.Controls.Add(box);
				host.Show();
				// The up and down part is taken to be the box's only child that is not a TextBox.
				Control buttons = box.Controls.Cast<Control>().Single(c => !(c is TextBox));
				Assert.False(buttons.Visible);

				box.ReadOnly = true;
				box.Hover();
				Assert.False(buttons.Visible);

				box.ReadOnly = false;
				box.Hover();
				Assert.True(buttons.Visible);
			}
		}

		private class HoveredNumberBox : IXVEVO.CUE.Windows.Controls.NumericHideUpDown
		{
			public void Hover()
			{
				// OnMouseEnter is protected; this subclass exists to call it.
				OnMouseEnter(EventArgs.Empty);
			}
		}
	}
}
