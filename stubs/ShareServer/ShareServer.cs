// Stand-in for the online sharing service the instant-share client (InstantShareServerAPI) talks to: an HTTP
// server on 127.0.0.1 answering the client's calls. Discovery (GET /discovery) tells the service status and the
// addresses of the other calls; the ticket call (POST /ticket) logs a member in and creates an upload job, asking
// only for the files whose hash it does not already keep; the file transfer (POST /transfer, multipart) keeps each
// uploaded file in the job's folder under the store folder; the SOAP calls answer MemberLogin (auth), GetServiceList
// (intent: the service list in Data/services.xml, with its icons under /icons/) and Status (job: complete once every
// file of the job is kept; /jobs/<id> lists them). /status tells the service status in words.
// Settings (ShareServer.exe.config): Port, StoreDir, Status (OK, Unavailable or Discontinued).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace ShareServer
{
	public class Server : IDisposable
	{
		static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
		static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

		class Job
		{
			public Guid Id;
			public string Member;
			public string Folder;
			public Dictionary<string, string> Files = new Dictionary<string, string>();  // hash -> file name
			public HashSet<string> Kept = new HashSet<string>();
		}

		readonly HttpListener listener = new HttpListener();
		readonly string baseUrl;
		readonly string storeDir;
		readonly Dictionary<string, string> tickets = new Dictionary<string, string>();      // ticket -> member
		readonly Dictionary<Guid, Job> jobs = new Dictionary<Guid, Job>();
		readonly Dictionary<string, string> keptFiles = new Dictionary<string, string>();    // hash -> kept file

		/// <summary>OK, Unavailable or Discontinued: what discovery reports.</summary>
		public string Status = "OK";

		public Server(int port, string storeDir)
		{
			baseUrl = "http://127.0.0.1:" + port + "/";
			this.storeDir = storeDir;
			listener.Prefixes.Add(baseUrl);
		}

		public void Start()
		{
			Directory.CreateDirectory(storeDir);
			listener.Start();
			new Thread(() =>
			{
				while (listener.IsListening)
				{
					HttpListenerContext context;
					try { context = listener.GetContext(); } catch (Exception) { break; }
					ThreadPool.QueueUserWorkItem(_ => Answer(context));
				}
			}) { IsBackground = true }.Start();
		}

		public void Dispose()
		{
			listener.Close();
		}

		static void Main()
		{
			Dictionary<string, string> settings = XDocument.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
				.Descendants("add").ToDictionary(e => (string)e.Attribute("key"), e => (string)e.Attribute("value"));
			string store = settings["StoreDir"];
			if (string.IsNullOrEmpty(store))
				store = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Gallery", "ShareServer");
			Server server = new Server(int.Parse(settings["Port"]), store);
			server.Status = settings["Status"];
			server.Start();
			Console.WriteLine("Sharing service on " + server.baseUrl + ", files kept in " + store);
			Thread.Sleep(Timeout.Infinite);
		}

		void Answer(HttpListenerContext context)
		{
			HttpListenerResponse response = context.Response;
			try
			{
				string path = context.Request.Url.AbsolutePath;
				byte[] body;
				using (MemoryStream memory = new MemoryStream())
				{
					context.Request.InputStream.CopyTo(memory);
					body = memory.ToArray();
				}
				Stream icon = path.StartsWith("/icons/") ? typeof(Server).Assembly.GetManifestResourceStream("ShareServer.icons." + path.Substring(7)) : null;
				if (path == "/discovery")
					Reply(response, 200, "text/xml", Discovery(context.Request.QueryString["client"]));
				else if (path == "/ticket")
					Reply(response, 200, "text/xml", Ticket(XDocument.Parse(Encoding.UTF8.GetString(body)).Root));
				else if (path == "/transfer")
				{
					Cookie cookie = context.Request.Cookies["ND6_AUTHTICKET"];
					string error = Transfer(context.Request.ContentType, body, cookie == null ? null : cookie.Value);
					Reply(response, error == null ? 200 : 400, "text/plain", error == null ? "200 OK" : "400 " + error);
				}
				else if (path.StartsWith("/soap/"))
					SoapCall(XDocument.Parse(Encoding.UTF8.GetString(body)), response);
				else if (path == "/status")
					Reply(response, 200, "text/plain", "The sharing service is " + Status);
				else if (icon != null)
				{
					response.ContentType = "image/png";
					using (icon)
						icon.CopyTo(response.OutputStream);
				}
				else if (path.StartsWith("/jobs/"))
					Reply(response, 200, "text/plain", JobDetail(path.Substring(6)));
				else
					Reply(response, 404, "text/plain", "404 Not found");
			}
			catch (Exception e)
			{
				Reply(response, 500, "text/plain", "500 " + e.Message);
			}
			finally
			{
				response.Close();
			}
		}

		static void Reply(HttpListenerResponse response, int status, string type, string text)
		{
			response.StatusCode = status;
			response.ContentType = type;
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			response.OutputStream.Write(bytes, 0, bytes.Length);
		}

		string Discovery(string client)
		{
			string version = ServiceList().Attribute("Version").Value;
			XElement instance = new XElement("serviceInstance",
				new XElement("status", new XAttribute("url", baseUrl + "status"), Status),
				new XElement("ServiceListVersion", version));
			if (Status == "OK")
				instance.Add(new XElement("clientType", client ?? "Gallery"),
					new XElement("registrationURL", baseUrl + "register"),
					new XElement("interactiveURL", baseUrl + "interactive"),
					new XElement("ticketURL", baseUrl + "ticket"),
					new XElement("auth", new XElement("listener", baseUrl + "soap/auth")),
					new XElement("job", new XElement("listener", baseUrl + "soap/job")),
					new XElement("intent", new XElement("listener", baseUrl + "soap/intent")));
			return instance.ToString();
		}

		XElement ServiceList()
		{
			using (Stream stream = typeof(Server).Assembly.GetManifestResourceStream("ShareServer.services.xml"))
			{
				XElement list = XElement.Load(stream);
				foreach (XElement icon in list.Descendants().Where(e => e.Name == "IconURL" || e.Name == "LargeIconURL"))
					icon.Value = baseUrl + "icons/" + icon.Value;
				return list;
			}
		}

		/// <summary>
		/// Answers a ticket in the namespace the request came in: a login (TaskLogin, anonymous allowed) gets
		/// credentials; a job (TaskCreateJob, members only) gets an id, the transfer address and the file list
		/// of the files still to send.
		/// </summary>
		string Ticket(XElement request)
		{
			XNamespace ns = request.Name.Namespace;
			string taskType = (string)request.Element(ns + "Task").Element(ns + "TaskType");
			XElement auth = request.Element(ns + "Authentication");
			string member = (string)auth.Element(ns + "MemberAuth").Element(ns + "username");
			XElement task = new XElement(ns + "Task", new XElement(ns + "TaskType", taskType));
			XElement answer = new XElement(ns + "Ticket", task);
			bool createJob = taskType.EndsWith("TaskCreateJob");
			if (string.IsNullOrEmpty(member) || (createJob && member == "anonymous"))
			{
				task.Add(new XElement(ns + "Error", new XElement(ns + "ErrorCode", 401), new XElement(ns + "ErrorText", "Members only")));
				return answer.ToString();
			}
			string credentials = Guid.NewGuid().ToString("N");
			lock (this)
				tickets[credentials] = member;
			answer.Add(new XElement(ns + "Authentication", new XAttribute("Credentials", credentials)));
			if (createJob)
			{
				Job job = new Job { Id = Guid.NewGuid(), Member = member };
				job.Folder = Path.Combine(storeDir, job.Id.ToString());
				Directory.CreateDirectory(job.Folder);
				XElement fileList = XElement.Parse((string)request.Element(ns + "strFileList"));
				lock (this)
				{
					foreach (XElement file in fileList.Elements("FileProperties").ToList())
					{
						string hash = (string)file.Element("FileHash"), name = (string)file.Element("FileName");
						job.Files[hash] = name.Substring(name.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
						if (keptFiles.ContainsKey(hash))
						{
							File.Copy(keptFiles[hash], Path.Combine(job.Folder, job.Files[hash]), true);
							job.Kept.Add(hash);
							file.Remove();
						}
					}
					jobs[job.Id] = job;
				}
				task.Add(new XElement(ns + "JobID", job.Id));
				answer.Add(new XElement(ns + "Upload", new XElement(ns + "TransferURL", baseUrl + "transfer")),
					new XElement(ns + "strFileList", fileList.ToString()));
			}
			return answer.ToString();
		}

		/// <summary>Keeps the file of one multipart upload; returns null or what is wrong.</summary>
		string Transfer(string contentType, byte[] body, string ticket)
		{
			string boundary = "--" + contentType.Substring(contentType.IndexOf("boundary=") + 9);
			byte[] first = Encoding.ASCII.GetBytes(boundary), next = Encoding.ASCII.GetBytes("\r\n" + boundary);
			Dictionary<string, string> fields = new Dictionary<string, string>();
			byte[] file = null;
			// Each part starts after a boundary line; its headers end at an empty line, its content at the next boundary.
			int at = IndexOf(body, first, 0), end;
			while (at >= 0 && (end = IndexOf(body, next, at + first.Length)) >= 0)
			{
				int start = at + first.Length + 2, headersEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
				if (headersEnd < 0 || headersEnd > end)
					return "Bad upload";
				string headers = Encoding.UTF8.GetString(body, start, headersEnd - start);
				byte[] content = new byte[end - headersEnd - 4];
				Array.Copy(body, headersEnd + 4, content, 0, content.Length);
				if (headers.Contains("filename="))
					file = content;
				else
					fields[headers.Substring(headers.IndexOf("name=\"") + 6).Split('"')[0]] = Encoding.UTF8.GetString(content);
				at = end + 2;
			}
			Job job;
			string hash;
			lock (this)
			{
				if (!fields.ContainsKey("collection_id") || !jobs.TryGetValue(new Guid(fields["collection_id"]), out job))
					return "Unknown job";
				if (ticket == null || !tickets.ContainsKey(ticket) || tickets[ticket] != job.Member)
					return "Not logged in";
				if (file == null || !fields.TryGetValue("file_hash", out hash) || !job.Files.ContainsKey(hash))
					return "File not in the job";
				string path = Path.Combine(job.Folder, job.Files[hash]);
				File.WriteAllBytes(path, file);
				keptFiles[hash] = path;
				job.Kept.Add(hash);
			}
			return null;
		}

		static int IndexOf(byte[] data, byte[] part, int from)
		{
			for (int i = from; i <= data.Length - part.Length; i++)
			{
				int j = 0;
				while (j < part.Length && data[i + j] == part[j])
					j++;
				if (j == part.Length)
					return i;
			}
			return -1;
		}

		/// <summary>Answers an RPC/encoded SOAP call of the client with its out parts, or a fault.</summary>
		void SoapCall(XDocument request, HttpListenerResponse response)
		{
			XElement call = request.Root.Element(Soap + "Body").Elements().First();
			Func<string, string> part = name => (string)call.Element(name);
			XElement session = request.Root.Element(Soap + "Header")?.Elements().FirstOrDefault(e => e.Name.LocalName == "SessionInfo");
			string ticket = (string)session?.Element("AuthTicket");
			Dictionary<string, object> parts = new Dictionary<string, object>();
			string fault = null;
			lock (this)
			{
				if (call.Name.LocalName == "MemberLogin")
				{
					if (string.IsNullOrEmpty(part("username")))
						fault = "Members only";
					else
					{
						string newTicket = Guid.NewGuid().ToString("N");
						tickets[newTicket] = part("username");
						parts["AuthTicket"] = newTicket;
					}
				}
				else if (ticket == null || !tickets.ContainsKey(ticket))
					fault = "Not logged in";
				else if (call.Name.LocalName == "GetServiceList")
					parts["ServiceList"] = ServiceList().ToString();
				else if (call.Name.LocalName == "Status")
				{
					Job job;
					if (!jobs.TryGetValue(new Guid(part("JobID")), out job) || job.Member != tickets[ticket])
					{
						parts["OverallStatus"] = 3;
						parts["StatusMessage"] = "Unknown job";
						parts["CompletionPercentage"] = 0;
						parts["DetailURL"] = "";
					}
					else
					{
						bool done = job.Kept.Count == job.Files.Count;
						parts["OverallStatus"] = done ? 0 : 1;
						parts["StatusMessage"] = done ? "Complete" : "Waiting for files";
						parts["CompletionPercentage"] = job.Files.Count == 0 ? 100 : 100 * job.Kept.Count / job.Files.Count;
						parts["DetailURL"] = baseUrl + "jobs/" + job.Id;
					}
				}
				else
					fault = "Unknown call " + call.Name.LocalName;
			}
			XElement answer = fault != null
				? new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", fault))
				: new XElement(call.Name.Namespace + (call.Name.LocalName + "Response"),
					parts.Select(p => new XElement(p.Key, new XAttribute(Xsi + "type", p.Value is int ? "xsd:int" : "xsd:string"), p.Value)));
			Reply(response, fault != null ? 500 : 200, "text/xml; charset=utf-8", new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
				new XAttribute(XNamespace.Xmlns + "xsi", Xsi), new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"),
				new XElement(Soap + "Body", new XAttribute(Soap + "encodingStyle", "http://schemas.xmlsoap.org/soap/encoding/"), answer)).ToString());
		}

		string JobDetail(string id)
		{
			Job job;
			lock (this)
				if (!Guid.TryParse(id, out Guid guid) || !jobs.TryGetValue(guid, out job))
					return "Unknown job";
			return "Job " + job.Id + " of " + job.Member + ": " + string.Join(", ", job.Kept.Select(h => job.Files[h]));
		}
	}
}
