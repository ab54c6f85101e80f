/*
 * Polls one directory on a background thread and reports files that appeared, disappeared or got a
 * new last-write time by comparing snapshots of the directory. The constructor takes a first
 * snapshot of file names and UTC last-write times into _listCac, and starts the thread only if the
 * directory exists. On each cycle, if EnableRaisingEvents is true, Watcher calls FindingAddModDel.
 * That method merges the fresh sorted snapshot against the cached one, replaces the cache and
 * returns three name lists, which ProcessAddModDel fans out to the subscribed events. If the
 * directory vanishes, every cached name is reported as deleted and raising is switched off.
 * Handlers run synchronously on the watcher thread.
 */
using System;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Collections;

namespace IXVEVO.CUE.Gallery.ImageManager.FileSystemWatcher98
{

	public class FileSystemWatcher98
	{
		private bool _enableRaisingEvents = false;
		private string _path;
		private DirectoryInfo _dirInfo;
		/// <summary>
		/// Maps file name to LastWriteTimeUtc, kept sorted by name, which the merge in
		/// FindingAddModDel depends on; it is replaced as a whole after each scan rather than
		/// edited.
		/// </summary>
		private SortedList _listCac = null;

		// Watcher Thread related.
		private ThreadPriority _watcherPriority = ThreadPriority.Lowest;
		/// <summary>
		/// The thread sleeps _scanRate * _scanRateMultiplier between scans: 250 * 4 = 1000 ms.
		/// </summary>
		private int _scanRate = 250;
		private int _scanRateMultiplier = 4;
		private Thread _watcherThread;
		private ThreadStart _watcherThreadStart;

		/// <summary>
		/// The value is only stored; CreateWatcherThread sets the thread's priority to BelowNormal
		/// directly.
		/// </summary>
		public ThreadPriority ThreadWatcherPriority
		{
			set
			{
				_watcherPriority = value;
			}

			get
			{
				return _watcherPriority;
			}
		}

		/// <summary>
		/// Starts false, so the thread idles until a caller enables it;
		/// PurgeListCacheAndDisableRaisingEvents also clears it when the directory disappears.
		/// </summary>
		public bool EnableRaisingEvents
		{
			set
			{
				_enableRaisingEvents = value;
			}

			get
			{
				return _enableRaisingEvents;
			}
		}

		/// <summary>
		/// A new path rebuilds _dirInfo and the cache from the new directory's current contents, so
		/// files already there are not reported; the running thread is kept.
		/// </summary>
		public string Path
		{
			set
			{
				if (value != _path)
				{
					_path = value;
					Init_dirInfo_listCac();
				}
			}

			get
			{
				return _path;
			}
		}

		public FileSystemWatcher98(string dirPath)
		{
			_path = dirPath;
			DirectoryInfo dirInfo = new DirectoryInfo(_path);
			dirInfo.Refresh();
			if (dirInfo.Exists)
			{
				Init_dirInfo_listCac();
				CreateWatcherThread();
				StartWatcherThread();
			}
		}

		private void CreateWatcherThread()
		{
			_watcherThreadStart = new ThreadStart(this.Watcher);
			_watcherThread = new Thread(_watcherThreadStart);
			_watcherThread.Name = "FileSystemWatcher98";
			// A background thread does not keep the process alive when the application exits.
			_watcherThread.IsBackground = true;
			_watcherThread.Priority = ThreadPriority.BelowNormal;
		}

		private void StartWatcherThread()
		{
			_watcherThread.Start();
		}

		private void KillWatcherThread()
		{
			_watcherThread.Abort();
		}

		private void SuspendWatcherThread()
		{
			_watcherThread.Suspend();
		}

		private void ResumeWatcherThread()
		{
			_watcherThread.Resume();
		}

		public event FileSystemEventHandler Added;

		public event FileSystemEventHandler Changed;

		public event FileSystemEventHandler Created;

		public event FileSystemEventHandler Deleted;

		public event FileSystemEventHandler Modified;

		/// <summary>
		/// Order of firing: Created, Modified, Deleted, then Added and Changed; Added gets the same
		/// names as Created but with ChangeType Changed.
		/// </summary>
		private void ProcessAddModDel(ArrayList add, ArrayList mod, ArrayList del)
		{
			GenerateEventSeries(Created, add, WatcherChangeTypes.Created);
			GenerateEventSeries(Modified, mod, WatcherChangeTypes.Changed);
			GenerateEventSeries(Deleted, del, WatcherChangeTypes.Deleted);
			GenerateEventSeries(Added, add, WatcherChangeTypes.Changed);
			GenerateEventSeries(Changed, mod, WatcherChangeTypes.Changed);
		}

		/// <summary>
		/// Returns the number of names raised, or 0 when there is no subscriber or the list is null
		/// or empty.
		/// </summary>
		private int GenerateEventSeries(FileSystemEventHandler fseh, ArrayList listOfFiles, WatcherChangeTypes changeType)
		{
			int count = 0;
			if (fseh != null && listOfFiles != null && listOfFiles.Count > 0)
			{
				count = listOfFiles.Count;
				for (int i = 0; i < count; i++)
				{
					GenerateEvent(fseh, (string)listOfFiles[i], changeType);
				}
			}
			return count;
		}

		private FileSystemEventArgs GenerateEvent(FileSystemEventHandler fseh, string filename, WatcherChangeTypes changeType)
		{
			if (fseh != null)
			{
				// FileSystemEventArgs joins Path and the bare file name into FullPath; the handler
				// runs before this returns.
				FileSystemEventArgs fsea = new FileSystemEventArgs(changeType, Path, filename);
				fseh(this, fsea);
				return fsea;
			}
			return null;
		}

		private void Watcher()
		{
			int evCount = 0;
			ArrayList addList = null;
			ArrayList modList = null;
			ArrayList delList = null;

			while (true) // Done in WatcherThread
			{
				// Sleep comes first, so the earliest scan happens about one second after the
				// thread starts.
				Thread.Sleep(_scanRate * _scanRateMultiplier);

				if (EnableRaisingEvents)
				{
					_dirInfo.Refresh();
					if (_dirInfo.Exists)
					{
						evCount = FindingAddModDel(out addList, out modList, out delList);
					}
					else
					{
						addList = null;
						modList = null;
						// The directory is gone: every cached name becomes a delete event, and no
						// adds or changes are reported.
						evCount = PurgeListCacheAndDisableRaisingEvents(out delList);
					}
					if (evCount > 0)
					{
						ProcessAddModDel(addList, modList, delList);
					}
				}
			}
		}

		private void Init_dirInfo_listCac()
		{
			// Ticks are 100 ns, so dividing the difference by 10000 gives milliseconds for the
			// trace line.
			long timeX = DateTime.Now.Ticks;

			_dirInfo = new DirectoryInfo(_path);
			_listCac = new SortedList();

			FileInfo[] fInfos = null;

			try
			{
				fInfos = _dirInfo.GetFiles();

			}
			catch (Exception err)
			{
				Trace.WriteLine("FileSystemWatcher98.Init_dirInfo_listCac: Getting file info for path: " + _path + " throws exception. Message: " + err.Message);
				// The cache stays empty here, so the first successful scan reports every file as
				// added.
				return;
			}

			for (int i = 0; i < fInfos.Length; i++)
			{
				_listCac.Add(fInfos[i].Name, fInfos[i].LastWriteTimeUtc);
			}

			Trace.WriteLine("Creating Sorted listCached Info time: " + ((DateTime.Now.Ticks - timeX) / 10000L) + " ms");
		}

		/// <summary>
		/// Returns the number of names purged, with delList null when that number is 0, so Watcher
		/// raises nothing for an empty cache.
		/// </summary>
		private int PurgeListCacheAndDisableRaisingEvents(out ArrayList delList)
		{
			if (_listCac.Count > 0)
			{
				delList = new ArrayList();
				for (int x = 0; x < _listCac.Count; x++)
				{
					delList.Add(_listCac.GetKey(x));
				}
			}
			else
			{
				delList = null;
			}

			int retVal = _listCac.Count;
			EnableRaisingEvents = false;
			_listCac = new SortedList();
			return retVal;
		}

		private int FindingAddModDel(out ArrayList addList, out ArrayList modList, out ArrayList delList)
		{

			// The old snapshot is held here because _listCac is overwritten only at the end, after
			// a full comparison.
			SortedList cacheListPrev = _listCac;
			// Read directory contents.

			try
			{
				_dirInfo.Refresh();
			}
			catch (Exception err)
			{
				Trace.WriteLine("FileSystemWatcher98.FindingAddModDel: Throws exception while refreshing directory info for path: " + _dirInfo.FullName + " Message: " + err.Message);

				addList = null;
				modList = null;
				delList = null;

				// Error happened so return 0 
				return 0;
			}

			if (!_dirInfo.Exists)
			{ // Directory may have been deleted
				addList = null;
				modList = null;
				delList = null;
				return PurgeListCacheAndDisableRaisingEvents(out delList);
			}

			SortedList listCurrent = new SortedList();

			FileInfo[] fInfos;
			try
			{
				fInfos = _dirInfo.GetFiles();
			}

			catch (Exception err)
			{
				Trace.WriteLine("FileSystemWatcher98.FindingAddModDel: Throws exception while getting file info for path: " + _dirInfo.FullName + " Message: " + err.Message);

				addList = null;
				modList = null;
				delList = null;

				// Error happened so return 0 
				return 0;
			}



			for (int j = 0; j < fInfos.Length; j++)
			{
				listCurrent.Add(fInfos[j].Name, fInfos[j].LastWriteTimeUtc);
			}

			// Let's compare the two sorted list contents.

			int countCurrent = listCurrent.Count;
			int countCacheP = cacheListPrev.Count;


			addList = new ArrayList();
			delList = new ArrayList();
			modList = new ArrayList();
			int x = 0; int y = 0;
			bool keepGoing;

			// If either snapshot is empty, the walk is skipped and the tail loops below report
			// everything as added or deleted.
			if (countCurrent == 0 || countCacheP == 0)
				keepGoing = false;
			else
				keepGoing = true;

			while (keepGoing)
			{

				// x ... running index over listCurrent
				// y ... running index over cacheListPrev 

				string strCurr;
				string strCacheP;
				DateTime dtCurr;
				DateTime dtCacheP;
				int compareResult;

				strCurr = (string)listCurrent.GetKey(x);
				strCacheP = (string)cacheListPrev.GetKey(y);

				// string.CompareTo and SortedList's default comparer both compare by the current
				// culture, so this comparison agrees with the order in which the keys are stored.
				compareResult = strCurr.CompareTo(strCacheP);

				// Example: cache {a, b, d} and current {a, c, d}. a=a, and a is added to the
				// modified list only if its time differs. Then c>b, so b is deleted (y++). Then
				// c<d, so c is added (x++). Then d=d and the walk ends at x=3, y=3.
				if (EqualStr(compareResult))
				{ // File name at position x in listCurrent matches 
					//   file name at position y in cacheListPrev....
					//   
					dtCurr = (DateTime)listCurrent.GetByIndex(x);
					dtCacheP = (DateTime)cacheListPrev.GetByIndex(y);
					if (dtCurr != dtCacheP)
					{
						// Modified file. Same name
						modList.Add(strCurr);
					}
					x++; // Move to next Item in list at x
					y++; // Move to next Item in list at y

				}
				else if (LesserStr(compareResult))
				{ // File name in listCur is lower in alphabetical order than that in cache.
					// So that's new... move x only
					addList.Add(strCurr);
					x++; // Move to next Item in list at x
				}
				else
				{ // ie. String in CurrentList is > String in Cache...
					delList.Add(strCacheP);
					y++; // Move to next Item in list at y
				}
				// Stop as soon as one list is used up; whatever is left of the other is handled by
				// the tail loops.
				if (x >= countCurrent || y >= countCacheP)
				{
					keepGoing = false;  // Early termination
				}
			}


			// The last elements in the lists...
			int i;
			// Names left in the current list sort past every cached name, so they are new.
			if (x < countCurrent)
			{
				for (i = x; i < countCurrent; i++)
				{
					string s = (string)listCurrent.GetKey(i);
					addList.Add(s);
				}
			}
			// Names left in the cached list sort past every current name, so they were removed.
			if (y < countCacheP)
			{
				for (i = y; i < countCacheP; i++)
				{
					string s = (string)cacheListPrev.GetKey(i);
					delList.Add(s);
				}
			}


			_listCac = listCurrent;

			// Watcher raises events only when this total is above 0.
			return addList.Count + modList.Count + delList.Count;
		}

		private bool EqualStr(int compareResult)
		{
			if (compareResult == 0)
				return true;
			return false;
		}

		private bool GreaterStr(int compareResult)
		{
			if (compareResult > 0)
				return true;
			return false;
		}

		private bool LesserStr(int compareResult)
		{
			if (compareResult < 0)
				return true;
			return false;
		}
	}
}
