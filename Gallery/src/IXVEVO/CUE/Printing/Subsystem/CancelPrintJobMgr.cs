using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;

using IXVEVO.CUE.Utilities.InteropServices.Win32;

namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// The print job a CancelPrintJobMgr event is about: its document name and printer.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(false)]
	public class PrintJobArg : EventArgs
	{
		private string _PrintJobName;
		private string _PrinterName;

		public PrintJobArg(string printJobName, string printerName)
		{
			_PrintJobName = printJobName;
			_PrinterName = printerName;
		}

		public string PrintJobName
		{
			get
			{
				return _PrintJobName;
			}
		}

		public string PrinterName
		{
			get
			{
				return _PrinterName;
			}
		}
	}

	/// <summary>
	/// Watches the printer's spooler queue for the job just printed, and tells when it has left the
	/// queue (completed) or cancels it on request (canceled). One job is watched at a time; watching
	/// a new job stops watching the last one. The events come from the watching thread.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(false)]
	public class CancelPrintJobMgr
	{
		public delegate void PrintJobStatus(object sender, PrintJobArg info);

		public event PrintJobStatus OnPrintJobCanceled;
		public event PrintJobStatus OnPrintJobCompleted;

		/// <summary>
		/// How often the queue is read while a job is watched, in milliseconds.
		/// </summary>
		private const int SPOOLER_POLL_INTERVAL = 500;
		private const uint MAX_JOBS_TO_ENUMERATE = 255;
		private const uint JOB_INFO_LEVEL_1 = 1;
		private const uint JOB_CONTROL_CANCEL = 3;

		/// <summary>
		/// JOB_INFO_1 as the spooler fills it in for EnumJobs level 1.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		private struct JobInfo1
		{
			public uint JobId;
			public string pPrinterName;
			public string pMachineName;
			public string pUserName;
			public string pDocument;
			public string pDatatype;
			public string pStatus;
			public uint Status;
			public uint Priority;
			public uint Position;
			public uint TotalPages;
			public uint PagesPrinted;
			public short wYear;
			public short wMonth;
			public short wDayOfWeek;
			public short wDay;
			public short wHour;
			public short wMinute;
			public short wSecond;
			public short wMilliseconds;
		}

		private object _Lock = new object();
		private string _PrintJobName = null;
		private string _PrinterName = null;
		/// <summary>
		/// Counts the jobs watched; a watching thread stops when a newer job (or a cancel) changes it.
		/// </summary>
		private int _MonitorGeneration = 0;

		public CancelPrintJobMgr()
		{
		}

		/// <summary>
		/// Starts watching the spooler queue of printerName for the job named printJobName. When no
		/// job of that name is left in the queue, OnPrintJobCompleted is raised.
		/// </summary>
		public void MonitorPrintJobSpooler(string printJobName, string printerName)
		{
			int generation;
			lock (_Lock)
			{
				_PrintJobName = printJobName;
				_PrinterName = printerName;
				_MonitorGeneration++;
				generation = _MonitorGeneration;
			}
			CancelPrintJobMgrTracing.TraceMsg(CancelPrintJobMgrTracing.GetTrace().Info, "MonitorPrintJobSpooler",
				string.Format("Watching job '{0}' on printer '{1}'", printJobName, printerName));

			Thread monitor = new Thread(new ThreadStart(new SpoolerMonitor(this, generation, printJobName, printerName).Run));
			monitor.IsBackground = true;
			monitor.Name = "CancelPrintJobMgr";
			monitor.Start();
		}

		/// <summary>
		/// Cancels the watched job in the spooler queue and raises OnPrintJobCanceled. Does nothing
		/// when no job is watched.
		/// </summary>
		public void CancelPrintJob()
		{
			string printJobName;
			string printerName;
			lock (_Lock)
			{
				if (_PrintJobName == null)
				{
					return;
				}
				printJobName = _PrintJobName;
				printerName = _PrinterName;
				_PrintJobName = null;
				_PrinterName = null;
				// The watching thread sees the change and stops without reporting completion.
				_MonitorGeneration++;
			}

			IntPtr hPrinter;
			if (Win32GDI.OpenPrinter(printerName, out hPrinter, IntPtr.Zero))
			{
				try
				{
					uint[] jobIds = FindJobIds(hPrinter, printJobName);
					for (int i = 0; i < jobIds.Length; i++)
					{
						bool canceled = Win32GDI.SetJob(hPrinter, jobIds[i], 0, IntPtr.Zero, JOB_CONTROL_CANCEL);
						CancelPrintJobMgrTracing.TraceMsg(CancelPrintJobMgrTracing.GetTrace().Info, "CancelPrintJob",
							string.Format("Cancel job {0} '{1}' on '{2}': {3}", jobIds[i], printJobName, printerName, canceled));
					}
				}
				finally
				{
					Win32GDI.ClosePrinter(hPrinter);
				}
			}

			PrintJobStatus canceledHandler = OnPrintJobCanceled;
			if (canceledHandler != null)
			{
				canceledHandler(this, new PrintJobArg(printJobName, printerName));
			}
		}

		/// <summary>
		/// The ids of the jobs in the open printer's queue whose document name is printJobName.
		/// </summary>
		private static uint[] FindJobIds(IntPtr hPrinter, string printJobName)
		{
			ArrayList jobIds = new ArrayList();
			uint bytesNeeded;
			uint jobsReturned;

			// The first call asks only for the size of the job list.
			Win32GDI.EnumJobs(hPrinter, 0, MAX_JOBS_TO_ENUMERATE, JOB_INFO_LEVEL_1, IntPtr.Zero, 0, out bytesNeeded, out jobsReturned);
			if (bytesNeeded == 0)
			{
				return new uint[0];
			}

			IntPtr pJobs = Marshal.AllocHGlobal((int)bytesNeeded);
			try
			{
				if (Win32GDI.EnumJobs(hPrinter, 0, MAX_JOBS_TO_ENUMERATE, JOB_INFO_LEVEL_1, pJobs, bytesNeeded, out bytesNeeded, out jobsReturned))
				{
					int jobInfoSize = Marshal.SizeOf(typeof(JobInfo1));
					for (int i = 0; i < jobsReturned; i++)
					{
						JobInfo1 jobInfo = (JobInfo1)Marshal.PtrToStructure(new IntPtr(pJobs.ToInt64() + (long)i * jobInfoSize), typeof(JobInfo1));
						if (string.CompareOrdinal(jobInfo.pDocument, printJobName) == 0)
						{
							jobIds.Add(jobInfo.JobId);
						}
					}
				}
			}
			finally
			{
				Marshal.FreeHGlobal(pJobs);
			}
			return (uint[])jobIds.ToArray(typeof(uint));
		}

		private bool IsCurrent(int generation)
		{
			lock (_Lock)
			{
				return generation == _MonitorGeneration;
			}
		}

		private void RaisePrintJobCompleted(int generation, string printJobName, string printerName)
		{
			lock (_Lock)
			{
				if (generation != _MonitorGeneration)
				{
					return;
				}
				_PrintJobName = null;
				_PrinterName = null;
			}
			CancelPrintJobMgrTracing.TraceMsg(CancelPrintJobMgrTracing.GetTrace().Info, "MonitorPrintJobSpooler",
				string.Format("Job '{0}' on printer '{1}' has left the queue", printJobName, printerName));

			PrintJobStatus completedHandler = OnPrintJobCompleted;
			if (completedHandler != null)
			{
				completedHandler(this, new PrintJobArg(printJobName, printerName));
			}
		}

		/// <summary>
		/// The watching thread of one job.
		/// </summary>
		private class SpoolerMonitor
		{
			private CancelPrintJobMgr _Owner;
			private int _Generation;
			private string _PrintJobName;
			private string _PrinterName;

			public SpoolerMonitor(CancelPrintJobMgr owner, int generation, string printJobName, string printerName)
			{
				_Owner = owner;
				_Generation = generation;
				_PrintJobName = printJobName;
				_PrinterName = printerName;
			}

			public void Run()
			{
				try
				{
					while (_Owner.IsCurrent(_Generation))
					{
						IntPtr hPrinter;
						if (!Win32GDI.OpenPrinter(_PrinterName, out hPrinter, IntPtr.Zero))
						{
							// A printer that cannot be opened holds no job of ours any more.
							break;
						}
						uint[] jobIds;
						try
						{
							jobIds = FindJobIds(hPrinter, _PrintJobName);
						}
						finally
						{
							Win32GDI.ClosePrinter(hPrinter);
						}
						if (jobIds.Length == 0)
						{
							break;
						}
						Thread.Sleep(SPOOLER_POLL_INTERVAL);
					}
					_Owner.RaisePrintJobCompleted(_Generation, _PrintJobName, _PrinterName);
				}
				catch (Exception e)
				{
					CancelPrintJobMgrTracing.TraceMsg(CancelPrintJobMgrTracing.GetTrace().Exception, "MonitorPrintJobSpooler", e.Message);
				}
			}
		}
	}
}
