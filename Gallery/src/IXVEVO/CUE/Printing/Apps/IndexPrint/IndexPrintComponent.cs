/*
 * Specializes the shared print component for index printing by pairing it with an
 * IndexPrintWorkArea and relaying tray and gallery events to it. Initialize must run first,
 * because it is the only place this class creates the work area, and every handler casts
 * WorkAreaObj to IndexPrintWorkArea and calls the work area's method of the same name. Each
 * handler runs the base implementation before the work area's and wraps the call in Enter and Exit
 * trace messages. Add, remove, clear, rename and date-change failures are logged and swallowed,
 * while Initialize, tray processing and selection let exceptions reach the caller.
 */
using System;
using System.Windows.Forms;

using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;
using IXVEVO.CUE.Printing.Apps.BasePrintComponent;

using IXVEVO.CUE.Gallery.PrintTab;

namespace IXVEVO.CUE.Printing.Apps.IndexPrint
{
	/// <summary>
	/// Print component for Index Print.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class IndexPrintComponent : PrintComponentBase
	{
		/// <summary>
		/// Class name passed as the second argument of every trace message, so entries can be
		/// grouped by component.
		/// </summary>
		const string CLASSNAME = "IndexPrintComponent";
		public  readonly static string STICKY_XML_FILENAME = "hpqprnsettings.indexprint.xml";

		/// <summary>
		/// Only traces entry and exit, and the base constructor does the rest. A failure in the
		/// body is logged at Info level and then rethrown, and the finally block still logs the
		/// exit.
		/// </summary>
		public IndexPrintComponent() : base ()
		{
			string msg = string.Empty;

			try
			{
				msg = string.Format ("{0} entered", "IndexPrintComponent Ctor");
				IndexPrintTrace.TraceMsg (Tracing.GetTrace().Enter, CLASSNAME, "IndexPrintComponent Ctor", msg);
			}
			catch (Exception e)
			{
				msg = string.Format("***** EXCEPTION *****  Unable to Construct Index Print Component!\n{0}\n", e.Message);
				IndexPrintTrace.TraceMsg (Tracing.GetTrace().Info, CLASSNAME, "IndexPrintComponent Ctor", msg);
				throw e;
			}
			finally
			{
				msg = string.Format("{0} exited", "IndexPrintComponent Ctor");
				IndexPrintTrace.TraceMsg (Tracing.GetTrace().Exit, CLASSNAME, "IndexPrintComponent Ctor", msg);
			}
		}

		override public void Initialize()
		{
			string msg = string.Empty;
			
			try
			{
				msg = string.Format("{0} entered", "Initialize");
				IndexPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "Initialize", msg);

				// Repeat calls return here without building a second work area, and the finally
				// block still traces the exit.
				if (_IsInitialized)
				{
					return;
				}

				// The flag is set before the work area is built, so if construction below throws,
				// later calls still return early and this method makes no second attempt.
				_IsInitialized = true;

				WorkAreaObj = new IndexPrintWorkArea();
				// Resources are assigned before WorkAreaObj.Initialize, so the work area already
				// has them during its own setup.
				WorkAreaObj.BasePrintComponentResources = BasePrintComponentResources;
				WorkAreaObj.Initialize();
			}
			finally
			{
				msg = string.Format("{0} exited", "Initialize");
				IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "Initialize", msg);
			}
		}


		protected override void AllAssetsRemoved()
		{
			IndexPrintWorkArea workArea = null;
			string msg = string.Empty;

			try
			{
				msg = string.Format("{0} entered", "AllAssetsRemoved");
				IndexPrintTrace.TraceMsg (Tracing.GetTrace().Enter, CLASSNAME, "AllAssetsRemoved", msg);

				// Base runs first, then the work area. If the base throws, the work area is never
				// told to clear, and the catch only logs.
				base.AllAssetsRemoved();

				// If Initialize has not run, WorkAreaObj is null and the next call throws
				// NullReferenceException, which the catch below logs and swallows. A work area of
				// another type fails this cast and is handled the same way.
				workArea = (IndexPrintWorkArea) WorkAreaObj;
				workArea.AllAssetsRemoved ();
			}
			catch (Exception e)
			{
				msg = string.Format(" *** Exception : Unable to Remove All Assets!\n{0}", e.Message);
				IndexPrintTrace.TraceMsg (Tracing.GetTrace().Exception, CLASSNAME, "AllAssetsRemoved", msg);
			}
			finally
			{
				msg = string.Format("{0} exited", "AllAssetsRemoved");
				IndexPrintTrace.TraceMsg (Tracing.GetTrace().Exit, CLASSNAME, "AllAssetsRemoved", msg);
			}
		}

		protected override void AddTrayAsset(AssetBase asset, int index)
		{
			IndexPrintWorkArea workArea = null;
			string msg = string.Empty;

			try
			{
				msg = string.Format("{0} entered", "AddTrayAsset");
				IndexPrintTrace.TraceMsg (Tracing.GetTrace().Enter, CLASSNAME, "AddTrayAsset", msg);

				// The same asset and index go first to the base and then to the work area.
				base.AddTrayAsset (asset, index);

				workArea = (IndexPrintWorkArea) WorkAreaObj;
				workArea.AddTrayAsset (asset, index);

			}
			catch (Exception e)
			{
				msg = string.Format(" *** Exception : Unable to Add Tray Asset!\n{0}", e.Message);
				IndexPrintTrace.TraceMsg (Tracing.GetTrace().Exception, CLASSNAME, "AddTrayAsset", msg);
			}
			finally
			{
				msg = string.Format("{0} exited", "AddTrayAsset");
				IndexPrintTrace.TraceMsg (Tracing.GetTrace().Exit, CLASSNAME, "AddTrayAsset", msg);
			}
		}

		protected override void ItemsChangedDates()
		{
			IndexPrintWorkArea workArea = null;
			string msg = string.Empty;

			try
			{
				msg = string.Format("{0} entered", "ItemsChangedDates");
				IndexPrintTrace.TraceMsg (Tracing.GetTrace().Enter, CLASSNAME, "ItemsChangedDates", msg);

				base.ItemsChangedDates();

				workArea = (IndexPrintWorkArea) WorkAreaObj;
				workArea.ItemsChangedDates ();
			}
			catch (Exception e)
			{
				// Handled like the other item events: the exception is logged with its message
				// text and not passed on.
				msg = string.Format(" *** Exception : Unable to Change Items Dates!\n{0}", e.Message);
				IndexPrintTrace.TraceMsg (Tracing.GetTrace().Exception, CLASSNAME, "ItemsChangedDates", msg);
			}
			finally
			{
				msg = string.Format("{0} exited", "ItemsChangedDates");
				IndexPrintTrace.TraceMsg (Tracing.GetTrace().Exit, CLASSNAME, "ItemsChangedDates", msg);
			}
		}

		protected override void ItemsRenamed()
		{
			IndexPrintWorkArea workArea = null;
			string msg = string.Empty;

			try
			{
				msg = string.Format("{0} entered", "ItemsRenamed");
				IndexPrintTrace.TraceMsg (Tracing.GetTrace().Enter, CLASSNAME, "ItemsRenamed", msg);

				base.ItemsRenamed();

				workArea = (IndexPrintWorkArea) WorkAreaObj;
				workArea.ItemsRenamed ();
			}
			catch (Exception e)
			{
				msg = string.Format(" *** Exception : Unable to Rename Items!\n{0}", e.Message);
				IndexPrintTrace.TraceMsg (Tracing.GetTrace().Exception, CLASSNAME, "ItemsRenamed", msg);
			}
			finally
			{
				msg = string.Format("{0} exited", "ItemsRenamed");
				IndexPrintTrace.TraceMsg (Tracing.GetTrace().Exit, CLASSNAME, "ItemsRenamed", msg);
			}
		}

		/// <summary>
		/// Overload taking the print framework's tray interface. Unlike the item handlers it has no
		/// catch, so a failure in the base or the work area propagates to the caller after the exit
		/// trace.
		/// </summary>
		protected override void ProcessTrayAssets (IPrintFxTray tray)
		{
			IndexPrintWorkArea workArea = null;
			string msg = string.Empty;
			try
			{
				msg = string.Format("{0} entered", "ProcessTrayAssets ... Print Framework Tray signature");
				IndexPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ProcessTrayAssets ... Print Framework Tray signature", msg);

				base.ProcessTrayAssets(tray);

				workArea = (IndexPrintWorkArea) WorkAreaObj;
				workArea.ProcessTrayAssets(tray);
			}
			finally
			{
				msg = string.Format("{0} exited", "ProcessTrayAssets ... Print Framework Tray signature");
				IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "ProcessTrayAssets ... Print Framework Tray signature", msg);
			}
		}


		/// <summary>
		/// Same forwarding for the PrintTray overload. The trace label differs from the other
		/// overload, so the two can be told apart in logs.
		/// </summary>
		protected override void ProcessTrayAssets (PrintTray theTray)
		{
			IndexPrintWorkArea workArea = null;
			string msg = string.Empty;
			try
			{
				msg = string.Format("{0} entered", "ProcessTrayAssets ... Print Tray signature");
				IndexPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ProcessTrayAssets ... Print Tray signature", msg);

				base.ProcessTrayAssets(theTray);

				workArea = (IndexPrintWorkArea) WorkAreaObj;
				workArea.ProcessTrayAssets(theTray);
			}
			finally
			{
				msg = string.Format("{0} exited", "ProcessTrayAssets ... Print Tray signature");
				IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "ProcessTrayAssets ... Print Tray signature", msg);
			}
		}


		/// <summary>
		/// Selection also has no catch, so exceptions from the base or the work area propagate
		/// after the exit trace.
		/// </summary>
		protected override void SelectedTrayAsset (AssetBase asset, int index)
		{
			IndexPrintWorkArea workArea = null;
			string msg = string.Empty;
			try
			{
				msg = string.Format("{0} entered", "SelectedTrayAsset");
				IndexPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "SelectedTrayAsset", msg);

				base.SelectedTrayAsset(asset, index);

				workArea = (IndexPrintWorkArea) WorkAreaObj;
				workArea.SelectedTrayAsset(asset, index);
			}
			finally
			{
				msg = string.Format("{0} exited", "SelectedTrayAsset");
				IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "SelectedTrayAsset", msg);
			}
		}

		protected override void RemoveTrayAsset (AssetBase asset, int index)
		{
			IndexPrintWorkArea workArea = null;
			string msg = string.Empty;

			try
			{
				msg = string.Format("{0} entered", "RemoveTrayAsset");
				IndexPrintTrace.TraceMsg (Tracing.GetTrace().Enter, CLASSNAME, "RemoveTrayAsset", msg);

				// Removal mirrors AddTrayAsset: the base runs first, then the work area gets the
				// same index, and errors are logged and swallowed.
				base.RemoveTrayAsset (asset, index);

				workArea = (IndexPrintWorkArea) WorkAreaObj;
				workArea.RemoveTrayAsset (asset, index);

			}
			catch (Exception e)
			{
				msg = string.Format(" *** Exception : Unable to Remove Tray Asset!\n{0}", e.Message);
				IndexPrintTrace.TraceMsg (Tracing.GetTrace().Exception, CLASSNAME, "RemoveTrayAsset", msg);
			}
			finally
			{
				msg = string.Format("{0} exited", "RemoveTrayAsset");
				IndexPrintTrace.TraceMsg (Tracing.GetTrace().Exit, CLASSNAME, "RemoveTrayAsset", msg);
			}
		}

	}
}
