using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Framework;
using IXVEVO.CUE.Gallery.Interfaces;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.InstantShare;
using Xunit;
using Timer = System.Windows.Forms.Timer;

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
		const string QuickPrintID = "{5C6E086C-651D-49b3-9817-667F28BA0491}";

		readonly SharingTests.SharingService service;

		public OrderPrintsTests(SharingTests.SharingService service)
		{
			this.service = service;
		}

		static bool WaitFor(Func<bool> condition, int seconds)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!condition())
			{
				if (DateTime.Now > end)
					return false;
				Application.DoEvents();
				Thread.Sleep(50);
			}
			return true;
		}

		/// <summary>Answers the message boxes the program shows while the test runs, keeping their titles.</summary>
		sealed class MessageAnswerer : IDisposable
		{
			readonly Timer _Timer = new Timer();
			public readonly List<string> Titles = new List<string>();

			public MessageAnswerer(Form keep)
			{
				_Timer.Interval = 200;
				_Timer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
					{
						if (form != keep && form.Modal)
						{
							Titles.Add(form.Text);
							form.Close();
						}
					}
				};
				_Timer.Start();
			}

			public void Dispose()
			{
				_Timer.Dispose();
			}
		}

		// J10: the sharing client has the service list from the sharing service; Order Prints asks it for the print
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
