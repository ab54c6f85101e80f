/*
 * Watches a directory and forwards file events to a UI panel. On Windows NT-family platforms it
 * uses System.IO.FileSystemWatcher, and otherwise FileSystemWatcher98, both held in one object
 * field and wired purely by reflection by member name. Watcher callbacks store the affected path
 * in fields, then run a parameterless MethodInvoker on the panel's UI thread via Control.Invoke;
 * the callback reads the path back through CurrentFileNamePath or RenamedFileNamePath. A small
 * state machine gates Start, Stop, Suspend and Resume. MonitoredDirectory must be set, directly or
 * through the first constructor, before Start.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.ImageManager.FileSystemWatcher98;


namespace IXVEVO.CUE.Gallery.ImageManager
{
	/// <summary>
	/// Monitors file added (or created), deleted or modified in monitored directory.
	/// </summary>
	public class FolderMonitor
	{
		#region Global Variables

		string _MonitoredDirectory;
		string _PreviouslyMonitoredDirectory;
		/// <summary>
		/// Typed as object so either watcher class fits; every member is reached through the
		/// reflection helpers below.
		/// </summary>
		object _Fsw;

		MethodInvoker _MiAdd;
		MethodInvoker _MiDelete;
		MethodInvoker _MiRename;

		Panel _Panel = null;
		FolderMonitorTagState _State;
		private FolderMonitorTagState State
		{
			get { return _State; }
			set { _State = value; }
		}

		FileSystemEventHandler _Fseh;
		RenamedEventHandler _FsehRenamed;

    /// <summary>
    /// Read once per instance from ImageManager.DetailedLog when the object is built.
    /// </summary>
    private bool _DetailedLog = ImageManager.DetailedLog;

		#endregion
		#region enum

		/// <summary>
		/// Constructors leave the state at Created; Start moves any state other than Activated to
		/// Activated.
		/// </summary>
		public enum FolderMonitorTagState { Deactivated = 0, Activated, Created, Suspended }
		#endregion

		#region FileSystemEvent Delegate

		/// <summary>
		/// FilesystemEvent description
		/// </summary>
		string _FileNamePath;
		string _RenamedFileNamePath;

	public FolderMonitor( string monitoredDir, Panel panel,
											  MethodInvoker miAdd, MethodInvoker miDelete, MethodInvoker miRename )
	{
	  _MonitoredDirectory = monitoredDir;
	  InitFolderMonitor( panel, miAdd, miDelete, miRename );
	}

	public FolderMonitor( Panel panel,
											  MethodInvoker miAdd, MethodInvoker miDelete, MethodInvoker miRename )
	{
	  InitFolderMonitor( panel, miAdd, miDelete, miRename );
	}
	void InitFolderMonitor( Panel panel,
										   MethodInvoker miAdd, MethodInvoker miDelete, MethodInvoker miRename )
	{
	  _MiAdd = miAdd;
	  _MiDelete = miDelete;
	  _MiRename = miRename;

	  _Panel = panel;
	  State = FolderMonitorTagState.Created;
	}
		public string CurrentFileNamePath
		{
			get
			{
				return _FileNamePath;
			}
		}
		public string RenamedFileNamePath
		{
			get
			{
				return _RenamedFileNamePath;
			}
		}

		public string MonitoredDirectory
		{
			get
			{
				return _MonitoredDirectory;
			}
			set
			{
				_MonitoredDirectory = value;
			}
		}

		/// <summary>
		/// OldFullPath goes to _RenamedFileNamePath and the new path to _FileNamePath before
		/// _MiRename runs on the UI thread. Only FileSystemWatcher raises this event.
		/// </summary>
		private void OnFileSystemEventRenamed(object sender, RenamedEventArgs args)
		{
			if( _DetailedLog)
			  Trace.WriteLine("OnFileSystemEvent Renamed for File: " + args.FullPath + " " + args.ChangeType);

			if (args.ChangeType == WatcherChangeTypes.Renamed)
			{
				_RenamedFileNamePath = args.OldFullPath;
				_FileNamePath = Util.GetProperCasingFullPathName(args.FullPath); //HACK.
				((Control)_Panel).Invoke((Delegate)_MiRename);
			}
		}

		private void OnFileSystemEventChanged(object sender, FileSystemEventArgs args)
		{
			// Control.Invoke blocks until the UI callback returns, and it runs inside the lock, so
			// a second callback cannot overwrite _FileNamePath before the first one has been read.
			lock(this)
			{
				if(_DetailedLog)
				  Trace.WriteLine("OnFileSystemEvent Changed or Created for File: " + args.FullPath + " " + args.ChangeType);

				// A deleted file keeps this raw FullPath; only changed or created paths are passed
				// through GetProperCasingFullPathName.
				_FileNamePath = args.FullPath;

				if (args.ChangeType == WatcherChangeTypes.Changed || args.ChangeType == WatcherChangeTypes.Created)
				{
					_FileNamePath = Util.GetProperCasingFullPathName(args.FullPath); //HACK.
					// When the casing lookup yields an empty string, no add is sent.
					if (_FileNamePath != String.Empty) 
						((Control)_Panel).Invoke((Delegate)_MiAdd);
				}

				if (args.ChangeType == WatcherChangeTypes.Deleted)
				{
					if( _DetailedLog)
					  Trace.WriteLine("OnFileSystemEvent Deleted for File: " + args.FullPath + " " + args.ChangeType);

					((Control)_Panel).Invoke((Delegate)_MiDelete);
				}
			} ;
}

			#endregion
			#region SetFSWProperty()

			/// <summary>
			/// Sets a property by name on whichever watcher is held; any failure is swallowed and
			/// reported only as false.
			/// </summary>
			static bool SetFSWProperty(object fswObj, string property, object[] objArgs)
			{
				try
				{
					fswObj.GetType().InvokeMember(property, System.Reflection.BindingFlags.SetProperty, null, fswObj, objArgs);
					return true;
				} 
				catch
				{
					return false;
				};
			}

			static bool AddFSWHandler(object fswObj, string handlerName, object fseh)
			{
				try
				{
					// FileSystemWatcher98 declares no Renamed event, so GetEvent returns null, the
					// call throws, and the catch returns false; renames are then not hooked.
					fswObj.GetType().GetEvent(handlerName).AddEventHandler(fswObj, (Delegate)fseh);
					return true;
				} 
				catch
				{
					return false;
				};
			}
		
			static bool RemoveFSWHandler(object fswObj, string handlerName, object fseh)
			{
				try
				{
					fswObj.GetType().GetEvent(handlerName).RemoveEventHandler(fswObj, (Delegate)fseh);
					return true;
				} 
				catch
				{
					return false;
				};
			}
			#endregion
			#region Start()
		/// <summary>
		/// If already active, the old watcher's handlers are removed and its events stopped before
		/// a fresh watcher is created.
		/// </summary>
		public void Start()
		{
			// Check whether FolderMonitor is already active or not...
			if( State == FolderMonitorTagState.Activated )
			{
				// Handlers are removed and raising stopped on the old watcher before it is
				// replaced, so it no longer calls into this monitor.
				if( _Fsw != null )
				{
					RemoveFSWHandler( _Fsw, "Created",       _Fseh );
					RemoveFSWHandler( _Fsw, "Changed",       _Fseh );
					RemoveFSWHandler( _Fsw, "Deleted",       _Fseh );
					RemoveFSWHandler( _Fsw, "Renamed",       _FsehRenamed );
					SetFSWProperty( _Fsw, "EnableRaisingEvents", new object[]{(false)} );  
					_Fsw = null;
				}
			}
			else  // Deactivated.
			{
				State = FolderMonitorTagState.Activated;
			}

		  DirectoryInfo dirInfo = null;
		  try
		  {
				// The DirectoryInfo constructor throws on a null or malformed path; the monitor
				// then ends up Deactivated.
				dirInfo = new DirectoryInfo( _MonitoredDirectory );
		  }
		  catch( Exception err )
		  {
				Trace.WriteLine( "FolderMonitor.Start: Getting Directory Info throws an exception.  Message: "+ err.Message);
				State = FolderMonitorTagState.Deactivated;
				return;
		  }
		  if( dirInfo.Exists ) 
		  {
        PlatformID platformId = System.Environment.OSVersion.Platform;

        if( platformId == PlatformID.Win32NT )
				  SetUpWatcherForWindowsNT();
        else
         	SetUpWatcherForWindows98();

				_PreviouslyMonitoredDirectory = _MonitoredDirectory;

				// New delegate instances are created on each start; Start and Stop remove exactly
				// the instances stored here.
				_Fseh = new FileSystemEventHandler(this.OnFileSystemEventChanged);
				_FsehRenamed = new RenamedEventHandler(this.OnFileSystemEventRenamed);

				AddFSWHandler( _Fsw, "Created",       _Fseh );
				AddFSWHandler( _Fsw, "Changed",       _Fseh );
				AddFSWHandler( _Fsw, "Deleted",       _Fseh );
				AddFSWHandler( _Fsw, "Renamed",       _FsehRenamed );

				// Raising is enabled only after all handlers are attached.
				SetFSWProperty( _Fsw, "EnableRaisingEvents", new object[]{(true)} );  
			}
			else
			{
			  if( _DetailedLog)
				  Trace.WriteLine("FolderMonitor.Start: _MonitoredDirectory - "+_MonitoredDirectory+" does not exist. FolderMonitor not started.");
			}
	}

		private void SetUpWatcherForWindowsNT()
		{
        // FileSystemWatcher generates less sort-of-false-events than File...Watcher98.
			_Fsw = new FileSystemWatcher(_MonitoredDirectory, "*.*");
		  // Limits notifications to last-write and file-name changes, which cover modify, create,
		  // delete and rename.
		  SetFSWProperty( _Fsw, "NotifyFilter", new object[]{ ( NotifyFilters.LastWrite | NotifyFilters.FileName ) });
		}

		private void SetUpWatcherForWindows98()
		{
			_Fsw = new FileSystemWatcher98.FileSystemWatcher98( _MonitoredDirectory );
		}
			#endregion
			#region Stop()
		public void Stop()
		{
			// Only an Activated monitor is stopped; a Suspended one is left as it is. _Fsw is kept
			// after stopping.
			if( State == FolderMonitorTagState.Activated )
			{
				try 
				{
					SetFSWProperty( _Fsw, "EnableRaisingEvents", new object[]{(false)} );  
				}
				catch(Exception err)
				{
					Trace.WriteLine("FolderMonitor.Stop: Trying to stop generating events failed.  Message: " +err.Message);
				};
			  
				try
				{
					// Also we should remove registered event handlers
					SetFSWProperty( _Fsw, "EnableRaisingEvents", new object[]{(false) } );  

					RemoveFSWHandler( _Fsw, "Created",       _Fseh );
					RemoveFSWHandler( _Fsw, "Changed",       _Fseh );
					RemoveFSWHandler( _Fsw, "Deleted",       _Fseh );
					RemoveFSWHandler( _Fsw, "Renamed",       _FsehRenamed );
				}
				catch( Exception err)
				{
					Trace.WriteLine("FolderMonitor.Stop: Trying to remove event handlers throws an exception.  Message: " + err.Message);
				};

				if(_DetailedLog)
          Trace.WriteLine("Folder Monitor: Stopped.");

				_State =  FolderMonitorTagState.Deactivated;
				_PreviouslyMonitoredDirectory = String.Empty;
			}
		}
			#endregion
			#region Suspend()
		/// <summary>
		/// Only raising is turned off; the watcher and its handlers stay in place for Resume.
		/// </summary>
		public bool Suspend()
		{
			if( State == FolderMonitorTagState.Activated )
			{
				State = FolderMonitorTagState.Suspended;
				SetFSWProperty( _Fsw, "EnableRaisingEvents", new object[]{(false)} );  

				return true;
			}

			return false;
		}

			#endregion
			#region Resume()
		/// <summary>
		/// With FileSystemWatcher98 the cache still holds the snapshot from before the suspend, so
		/// the first scan after resuming reports changes made in between.
		/// </summary>
		public bool Resume()
		{
			if( State == FolderMonitorTagState.Suspended )
			{
				State = FolderMonitorTagState.Activated;
				SetFSWProperty( _Fsw, "EnableRaisingEvents", new object[]{(true)} );  
			
				return true;
			}

			return false;
		}
			#endregion
	}

}
