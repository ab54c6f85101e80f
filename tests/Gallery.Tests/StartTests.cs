using IXVEVO.CUE.Gallery.Framework;
using IXVEVO.CUE.Gallery.FrameworkResources;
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
				string title = FrameworkResourcesFactory.Resources.StringResourceManager.GetString(Resources.TitleBar);
				Assert.False(string.IsNullOrEmpty(title));
				Assert.Equal(title, window.Text);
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
				Assert.False(window.SwitchToTab(new string[] { "/activate", "NoSuchTab" }, null));
			}
		}
	}
}
