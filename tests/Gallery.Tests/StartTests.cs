/*
 * Checks the main gallery window. Each test creates a GalleryFramework with an empty argument list
 * and disposes it at the end of its using block. The tests cover the title taken from the
 * resources and its suffix, and the refusal of unknown tab names. Through RecordingTab, which logs
 * the calls the window makes to it, they also cover the order of calls when tabs switch and a tab
 * that blocks leaving.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Framework;
using IXVEVO.CUE.Gallery.Framework.Tray;
using IXVEVO.CUE.Gallery.FrameworkResources;
using IXVEVO.CUE.Gallery.Interfaces;
using Xunit;

namespace Gallery.Tests
{
	public class StartTests
	{
		[Fact]
		public void MainWindowCarriesTheTitleFromTheResources()
		{
			using (GalleryFramework window = new GalleryFramework(new string[0]))
			{
				// The non-empty check keeps the next equality from passing on two empty titles.
				string title = FrameworkResourcesFactory.Resources.StringResourceManager.GetString(Resources.TitleBar);
				Assert.False(string.IsNullOrEmpty(title));
				Assert.Equal(title, window.Text);
				// SetTitleBar appends " - " and its text to the resource title.
				window.SetTitleBar("Print");
				Assert.Equal(title + " - Print", window.Text);
				Assert.NotNull(window.GalleryStatusBar());
			}
		}

		[Fact]
		public void SwitchToTabRefusesAnUnknownTab()
		{
			using (GalleryFramework window = new GalleryFramework(new string[0]))
			{
				Assert.False(window.IsTabAvailable("NoSuchTab"));
				// The arguments take the command-line form: a switch, then a tab name.
				Assert.False(window.SwitchToTab(new string[] { "/activate", "NoSuchTab" }, null));
			}
		}
	
		private class RecordingTab : IGalleryComponent2
		{
			public List<string> Calls = new List<string>();
			/// <summary>
			/// OkToDeactivate returns the opposite of Refuse, so a test can make this tab block a
			/// switch away from it.
			/// </summary>
			public bool Refuse;
			public void Initialize() { Calls.Add("Initialize"); }
			public void Activate(IGalleryFramework2 framework, Control controlParent, Control workareaParent, string arguments) { Calls.Add("Activate " + arguments); }
			public void DeActivate(string switchingToThisTab) { Calls.Add("DeActivate " + switchingToThisTab); }
			public bool OkToDeactivate() { return !Refuse; }
			public bool OkToTerminate() { return true; }
			public void Terminate() { }
			public void SaveState() { Calls.Add("SaveState"); }
			public void RestoreState() { }
			public void SetTray(ItemTray tray) { Calls.Add("SetTray"); }
			public void TurnOnDoNotShowDialogs() { }
		}

		[Fact]
		public void ActivateArgumentsSwitchTabsInTheOrderTheTabsExpect()
		{
			using (GalleryFramework window = new GalleryFramework(new string[0]))
			{
				RecordingTab view = new RecordingTab(), edit = new RecordingTab();
				window.AddTab(WellKnownTabNames.View, Resources.TabNameView, view);
				window.AddTab(WellKnownTabNames.Edit, Resources.TabNameEdit, edit);
				window.Show();
				Assert.True(window.SwitchToTab(new string[] { "/activate", "View" }, null));
				Assert.Same(view, window.ActiveTab);

				// A '-' prefix works like '/', and the words after -param reach Activate joined as
				// one string, "/dir x".
				Assert.True(window.SwitchToTab(new string[] { "-activate", "Edit", "-param", "/dir", "x" }, null));
				Assert.Same(edit, window.ActiveTab);
				Assert.Equal(new string[] { "SetTray", "Initialize", "Activate /dir x" }, edit.Calls.ToArray());
				// Only the old tab's last two calls are checked: it is told which tab replaces it,
				// then it saves its state.
				Assert.Equal(new string[] { "DeActivate Edit", "SaveState" }, view.Calls.GetRange(view.Calls.Count - 2, 2).ToArray());

				// A tab that refuses to go keeps the window on it.
				edit.Refuse = true;
				Assert.False(window.SwitchToTab(new string[] { "/activate", "View" }, null));
				Assert.Same(edit, window.ActiveTab);
			}
		}
	}
}
