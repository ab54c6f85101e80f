using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using IXVEVO.CUE.Utilities.Win32;

namespace IXVEVO.CUE.Windows.Forms
{
	/// <summary>
	/// Runs an application so that only one instance is active at a time.
	/// </summary>
	public sealed class SingletonApplication
	{
		static private Thread        _ShowWindowThread      = null;
		static private Mutex         _EndLoopMutex          = null;
		static private string        _UniqueName            = null;

		static private IntPtr        _SecondInstanceRunEventHandle = (IntPtr) 0;

		static private IntPtr        _MainWindowHandle      = (IntPtr) 0;
		static private Mutex         _SingletonMutex        = null;
		static private FileStream    _SingletonLock         = null;
		static private bool          _EndLoop               = false;
		static private Thread        _RunThread             = null;


		private SingletonApplication()
		{
		}

		/// <summary>
		/// Runs the application:
		/// - if the current instance is the first one in the 
		///     system, will run it normally
		/// - if the current instance is not the first one, 
		///     it will return without running
		/// For the first instance, a <c>WinForms.Application.ApplicationExit</c> 
		/// event will be attached to a method that is called
		/// at the end of the application.
		/// </summary>
		/// <param name="uniqueName">Unique name</param>
		static public void Run(string uniqueName)
		{
			_UniqueName = uniqueName;
			// Any later instance returns at once without running a message loop.
			if (IsFirstInstance())
			{
				Application.ApplicationExit += new EventHandler(OnExit);
				Application.Run();
			}
		}

		/// <summary>
		/// Runs the application:
		/// - if the current instance is the first one in the 
		///     system, will run it normally
		/// - if the current instance is not the first one, 
		///     it will return without running
		/// For the first instance, a <c>WinForms.Application.ApplicationExit</c> 
		/// event will be attached to a method that is called
		/// at the end of the application.
		/// </summary>
		/// <param name="context">Context</param>
		/// <param name="uniqueName">Unique name</param>
		static public void Run(ApplicationContext context, string uniqueName)
		{
			_UniqueName = uniqueName;
			if (IsFirstInstance())
			{
				Application.ApplicationExit += new EventHandler(OnExit);
				Application.Run(context);
			}
		}

		/// <summary>
		/// Runs the application:
		/// - if the current instance is the first one in the 
		///     system, will run it normally
		/// - if the current instance is not the first one, 
		///     it will signal the first instance to bring its window to the foreground
		/// For the first instance, a <c>WinForms.Application.ApplicationExit</c> 
		/// event will be attached to a method that is called
		/// at the end of the application.
		/// </summary>
		/// <param name="mainForm">Form to show.</param>
		/// <param name="uniqueName">Unique name</param>
		static public void Run(Form mainForm, string uniqueName)
		{
			_UniqueName = uniqueName;

			// If this is the first instance running...
			if (IsFirstInstance())
			{
				// Retrieve my main form's handle.
				_MainWindowHandle = mainForm.Handle;

				// Create a named Event Handle that a second instance can open.
				_SecondInstanceRunEventHandle = NativeKernel32.CreateEvent((IntPtr)0, false, false, _UniqueName + "Event");
				// If the event cannot be created, no listener thread starts and later instances
				// simply exit.
				if (_SecondInstanceRunEventHandle != (IntPtr) 0)
				{
					// Create a thread to handle waiting for the Event to
					// signal that a second instance is trying to run.
					_ShowWindowThread = new Thread(new ThreadStart(SetForegroundWindowThread));
					// A background thread does not keep the process alive after the message loop
					// ends.
					_ShowWindowThread.IsBackground = true;
					_ShowWindowThread.Start();
				}

				Application.ApplicationExit += new EventHandler(OnExit);
				Application.Run(mainForm);
			}
			else
			{
				// I'm not the first instance.  Open the Event object and set the event.
				// 0x1F0003 = EVENT_ALL_ACCESS
				IntPtr setEventHandle = NativeKernel32.OpenEvent(0x1F0003u, false, _UniqueName + "Event");
				// Fails when the first instance used an overload that creates no event. The second
				// instance then exits without signalling.
				if (setEventHandle != (IntPtr) 0)
				{
					NativeKernel32.SetEvent(setEventHandle);
					NativeKernel32.CloseHandle(setEventHandle);
				}
			}
		}

		#region Private Methods and Properties

		static private bool EndLoop
		{
			get
			{
				bool eL = false;
				// EndLoop is read by the listener thread and written by OnExit on another thread.
				_EndLoopMutex.WaitOne();
				eL = _EndLoop;
				_EndLoopMutex.ReleaseMutex();

				return(eL);
			}
			set
			{
				_EndLoopMutex.WaitOne();
				_EndLoop = value;
				_EndLoopMutex.ReleaseMutex();
			}
		}

		static private bool IsFirstInstance()
		{
			_RunThread = Thread.CurrentThread;
			_SingletonMutex = new Mutex(false, _UniqueName);
			// A zero timeout tries to acquire the mutex without waiting. The mutex stays in a
			// static field, so its handle remains open until OnExit.
			if (!_SingletonMutex.WaitOne(TimeSpan.Zero, false))
				return false;
			// Not every runtime shares a named mutex between processes; a lock on a file in the
			// temp folder is, and it is held until the process ends.
			_SingletonLock = new FileStream(Path.Combine(Path.GetTempPath(), _UniqueName + ".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
			try { _SingletonLock.Lock(0, 1); }
			catch (IOException) { return false; }
			return true;
		}

		static private void OnExit(object sender, EventArgs args)
		{
			// Mono raises ApplicationExit also when another thread's message loop ends (the print progress window's)
			// after a modal dialog has run; the application ends on the thread that runs it and owns the mutex.
			if (Thread.CurrentThread != _RunThread) return;
			// Released first so that a new instance can start while shutdown continues.
			_SingletonMutex.ReleaseMutex();
			_SingletonMutex.Close();
			if ((_ShowWindowThread != null) && _ShowWindowThread.IsAlive)
			{
				// The listener checks EndLoop at least every 500 ms, so Join returns within about
				// that time.
				EndLoop = true;
				_ShowWindowThread.Join();
			}
			if (_EndLoopMutex != null) _EndLoopMutex.Close();
			if (_SecondInstanceRunEventHandle != (IntPtr) 0) NativeKernel32.CloseHandle(_SecondInstanceRunEventHandle);
		}

		static private void SetForegroundWindowThread()
		{
			_EndLoopMutex = new Mutex();
			EndLoop = false;
			while (!EndLoop)
			{
				// The timeout lets the loop notice EndLoop even when no signal arrives.
				bool signaled = NativeKernel32.WaitForSingleObject(_SecondInstanceRunEventHandle, 500) == NativeKernel32.WAIT_OBJECT_0;
				if (signaled)
				{
					uint foregroundProcessID;
					IntPtr foregroundWindow = NativeUser32.GetForegroundWindow();
					uint currentThreadID = NativeKernel32.GetCurrentThreadId();
					uint wndThreadID = NativeUser32.GetWindowThreadProcessId(foregroundWindow, out foregroundProcessID);
					bool attached = false;
					// Attaching to the foreground window's input thread lets SetForegroundWindow
					// take effect. Attaching a thread to itself is skipped.
					if (wndThreadID != currentThreadID)
					{
						attached = NativeUser32.AttachThreadInput(wndThreadID, currentThreadID, true);
					}
					NativeUser32.SetForegroundWindow(_MainWindowHandle);
					// Detaches so the two threads keep separate input states again.
					if (attached)
					{
						NativeUser32.AttachThreadInput(wndThreadID, currentThreadID, false);
					}
				}
			}
		}
		#endregion Private Methods and Properties
	}
}
