using System;
using System.Globalization;
using System.Collections;
using System.IO;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using LEAD.Windows.Forms;
using LEAD.Drawing;
using LEAD.Drawing.Imaging.Codecs;
using LTANNLib;

namespace IXVEVO.CUE.Gallery.MyDocsTab
{
    //--------------------------------------------------------------------------
	// FolderScanner98 Definition (Folder Scanner 98 will also work on windows me)
	//--------------------------------------------------------------------------
	public class FolderScanner98 : System.Windows.Forms.Control
	{
        //Private members
        private bool _enableRaisingEvents;
        private int _scanRate;
        private int _scanRateMultiplier;
        private Thread _watcherThread;
        private ThreadStart _watcherThreadStart;
        public DirectoryTreeView _DirTreeView;
        
        // other members
        public ArrayList _arDirTreeView = new ArrayList();
        ArrayList _arRealTimeFolderNamesUpper = new ArrayList();
        ArrayList _arRealTimeFolderNames = new ArrayList();
        ArrayList _arExistingNodesNames = new ArrayList();

        // enables or disables scanning
        public bool EnableRaisingEvents { 
            get { return(_enableRaisingEvents); } 
            set { _enableRaisingEvents = value; }
        }

        //CTOR - File system scanner class for Win98, thread starter
        public FolderScanner98(string dirPath){  
            _enableRaisingEvents = false;
            _scanRate = 100;
            _scanRateMultiplier = 2;

            this.CreateWatcherThread();
            this.StartWatcherThread();
        }

        #region thread

        // Creates the _watcherThread
        private void CreateWatcherThread()
        {
            _watcherThreadStart = new ThreadStart(this.FolderScanner);
            _watcherThread = new Thread(_watcherThreadStart);
            _watcherThread.Name = "FolderScanner98";
            _watcherThread.IsBackground = true;
            _watcherThread.Priority = ThreadPriority.Lowest;
        }

        // Starts the _watcherThread
        private void StartWatcherThread()
        {
            _watcherThread.Start();
        }

        // Stop the _watcherThread
        private void KillWatcherThread()
        {
            _watcherThread.Abort();
        }

        // Suspend the _watcherThread
        private void SuspendWatcherThread()
        {
            _watcherThread.Suspend();
        }

        // Resume the _watcherThread
        private void ResumeWatcherThread()
        {
            _watcherThread.Resume();
        }

        #endregion

        // this function will continuously watch for folder changes
        private void FolderScanner()
        {
            while(true)
            {
                // Folders are polled every 100 x 2 = 200 ms; the sleep comes before the enabled
                // check, so a disabled scanner still wakes at this rate.
                System.Threading.Thread.Sleep(_scanRate * _scanRateMultiplier);

                if(_enableRaisingEvents)
                {
                    //Get DirTreeView object
                    _DirTreeView = (DirectoryTreeView) _arDirTreeView[0];

                    TreeNode tnScanner, tnTopNode;
                    string strPath, strCurrentTVPath, strUpper;
                    int iPos;

                    //strPath is the current driver path we'll check to make sure that still exists
                    //Does it exist?  Then, re-scan it, if not, remove it and all child nodes

                    //Get the next available folder in the user's DrivesInTreeView list
                    foreach(string strDrvItem in _DirTreeView._arDrivesToWatch)
                    {
                        strPath = strDrvItem;

                        //Find the root node in the TreeView and move to the top
                        tnScanner = tnTopNode = _DirTreeView.TopNode;
                        // Walk up from the first visible node to its level 0 ancestor, then left
                        // along the siblings, so the search always starts at the first root node
                        // whatever the tree is scrolled to.
                        while (tnScanner != null)
                        {
                            tnTopNode = tnScanner;
                            tnScanner = tnScanner.Parent;
                        }
                        //Moves to the most top left node
                        tnScanner = tnTopNode;
                        while (tnScanner != null)
                        {
                        tnTopNode = tnScanner;
                        tnScanner = tnScanner.PrevNode;
                        }
                        
                        //This variable stays -1 until the drv path is found in the TreeView
                        iPos = -1;

                        tnScanner = tnTopNode;
                        strUpper = strPath.ToUpper(CultureInfo.InvariantCulture);
                        
                        // The scan stops at the first matching root; afterwards tnTopNode holds
                        // that root, or the last root checked if nothing matched.
                        while (iPos == -1 && tnScanner != null)
                        {
                            tnTopNode = tnScanner;

                            //Convert the node's label path into the real path
                            strCurrentTVPath = _DirTreeView.strRootNodesFromLabelToRealPath(tnTopNode.FullPath);

                            //Convert the path to uppercase for use in finding index
                            strCurrentTVPath = strCurrentTVPath.ToUpper(CultureInfo.InvariantCulture);

                            // Only a root node whose real path equals the watched path is taken.
                            iPos = strUpper.Equals(strCurrentTVPath) ? 0 : -1;
                        
                            tnScanner = tnScanner.NextNode;
                        }

                        //If we found the folder path (level 0 folder)
                        if(!iPos.Equals(-1))
                        {
                            //Is it still there?  If not, remove it from the tree view
                            if(!Directory.Exists(strPath))
                            {
                                // A watched folder that no longer exists on disk loses its root
                                // node and all of its children at once.
                                if(tnTopNode != null)
                                {
                                    try
                                    {
                                        this.Invoke(new MethodInvoker(tnTopNode.Remove));
                                    }
                                    catch(System.InvalidOperationException)
                                    {
                                    }
                                }
                            }
                            //Directory still exists, so we need to rescan it
                            else
                            {
                                this.RefreshDirectory(strPath, tnTopNode);
                            }
                        }
                    }//end foreach(string strDrvItem in _DirTreeView._arDrivesToWatch)...
                }
            }
        }//end FolderScanner()...
        
        // checks a folder and its subfolders for changes
        private bool RefreshDirectory(string strDriveFolder, TreeNode tnDriveFolder)
        {

            int i, j, iLimit;
            bool bExists;  //Used to tell if the level 0 folder is visible
            int iCount; //Used to check if the level 0 folder is visible
            int iMax; //Used to check if the level 0 folder is visible

            //Make sure level 0 folder is visible first...
            if (tnDriveFolder.Parent != null)
            {
                bExists = false;
                if(tnDriveFolder.Parent.IsVisible == false)
                {
                    iMax = tnDriveFolder.Parent.Nodes.Count;
                    for (iCount = 0; iCount < iMax; iCount++)
                    {
                        if (tnDriveFolder.Parent.Nodes[iCount].IsVisible == true)
                        {
                            bExists = true;
                            break;
                        }
                    }
                }
                else
                {
                    bExists = true;
                }
                if(!bExists)
                    return false; //Doesn't exist so skip this operation.
            }

            DirectoryInfo theDir = new DirectoryInfo(strDriveFolder);

            DirectoryInfo[] subDirs;
            
            try
            {
                subDirs = theDir.GetDirectories();  // Now find all the subdirectories under this directory.
            }
            catch
            {
                // Any failure to list subfolders, such as access denied or the folder vanishing,
                // skips this folder and its subtree for this pass.
                return false;
            }

            //Collect names of present folders
            j = 0;
            string strInFile;

            //Check folders
            foreach (DirectoryInfo dirInfo in subDirs)
            {
                // Hidden folders are left out only when the tree hides them; the Directory test
                // keeps any entry without that attribute.
                if(((dirInfo.Attributes & FileAttributes.Directory) != FileAttributes.Directory) ||
                    !_DirTreeView._bHideHiddenFolder || ((dirInfo.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden))
                {
                    _arRealTimeFolderNames.Add(dirInfo.Name);
                    strInFile = dirInfo.Name.ToUpper(CultureInfo.InvariantCulture);
                    _arRealTimeFolderNamesUpper.Add(strInFile);
                    j++;
                }
            }
            // iLimit is the number of folders kept, and it indexes both name lists in step.
            iLimit = j;

            i = tnDriveFolder.Nodes.Count;
            j = 0;

            // compare tree view info with file system info-- delete nodes removed from file system
            while (j < i)
            {
                try
                {
                    // An empty label marks a placeholder child, and the comparison stops there.
                    if (tnDriveFolder.Nodes[j].Text == "")
                        break;

                    strInFile = tnDriveFolder.Nodes[j].Text.ToUpper(CultureInfo.InvariantCulture);

                    // We will check if the tree view folder exists in the file system
                    if(_arRealTimeFolderNamesUpper.Contains(strInFile))
                    {
                        _arExistingNodesNames.Add(strInFile);
                    }
                    else
                    {
                        // Events are switched off during the UI-thread call so the scanner flag
                        // stays down while the tree changes; every exit path sets it back to true.
                        _enableRaisingEvents = false;
                        // The node to delete is handed over through a shared field because
                        // MethodInvoker takes no arguments, so the field must be set right before
                        // Invoke.
                        _DirTreeView._tnTreeNode98 = tnDriveFolder.Nodes[j];
                        MethodInvoker del = new MethodInvoker(_DirTreeView.vDeleteFolderNode98);
                        if (del != null)
                        {
                            try
                            {
                                // Invoke blocks until the UI thread has run the delete.
                                // InvalidOperationException, raised when no window handle exists,
                                // ends this refresh.
                                this.Invoke(del);
                            }
                            catch(System.InvalidOperationException)
                            {
                                _enableRaisingEvents = true;
                                return false;
                            }
                        }
                        _enableRaisingEvents = true;
                        // The node count drops by one after a delete, but j still advances, so the
                        // node that slides into slot j is not checked until the next pass.
                        i--;
                    }
                }
                catch
                {
                    Console.WriteLine("Catch: OutofRange. i is {0}.",j);
                }
                j++;
            }

            _arExistingNodesNames.Clear();

            //Now we need to read all nodes in the selected drive folder to read correctly
            i = tnDriveFolder.Nodes.Count;
            j = 0;
            
            //Collects names of existing nodes
            while (j < i)
            {
                strInFile = tnDriveFolder.Nodes[j].Text.ToUpper(CultureInfo.InvariantCulture);
                _arExistingNodesNames.Add(strInFile);
                j++;
            }

            // compare file system info with treeview info-- add/update nodes and populate them
            j = 0;
            while (j < iLimit)
            {
                //Now - the logical drive possibly contains no folders.
                //Due to that, we must be careful not to compare the existing 
                //node names since the one and only node will indicate no drives.
                if(i == 1 && tnDriveFolder.Nodes[0].Text == "")
                    break;
                
                try
                {
                    strInFile = (string)_arRealTimeFolderNamesUpper[j];

                    // this adds the item if it's not there already
                    if(!_arExistingNodesNames.Contains(strInFile))
                    {
                        _enableRaisingEvents = false;
                        // Adds use the original-case name for the label, while the comparison uses
                        // the upper-case list.
                        _DirTreeView._strNodeText98 = (string)_arRealTimeFolderNames[j];
                        _DirTreeView._tnTreeNode98 = tnDriveFolder;

                        // Create a delegate to marshal the method call over to the proper thread
                        MethodInvoker delInvoker = new MethodInvoker(_DirTreeView.vAddFolderNode98);
                        
                        // Check that we actually got an object back...
                        if (delInvoker != null)
                        {
                            // Marshal the method call over to the correct thread and invoke it.
                            try
                            {
                                this.Invoke(delInvoker);
                            }
                            catch(System.InvalidOperationException)
                            {
                                _enableRaisingEvents = true;
                                return false;
                            }
                        }

                        _enableRaisingEvents = true;
                    }
                }
                catch
                {
                    Console.WriteLine("Catch:  i is {0}.",j);
                }
                j++;
            }
            //Clear all the array list containers except the Tree View
            _arRealTimeFolderNamesUpper.Clear();
            _arRealTimeFolderNames.Clear();
            _arExistingNodesNames.Clear();

            //Rescan each child folder
            for(TreeNode thumbnailTreeNode = tnDriveFolder.FirstNode; thumbnailTreeNode != null; thumbnailTreeNode = thumbnailTreeNode.NextNode)
            {
                if (thumbnailTreeNode.Text == "")
                    break;
                string tnPath = thumbnailTreeNode.FullPath;

                //Convert the node's label path into the real path before scanning it
                tnPath = _DirTreeView.strRootNodesFromLabelToRealPath(tnPath);
                RefreshDirectory(tnPath, thumbnailTreeNode);
            }
            return true;
        }//end RefreshDirectory...
    }//end FolderScanner class...

    //--------------------------------------------------------------------------
	// DriveScanner 98 Definition (DriveScanner98 will also work on windows me)
	//--------------------------------------------------------------------------
	public class DriveScanner2K98	 : System.Windows.Forms.Control
	{
        //Private members
        private bool _enableRaisingEvents;
        private int _scanRate;
        private int _scanRateMultiplier;
        private Thread _watcherThread;
        private ThreadStart _watcherThreadStart;
        public DirectoryTreeView _DirTreeViewObj;
        
       	// other members
        public ArrayList _arTreeObjects = new ArrayList();
        public ArrayList _arDriveNamesInRealTime = new ArrayList();
        public ArrayList _arDriveTypesInRealTime = new ArrayList();
        
        // enables or disables scanning
        public bool EnableRaisingEvents { 
            get { return(_enableRaisingEvents); } 
            set { _enableRaisingEvents = value; }
        }

        //CTOR - File system scanner class for Win98, thread starter
        public DriveScanner2K98(){  
            _enableRaisingEvents = false;
            _scanRate = 100;
            // Drives are polled every 100 x 10 = 1000 ms.
            _scanRateMultiplier = 10;

            this.CreateWatcherThread();
            this.StartWatcherThread();
        }

        #region thread

        // Creates the _watcherThread
        private void CreateWatcherThread()
        {
            _watcherThreadStart = new ThreadStart(this.DriveScanner);
            _watcherThread = new Thread(_watcherThreadStart);
            _watcherThread.Name = "DriveScanner2K98";
            _watcherThread.IsBackground = true;
            _watcherThread.Priority = ThreadPriority.Lowest;
        }

        // Starts the _watcherThread
        private void StartWatcherThread()
        {
            _watcherThread.Start();
        }

        // Stop the _watcherThread
        private void KillWatcherThread()
        {
            _watcherThread.Abort();
        }

        // Suspend the _watcherThread
        private void SuspendWatcherThread()
        {
            _watcherThread.Suspend();
        }

        // Resume the _watcherThread
        private void ResumeWatcherThread()
        {
            _watcherThread.Resume();
        }

        #endregion

        // this function will continuously watch for drive changes
        private void DriveScanner()
        {
            while(true)
            {
                System.Threading.Thread.Sleep(_scanRate * _scanRateMultiplier);

                if(_enableRaisingEvents)
                {
                    //Get DirTreeView object
                    _DirTreeViewObj = (DirectoryTreeView) _arTreeObjects[0];

                    //This function collects AND FILLS the arNames AND arType ArrayLists
                    FillRealTimeDriveNamesListAndDriveTypesList();

                    int iCountTreeViewDrives;
                    int iCountRealDrives = _DirTreeViewObj.allDriveNamesInTree.Count;

                    //Made sure we are uppdating correctly...
                    if (iCountRealDrives != _DirTreeViewObj.allDriveNodesInTree.Count)
                    {
                        continue;
                    }
                    
                    //Let us look at each drive in the tree view.  If it still exists,
                    //then fine.  If it doesn't exist, then delete it.
                    iCountTreeViewDrives = 0;
                    while (iCountTreeViewDrives < iCountRealDrives)
                    {
                        //If we have a match, then the drive is already in the tree view
                        //and we don't need to do anything
                        if (!_arDriveNamesInRealTime.Contains(
                            _DirTreeViewObj.allDriveNamesInTree[iCountTreeViewDrives]))
                        {
                            //We didn't find a match.  Look at all the drives in real time and see
                            //we can find a physical match (For example: Drive C: over to D:).  In that
                            //case, we will REFRESH the drive letter instead of removing and reading it.
                            int iCountInArname;
                            int arcount = _arDriveNamesInRealTime.Count;

                            for (iCountInArname = 0;iCountInArname < arcount; iCountInArname++)
                            {
                                //Check physical paths match...
                                if (String.Compare(_DirTreeViewObj.strRootNodesFromLabelToRealPath(
                                    (string)_arDriveNamesInRealTime[iCountInArname]),
                                    _DirTreeViewObj.strRootNodesFromLabelToRealPath(
                                    (string)_DirTreeViewObj.allDriveNamesInTree[iCountTreeViewDrives]), true) == 0)
                                {
                                    this.RenameDriveNodeInTree((string)_arDriveNamesInRealTime[iCountInArname], iCountTreeViewDrives);
                                    break;
                                }
                            }
                            //If we reach the end of the folder, we can delete it
                            if (iCountInArname == arcount)
                            {
                                this.DeleteDriveNodeInTree(
                                    (TreeNode)_DirTreeViewObj.allDriveNodesInTree[iCountTreeViewDrives],
                                     iCountTreeViewDrives);
                                
                                //Collapse list
                                iCountTreeViewDrives--;
                                iCountRealDrives--;
                            }
                            //Wait a period of time before checking the next node (system may be busy)
                            System.Threading.Thread.Sleep(_scanRate);
                        }
                        iCountTreeViewDrives++;
                    }

                    //Now, we need to check to see if we have added any new drives.
                    iCountRealDrives = _arDriveNamesInRealTime.Count;
                    iCountTreeViewDrives = 0;
                    while (iCountTreeViewDrives < iCountRealDrives)
                    {
                        if (!_DirTreeViewObj.allDriveNamesInTree.Contains(_arDriveNamesInRealTime[iCountTreeViewDrives]))
                        {

                            //We found a new drive and need to add it in (if it doesn't exist already)
                            this.AddDriveNodeInTree(
                                (string)_arDriveNamesInRealTime[iCountTreeViewDrives],
                                (int)_arDriveTypesInRealTime[iCountTreeViewDrives]);

                            
                            //Wait a period of time before checking the next node (system may be busy)
                            System.Threading.Thread.Sleep(_scanRate);
                            
                            //We need to start a new scan and check all the drives again (that is the only
                            //safe way).
                            break;
                        }
                        else
                        {
                            iCountTreeViewDrives++;
                        }
                    }
                }
            }
        }//end DriveScanner()

        #region utilities
        //------------------------------------------------------------------||
		// Fill RealTime DriveNames List and Drive Types List
		//------------------------------------------------------------------||
		private bool FillRealTimeDriveNamesListAndDriveTypesList()
		{ 
			string tempStr_0, tempStr_1, floppyStr, removableStr;

			//------------------------------------------------------------------||
			// Get Logical Drives
			//------------------------------------------------------------------||
			string[] physicalDrives = Directory.GetLogicalDrives();

			//------------------------------------------------------------------||
			// Get Multilingual Strings
			//------------------------------------------------------------------||
            MyDocsResources.Resources resources = MyDocsResources.ResourcesFactory.Resources;

            floppyStr = resources.StringResourceManager.GetString("FloppyDrive");
			removableStr = resources.StringResourceManager.GetString("RemovableDrive");

			//==================================================================||
			// INIT 
			//==================================================================||
			_arDriveNamesInRealTime.Clear();
			_arDriveTypesInRealTime.Clear();

			//==================================================================||
			//
			//==================================================================||
			int cntr = 0;
			foreach (string s in physicalDrives)
			{
				//----------------------||
				// Get Drive Type
				//----------------------||
				switch(Win32.GetDriveType(physicalDrives[cntr]))
				{
                    // Codes are the GetDriveType values from the Win32 class below; removable
                    // drives (2) add their type later, once floppy or removable is known.
                    case 5:
                        tempStr_0 = "Compact Disc";
						_arDriveTypesInRealTime.Add(_DirTreeViewObj.DrvType_Cdrom);
						break;
					case 3:
						tempStr_0 = "Local Drive";
						_arDriveTypesInRealTime.Add(_DirTreeViewObj.DrvType_Fixed);
						break;
					case 2:
						tempStr_0 = "Removable";
						break;
					case 4:
						tempStr_0 = "Net Drive";
						_arDriveTypesInRealTime.Add(_DirTreeViewObj.DrvType_Netwk);
						break;
					default:
						tempStr_0 = "Local Drive";
						_arDriveTypesInRealTime.Add(_DirTreeViewObj.DrvType_Fixed);
						break;
				}

				//----------------------||
				// Process Removeable
				//----------------------||
				if (tempStr_0 == "Removable")
				{
					// Volume names are not read on A: or B:, so the usually empty floppy drives
					// are not accessed.
					if(physicalDrives[cntr].Substring(0,1) != "A"	&&
						physicalDrives[cntr].Substring(0,1) != "B"	&&
						physicalDrives[cntr].Substring(0,1) != "a"	&&
						physicalDrives[cntr].Substring(0,1) != "b")
					{
						tempStr_1 = Win32.GetVolumeName(physicalDrives[cntr]);
					}
					else
					{
						tempStr_1 = "";
					}
                    
					// A removable drive with no volume name, or one whose read failed, is shown
					// with the localised "Removable Drive" text; A: and B: are shown as floppy.
					if (tempStr_1.Length == 0)
					{
						if(physicalDrives[cntr].Substring(0,1) == "A"	||
							physicalDrives[cntr].Substring(0,1) == "B"	||
							physicalDrives[cntr].Substring(0,1) == "a"	||
							physicalDrives[cntr].Substring(0,1) == "b")
						{
							tempStr_0 = physicalDrives[cntr] + " (" + floppyStr + ")";
							_arDriveTypesInRealTime.Add(_DirTreeViewObj.DrvType_Floppy);
							_arDriveNamesInRealTime.Add(tempStr_0);
						}
						else
						{
							tempStr_0 = physicalDrives[cntr] + " (" + removableStr + ")";
							_arDriveTypesInRealTime.Add(_DirTreeViewObj.DrvType_Rmvab);
							_arDriveNamesInRealTime.Add(tempStr_0);
						}
					}
					else
					{
						tempStr_0 = physicalDrives[cntr] + " (" + tempStr_1 + ")"; 
						_arDriveTypesInRealTime.Add(_DirTreeViewObj.DrvType_Rmvab);
						_arDriveNamesInRealTime.Add(tempStr_0);
					}
				}
					//----------------------||
					// Process Fixed
					//----------------------||
				else if (tempStr_0 == "Local Drive")
				{
					tempStr_1 = Win32.GetVolumeName(physicalDrives[cntr]);
					// A fixed drive whose volume read fails gets an empty label, for example "C:\
					// ()".
					tempStr_0 = physicalDrives[cntr] + " (" + tempStr_1 + ")";
					_arDriveNamesInRealTime.Add(tempStr_0);
				}
					//----------------------||
					// Process something else
					//----------------------||
				else
				{
					tempStr_0 = physicalDrives[cntr];
					_arDriveNamesInRealTime.Add(tempStr_0);
				}

				//----------------------||
				// Update
				//----------------------||
				cntr++;

			}//end foreach...

			return true;
		}//end FillRealTimeDriveNamesListAndDriveTypesList()...

        //------------------------------------------------------------------||
        // Delete a drive from the tree.
        //------------------------------------------------------------------||
		private void DeleteDriveNodeInTree(TreeNode tnDelete, int iTreeNodeIndexForDelete)
		{
			// Arguments go through fields on the tree because MethodInvoker carries none; any
			// exception from the UI call is ignored and the scan carries on.
			_DirTreeViewObj._iTreeNodeIndexFromDriveScanner = iTreeNodeIndexForDelete;
			_DirTreeViewObj._tnTreeNodeFromDriveScanner = (System.Windows.Forms.TreeNode) tnDelete;

			// Create a delegate to marshal the method call over to the proper thread
			MethodInvoker	delInvoker = new MethodInvoker(_DirTreeViewObj.vDeleteDriveNode);
                       
			// Check that we actually got an object back...
			if (delInvoker != null)
			{
				// Marshal the method call over to the correct thread and invoke it.
				try
				{
					this.Invoke(delInvoker);
				}
				catch(System.InvalidOperationException InvalidOperationException)
				{
					//general exception	
				}
                catch
                {
					//common to get unexpected exceptions 	
                }
			}//end if (delInvoker != null)...

		}//end DeleteDriveNodeInTree()...

        //------------------------------------------------------------------||
        // Add a drive to the tree.
        //------------------------------------------------------------------||
		private void AddDriveNodeInTree(string strInDriveName, int iInDriveType)
		{
			_DirTreeViewObj._strDriveNameFromDriveScanner = (string) strInDriveName;
			_DirTreeViewObj._iDriveTypeFromDriveScanner = (int) iInDriveType;

			// Create a delegate to marshal the method call over to the proper thread
			MethodInvoker	delInvoker = new MethodInvoker(_DirTreeViewObj.vAddDriveNode);
                       
			// Check that we actually got an object back...
			if (delInvoker != null)
			{
				// Marshal the method call over to the correct thread and invoke it.
				try
				{
					this.Invoke(delInvoker);
				}
				catch(System.InvalidOperationException InvalidOperationException)
				{
					//general exception	
				}
				catch
				{
					//common to get unexpected exceptions 	
				}
			}

		}//end AddDriveNodeInTree()...

        //------------------------------------------------------------------||
        // Rename a drive letter
        //------------------------------------------------------------------||
		private void RenameDriveNodeInTree(string strNewDriveLabel, int iTreeNodeIndexForRename)
		{
			_DirTreeViewObj._iTreeNodeIndexFromDriveScanner = (int) iTreeNodeIndexForRename;
			_DirTreeViewObj._strTreeNodeTextFromDriveScanner =  (string) strNewDriveLabel;

			// Create a delegate to marshal the method call over to the proper thread
			MethodInvoker	delInvoker = new MethodInvoker(_DirTreeViewObj.vRenameDriveNode);
                       
			// Check that we actually got an object back...
			if (delInvoker != null)
			{
				// Marshal the method call over to the correct thread and invoke it.
				try
				{
					this.Invoke(delInvoker);
				}
				catch(System.InvalidOperationException InvalidOperationException)
				{
					//general exception.	
				}
                catch
                {
                    //common to get unexpected exceptions
                }
            }
        }//end RenameDriveNodeInTree()...
        #endregion utilities
    }//end public class DriveScanner2K98

    // Win32 "drive type" constants for determining drive type in WinAPI "GetDriveType" calls--these can be used in both Windows NT/2K and Win9x/Me.
    public sealed class Win32
    {
        public const uint DRIVE_UNKNOWN		= 0;
        public const uint DRIVE_NO_ROOT_DIR	= 1;
        public const uint DRIVE_REMOVABLE		= 2;
        public const uint DRIVE_FIXED			= 3;
        public const uint DRIVE_REMOTE		= 4;
        public const uint DRIVE_CDROM			= 5;
        public const uint DRIVE_RAMDISK		= 6;
        // External calls to the Windows API
        // Find out what kind of drive we have according to "GetDriveType"
        [System.Runtime.InteropServices.DllImportAttribute("kernel32.dll", EntryPoint="GetDriveType")]
        public static extern uint GetDriveType(string lpRootPathName);

        // External calls to the Windows API
        // Find out what volume the drive belongs to
        [System.Runtime.InteropServices.DllImportAttribute("kernel32.dll", EntryPoint="GetVolumeInformation")]
        private static extern bool GetVolumeInformation(string lpRootPathName, System.Text.StringBuilder lpVolumeNameBuffer, int nVolumeNameSize, ref int lpVolumeSerialNumber, ref int lpMaximumComponentLength, ref int lpFileSystemFlags, System.Text.StringBuilder lpFileSystemNameBuffer, int nFileSystemNameSize);

        /// <summary>
        /// Returns the volume label, or "" if GetVolumeInformation fails, for example when no disc
        /// is present; the buffers hold 256 characters.
        /// </summary>
        public static string GetVolumeName(string strRootPath)
        {

            System.Text.StringBuilder strVolNameBuf = new System.Text.StringBuilder(256);
            System.Text.StringBuilder strFSNameBuf = new System.Text.StringBuilder(256);
            int iVolSN = 0, iMaxComp = 0, iFSFlags = 0;
            
            //Get the Volume Info and return if true
            bool bResult = GetVolumeInformation(strRootPath,
                strVolNameBuf, 256, ref iVolSN, ref iMaxComp, ref iFSFlags, strFSNameBuf, 256);

            if (bResult)
            {
                return strVolNameBuf.ToString();
            }
            else
            {
                return "";
            }

        }//end GetVolumeName()...
    }//end public class Win32
}
