/*
 * Holds a printer name, a context ID and a current page count, and raises CurrentPageCountChanged
 * from the base setter on each assignment, even when the value is unchanged. Subclasses decide
 * whether the count is displayed and may replace its storage, and the factory chooses which
 * subclass to build.
 */
using System;
using System.Runtime.InteropServices;
using IXVEVO.CUE.Utilities;
using IXVEVO.CUE.Utilities.EventHelper;

namespace IXVEVO.CUE.Printing.Subsystem
{
	[ClassInterface(ClassInterfaceType.None), ComVisible(false)]
	public abstract class PageCountInformation : IDisposable
	{
		#region Public const
		/// <summary>
		/// Sentinel for a count that is not known; it is also the starting value of the stored
		/// count.
		/// </summary>
		public const int PAGE_COUNT_UNKNOWN = -1;
		#endregion

		#region Private data

		private string _PrinterName = String.Empty;
		private string _CUEContextID = String.Empty;
		private bool _DisplayPageCount = false;
		private int _CurrentPageCount = PAGE_COUNT_UNKNOWN;
		#endregion

		#region Constructor
		public PageCountInformation(string printerName, string cueContextID)
		{
			_PrinterName = printerName;
			_CUEContextID = cueContextID;
		}
		#endregion

		#region Public properties
		public string PrinterName
		{
			get { return _PrinterName; }
		}
	
		public string CUEContextID
		{
			get { return _CUEContextID; }
		}

		public virtual bool DisplayPageCount
		{
			get { return _DisplayPageCount; }
		}

		public virtual int CurrentPageCount
		{
			get { return _CurrentPageCount; }
			set
			{
				_CurrentPageCount = value;
				// Raised after the new value is stored, so handlers reading CurrentPageCount see
				// it.
				OnCurrentPageCountChanged();
			}
		}
		#endregion

		#region Public events
		public event EventHandler CurrentPageCountChanged;	
		#endregion

		#region Protected overridables
		protected virtual void OnCurrentPageCountChanged()
		{
			if (CurrentPageCountChanged != null)
				EventsHelper.RaiseEvent(CurrentPageCountChanged, this, EventArgs.Empty);
		}
		#endregion
		
		#region IDisposable implementation
		~PageCountInformation()
		{
			Dispose(false);
		}

		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		/// <summary>
		/// Does nothing here; overrides release their own resources, and disposing is false when
		/// the call comes from the finalizer.
		/// </summary>
		public virtual void Dispose(bool disposing)
		{
		}
		#endregion
	}
}
