using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using IXVEVO.InstantShare;
using Microsoft.Win32;
using Xunit;
using static Gallery.Tests.TestHelpers;

namespace Gallery.Tests
{
	/// <summary>
	/// Tests in one xUnit collection run one after another and share a single fixture, which the
	/// constructor receives.
	/// </summary>
	[Collection(SharingServiceCollection.Collection)]
	public class SharingTests
	{
		/// <summary>
		/// The sharing-service stand-in on a free port of 127.0.0.1, and the client's settings pointing at it: its
		/// data folder and member in the registry, the service address in the data folder's hpis_defaults.xml.
		/// </summary>
		public class SharingService : IDisposable
		{
			const string ClientKey = @"Software\MellaDor";
			/// <summary>
			/// Each fixture gets its own folder, which holds the service's store and the client's
			/// data folder.
			/// </summary>
			public readonly string Folder = Path.Combine(Path.GetTempPath(), "sharing-" + Guid.NewGuid().ToString("N"));
			public readonly ShareServer.Server Server;
			/// <summary>
			/// Records whether the client key existed before the fixture wrote to it.
			/// </summary>
			readonly bool hadClientKey;

			public SharingService()
			{
				// Port 0 asks the system for any free port; the listener is read and stopped so
				// that the service can bind that port.
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				int port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
				// Uploaded files land under store, in a subfolder named by job ID, as the upload
				// test reads them.
				Server = new ShareServer.Server(port, Path.Combine(Folder, "store"));
				Server.Start();

				string dataDir = Path.Combine(Folder, "InstantShare");
				Directory.CreateDirectory(dataDir);
				File.WriteAllText(Path.Combine(dataDir, "hpis_defaults.xml"),
					"<defaults><discoveryURL>http://127.0.0.1:" + port + "/discovery?client=Gallery</discoveryURL></defaults>");
				// Checked before the keys are created, so Dispose deletes the key tree only when
				// this fixture made it.
				hadClientKey = Registry.LocalMachine.OpenSubKey(ClientKey) != null;
				using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ClientKey + @"\DigitalImaging\InstantShare"))
					key.SetValue("DataDir", dataDir);
				using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ClientKey + @"\DigitalImaging\Services\Remote"))
				{
					key.SetValue("Name", "member");
					key.SetValue("Realm", "Gallery");
					key.SetValue("Password", "frperg");       // kept ROT13-encoded
					key.SetValue("Country", "US");
				}
				InstantShareServerAPI.Instance().UseProxy = false;
			}

			public void Dispose()
			{
				Server.Dispose();
				if (!hadClientKey)
					Registry.LocalMachine.DeleteSubKeyTree(ClientKey, false);
				Directory.Delete(Folder, true);
			}
		}

		readonly SharingService service;
		readonly InstantShareServerAPI api = InstantShareServerAPI.Instance();

		public SharingTests(SharingService service)
		{
			this.service = service;
		}

		static string WritePhoto(string path, int width, int height)
		{
			using (Bitmap photo = new Bitmap(width, height))
			{
				using (Graphics g = Graphics.FromImage(photo))
					g.Clear(Color.SkyBlue);
				photo.Save(path, ImageFormat.Jpeg);
			}
			return path;
		}

		[Fact]
		public void ServicesComeFromTheServiceWithTheirIcons()
		{
			Assert.True(api.InitializeServerVariables());

			ServiceClassInfo prints = api.GetServiceClassInfo(InstantShareServerAPI.ServiceClassPrintTabOrderPrints);
			Assert.Equal(InstantShareServerAPI.ServiceClassUIContextPrintTab, prints.UIContext);
			Assert.Equal(3, prints.Services[0].ServiceType);
			Assert.Equal(48, prints.LargeIconBmp.Width);
			Assert.Single(api.GetServiceClassList(InstantShareServerAPI.ServiceClassUIContextShareTab));
			Assert.StartsWith("http://127.0.0.1:", api.RegistrationURL);
		}

		[Fact]
		public void UploadJobSendsTheDownsampledPhotoAndCompletes()
		{
			Assert.True(api.InitializeServerVariables());
			string photo = WritePhoto(Path.Combine(service.Folder, "beach.jpg"), 1000, 800);
			string subject = "Holiday " + Guid.NewGuid().ToString("N");
			string fileList = "<FileList><FileProperties><FileName>" + photo + "</FileName><Title>Beach</Title>" +
				"<ViewName>Screen-Small</ViewName><SizeInBytes>" + new FileInfo(photo).Length + "</SizeInBytes></FileProperties></FileList>";
			ServicePhotoShare share = new ServicePhotoShare { To = "friend@example.org", From = "member@example.org", Subject = subject, ServiceType = 1, DeviceType = api.DeviceType };

			Assert.True(api.QueueJob(share, fileList, true));

			XmlNode job = null;
			string state = null;
			// The WaitFor result is not asserted; the state captured by the last poll is checked
			// after it, whether the job finished or the 60 seconds ran out.
			WaitFor(() =>
			{
				XmlDocument status = new XmlDocument();
				status.LoadXml(api.JobStatus());
				// The job is found by its ID, which is the unique subject.
				job = status.SelectSingleNode("/JobList/Job[ID='" + subject + "']");
				state = job.SelectSingleNode("Status").InnerText;
				return state == "Complete" || state == "Failed";
			}, 60);
			Assert.Equal("Complete", state);
			Assert.Equal("100", job.SelectSingleNode("JobPercentComplete").InnerText);
			Assert.StartsWith("http://127.0.0.1:", job.SelectSingleNode("JobDetailURL").InnerText);
			string kept = Assert.Single(Directory.GetFiles(Path.Combine(service.Folder, "store", job.SelectSingleNode("JobID").InnerText)));
			Assert.Equal("beach.jpg", Path.GetFileName(kept));
			using (Image image = Image.FromFile(kept))
				Assert.Equal(new Size(640, 512), image.Size);
		}

		[Fact]
		public void UnavailableServiceReportsItsStatusAndUrl()
		{
			HPISErrorEventArgs error = null;
			EventHandler onError = (sender, e) => error = (HPISErrorEventArgs)e;
			api.AddOnError(onError);
			// The service reports Unavailable until the finally block restores OK, which other
			// tests on this fixture need.
			service.Server.Status = "Unavailable";
			try
			{
				api.StartServiceListUpdate(true);
				Assert.True(WaitFor(() => api.ServiceListUpdateComplete, 30));
			}
			finally
			{
				service.Server.Status = "OK";
				api.RemoveOnError(onError);
			}

			Assert.False(api.ServerVariablesInitialized);
			Assert.Equal("Unavailable", api.ServerStatus);
			Assert.Equal(HPISErrorEventArgs.ErrorType.ISUnavailable, error.error);
			Assert.StartsWith("http://127.0.0.1:", api.ServerStatusURL);
			// After the status is restored, initialization succeeds again.
			Assert.True(api.InitializeServerVariables());
		}

		[Fact]
		public void SmallPhotoIsSentAsItIs()
		{
			string photo = WritePhoto(Path.Combine(service.Folder, "small.jpg"), 600, 400);
			string view = "Screen-Small";

			// The 600 x 400 photo is no larger than Screen-Small, so the same path comes back and
			// the ref view becomes "original".
			Assert.Equal(photo, new ISDownsampler().DownsampleFile(photo, ref view));
			Assert.Equal("original", view);
		}

		[Fact]
		public void RetriedJobGoesBeforeQueuedJobs()
		{
			JobList jobs = new JobList();
			string files = "<FileList />";
			jobs.AddNewJob("first", null, files, 0, false);
			jobs.AddNewJob("second", null, files, 0, false);
			Guid first = jobs.GetNextJob();
			Guid serverJob = Guid.NewGuid();
			jobs.SetJobServerJobID(first, serverJob);

			// The retry is keyed by the server job ID, and the retried job is handed out again
			// before "second", which is still queued.
			jobs.AddJobToRetryQueue(serverJob);

			Assert.Equal(first, jobs.GetNextJob());
		}
	}
}
