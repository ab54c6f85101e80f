using System;
using System.Collections;
using System.Globalization;
using System.Runtime.InteropServices;
using IXVEVO.CUE.Gallery.PrintTab;
using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;
using IXVEVO.CUE.Utilities.Data;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;

using Tracing = IXVEVO.CUE.Gallery.PrintTab.Tracing;

namespace IXVEVO.CUE.Printing.Framework
{
	/// <summary>
	/// Loads the print apps of the print framework from their PrintAppPluginData descriptor files
	/// ("*.PrintAppPlugIn.xml" in $PrintAppSpecsDir$). The apps built into the program
	/// (LaunchType HardCoded) are loaded when the print tab starts; the others (LaunchType
	/// Dynamic) are loaded afterwards in the background. Each list holds the apps of one category
	/// in the order of their Priority.
	/// </summary>
	[ComVisible(false)]
	public class PlugInComponentsMgr : PlugInMgr
	{
		private const string CLASSNAME = "PlugInComponentsMgr";
		private const string SEARCH_PATTERN = "*.PrintAppPlugIn.xml";

		private PlugInCollection _HardCodedPlugIns = new PlugInCollection();
		private PlugInCollection _DynamicPlugIns = new PlugInCollection();
		private bool _DataMapLoaded = false;
		private object _DataMapLock = new object();

		public PlugInComponentsMgr()
		{
		}

		/// <summary>
		/// The apps built into the program, loaded by LoadHardCodedPlugIns.
		/// </summary>
		public PlugInCollection HardCodedPlugIns
		{
			get { return _HardCodedPlugIns; }
		}

		/// <summary>
		/// The apps plugged into the framework, loaded by LoadDynamicPlugIns.
		/// </summary>
		public PlugInCollection DynamicPlugIns
		{
			get { return _DynamicPlugIns; }
		}

		/// <summary>
		/// Loads the apps of the category that are built into the program.
		/// </summary>
		public void LoadHardCodedPlugIns(Category category)
		{
			LoadPlugIns(category, PlugInType.HardCoded, _HardCodedPlugIns);
		}

		/// <summary>
		/// Loads the apps of the category that are plugged into the framework.
		/// </summary>
		public void LoadDynamicPlugIns(Category category)
		{
			LoadPlugIns(category, PlugInType.Dynamic, _DynamicPlugIns);
		}

		private void LoadPlugIns(Category category, PlugInType plugInType, PlugInCollection plugIns)
		{
			string msg = string.Empty;

			try
			{
				LoadDataMap();

				// The descriptors of the category and launch type, in the order of their priority.
				ArrayList descriptors = new ArrayList();
				foreach (PrintAppPluginData data in PlugInDataMap.Values)
				{
					if ((data.Category & category) == category &&
						string.Compare(data.LaunchType, plugInType.ToString(), true, CultureInfo.InvariantCulture) == 0)
					{
						descriptors.Add(data);
					}
				}
				descriptors.Sort(new PrioritySort());

				foreach (PrintAppPluginData data in descriptors)
				{
					// An app whose component cannot be made keeps its button; selecting it shows
					// that the app was not found.
					IPrintComponent printComponent = GetPlugInInstance(data.PlugInName) as IPrintComponent;
					if (printComponent == null)
					{
						msg = string.Format(CultureInfo.InvariantCulture, "Unable to create the print app {0} ({1})", data.PlugInName, data.PlugInType);
						FrameworkTrace.TraceMsg(Tracing.GetTrace().Error, CLASSNAME, "LoadPlugIns", msg);
					}
					plugIns.Add(new PlugIn(data, printComponent));
				}
			}
			catch (Exception e)
			{
				msg = string.Format(CultureInfo.InvariantCulture, "Unable to load the {0} print apps: {1}", plugInType, e.Message);
				FrameworkTrace.TraceMsg(Tracing.GetTrace().Error, CLASSNAME, "LoadPlugIns", msg);
			}
		}

		/// <summary>
		/// Reads the descriptor files once; both loads use the same descriptors.
		/// </summary>
		private void LoadDataMap()
		{
			lock (_DataMapLock)
			{
				if (!_DataMapLoaded)
				{
					ContextManager contextManager = new ContextManager();
					string printAppSpecsDir = contextManager.GetPath(MacroStrings.PrintAppSpecsDir);
					contextManager.Dispose();

					PopulatePlugInDataMap(printAppSpecsDir, SEARCH_PATTERN, typeof(PrintAppPluginData));
					_DataMapLoaded = true;
				}
			}
		}
	}
}
