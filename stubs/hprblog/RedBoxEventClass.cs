// Stand-in for the event-log COM server (coclass RedBoxEventClass of Interop.hprblog): each event is appended as one
// line to RedBoxEvents.log in the user's local data folder ($UserLocalAppDataDir$ of the context-manager stand-in).
using System;
using System.Globalization;
using System.IO;
using Interop.CtxMgrImp;

namespace Interop.hprblog
{
	public class RedBoxEventClass
	{
		public const string LogFileName = "RedBoxEvents.log";
		private static readonly object _FileLock = new object();

		private readonly string _LogFile;

		public RedBoxEventClass()
		{
			string folder = new BRILEREXCtxMgrClass().ExpandString(string.Empty, "$UserLocalAppDataDir$");
			_LogFile = Path.Combine(folder, LogFileName);
		}

		/// <summary>
		/// Appends the event as a tab-separated line (time, code, source, type, category,
		/// threshold, description, data) and says true once it is written.
		/// </summary>
		public bool SendEvent(int eventCode, string eventSource, int eventType, string eventDesc, int eventCategory, int eventThreshold, string eventData)
		{
			string line = string.Join("\t", new string[] {
				DateTime.Now.ToString("s", CultureInfo.InvariantCulture),
				eventCode.ToString(CultureInfo.InvariantCulture),
				Flat(eventSource),
				eventType.ToString(CultureInfo.InvariantCulture),
				eventCategory.ToString(CultureInfo.InvariantCulture),
				eventThreshold.ToString(CultureInfo.InvariantCulture),
				Flat(eventDesc),
				Flat(eventData) });
			lock (_FileLock)
			{
				File.AppendAllText(_LogFile, line + Environment.NewLine);
			}
			return true;
		}

		// keeps one event on one line
		private static string Flat(string text)
		{
			return text == null ? string.Empty : text.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
		}
	}
}
