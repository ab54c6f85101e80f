// Example of the instant-share client's upload job (IXVEVO.InstantShare.InstantShareServerAPI): the image
// files named on the command line are queued as one photo-share job; the client logs in to the sharing service,
// creates the job there, sends the files (downsampled by ISDownsampler to the view asked for) and polls the
// job's status, which is printed as it changes until the job is complete or has failed.
// The client finds the service through its registry values and hpis_defaults.xml (see the README).
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using IXVEVO.InstantShare;

namespace ShareUpload
{
	static class Program
	{
		const int PhotoShareService = 1;
		const string View = "Screen-Medium";

		static int Main(string[] args)
		{
			if (args.Length == 0 || !args.All(File.Exists))
			{
				Console.Error.WriteLine("usage: ShareUpload.exe <image file>...");
				return 1;
			}
			InstantShareServerAPI api = InstantShareServerAPI.Instance();
			api.AddOnError(delegate(object sender, EventArgs e)
			{
				HPISErrorEventArgs error = (HPISErrorEventArgs)e;
				Console.Error.WriteLine("{0}: {1}", error.error, error.except.Message);
			});
			if (!api.InitializeServerVariables())
			{
				Console.Error.WriteLine("The sharing service is not available (status {0}).", api.ServerStatus);
				return 1;
			}
			Console.WriteLine("Service: {0}", api.GetServiceInfo(PhotoShareService).ServiceName);

			XElement fileList = new XElement("FileList", args.Select(file => new XElement("FileProperties",
				new XElement("FileName", Path.GetFullPath(file)),
				new XElement("Title", Path.GetFileNameWithoutExtension(file)),
				new XElement("ViewName", View),
				new XElement("SizeInBytes", new FileInfo(file).Length))));
			ServicePhotoShare share = new ServicePhotoShare();
			share.Subject = "Photos " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			share.ServiceType = PhotoShareService;
			share.DeviceType = api.DeviceType;
			if (!api.QueueJob(share, fileList.ToString(), true))
			{
				Console.Error.WriteLine("The job could not be queued.");
				return 1;
			}

			// The job is known by its subject; its status is polled until it ends.
			string state = null, shown = null;
			XmlNode job = null;
			DateTime end = DateTime.Now.AddMinutes(5);
			while (state != "Complete" && state != "Failed" && DateTime.Now < end)
			{
				Thread.Sleep(500);
				XmlDocument status = new XmlDocument();
				status.LoadXml(api.JobStatus());
				job = status.SelectSingleNode("/JobList/Job[ID='" + share.Subject + "']");
				state = job.SelectSingleNode("Status").InnerText;
				string line = state + ", " + job.SelectSingleNode("JobPercentComplete").InnerText + " %";
				if (line != shown)
					Console.WriteLine(shown = line);
			}
			foreach (XmlNode field in job.ChildNodes)
				Console.WriteLine("  {0}: {1}", field.Name, field.InnerText);
			return state == "Complete" ? 0 : 1;
		}
	}
}
