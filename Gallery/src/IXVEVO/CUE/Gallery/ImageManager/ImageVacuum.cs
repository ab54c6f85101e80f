using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Collections;
using System.Globalization;
using System.Runtime.CompilerServices;

using IXVEVO.CUE.Utilities;
using IXVEVO.CUE.Gallery;

namespace IXVEVO.CUE.Gallery.ImageManager
{
	public struct SharedVariables
	{
		public static string _MutexID = "HPGalleryImageVacuum1"; 
    }

	/// <summary>
	/// Summary description for ImageVacuum.
	/// </summary>
	public class ImageVacuum: IDisposable
	{
        private const int _MaxSleepCycles = 50;

		public enum VacuumMode: short {Foreground, Background}
		
		/// <summary>
		/// mutex for Vacuum
		/// </summary>
		static private Mutex _MutexVacuum = null;

        static private bool _ErrorLog = Tracing.ImageManagerTraceSwitch.Error;
        static private bool _DetailedLog = Tracing.ImageManagerTraceSwitch.DetailedInfo;
        static private ArrayList FoldersToBeSkipped = null;

        static private bool _DoInitialVacuum = false;
        static private string _InitialVacuumFolder = null;
        static private bool _InitialVacuumRecursive = true;

        static Process _ProcessImageVacuum = null;

		static CatalogValidator cv = new CatalogValidator();

        public static event EventHandler VacuumExited = null;
        public delegate void OkToAbortHandler();
        public static event OkToAbortHandler OkToAbortEvent = null;
        public delegate void ValidateEventHandler(string fileNamePath);
        public static event ValidateEventHandler Added = null;
        public static event ValidateEventHandler Modified = null;
        public static event ValidateEventHandler Deleted = null;

		private static Thread _VacuumThread = null;
		private static bool _PrepareToAbort=false;
		private static bool _OkToAbort=false;

		/// <summary>
		/// Constructor
		/// </summary>
		static ImageVacuum()
		{
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void Dispose()
		{
			try
			{
				_MutexVacuum.Close();
			}
			catch (Exception e)
			{
				if (ImageManager.ErrorLog) Trace.WriteLine("RefreshVacuum.Dispose: Exception thrown while closing mutex.  Message: "+e.Message);
			}
			catch
			{
				if (ImageManager.ErrorLog) Trace.WriteLine("RefreshVacuum.Dispose: Unknown exception thrown while closing mutex.");
			}
		}
        /// <summary>
        /// Determine if "My Pictures" is a managed tree, in which case we will now do a
        /// full vacuum on the next automatic vacuum.
        /// Not having it managed is indicative of the first vacuum.
        /// </summary>
        /// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static bool InitialVacuumCompleted()
		{
			// Returns true when My Pictures is missing or is listed as a managed tree, with or
			// without a trailing separator and ignoring case; a null tree list gives false even
			// when the folder is missing.
			bool myPicturesIsManaged = false;
			String myPicturesDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
			String myPicturesDirectoryWithSep = myPicturesDirectory + System.IO.Path.DirectorySeparatorChar;
			String [] managedFolderTrees = ImageManager.GetManagedFolderTrees();

			if (!System.IO.Directory.Exists(myPicturesDirectory))
			{
				myPicturesIsManaged = true;
			}
			if (managedFolderTrees == null)
			{
				System.Diagnostics.Trace.WriteLine("ThumbViewer: AllMyPicturesVacuum -- managedFolderTrees is null; not expected.");
				myPicturesIsManaged = false;
			}
			else
			{
				for (int tree_index = 0; tree_index < managedFolderTrees.Length; tree_index += 1)
				{
					if (string.Compare(myPicturesDirectory, managedFolderTrees[tree_index], true, CultureInfo.InvariantCulture) == 0 ||
						string.Compare(myPicturesDirectoryWithSep, managedFolderTrees[tree_index], true, CultureInfo.InvariantCulture) == 0)
					{
						myPicturesIsManaged = true;
						break;
					}
				}
			}
			return myPicturesIsManaged;
		}

        [MethodImpl(MethodImplOptions.Synchronized)]
        static void InitFolderToBeSkipped(string[] excludedFolders, string[] unmanagedFolders)
        {
            // The skip list is rebuilt on every scan from the excluded and unmanaged folders,
            // lower-cased with the invariant culture so lookups ignore case.
            if (FoldersToBeSkipped == null)
            {
                FoldersToBeSkipped = new ArrayList();
            }
            else
            {
                try
                {
                    FoldersToBeSkipped.Clear();
                }
                catch (Exception e)
                {
                    if (_ErrorLog) Trace.WriteLine("ImageVacuum.InitFolderToBeSkipped: FoldersToBeSkipped.Clear throws exception.  Re-instantiating instead. Message: " + e.Message);
                    FoldersToBeSkipped = new ArrayList();
                }
            }

            if (excludedFolders != null)
            {
                for (int i = 0; i < excludedFolders.Length; i++)
                {
                    FoldersToBeSkipped.Add(excludedFolders[i].ToLower(CultureInfo.InvariantCulture));
                }
            }

            if (unmanagedFolders != null)
            {
                for (int i = 0; i < unmanagedFolders.Length; i++)
                {
                    FoldersToBeSkipped.Add(unmanagedFolders[i].ToLower(CultureInfo.InvariantCulture));
                }
            }
            if (_DetailedLog)
            {
                Trace.WriteLine("ImageVacuum.InitFolderToBeSkipped: Folders to be skipped during Validation: Excluded Folders only");
                for (int i = 0; i < FoldersToBeSkipped.Count; i++)
                {
                    Trace.WriteLine("ImageVacuum.InitFolderToBeSkipped: Folder " + i + " - " + FoldersToBeSkipped[i]);
                }
            }

        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        static bool IsFolderToBeValidated(string folderName)
        {
            // Any lookup failure, such as a null list, is treated as not skipped, so the folder is
            // scanned.
            bool foldersToBeSkipped = false;
            try
            {
                foldersToBeSkipped = FoldersToBeSkipped.Contains(folderName.ToLower(CultureInfo.InvariantCulture));
            }
            catch (Exception e)
            {
                if (_ErrorLog) Trace.WriteLine("ImageVacuum.IsFolderToBeValidated: Throws exception. Message: " + e.Message);
                foldersToBeSkipped = false;
            }

            return !foldersToBeSkipped;
        }

		static void ValidateFolderRecursive(CatalogValidator cv, string folderName)
		{
			// A trailing separator is added so the path matches entries added to the skip list
			// with the same trailing form.
			if (!folderName.EndsWith("\\"))
				folderName = folderName + Path.DirectorySeparatorChar;

			if (folderName == null || folderName == string.Empty) return;

			DirectoryInfo di = null;
			DirectoryInfo[] dirs = null;

            bool folderIsVolumeRoot = false;
            try
            {
                di = new DirectoryInfo(folderName);
                di.Refresh();
                // Only non-root folders are tested for the Hidden attribute; a hidden folder and
                // its whole subtree are skipped.
                if (!di.Name.Equals(di.Root.FullName))
                    folderIsVolumeRoot = Util.AttributesSet(System.IO.FileAttributes.Hidden, di.Attributes);
                if (folderIsVolumeRoot) return;
                dirs = di.GetDirectories();
			}
			catch (Exception e)
			{
                if (_ErrorLog) Trace.WriteLine("ValidateFolderRecursive - Directory exception on " + folderName + " Message: " + e.Message);
                return;
			}

            // Subfolders are checked against the skip list before recursion, so an excluded
            // folder's entire subtree is left out.
            if (IsFolderToBeValidated(folderName))
            {
				// The folder is marked unsafe to abort while the validator works on it, then
				// marked safe again; when an abort is pending, the one-second pause gives the
				// aborting thread a chance to act at this safe point.
				NotOkToAbort();
				cv.ValidateFolder(CatalogValidatorOperation.Background, folderName);
				GenerateOkToAbortSignal();
				if (_PrepareToAbort)
					Thread.Sleep(1000);

                foreach (DirectoryInfo tdi in dirs)
                {
                    if  (IsFolderToBeValidated(tdi.FullName))
                        ValidateFolderRecursive(cv,tdi.FullName);
                }
            }
		}

        [MethodImpl(MethodImplOptions.Synchronized)]
        static void GenerateOkToAbortSignal()
        {
            // Marks the current point as safe to abort and notifies listeners; a listener
            // exception is logged and ignored so the scan continues.
            _OkToAbort = true;
            if (OkToAbortEvent!=null)
                try
                {
                    OkToAbortEvent();
                }
                catch
                {
                    if (_ErrorLog) Trace.WriteLine("RefreshVacuum: Call to OkToAbort fails.  Moving on.");
                }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        static void NotOkToAbort()
        {
            _OkToAbort = false;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        static void ListFolders(string[] folders, System.String description ) //// for debugging
        {
            if (description == null) description = System.String.Empty;
            try
            {
                if (folders != null)
                {
                    if (_ErrorLog) Trace.WriteLine("ImageVacuum.Vacuum: " + description + " Total: " + folders.Length);

                    for (int i = 0; i < folders.Length; i++)
                    {
                        Trace.WriteLine("\t" + "Folder " + i + ": " + folders[i]);
                    }
                }
            }
            catch (Exception e)
            {
                if (_ErrorLog) Trace.WriteLine("ImageVacuum.Vacuum: ListFolders throw exception - Task Description: " + description + " Message: " + e.Message);
            }
        }

        #region Refactored Code

		[MethodImpl(MethodImplOptions.Synchronized)]
        static void GenerateAddEvent(string fileNamePath)
		{
			// Relays validator events to this class's static events; listener exceptions are
			// logged and swallowed so one bad handler cannot stop the scan.
			if (Added!=null)
				try
				{
					Added(fileNamePath);
				}
                catch (Exception e)
                {
                    if (ImageManager.ErrorLog) Trace.WriteLine("RefreshVacuum.GenerateAddEvent: Exception thrown while calling delegate for event Added.  Message: " + e.Message);
                }
                catch
				{
					if (ImageManager.ErrorLog) Trace.WriteLine("RefreshVacuum.GenerateAddEvent: Unknown exception thrown while calling delegate for event Added.");
				}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
        static void GenerateModEvent(string filenamepath)
		{
			if (Modified!=null)
				try
				{
					Modified(filenamepath);
				}
                catch (Exception e)
                {
                    if (ImageManager.ErrorLog) Trace.WriteLine("RefreshVacuum.GenerateModEvent: Exception thrown while calling delegate for event Modified.  Message: " + e.Message);
                }
                catch
				{
					if (ImageManager.ErrorLog) Trace.WriteLine("RefreshVacuum.GenerateModEvent: Unknown exception thrown while calling delegate for event Modified.");
				}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
        static void GenerateDelEvent(string filenamepath)
		{
			if (Deleted!=null)
				try
				{
					Deleted(filenamepath);
				}
                catch (Exception e)
                {
                    if (ImageManager.ErrorLog) Trace.WriteLine("RefreshVacuum.GenerateDelEvent: Exception thrown while calling delegate for event Deleted.  Message: " + e.Message);
                }
                catch
				{
					if (ImageManager.ErrorLog) Trace.WriteLine("RefreshVacuum.GenerateDelEvent: Unknown exception thrown while calling delegate for event Deleted.");
				}
		}
	
		/// <summary>
		/// Checks the managed directories, their associated managed trees, the unmanaged folders,
		/// and the "excluded" folders list to update the catalog with any changes.
		/// </summary>
		/// <param name="folders">List of folders to be managed</param>
		/// <param name="folderTrees">List of folder trees to be managed</param>
		/// <param name="excludedFolders">Folders within list to be excluded from vacuum process</param>
		/// <param name="unmanagedFolders">Folders that would be under a folderTree, but are to be handled separately as well</param>
        public static void Vacuum(string[] folders, string[] folderTrees, string[] excludedFolders, string[] unmanagedFolders)
		{
			try
			{
				// Each relay is removed before it is added, so the validator holds one copy of
				// each relay however many vacuums run.
				cv.Added-=new CatalogValidator.ValidateEventHandler(GenerateAddEvent);
				cv.Added+=new CatalogValidator.ValidateEventHandler(GenerateAddEvent);
				cv.Modified-=new CatalogValidator.ValidateEventHandler(GenerateModEvent);
				cv.Modified+=new CatalogValidator.ValidateEventHandler(GenerateModEvent);
				cv.Deleted-=new CatalogValidator.ValidateEventHandler(GenerateDelEvent);
				cv.Deleted+=new CatalogValidator.ValidateEventHandler(GenerateDelEvent);
			}
			catch (Exception e)
			{
				if (ImageManager.ErrorLog) Trace.WriteLine("RefreshVacuum.Vacuum: Exception thrown while trying to add handlers to CatalogValidator.  Message: " + e.Message);
			}
			catch
			{
				if (ImageManager.ErrorLog) Trace.WriteLine("RefreshVacuum.Vacuum: Unknown exception thrown while trying to add handlers to CatalogValidator.");
			}

			// Shared by both loops and only written for non-root folders, so a root folder keeps
			// the value left by the previous folder.
			bool attributesSet=false;

            if (_DetailedLog)
            {
                Trace.WriteLine("ImageVacuum.Vacuum: BEGIN Listing of managed folders and trees done.");
                try
                {
                    ListFolders(folderTrees, "List of managed folder trees to re-vacuum.");
                    ListFolders(folders,     "List of managed folders to re-vacuum.");
                    ListFolders(excludedFolders, "List of excluded folders to skip.");
                    ListFolders(unmanagedFolders, "List of unmanaged folders to skip.");
                }
                catch (Exception e)
                {
                    if (_ErrorLog) Trace.WriteLine("ImageVacuum.Vacuum: Exception thrown during list generation. Message: " + e.Message);
                }
                Trace.WriteLine("ImageVacuum.Vacuum: END Listing of managed folders and trees done.");
            }

            if (folderTrees != null)
            {
                for (int i = 0; i < folderTrees.Length; i++)
                {
                    NotOkToAbort();

                    DirectoryInfo di = null;
                    try
                    {
                        di = new DirectoryInfo(folderTrees[i]);
                    }
                    catch (Exception e)
                    {
                        if (_ErrorLog) Trace.WriteLine("ImageManager.Vacuum: Fail to obtain directory information for ManagedTrees directory: " + folderTrees[i] + " Message: " + e.Message);
                        continue;
                    }

                    try
                    {
                         di.Refresh();
                    }
                    catch (Exception e)
                    {
                        if (_ErrorLog) Trace.WriteLine("ImageManager.Vacuum: Fail to refresh directory information for ManagedTrees directory: " + folderTrees[i] + " Message: " + e.Message);
                        continue;
                    }
                    try
                    {
                        if (!di.Name.Equals(di.Root.FullName))
                            attributesSet = Util.AttributesSet(System.IO.FileAttributes.Hidden, di.Attributes);
                    }
                    catch (Exception e)
                    {
                        if (_ErrorLog) Trace.WriteLine("ImageManager.Vacuum: Fail to obtain attribute information for ManagedTrees directory: " + folderTrees[i] + " Message: " + e.Message);
                        // An attribute failure skips the tree without removing it from the managed
                        // list.
                        attributesSet = true;
                        continue;
                    }
                    // A tree that no longer exists or has become hidden is dropped from the
                    // managed trees rather than scanned.
                    if (di.Exists && !attributesSet)
                    {
                        //watching out for the case of exceptions while fetching managed trees attributes
                        ValidateFolderRecursive(cv, folderTrees[i]);
                    }
                    else
                    {
                        ImageManager.RemoveManagedFolderTree(folderTrees[i]);
                    }

                    GenerateOkToAbortSignal();
                    if (_PrepareToAbort)
                        System.Threading.Thread.Sleep(1000);
                }
            }

            if (folders != null)
            {
                for (int i = 0; i < folders.Length; i++)
                {
                    // Managed folders are scanned alone, not recursively, unless they are on the
                    // skip list.
                    if (IsFolderToBeValidated(folders[i]))
                    {
                        NotOkToAbort();

                        DirectoryInfo di = null;
                        try
                        {
                            di = new DirectoryInfo(folders[i]);
                        }
                        catch (Exception e)
                        {
                            if (_ErrorLog) Trace.WriteLine("ImageManager.Vacuum: Fail to obtain directory information for ManagedFolders directory: " + folders[i] + " Message: " + e.Message);
                            continue;
                        }

                        try
                        {
                            di.Refresh();
                        }
                        catch (Exception e)
                        {
                            if (_ErrorLog) Trace.WriteLine("ImageManager.Vacuum: Fail to refresh directory information for ManagedFolders directory: " + folders[i] + " Message: " + e.Message);
                            continue;
                        }

                        try
                        {
                            if (!di.Name.Equals(di.Root.FullName))
                                attributesSet = Util.AttributesSet(System.IO.FileAttributes.Hidden, di.Attributes);
                        }
                        catch (Exception e)
                        {
                            if (_ErrorLog) Trace.WriteLine("ImageManager.Vacuum: Fail to determine attribute information for ManagedFolders directory: " + folders[i] + " Message: " + e.Message);
                            continue;
                        }
                        // A vanished or hidden managed folder is removed from the managed folders
                        // list.
                        if (di.Exists && !attributesSet)
                        {
                            cv.ValidateFolder(CatalogValidatorOperation.Background, folders[i]);
                        }
                        else
                        {
                            ImageManager.RemoveManagedFolder(folders[i]);
                        }

                        GenerateOkToAbortSignal();
                        if (_PrepareToAbort)
                            System.Threading.Thread.Sleep(1000);
                    }
                }
            }

            // Signals once more at the end so a waiting abort can go ahead even when both lists
            // were empty.
            GenerateOkToAbortSignal();
		}

        public static void RefreshVacuum( VacuumMode mode )
        {
            RefreshVacuum(mode, false, null, true); //Default to Partial Vacuum
        }
        public static void RefreshVacuum(VacuumMode mode, bool doInitialVacuum)
        {
            RefreshVacuum(mode, doInitialVacuum, null, true); //Default to Partial Vacuum
        }

		public static void RefreshVacuum(VacuumMode mode, bool doInitialVacuum, string folderName, bool recursive)
		{
			// While the first-scan tool is still running, every refresh request is ignored.
			if (_ProcessImageVacuum!=null && !_ProcessImageVacuum.HasExited)
				return;

			switch (mode)
			{
				default:
					return;
				case VacuumMode.Foreground:
                    _DoInitialVacuum = doInitialVacuum;
                    _InitialVacuumFolder = folderName;
                    _InitialVacuumRecursive = recursive;
                    RefreshVacuum();
					break;
				case VacuumMode.Background:
                    // Only one background scan thread may run; a second request while it is alive
                    // is dropped, not queued.
                    if (_VacuumThread != null && _VacuumThread.IsAlive) return;

					_DoInitialVacuum = doInitialVacuum;
					_InitialVacuumFolder = folderName;
					_InitialVacuumRecursive = recursive;
					RefreshVacuumThreadExecute();
					break;
			}
		}

		public static bool RefreshVacuumThreadAlive
		{
			get
			{
				if (_VacuumThread!=null && _VacuumThread.IsAlive)
					return true;
				return false;
			}
		}

		public static void CleanUpRefreshVacuumThread()
		{
			if (_VacuumThread != null && _VacuumThread.IsAlive)
			{
				int count = 0;
				_PrepareToAbort=true;
				cv.AbortRequested = true;
				// Waits until the scan reaches an abort-safe point, the thread ends, the validator
				// clears its abort flag, or 50 polls of 100 ms pass, so at most about 5 seconds
				// before the thread is aborted anyway.
				while (!_OkToAbort)
				{
					Thread.Sleep(100);
					count ++;
					if (!_VacuumThread.IsAlive) _OkToAbort = true;
					if (!cv.AbortRequested) _OkToAbort= true;
					if (count>=_MaxSleepCycles) 	_OkToAbort=true;
				}
				cv.AbortRequested=false;
				_VacuumThread.Abort();
				// Waits up to 20 seconds for the aborted thread to finish its cleanup before the
				// state is reset.
				_VacuumThread.Join(20000);
				_PrepareToAbort=false;
				_OkToAbort=false;
				_VacuumThread=null;
				MutexRelease();  // wanted to do this after hpqimvac.exe has exited, but the important thing is to release the mutex and the program will still work
			}
		}

		/// <summary>
		/// Any assignment, true or false, sets the flag; only CleanUpRefreshVacuumThread clears it.
		/// </summary>
		public static bool PrepareToAbort
		{
			set
			{
				_PrepareToAbort=true;
			}
			get
			{
				return _PrepareToAbort;
			}
		}
		/// <summary>
		/// Any assignment sets the flag to true regardless of the value given.
		/// </summary>
		public static bool OkToAbort
		{
			set
			{
				_OkToAbort=true;
			}
			get
			{
				return _OkToAbort;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void RefreshVacuumThreadExecute()
		{
			_VacuumThread=new Thread(new ThreadStart(RefreshVacuumThread));
			// The scan thread runs single-threaded apartment, at lowest priority, and as a
			// background thread so it never keeps the process alive.
			_VacuumThread.ApartmentState=ApartmentState.STA;
			_VacuumThread.IsBackground=true;
			_VacuumThread.Priority=ThreadPriority.Lowest;
			_VacuumThread.Start();
		}

		public static void RefreshVacuumThread()
		{
			try
			{
				// ImageManager is initialised and terminated on this thread, and the abort
				// handlers below terminate it too, so an aborted scan still releases it.
				ImageManager.Init();
				RefreshVacuum();
				ImageManager.Term();
				System.GC.Collect();
				System.GC.Collect();
				System.GC.WaitForPendingFinalizers();
			}
			catch (ThreadAbortException e)
			{
				if (_ErrorLog) Trace.WriteLine("Refresh Vacuum: Normal thread abort exception... Cleaning up ImageManager.  Message: " + e.Message);
				ImageManager.Term();
			}
			catch (ThreadInterruptedException e)
			{
				if (_ErrorLog) Trace.WriteLine("Refresh Vacuum: Normal thread interrupted exception...  Cleaning up ImageManager. Message: " + e.Message);
				ImageManager.Term();
			}
		}

		/// <summary>
		/// Checks the managed directories, their associated managed trees, the unmanaged folders,
		/// and the "excluded" folders list to update the catalog with any changes.
		/// </summary>
        public static void RefreshVacuum()
        {
            GenerateOkToAbortSignal();
            // The named mutex is shared system-wide, so a scan started from another process also
            // blocks this one; MutexWait uses a zero timeout, so a busy lock makes this return at
            // once rather than queue.
            MutexCreate();
            if (!MutexWait()) return;	//return if vacuum is already running
            try //thread mutex stuff
            {
                {
                    long startTime = 0;
                    if (ImageManager.PerformanceLog)
                    {
                        Trace.WriteLine("ImageManager.RefreshVacuum STARTED - ThreadHash/Name: hpqmyimg" + System.Threading.Thread.CurrentThread.GetHashCode().ToString());
                        startTime = DateTime.Now.Ticks;
                    }
                    
                    // Cleared before and after the abort check so a request that arrives while the
                    // folder lists are read is still seen; returning here still releases the mutex
                    // in the finally block below.
                    _OkToAbort = false;
                    if (_PrepareToAbort)
                        return;//exiting anyway
                    _OkToAbort = false;
                

                    ImageManager.SetCatalogActive();

                    String[] folders = ImageManager.GetManagedFolders();
                    String[] folderTrees = ImageManager.GetManagedFolderTrees();
                    String[] excludedFolders = ImageManager.GetExcludedFolders();
                    String[] unmanagedFolders = ImageManager.GetUnmanagedFolders();
                    GenerateOkToAbortSignal();

                    InitFolderToBeSkipped(excludedFolders, unmanagedFolders);
                    _OkToAbort = false;

                    
                    ImageManager.VacuumPrep();
                    Vacuum(folders, folderTrees, excludedFolders, unmanagedFolders);
                    ImageManager.VacuumFinal();

                    if (ImageManager.PerformanceLog)
                    {
                        Trace.WriteLine("ImageManager.RefreshVacuum ENDED - ThreadHash/Name: hpqmyimg" + System.Threading.Thread.CurrentThread.GetHashCode().ToString() + " Time to finish background vacuuming: " + ((DateTime.Now.Ticks - startTime)) / 10000 + " ms");
                    }
                }
			}
            catch (Exception e)
            {
                if (_ErrorLog) Trace.WriteLine("ImageVacuum.RefreshVacuum: Throws an exception. Message: " + e.Message);
            }
            finally
            {
                // Released before the first-scan tool starts, so that tool can take the same named
                // mutex.
                MutexRelease();
            }
            if (_DoInitialVacuum)
            {
                try
                {
                    _ProcessImageVacuum = new Process();
                    _ProcessImageVacuum.StartInfo.FileName = "hpqimvac.exe";
                    _ProcessImageVacuum.StartInfo.CreateNoWindow = true;
                    if (VacuumExited != null)
                    {
                        _ProcessImageVacuum.EnableRaisingEvents = true;
                        _ProcessImageVacuum.Exited += new EventHandler(_ProcessImageVacuum_Exited);
                    }
                    else
                    {
                        _ProcessImageVacuum.EnableRaisingEvents = false;
                    }
                    if (_InitialVacuumFolder != null)
                    {
                        // A trailing backslash is doubled, because the quoted argument would
                        // otherwise end in \" and the backslash would escape the closing quote;
                        // for example C:\Pics\ becomes "C:\Pics\\".
                        if (_InitialVacuumFolder[_InitialVacuumFolder.Length - 1] == '\\')
                        {
                            _InitialVacuumFolder += '\\';
                        }
                        string args = "/f \"" + _InitialVacuumFolder + "\"";
                        // Without /n the tool scans the folder recursively.
                        if (!_InitialVacuumRecursive)
                        {
                            args += " /n";
                        }
                        _ProcessImageVacuum.StartInfo.Arguments = args;
                    }
                    _ProcessImageVacuum.Start();
                }
                catch
                {
                    Trace.WriteLine("RefreshVacuum: failed to start hpqimvac.exe");
                    _ProcessImageVacuum = null;
                }
            }
        }

		[MethodImpl(MethodImplOptions.Synchronized)]
        static void MutexRelease()
		{
			try
			{
				_MutexVacuum.ReleaseMutex();
			}
            catch (Exception e)
            {
                if (ImageManager.ErrorLog) Trace.WriteLine("RefreshVacuum.MutexRelease: Throws exception. Message: " + e.Message);
            }
			catch
			{
				if (ImageManager.ErrorLog) Trace.WriteLine("RefreshVacuum.MutexRelease: Throws unknown exception.");
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
        static void MutexCreate()
		{   
			if (_MutexVacuum==null)
			{
				try
				{
					// Created without initial ownership; ownership is taken only through
					// MutexWait.
					bool createdNew;
					_MutexVacuum = new Mutex(false, SharedVariables._MutexID, out createdNew);
				}
                catch (Exception e)
                {
                    if (ImageManager.ErrorLog) Trace.WriteLine("RefreshVacuum.MutexWait: Throws exception. Message: " + e.Message);
                }
                catch
				{
					if (ImageManager.ErrorLog) Trace.WriteLine("RefreshVacuum.MutexWait: Throws unknown exception.");
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
        static bool MutexWait()
		{
			try
			{
				int timeout=0;
				// Zero timeout: returns false at once when another thread or process holds the
				// lock.
				return _MutexVacuum.WaitOne(timeout, false);
			}
            catch (AbandonedMutexException e)
            {
                // The previous owner ended without releasing; ownership has passed to this thread.
                if (ImageManager.ErrorLog) Trace.WriteLine("RefreshVacuum.MutexWait: Mutex was abandoned; ownership acquired. Message: " + e.Message);
                return true;
            }
            catch (Exception e)
            {
                if (ImageManager.ErrorLog) Trace.WriteLine("RefreshVacuum.MutexWait: Throws exception. Message: " + e.Message);
            }
			catch 
			{
				if (ImageManager.ErrorLog) Trace.WriteLine("RefreshVacuum.MutexWait: Throws unknown exception.");
			}
			return false;
		}

        /// <summary>
        /// Override checks of something hadn't changed since start of vacuum. This is not 
        /// vacuuming in background. So everything is fine.
        /// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
        public static void UpdateVacuum(string[] folders, string[] folderTrees, string[] excludedFolders, string[] unmanagedFolders)
        {
            // Same single-scan lock as RefreshVacuum; returns without scanning if a scan is
            // already running.
            MutexCreate();
            if (!MutexWait()) return;	//return if vacuum is already running

            try //thread mutex stuff
            {
                ImageManager.SetCatalogActive();
                // Shows a wait cursor for the duration of this foreground scan.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                InitFolderToBeSkipped(excludedFolders, unmanagedFolders);
                Vacuum(folders, folderTrees, excludedFolders, unmanagedFolders);
                ImageManager.UpdateFinal();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
			}
			catch (Exception e)
			{
				if (_ErrorLog) Trace.WriteLine("ImageManager.UpdateVacuum: Exception thrown.  Message: "+e.Message);
			}

			MutexRelease();
		}
		#endregion
		#region EventHandler Code

		/// <summary>
		/// Called when Image Vacuum has exited.  Relays to Vacuum.Exited event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void _ProcessImageVacuum_Exited(object sender, System.EventArgs e)
		{
			if (VacuumExited !=null)
				VacuumExited(sender,e);
		}
		#endregion

	}
}
