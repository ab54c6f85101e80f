// Stand-in for the usage-counter COM server (Interop.MarsCore: MarsClass, IMars, UsageStorage, IUsageStorage,
// BRILEREX_TrackedSetEnum): the counters are kept in UsageCounters.xml in the user's local data folder
// ($UserLocalAppDataDir$ of the context-manager stand-in).
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using Interop.CtxMgrImp;

namespace Interop.MarsCore
{
	public enum BRILEREX_TrackedSetEnum
	{
		BRILEREX_TrackedSetStrUndefined = 0,
	}

	public interface IMars
	{
		void SetInstance(string contextId, string instanceId, object reserved);
		void GetUsageStorageInterface(string contextId, BRILEREX_TrackedSetEnum trackedSet, out UsageStorage usageStorage);
	}

	public interface IUsageStorage
	{
		void AdjustItemInteger(int lid, string name, int increment);
	}

	public class MarsClass : IMars
	{
		private string _ContextId = null;

		public void SetInstance(string contextId, string instanceId, object reserved)
		{
			_ContextId = contextId;
		}

		/// <summary>
		/// The counters of one tracked set of the context named by SetInstance.
		/// </summary>
		public void GetUsageStorageInterface(string contextId, BRILEREX_TrackedSetEnum trackedSet, out UsageStorage usageStorage)
		{
			if (_ContextId == null || contextId != _ContextId)
			{
				throw new InvalidOperationException(string.Format("context {0} has no instance set", contextId));
			}
			string folder = new BRILEREXCtxMgrClass().ExpandString(contextId, "$UserLocalAppDataDir$");
			usageStorage = new UsageStorage(Path.Combine(folder, UsageStorage.CountersFileName), contextId, (int)trackedSet);
		}
	}

	/// <summary>
	/// A counter is named by its lid and its name within a context and tracked set:
	/// &lt;counter context set lid name value/&gt;.
	/// </summary>
	public class UsageStorage : IUsageStorage
	{
		public const string CountersFileName = "UsageCounters.xml";
		private static readonly object _FileLock = new object();

		private readonly string _File;
		private readonly string _ContextId;
		private readonly string _TrackedSet;

		internal UsageStorage(string file, string contextId, int trackedSet)
		{
			_File = file;
			_ContextId = contextId;
			_TrackedSet = trackedSet.ToString(CultureInfo.InvariantCulture);
		}

		public void AdjustItemInteger(int lid, string name, int increment)
		{
			lock (_FileLock)
			{
				XmlDocument doc = new XmlDocument();
				if (File.Exists(_File))
				{
					doc.Load(_File);
				}
				else
				{
					doc.AppendChild(doc.CreateElement("usageCounters"));
				}
				string lidText = lid.ToString(CultureInfo.InvariantCulture);
				XmlElement counter = null;
				foreach (XmlElement candidate in doc.DocumentElement.SelectNodes("counter"))
				{
					if (candidate.GetAttribute("context") == _ContextId && candidate.GetAttribute("set") == _TrackedSet
						&& candidate.GetAttribute("lid") == lidText && candidate.GetAttribute("name") == name)
					{
						counter = candidate;
						break;
					}
				}
				if (counter == null)
				{
					counter = doc.CreateElement("counter");
					counter.SetAttribute("context", _ContextId);
					counter.SetAttribute("set", _TrackedSet);
					counter.SetAttribute("lid", lidText);
					counter.SetAttribute("name", name);
					counter.SetAttribute("value", "0");
					doc.DocumentElement.AppendChild(counter);
				}
				int value = int.Parse(counter.GetAttribute("value"), CultureInfo.InvariantCulture) + increment;
				counter.SetAttribute("value", value.ToString(CultureInfo.InvariantCulture));
				doc.Save(_File);
			}
		}
	}
}
