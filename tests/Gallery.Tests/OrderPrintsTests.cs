using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Framework;
using IXVEVO.CUE.Gallery.Interfaces;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.InstantShare;
using Xunit;
using static Gallery.Tests.TestHelpers;

namespace Gallery.Tests
{
	/// <summary>One sharing-service stand-in for every test class using the instant-share client, a single instance.</summary>
	[CollectionDefinition(Collection)]
	public class SharingServiceCollection : ICollectionFixture<SharingTests.SharingService>
	{
		public const string Collection = "Sharing service";
	}

	[Collection(SharingServiceCollection.Collection)]
	public class OrderPrintsTests
	{
		/// <summary>The PrintAppID of Order Prints (Data/PrintAppSpecs/OrderPrints.PrintAppPlugIn.xml).</summary>
		const string OrderPrintsID = "{8D0EECC4-152B-46AE-9753-ED2B9E20E003}";

		readonly SharingTests.SharingService service;

		public OrderPrintsTests(SharingTests.SharingService service)
		{
			this.service = service;
		}

		// The sharing client has the service list from the sharing service; Order Prints asks it for the print
		// tab's service class and, finding it, asks the main window for the sharing tab; without that tab it says no
		// online services are available and closes, handing back to the app used before (Quick Print).
		[Fact]
		public void OrderPrintsFindsTheServiceButWithoutTheSharingTabSaysSoAndCloses()
		{
			Assert.True(InstantShareServerAPI.Instance().InitializeServerVariables());
			string photo = Path.Combine(service.Folder, "order.jpg");
			using (Bitmap bitmap = new Bitmap(600, 400))
				bitmap.Save(photo, System.Drawing.Imaging.ImageFormat.Jpeg);

			using (Window window = new Window(new string[] { photo, "/activate", WellKnownTabNames.Print }))
			using (MessageAnswerer answerer = new MessageAnswerer(window))
			{
				window.Show();
				Control images = window.Controls.Find("_ImagesSubTabPanel", true).Single();
				Assert.True(WaitFor(() => images.Controls.ContainsKey(OrderPrintsID), 30));
				ControlAreaRadioButton quickPrint = (ControlAreaRadioButton)images.Controls[QuickPrintID];

				((ControlAreaRadioButton)images.Controls[OrderPrintsID]).PerformClick();

				Assert.Equal(new[] { "HPInstantShare" }, window.TabsAsked);
				Assert.Equal(new[] { "Order Prints" }, answerer.Titles);
				Assert.True(quickPrint.Pressed);
				Assert.Single(window.Controls.Find("FullPanelUserControl", true));
			}
		}

		/// <summary>The main window, noting the tabs its tabs ask for.</summary>
		class Window : GalleryFramework, IGalleryFramework2
		{
			public readonly List<string> TabsAsked = new List<string>();

			public Window(string[] args) : base(args) { }

			bool IGalleryFramework2.IsTabAvailable(string wellKnownTabName)
			{
				TabsAsked.Add(wellKnownTabName);
				return IsTabAvailable(wellKnownTabName);
			}
		}
	}
}
