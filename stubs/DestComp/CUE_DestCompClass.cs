// Stand-in for the send-to destination COM server (coclass CUE_DestCompClass of Interop.DestComp): the destinations
// come from Data/Destinations.xml beside the program; a send copies the queued files into a folder or starts a program
// with them, as the chosen destination says.
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;
using Interop.CtxMgrImp;

namespace Interop.DestComp
{
	public class CUE_DestCompClass
	{
		public const string DestinationsFileName = "Destinations.xml";

		private readonly ArrayList _Destinations = new ArrayList();
		private readonly DestConfig _DestConfig = new DestConfig();
		// queued files, and whether each may be removed once delivered
		private readonly ArrayList _SourceNames = new ArrayList();
		private readonly ArrayList _SourceIsCopy = new ArrayList();
		private bool _SetComplete = false;
		private USD _USD = null;

		/// <summary>
		/// Reads the destinations. A missing or broken file makes creation fail, as an
		/// unregistered server would.
		/// </summary>
		public CUE_DestCompClass()
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(Path.Combine(BRILEREXCtxMgrClass.ProgramDir, "Data"), DestinationsFileName));
			foreach (XmlElement dest in doc.DocumentElement.SelectNodes("destination"))
			{
				_Destinations.Add(new USD(dest));
			}
		}

		/// <summary>
		/// All destinations, in the order of the file.
		/// </summary>
		public USDs USDs
		{
			get { return new USDs(_Destinations); }
		}

		/// <summary>
		/// The destination the next send goes to.
		/// </summary>
		public USD USD
		{
			get { return _USD; }
			set { _USD = value; }
		}

		public DestConfig DestConfig
		{
			get { return _DestConfig; }
		}

		/// <summary>
		/// Looks a destination up by internal name, in any case; an unknown name throws.
		/// </summary>
		public void Find(string internalName, ref USD usd)
		{
			foreach (USD candidate in _Destinations)
			{
				if (string.Compare(candidate.InternalName, internalName, StringComparison.OrdinalIgnoreCase) == 0)
				{
					usd = candidate;
					return;
				}
			}
			throw new ArgumentException(string.Format("no destination named {0}", internalName), "internalName");
		}

		/// <summary>
		/// Queues a file for the next send. lastFile ends the set; a file queued after that starts
		/// a new set. copyFile says the file is a copy made for the delivery, to be removed once
		/// delivered into a folder.
		/// </summary>
		public void SetSourceName(string fileName, int lastFile, int copyFile)
		{
			if (_SetComplete)
			{
				_SourceNames.Clear();
				_SourceIsCopy.Clear();
				_SetComplete = false;
			}
			_SourceNames.Add(fileName);
			_SourceIsCopy.Add(copyFile != 0);
			_SetComplete = lastFile != 0;
		}

		/// <summary>
		/// Delivers the queued files to the chosen destination and empties the queue.
		/// </summary>
		public void SendToDestination()
		{
			if (_USD == null)
			{
				throw new InvalidOperationException("no destination chosen");
			}
			if (_SourceNames.Count == 0)
			{
				throw new InvalidOperationException("no files queued");
			}
			BRILEREXCtxMgrClass ctxMgr = new BRILEREXCtxMgrClass();
			if (_USD.Action == "copyTo")
			{
				string folder = ctxMgr.ExpandString(string.Empty, _USD.Target);
				Directory.CreateDirectory(folder);
				for (int i = 0; i < _SourceNames.Count; i++)
				{
					string source = (string)_SourceNames[i];
					string target = Path.Combine(folder, Path.GetFileName(source));
					File.Copy(source, target, true);
					if ((bool)_SourceIsCopy[i])
					{
						File.Delete(source);
					}
				}
			}
			else
			{
				string program = ctxMgr.ExpandString(string.Empty, _USD.Target);
				if (_USD.MultiFile != 0)
				{
					StartProgram(program, _SourceNames);
				}
				else
				{
					foreach (string source in _SourceNames)
					{
						StartProgram(program, new string[] { source });
					}
				}
			}
			_SourceNames.Clear();
			_SourceIsCopy.Clear();
			_SetComplete = false;
		}

		private void StartProgram(string program, ICollection files)
		{
			StringBuilder args = new StringBuilder();
			foreach (string file in files)
			{
				if (args.Length > 0)
				{
					args.Append(' ');
				}
				args.Append(_USD.EachFile.Replace("{file}", file));
			}
			ProcessStartInfo info = new ProcessStartInfo(program, args.ToString());
			info.UseShellExecute = false;
			Process.Start(info);
		}
	}
}
