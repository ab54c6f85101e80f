/*
 * Holds the order-prints preference state as a lazily created, process-wide instance backed by an
 * XML file in the user's local application data folder. PrintStateInstance loads it once through
 * DeserializeState, which falls back to a new default object when the file is missing or
 * unreadable. SaveData writes the state back with DataContractSerializer. Both paths time
 * themselves and write the elapsed milliseconds to the trace when performance tracing is on.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;
using IXVEVO.CUE.Gallery.PrintTab;

namespace IXVEVO.CUE.Printing.Apps.OrderPrints
{
	[Serializable]
	public class OrderPrintStateData : IXVEVO.CUE.Gallery.PrintTab.IPrintState
	{
		/// <summary>
		/// Shared instance that stays null until the first PrintStateInstance call.
		/// </summary>
		private static OrderPrintStateData _OrderPrintStateData = null;
		  
		// AddType(24535)
		private bool _DoNotShowBuyPrintsFromHPDialog = false;

		protected OrderPrintStateData()
		{
			_DoNotShowBuyPrintsFromHPDialog = false;
		}

		// Public Methods
		// AddType(24535)
		public bool DoNotShowBuyPrintsFromHPDialog
		{
			get {return _DoNotShowBuyPrintsFromHPDialog;}
			set {_DoNotShowBuyPrintsFromHPDialog = value;}
		}

		public static OrderPrintStateData PrintStateInstance()
		{
			// Double-checked locking: the outer test skips the lock once the state is loaded, and
			// the inner test stops two threads that both saw null from loading the file twice.
			if (_OrderPrintStateData == null)
			{
				// Locks on the Type object, so any other code that locks
				// typeof(OrderPrintStateData) shares this lock.
				lock(typeof(OrderPrintStateData))
				{
					if (_OrderPrintStateData == null)
						_OrderPrintStateData = DeserializeState(); 
				}
			}

			return _OrderPrintStateData;
		}

			
		/// <summary>
		/// Hides the base Clone with the same shallow member-wise copy.
		/// </summary>
		public new object Clone()
		{
			return MemberwiseClone();
		}

		public override void SaveData()
		{
			SerializeState();
		}
		
		// Private Methods
		private void SerializeState()
		{
			// Ticks are 100-nanosecond units, so dividing the difference by 10000 gives
			// milliseconds; for example, 25,000,000 elapsed ticks report 2500ms, using integer
			// division.
			long msSaveStateWrite = DateTime.Now.Ticks;
			System.IO.Stream sFile = null;
			IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager contextManager = new IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager();

			string driveName = contextManager.GetPath(MacroStrings.UserLocalAppDataDir);
			string savePath = System.IO.Path.Combine(driveName, OrderPrintsComponent.ORDER_PRINT_STATE_DATA_FILENAME);

			// The old file is deleted before the write is attempted, so if serialization then
			// fails no state file remains and the next load starts from defaults.
			if (System.IO.File.Exists(savePath))
				System.IO.File.Delete(savePath);

			try 
			{
				System.Runtime.Serialization.XmlObjectSerializer formatter = new System.Runtime.Serialization.DataContractSerializer(typeof(OrderPrintStateData));

				sFile = new FileStream(savePath, FileMode.Create, FileAccess.Write, FileShare.None);
				
				formatter.WriteObject(sFile, _OrderPrintStateData);

			}
			catch
			{
			}

			// Write errors were swallowed above; the stream is closed here whether or not the
			// write succeeded.
			if (sFile != null)
			{
				sFile.Close();
				sFile = null;
			}

			if (Tracing.GetTrace().Performance) 
				Trace.WriteLine("Print: write state: " + (DateTime.Now.Ticks - msSaveStateWrite) / 10000 + "ms");
		}
		
		private static OrderPrintStateData DeserializeState()
		{
			OrderPrintStateData printState;
			System.IO.Stream sFile = null;
			long msRestoreStateRead = DateTime.Now.Ticks;
			
			IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager contextManager = new IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager();

			string driveName = contextManager.GetPath(MacroStrings.UserLocalAppDataDir);
			string savePath = System.IO.Path.Combine(driveName, OrderPrintsComponent.ORDER_PRINT_STATE_DATA_FILENAME);
		
			if (System.IO.File.Exists(savePath))
			{
				try
				{
					System.Runtime.Serialization.XmlObjectSerializer formatter = new System.Runtime.Serialization.DataContractSerializer(typeof(OrderPrintStateData));

					sFile = new FileStream(savePath, FileMode.Open, FileAccess.Read, FileShare.Read);
						
					// ReadObject does not run the constructor, so field values come from the file;
					// a corrupt file or a type mismatch drops into the catch and yields defaults.
					printState = (OrderPrintStateData)formatter.ReadObject(sFile);
				}
				catch
				{
					printState = new OrderPrintStateData();
				}
			}
			else
			{ 
				printState = new OrderPrintStateData();
			}	

			if (sFile != null)
			{
				sFile.Close();
				sFile = null;
			}
			
			if (Tracing.GetTrace().Performance) 
				Trace.WriteLine("Print: write state: " + (DateTime.Now.Ticks - msRestoreStateRead) / 10000 + "ms");
			
			return printState;
		}	
	}
}
