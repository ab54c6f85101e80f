/*
 * Shows a folder tree whose roots are the Desktop, My Documents and each logical drive, and keeps
 * it in step with the disk. SetUpDirectoryTreeView runs from a constructor or from
 * OnHandleCreated; it loads icons and strings and then calls RefreshTree to build the roots. The
 * expand, collapse and select overrides read subfolders lazily through AddDirectories.
 * FileSystemWatcher callbacks store each change in shared fields and Invoke
 * vDoFolderChangeIfNodeForFilePathIsVisible on the UI thread, which patches the nodes and raises
 * Changed or Renamed. Checkboxes drive three upper-cased path lists, and every disk access first
 * turns a node's label path into a real path with strRootNodesFromLabelToRealPath.
 */
using System;
using System.IO;
using IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources;
using IXVEVO.CUE.Windows.Controls;
using Resources = IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources;
using OneVoice = IXVEVO.CUE.Windows.Controls.OneVoice;

namespace IXVEVO.CUE.Gallery.MyDocsTab
{
	/// <summary>
	/// Summary description for DirectoryTreeView.
	/// </summary>
	public class DirectoryTreeView : global::System.Windows.Forms.TreeView 
	{
		/// <summary>
		/// Values stored in each node's Tag. NODE_HAS_NOT_EXPANDED marks nodes whose children have
		/// not been read yet, NODE_HAS_EXPANDED marks nodes that have been read, and
		/// NODE_SPECIAL_VIEWALL marks a node that drag and drop refuse as a target and that
		/// vAddDriveNode treats as a non-drive first root. Tag holds a boxed uint, so tests use
		/// Equals with these uint constants; an int literal of the same value would not match.
		/// </summary>
		public const uint NODE_HAS_NOT_EXPANDED		= 0u;
		public const uint NODE_HAS_EXPANDED			= 1u;
		public const uint NODE_SPECIAL_VIEWALL		= 2u;
		/// <summary>
		/// Values of _FolderChangeType. The watcher callbacks set it, and
		/// vDoFolderChangeIfNodeForFilePathIsVisible reads it to choose whether a child node is
		/// added, removed or relabelled.
		/// </summary>
		public const uint FOLDER_CREATED			= 1u;
		public const uint FOLDER_DELETED			= 2u;
		public const uint FOLDER_RENAMED			= 3u;
		/// <summary>
		/// Values for the action argument of ExpandPathNoRebuild, one for each of the three lists
		/// that SetMgdTreeMgdSingleUnmgdSingle loads; each decides how the found node is checked
		/// and colored.
		/// </summary>
		public const uint MANAGED_TREE				= 1u;
		public const uint MANAGED_SINGLE			= 2u;
		public const uint UNMANAGED_SINGLE			= 3u;
		/// <summary>
		/// These numbers are also ImageList indices. SetUpDirectoryTreeView adds the bitmaps in
		/// this order: floppy 0, fixed 1, CD 2, network 3, removable 4, open folder 5, closed
		/// folder 6. Changing a value or the order of the Add calls changes which icon a node
		/// shows. The drive values are also what _arAllDriveTypesInTree stores.
		/// </summary>
		public const int DRVTYPE_FLOPPY				= 0;
		public const int DRVTYPE_FIXED				= 1;
		public const int DRVTYPE_CDROM				= 2;
		public const int DRVTYPE_NETWK				= 3;
		public const int DRVTYPE_RMVAB				= 4;
		public const int FOLDER_OPEN				= 5;
		public const int FOLDER_CLSD				= 6;

		// drive types as returned by GetDriveType
		private const uint DRIVE_REMOVABLE			= 2u;
		/// <summary>
		/// Any code GetDriveType returns other than these three falls into the default branch of
		/// RefreshTree's switch and is treated as a local drive that gets a watcher.
		/// </summary>
		private const uint DRIVE_REMOTE				= 4u;
		private const uint DRIVE_CDROM				= 5u;

		/// <summary>
		/// Drive node currently being built by RefreshTree's loop.
		/// </summary>
		private global::System.Windows.Forms.TreeNode _tnDriveRefreshTree;
		/// <summary>
		/// Re-entrancy guard. OnAfterCheck sets it while it changes Checked on children and
		/// parents, so the AfterCheck notifications those changes cause return at once instead of
		/// recursing. vUncheckAncestorsIfApplicable sets it for the same reason.
		/// </summary>
		public bool _bTreeInCheckProcess;
		/// <summary>
		/// Paths of the files in the most recent drop, taken from the FileDrop data in
		/// TreeViewOnDragDrop.
		/// </summary>
		private string[] astr;
		/// <summary>
		/// Set by SetMgdTreeMgdSingleUnmgdSingle and cleared by RefreshTree. While it is set and
		/// CheckBoxes is off, ExpandPathNoRebuild returns null without expanding anything.
		/// </summary>
		public bool _bIsDoingThreeLists;
		/// <summary>
		/// When false, AddDirectories keeps an already-read node's children if one of them is
		/// already expanded, instead of reading the disk again. SetMgdTreeMgdSingleUnmgdSingle
		/// clears it in checkbox mode so that check marks on deeper levels survive later
		/// expansions.
		/// </summary>
		public bool _bFolderTreeReBuild;
		/// <summary>
		/// When true, OnAfterCollapse throws away a collapsed node's children and reloads them from
		/// disk, or gives a root its placeholder back.
		/// </summary>
		public bool _bRebuildOnAfterCollapse;
		/// <summary>
		/// When false, checking a node in OnAfterCheck does not cascade to its loaded descendants.
		/// ExpandPathNoRebuild clears it for a moment to check a single folder.
		/// </summary>
		public bool _bCheckboxRecursiveThruChildren;
		/// <summary>
		/// Most recently created watcher. Every watcher that starts successfully is also kept in
		/// _arFileSystemWatcher.
		/// </summary>
		public global::System.IO.FileSystemWatcher _FSWatcher;
		/// <summary>
		/// _FullPath, _ChangedFolder, _RenamedFolder and _FolderChangeType hand a change from a
		/// watcher callback to vDoFolderChangeIfNodeForFilePathIsVisible: the parent folder path,
		/// the folder name, the new name for a rename, and the kind of change. Each callback fills
		/// all of them and then calls Invoke, which runs the handler synchronously on the UI
		/// thread.
		/// </summary>
		private string _FullPath;
		private string _ChangedFolder;
		private string _RenamedFolder;
		private uint _FolderChangeType;
		/// <summary>
		/// Inputs that a caller sets before calling vAddFolderNode98 or vDeleteFolderNode98: the
		/// text of the folder to add, and the node to add it under or to remove.
		/// </summary>
		public string _strNodeText98;
		public global::System.Windows.Forms.TreeNode _tnTreeNode98;
		/// <summary>
		/// Root paths, in GetLogicalDrives form such as "C:\", of the drives that RefreshTree gave
		/// a watcher.
		/// </summary>
		public global::System.Collections.ArrayList _arDrivesToWatch;
		/// <summary>
		/// Three parallel lists with one entry per logical drive, in GetLogicalDrives order: the
		/// display label, the drive node and its DRVTYPE_ value. They include drives whose nodes
		/// were not added to the tree and leave out the Desktop and My Documents roots.
		/// vAddDriveNode, vDeleteDriveNode and vRenameDriveNode keep the three aligned by index.
		/// </summary>
		private global::System.Collections.ArrayList _arAllDriveNamesInTree;
		private global::System.Collections.ArrayList _arAllDriveNodesInTree;
		private global::System.Collections.ArrayList _arAllDriveTypesInTree;
		/// <summary>
		/// True while SetMgdTreeMgdSingleUnmgdSingle loads the lists, and during
		/// SetUpDirectoryTreeView until RefreshTree clears it. While it is set, check changes and
		/// folder reads leave the three path lists alone.
		/// </summary>
		private bool _bSetOperationInProgress;
		/// <summary>
		/// The three path lists, with every entry upper-cased in the invariant culture. A managed
		/// tree covers a folder and everything below it. An unmanaged single is a folder inside a
		/// managed tree that is left unchecked. A managed single is checked without its children.
		/// </summary>
		private global::System.Collections.ArrayList _arManagedFolderTrees;
		private global::System.Collections.ArrayList _arManagedFolderSingles;
		private global::System.Collections.ArrayList _arUnmanagedFolderSingles;
		/// <summary>
		/// Every watcher that started successfully. bEnableRaisingEventsForOneFSW finds a watcher
		/// here by its root path.
		/// </summary>
		private global::System.Collections.ArrayList _arFileSystemWatcher;
		/// <summary>
		/// Node under the mouse at the last right click. Each menu handler uses it once and then
		/// clears it; when it is null they use SelectedNode.
		/// </summary>
		private global::System.Windows.Forms.TreeNode _tnSelectedForAction;
		/// <summary>
		/// Node most recently selected or right-clicked.
		/// </summary>
		public global::System.Windows.Forms.TreeNode _tnRightClicked;
		/// <summary>
		/// Node highlighted as the current drop target during a drag. Its colors go back to normal
		/// when another node is hovered, on drop and on drag leave.
		/// </summary>
		private global::System.Windows.Forms.TreeNode _tnHoverOLD;
		/// <summary>
		/// Default colors and image index of a new node, captured in RefreshTree from the My
		/// Documents node. The drag code uses the colors to undo the highlight. They keep their
		/// default struct values if My Documents is not shown.
		/// </summary>
		private global::System.Drawing.Color _colNormalBackColor;
		private global::System.Drawing.Color _colNormalForeColor;
		private int _iNodeImageIndex;
		/// <summary>
		/// Set by TreeViewOnDragOver when the first dragged file and the hovered target differ in
		/// their first character, ignoring case, which is taken as a different drive; it forces a
		/// Copy effect.
		/// </summary>
		private bool _bDropTargetIsOnDifferentDrive;
		/// <summary>
		/// When true, AddDirectories and OnAfterSelect skip folders that have the Hidden attribute,
		/// and OnChanged treats a folder that becomes hidden as deleted.
		/// </summary>
		public bool _bHideHiddenFolder;
		/// <summary>
		/// Event arguments passed on through Renamed and Changed. Both the watcher callbacks and
		/// the menu handlers fill these before they raise the events.
		/// </summary>
		private global::System.IO.RenamedEventArgs _RenamedEventArgs;
		private global::System.IO.FileSystemEventArgs _ChangedEventArgs;
		/// <summary>
		/// Localized words used in floppy and empty removable drive labels. OnAfterSelect and
		/// DirectoryTreeView_MouseDown find those drive nodes by searching the label text for these
		/// words.
		/// </summary>
		private string strFloppy;
		private string strRemovable;
		/// <summary>
		/// Resource object loaded in SetUpDirectoryTreeView. RefreshTree reads the Desktop and My
		/// Documents labels from it, so the strings must be loaded before RefreshTree runs.
		/// </summary>
		private Resources _res;
		/// <summary>
		/// Localized message and caption texts for the error and confirmation dialogs, all loaded
		/// once in SetUpDirectoryTreeView.
		/// </summary>
		private string _strNodeSelectionErr;
		private string _strInvalidSelCaption;
		private string _strNullPath;
		private string _strPermissionErr;
		private string _strInvalidPath;
		private string _strInvalidDirMove;
		private string _strInvalidTreeNodeLabel;
		private string _strNodeLabelEdit;
		private string _strBlankTreeNodeLabel;
		private string _strPathTooLong;
		private string _strInputOutputErr;
		private string _strSysErr;
		private string _strAreYouSureToDelete;
		private string _strSubdirAndContents;
		private string _strReadonlyOrNonEmpty;
		private string _strDirDoesNotExist;
		private string _strInsertDiskTitle;
		private string _strInsertDiskMsg;
		private string _strNewFolder;
		private string _strErrorTitle;
		private string _strFolderNameSpaceError;
		/// <summary>
		/// Image index chosen for the drive currently being built in RefreshTree. It is also the
		/// value added to _arAllDriveTypesInTree.
		/// </summary>
		private int _iBitmapIdx;
		private global::System.Drawing.Bitmap _Floppy35;
		private global::System.Drawing.Bitmap _FixedDrv;
		private global::System.Drawing.Bitmap _CDRomDrv;
		private global::System.Drawing.Bitmap _NetwkDrv;
		private global::System.Drawing.Bitmap _RmvabDrv;
		private global::System.Drawing.Bitmap _OpenFold;
		private global::System.Drawing.Bitmap _ClsdFold;
		/// <summary>
		/// Inputs that a caller sets before calling vAddDriveNode, vDeleteDriveNode or
		/// vRenameDriveNode: the index into the three drive lists, the node to remove, the label of
		/// a new drive, its DRVTYPE_ image index, and the new label for a rename.
		/// </summary>
		public int _iTreeNodeIndexFromDriveScanner;
		public global::System.Windows.Forms.TreeNode _tnTreeNodeFromDriveScanner;
		public string _strDriveNameFromDriveScanner;
		public int _iDriveTypeFromDriveScanner;
		public string _strTreeNodeTextFromDriveScanner;

		/// <summary>
		/// Real Desktop and My Documents paths, and the localized labels their root nodes show.
		/// RefreshTree sets them, and strRootNodesFromLabelToRealPath uses them to turn those
		/// labels back into disk paths. Each pair stays empty if its folder does not exist.
		/// </summary>
		public string _strDesktop				= "";
		public string _strFirstPartOfDesktop	= "";
		public string _strMyDocs				= "";
		public string _strFirstPartOfMyDocs		= "";

		/// <summary>
		/// Raised on the UI thread for folder changes the watchers report. They are also raised
		/// when this control renames, creates or deletes folders or drive nodes itself.
		/// </summary>
		public event global::System.IO.RenamedEventHandler Renamed;
		public event global::System.IO.FileSystemEventHandler Changed;
		/// <summary>
		/// Raised on a drop when a handler is attached, which leaves the copy or move to the
		/// subscriber. Without a handler, ShellFileOperations is called directly.
		/// </summary>
		public event CopyOrMoveHandler CopyOrMove;

		/// <summary>
		/// These properties return the live lists, not copies. A caller that changes them changes
		/// the control's own drive bookkeeping.
		/// </summary>
		public global::System.Collections.ArrayList drivesToWatch
		{
			get { return _arDrivesToWatch; }
		}
		public global::System.Collections.ArrayList allDriveNamesInTree
		{
			get { return _arAllDriveNamesInTree; }
		}
		public global::System.Collections.ArrayList allDriveNodesInTree
		{
			get { return _arAllDriveNodesInTree; }
		}
		public global::System.Collections.ArrayList allDriveTypesInTree
		{
			get { return _arAllDriveTypesInTree; }
		}
		/// <summary>
		/// Instance access to the DRVTYPE_ constants, which are also the drive icons' ImageList
		/// indices.
		/// </summary>
		public int DrvType_Floppy
		{
			get { return DRVTYPE_FLOPPY; }
		}
		public int DrvType_Fixed
		{
			get { return DRVTYPE_FIXED; }
		}
		public int DrvType_Cdrom
		{
			get { return DRVTYPE_CDROM; }
		}
		public int DrvType_Netwk
		{
			get { return DRVTYPE_NETWK; }
		}
		public int DrvType_Rmvab
		{
			get { return DRVTYPE_RMVAB; }
		}

		/// <summary>
		/// Builds the tree at once. Passing true adds to the tree only drives whose image index is
		/// the fixed-drive one; the other drives are still recorded in the drive lists.
		/// </summary>
		public DirectoryTreeView(System.Boolean bNoSHowRemovableNetwkDrv)
		{
			_bHideHiddenFolder = true;
			SetUpDirectoryTreeView(bNoSHowRemovableNetwkDrv);
		}

		public DirectoryTreeView(System.Boolean bNoSHowRemovableNetwkDrv, System.Boolean bHideHiddenFolder)
		{
			_bHideHiddenFolder = bHideHiddenFolder;
			SetUpDirectoryTreeView(bNoSHowRemovableNetwkDrv);
		}

		/// <summary>
		/// Parameterless form. Setup is left to OnHandleCreated, which passes false, so every drive
		/// is shown.
		/// </summary>
		public DirectoryTreeView()
		{
			_bHideHiddenFolder = true;
		}

		protected override void OnHandleCreated(global::System.EventArgs e)
		{
			// Scrolling and a borderless style are applied every time a handle is created.
			base.OnHandleCreated (e);
			base.Scrollable = true;
			base.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
			// Set up once: the constructors with arguments have done it before the caller sized the tree,
			// and Mono makes the handle again when BorderStyle changes.
			if(_arDrivesToWatch == null)	SetUpDirectoryTreeView(false);
		}

		#region set up DirectoryTreeView
		/// <summary>
		/// The steps run in a fixed order: lists and flags first, then the image list and icons,
		/// then the strings including _res, and RefreshTree last. RefreshTree needs _res for the
		/// root labels, and AddDirectories needs the lists and flags. Each call starts every list
		/// empty.
		/// </summary>
		public void SetUpDirectoryTreeView(bool bNoSHowRemovableNetwkDrv)
		{
			// Keeps check changes made while the roots are built from editing the path lists;
			// RefreshTree clears it.
			_bSetOperationInProgress = true;
			_tnRightClicked = null;
			_arManagedFolderTrees	= new global::System.Collections.ArrayList();
			_arManagedFolderSingles	= new global::System.Collections.ArrayList();
			_arUnmanagedFolderSingles	= new global::System.Collections.ArrayList();

			_arFileSystemWatcher = new System.Collections.ArrayList();		
			_arDrivesToWatch = new System.Collections.ArrayList();		

			_arAllDriveNamesInTree = new System.Collections.ArrayList();		
			_arAllDriveNodesInTree = new System.Collections.ArrayList();		
			_arAllDriveTypesInTree = new System.Collections.ArrayList();		

			// Defaults: children are read again on every expand and collapse, and checking a node
			// cascades to its descendants.
			_bFolderTreeReBuild = _bRebuildOnAfterCollapse = true;
			_bTreeInCheckProcess = false;
			_bCheckboxRecursiveThruChildren = true;
			
			_tnHoverOLD = null;
			_bDropTargetIsOnDifferentDrive	= false;

			// Doubles whatever width the control has at the moment of the call.
			Width = Width*2;

			#region set up icons
			Resources res;
			res				= ResourcesFactory.Resources;

			strFloppy		= res.StringResourceManager.GetString("FloppyDrive");
			strRemovable	= res.StringResourceManager.GetString("RemovableDrive");

			_Floppy35		= (global::System.Drawing.Bitmap)res.GraphicsResourceManager.GetObject(Resources._35FLOPPY);
			_FixedDrv		= (global::System.Drawing.Bitmap)res.GraphicsResourceManager.GetObject(Resources._FIXEDDRV);
			_CDRomDrv		= (global::System.Drawing.Bitmap)res.GraphicsResourceManager.GetObject(Resources._CDROMDRV);
			_NetwkDrv		= (global::System.Drawing.Bitmap)res.GraphicsResourceManager.GetObject(Resources._NETWKDRV);
			_RmvabDrv		= (global::System.Drawing.Bitmap)res.GraphicsResourceManager.GetObject(Resources._REMOVDRV);
			_OpenFold		= (global::System.Drawing.Bitmap)res.GraphicsResourceManager.GetObject(Resources._OPENFOLD);
			_ClsdFold		= (global::System.Drawing.Bitmap)res.GraphicsResourceManager.GetObject(Resources._CLSDFOLD);

			
			// The Add order below fixes the image indices that the DRVTYPE_ and FOLDER_ constants
			// assume.
			base.ImageList = new global::System.Windows.Forms.ImageList();
			
			base.ImageList.Images.Add(_Floppy35);
			base.ImageList.Images.Add(_FixedDrv);
			base.ImageList.Images.Add(_CDRomDrv);
			base.ImageList.Images.Add(_NetwkDrv);
			base.ImageList.Images.Add(_RmvabDrv);
			base.ImageList.Images.Add(_OpenFold);
			base.ImageList.Images.Add(_ClsdFold);
			// A right click records the node for the menu handlers; a left click handles nodes on
			// floppy and removable drives.
			base.MouseDown += new System.Windows.Forms.MouseEventHandler(DirectoryTreeView_MouseDown);

			#endregion
			#region message string resource
			_res	 = ResourcesFactory.Resources;
			_strNodeSelectionErr	= _res.StringResourceManager.GetString("NodeSelectionErr");
			_strInvalidSelCaption	= _res.StringResourceManager.GetString("InvalidSelCaption");
			_strNullPath			= _res.StringResourceManager.GetString("NullPath");
			_strPermissionErr		= _res.StringResourceManager.GetString("PermissionErr");
			_strInvalidPath			= _res.StringResourceManager.GetString("InvalidPath");
			_strInvalidDirMove		= _res.StringResourceManager.GetString("InvalidDirMove");
			_strInvalidTreeNodeLabel= _res.StringResourceManager.GetString("InvalidTreeNodeLabel");
			_strNodeLabelEdit		= _res.StringResourceManager.GetString("NodeLabelEdit");
			_strBlankTreeNodeLabel	= _res.StringResourceManager.GetString("BlankTreeNodeLabel");

			_strPathTooLong			= _res.StringResourceManager.GetString("PathTooLong");
			_strInputOutputErr		= _res.StringResourceManager.GetString("InputOutputErr");
			_strSysErr				= _res.StringResourceManager.GetString("SysErr");
			_strAreYouSureToDelete	= _res.StringResourceManager.GetString("AreYouSureToDelete");
			_strSubdirAndContents	= _res.StringResourceManager.GetString("SubdirAndContents");
			_strReadonlyOrNonEmpty	= _res.StringResourceManager.GetString("ReadonlyOrNonEmpty");
			_strDirDoesNotExist		= _res.StringResourceManager.GetString("DirDoesNotExist");
			_strErrorTitle			= _res.StringResourceManager.GetString("Error");
			_strInsertDiskTitle		= _res.StringResourceManager.GetString("InsertDiskTitle");
			_strInsertDiskMsg		= _res.StringResourceManager.GetString("InsertDiskMsg");
			_strNewFolder			= _res.StringResourceManager.GetString("NewFolder");
			_strFolderNameSpaceError= _res.StringResourceManager.GetString("FolderNameSpaceError");
			#endregion
			// Runs last because it needs _res and the strings loaded above.
			RefreshTree(bNoSHowRemovableNetwkDrv);
		}
		#endregion
		#region RefreshTree
		/// <summary>
		/// Clears every node and rebuilds the roots. Desktop and My Documents are read one level
		/// deep at once. Then each logical drive gets a node with an empty placeholder child and
		/// entries appended to the three drive lists. The update is wrapped in BeginUpdate and
		/// EndUpdate so the tree draws once.
		/// </summary>
		public void RefreshTree(bool bNoSHowRemovableNetwkDrv)
		{
			base.BeginUpdate();
			
			base.Nodes.Clear();

			_bIsDoingThreeLists	= false;
			_bSetOperationInProgress	= false;
			global::System.Windows.Forms.TreeNode tn;
			string strText				= "";
			string	strDrvType			= "";
			// The Desktop root is added only when the folder path is non-empty and exists. Its Tag
			// is set to expanded because AddDirectories reads its children right away.
			_strDesktop					= Environment.GetFolderPath(global::System.Environment.SpecialFolder.DesktopDirectory);
			if(_strDesktop		!= null && 
				_strDesktop != "" && 
				global::System.IO.Directory.Exists(_strDesktop))
			{
				_strFirstPartOfDesktop = _res.StringResourceManager.GetString("Desktop");
				// Shows the closed-folder image normally and the open-folder image while selected,
				// through the selected-image argument.
				tn		= new global::System.Windows.Forms.TreeNode(_strFirstPartOfDesktop, FOLDER_CLSD, FOLDER_OPEN);
				tn.Tag	= NODE_HAS_EXPANDED;
				base.Nodes.Add(tn);
				AddDirectories(tn);
			}

			_strMyDocs					= Environment.GetFolderPath(global::System.Environment.SpecialFolder.Personal);
			if(_strMyDocs	!= null && 
				_strMyDocs != "" && 
				global::System.IO.Directory.Exists(_strMyDocs))
			{
				_strFirstPartOfMyDocs = _res.StringResourceManager.GetString("MyDocuments");
				tn					= new global::System.Windows.Forms.TreeNode(_strFirstPartOfMyDocs, FOLDER_CLSD, FOLDER_OPEN);
				// The default colors and image index are captured from this new, unstyled node for
				// later use by the drag highlight.
				_colNormalBackColor	= tn.BackColor;
				_colNormalForeColor	= tn.ForeColor;
				_iNodeImageIndex	= tn.ImageIndex;
				tn.Tag				= NODE_HAS_EXPANDED;
				base.Nodes.Add(tn);
				AddDirectories(tn);
			}

			// One root per drive, such as "C:\". Its drive type picks the icon, the label style
			// and whether a watcher is created.
			String[] drives = global::System.IO.Directory.GetLogicalDrives();
			int iIndex = 0;
			foreach (String label in drives)
			{
				// drives[iIndex] and label are the same entry, because iIndex moves in step with
				// the foreach.
				switch (Win32.GetDriveType(drives[iIndex]))
				{
					default:
					{
						// In RefreshTree only drives in this branch get a watcher and an entry in
						// _arDrivesToWatch; CD, removable and network drives are not watched.
						strDrvType = "Local Drive"; _iBitmapIdx = DrvType_Fixed;
						vCreateOneFileSystemWatcher(label);
						_arDrivesToWatch.Add(drives[iIndex]);
						break;
					}
					case DRIVE_CDROM	: strDrvType="Compact Disc"; _iBitmapIdx = DrvType_Cdrom;break;
					case DRIVE_REMOVABLE : strDrvType="Removable"; _iBitmapIdx = DrvType_Rmvab;break;
					case DRIVE_REMOTE	  : strDrvType="Net Drive";  _iBitmapIdx = DrvType_Netwk;break;
				}
				// Drives A and B are treated as floppies without querying a volume name. Examples:
				// "A:\" becomes "A:\ (<floppy word>)" with the floppy icon. "E:\" with volume
				// "STICK" becomes "E:\ (STICK)". "E:\" with an empty volume name becomes "E:\
				// (<removable word>)".
				if(strDrvType == "Removable")
				{
					string sRVolumeName;
					if (label.Substring(0, 1) == "A" ||
						label.Substring(0, 1) == "B" ||
						label.Substring(0, 1) == "a" ||
						label.Substring(0, 1) == "b")
					{
						sRVolumeName = "";
					}
					else
					{
						sRVolumeName = Win32.GetVolumeName(drives[iIndex]);
					}
					if (sRVolumeName.Length == 0) // get a blank in volume_name if no disk inserted
					{
						if (label.Substring(0, 1) == "A" ||
							label.Substring(0, 1) == "B" || 
							label.Substring(0, 1) == "a" || 
							label.Substring(0, 1) == "b")
						{
							strText = label + " (" + strFloppy + ")";
							_iBitmapIdx = DrvType_Floppy;
							_arAllDriveNamesInTree.Add(strText);
						}
						else 
						{	
							strText = label + " (" + strRemovable + ")";
							_arAllDriveNamesInTree.Add(strText);
						}
					}
					else // volume_name, not a blank, there's a disk inserted
					{
						strText = label + " (" + sRVolumeName + ")";
						_arAllDriveNamesInTree.Add(strText);
					}
				}
				else if(strDrvType == "Local Drive")
				{
					string strLocalDriveVolName = Win32.GetVolumeName(drives[iIndex]);
					strText = label + " (" + strLocalDriveVolName + ")";
					_arAllDriveNamesInTree.Add(strText);
				}
				else  // Cdrom, NetDrive	
				{	
					// CD and network drives show the bare root, such as "D:\". That is three
					// characters, which strRootNodesFromLabelToRealPath returns unchanged.
					strText = label;
					_arAllDriveNamesInTree.Add(strText);
				}

				iIndex++;
				// When only fixed drives are shown, the other drives still get a node and entries
				// in all three drive lists. Their node is simply not added to the tree and gets no
				// placeholder.
				_tnDriveRefreshTree = new global::System.Windows.Forms.TreeNode(strText, _iBitmapIdx, _iBitmapIdx);
				_tnDriveRefreshTree.Tag	= NODE_HAS_EXPANDED;
				if(bNoSHowRemovableNetwkDrv == false || _iBitmapIdx == DrvType_Fixed)
				{
					base.Nodes.Add(_tnDriveRefreshTree);
				}
				_arAllDriveNodesInTree.Add(_tnDriveRefreshTree);
				_arAllDriveTypesInTree.Add(_iBitmapIdx);
				if(bNoSHowRemovableNetwkDrv == false || _iBitmapIdx == DrvType_Fixed)
				{
					// The empty-text placeholder gives the drive an expand button without touching
					// the disk. OnBeforeExpand replaces it with the real folders, and
					// AddDirectories ignores nodes with empty text.
					tn = new global::System.Windows.Forms.TreeNode("", FOLDER_CLSD,FOLDER_OPEN);
					tn.Tag	= NODE_HAS_NOT_EXPANDED;
					_tnDriveRefreshTree.Nodes.Add(tn);
				}
			}
			base.EndUpdate();
		}
		#endregion
		#region AddDirectories
		/// <summary>
		/// Replaces tn's children with its subfolders, sorted by Array.Sort's default string
		/// comparison. Each new child is tagged not expanded and inherits tn's check state. The
		/// folder path comes from tn.FullPath through strRootNodesFromLabelToRealPath. If listing
		/// fails, for example with no access or no disk, a non-root tn is removed from the tree; a
		/// root keeps an empty child list.
		/// </summary>
		private void AddDirectories(global::System.Windows.Forms.TreeNode tn)
		{
			// Placeholder nodes have no folder behind them.
			if(tn.Text == "")		return;

			// With rebuilds off, a node that is already expanded and has an expanded child is left
			// as it is, so check marks set on deeper levels survive. If none of its children is
			// expanded, the rebuild goes ahead.
			if(_bFolderTreeReBuild == false &&
				tn.Tag.Equals(NODE_HAS_EXPANDED))
			{
				foreach(global::System.Windows.Forms.TreeNode tnChild in tn.Nodes)
				{	
					if(tnChild.Tag.Equals(NODE_HAS_EXPANDED))
					{
						return;
					}
				}
			}

			System.Windows.Forms.Cursor.Current = global::System.Windows.Forms.Cursors.WaitCursor;

			// Existing children, including a placeholder, are dropped before the disk is read.
			tn.Nodes.Clear();

			string strFullPath = tn.FullPath;
			string strFolderPath = "";
			strFolderPath = strRootNodesFromLabelToRealPath(strFullPath);

			global::System.IO.DirectoryInfo theDir = new global::System.IO.DirectoryInfo(strFolderPath);
			global::System.IO.DirectoryInfo[] directories;
			try
			{
				directories = theDir.GetDirectories();
			}
			catch
			{
				// no permission causes this error.
				if(tn.Parent != null)
				{
					tn.Remove();
				}
				System.Windows.Forms.Cursor.Current = global::System.Windows.Forms.Cursors.Default;
				return;
			}
			int iDirs = directories.Length;
			string[] strList	= new string[iDirs];
			int i = 0;
			foreach(System.IO.DirectoryInfo  di in directories)
			{
				// A folder is listed when hidden folders are shown or when it lacks the Hidden
				// attribute.
				if(((di.Attributes & global::System.IO.FileAttributes.Directory) != 
					global::System.IO.FileAttributes.Directory) ||
					_bHideHiddenFolder == false ||
					((di.Attributes &  global::System.IO.FileAttributes.Hidden)  != 
					global::System.IO.FileAttributes.Hidden))
				{
					strList[i]	= di.Name;
					i++;
				}
			}
			
			// strList was sized for every entry. Copying the first i names into an exact-size
			// array keeps null slots out of the Sort.
			string[] strListSuccess	= new string[i];
			int j = 0;
			for(j = 0 ; j<i ; j++)
			{
				strListSuccess[j]	= strList[j];
			}

			System.Array.Sort(strListSuccess);
			
			foreach(string str in strListSuccess)
			{
				global::System.Windows.Forms.TreeNode tnNew = 
					new global::System.Windows.Forms.TreeNode(str, FOLDER_CLSD, FOLDER_OPEN);
				tnNew.Tag = NODE_HAS_NOT_EXPANDED;
				tn.Nodes.Add(tnNew);
				// New children take the parent's check mark, so a checked folder's newly read
				// subfolders appear checked.
				if(tn != null)
					tnNew.Checked = tn.Checked;

				// If the parent is unchecked and no list load is running, the parent's own
				// upper-cased path is recorded as an unmanaged single when a managed tree contains
				// it. This sits inside the loop, so it runs once per child.
				if(tn.Checked == false && 
					_bSetOperationInProgress == false)
				{
					string strPathUpper = strRootNodesFromLabelToRealPath(tn.FullPath);
					strPathUpper = strPathUpper.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
					bAddIntoUnmgdSingleListIfAncestorIsMgdTree(tn, strPathUpper);
				}
			}

			System.Windows.Forms.Cursor.Current = global::System.Windows.Forms.Cursors.Default;
		}
		#endregion
		#region OnBeforeSelect()
		/// <summary>
		/// Adds nothing to the base behavior.
		/// </summary>
		protected override void OnBeforeSelect(global::System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			base.OnBeforeSelect (e);
		}
		#endregion
		#region OnAfterSelect()
		/// <summary>
		/// Selecting a root that is a floppy, removable or CD drive reads its top-level folders
		/// again, so a swapped disk shows its current contents. If the drive cannot be listed, a
		/// dialog asks for a disk. Every selection records the node in _tnRightClicked.
		/// </summary>
		protected override void OnAfterSelect(global::System.Windows.Forms.TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			
			if(e.Node == null)
				return;

			_tnRightClicked = e.Node;
			#region handle drive floppy, removable
			base.BeginUpdate();
			string strNDFP = "";
			strNDFP = e.Node.FullPath;


			// handle only root node
			if(e.Node.Parent == null)
			{
				int iIndexFormated;
				int iIndexUnFormated;
				bool bIsRmvabDrv = false;
				// Floppy labels and empty removable labels contain the localized word. Removable
				// drives labelled with a volume name, and CD drives, are found by looking the
				// label up in _arAllDriveNamesInTree and checking the stored type.
				iIndexFormated		= strNDFP.IndexOf(this.strFloppy, 0);
				iIndexUnFormated	= strNDFP.IndexOf(this.strRemovable, 0);
				if(iIndexFormated != -1 || iIndexUnFormated != -1)
				{
					bIsRmvabDrv = true;
				}
				else
				{
					int i = _arAllDriveNamesInTree.IndexOf(strNDFP);
					if(i != -1)
					{
						int iDrvType	= (int)_arAllDriveTypesInTree[i];
						if(iDrvType == DrvType_Rmvab ||
							iDrvType == DrvType_Floppy ||
							iDrvType == DrvType_Cdrom)
						{
							bIsRmvabDrv = true;
						}
					}
				}
				if(bIsRmvabDrv)
				{		
					System.Windows.Forms.Cursor.Current = global::System.Windows.Forms.Cursors.WaitCursor;
					// The node is collapsed first, which runs OnAfterCollapse. Then all children
					// are cleared here and replaced with a fresh listing.
					e.Node.Collapse();
					e.Node.Nodes.Clear();
					string strFolderPath	= strRootNodesFromLabelToRealPath(strNDFP);

					global::System.IO.DirectoryInfo theDir	= new System.IO.DirectoryInfo(strFolderPath);

						global::System.IO.DirectoryInfo[] directories;
						try
						{
							directories = theDir.GetDirectories();
						}
						catch
						{						
							System.Windows.Forms.Cursor.Current = global::System.Windows.Forms.Cursors.Default;
							// EndUpdate runs before the modal dialog so the tree can repaint. The
							// message ends with the path's first two characters, for example "E:"
							// for "E:\". The return then skips the EndUpdate at the end of the
							// method.
							base.EndUpdate();
							string strTitle = this._strInsertDiskTitle;
							string strMessage	= _strInsertDiskMsg + strFolderPath[0] + strFolderPath[1] + ".";
							OneVoice.MessageDialog.Show(strMessage, strTitle, global::System.Windows.Forms.MessageBoxButtons.OK);
							return;
						}

					// The same filtering, sorting, check inheritance and unmanaged-single
					// recording as AddDirectories, applied to the selected drive root.
					int iDirs = directories.Length;
					string[] strList	= new string[iDirs];
					int i = 0;
					foreach(System.IO.DirectoryInfo  di in directories)
					{
						if(((di.Attributes & global::System.IO.FileAttributes.Directory) != 
							global::System.IO.FileAttributes.Directory) ||
							_bHideHiddenFolder == false ||
							((di.Attributes &  global::System.IO.FileAttributes.Hidden)  != 
							global::System.IO.FileAttributes.Hidden))
						{
							strList[i]	= di.Name;
							i++;
						}
					}
					
					string[] strListSuccess	= new string[i];
					int j = 0;
					for(j = 0 ; j<i ; j++)
					{
						strListSuccess[j]	= strList[j];
					}

					System.Array.Sort(strListSuccess);
					
					foreach(string str in strListSuccess)
					{
						System.Windows.Forms.TreeNode tnNew = 
							new System.Windows.Forms.TreeNode(str, FOLDER_CLSD, FOLDER_OPEN);
						tnNew.Tag = NODE_HAS_NOT_EXPANDED;
						e.Node.Nodes.Add(tnNew);
						if(e.Node != null)
							tnNew.Checked = e.Node.Checked;

						if(e.Node.Checked == false && 
							_bSetOperationInProgress == false)
						{
							string strPathUpper = strRootNodesFromLabelToRealPath(e.Node.FullPath);
							strPathUpper = strPathUpper.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
							bAddIntoUnmgdSingleListIfAncestorIsMgdTree(e.Node, strPathUpper);
						}
					}

					System.Windows.Forms.Cursor.Current = global::System.Windows.Forms.Cursors.Default;
				}
			}
			#endregion
			base.EndUpdate();
		}
		#endregion
		#region OnBeforeExpand()
		/// <summary>
		/// On expand, a placeholder first child is replaced with the real folders. Then every child
		/// not yet read has its own children loaded, one level ahead, so each child shows an expand
		/// button only if it has subfolders. Each child read this way is tagged expanded.
		/// </summary>
		protected override void OnBeforeExpand(global::System.Windows.Forms.TreeViewCancelEventArgs tvcea)
		{
			base.OnBeforeExpand (tvcea);

			base.BeginUpdate();
			// An empty-text first child is the placeholder that RefreshTree, vAddDriveNode or
			// OnAfterCollapse put there.
			if(tvcea.Node.Nodes.Count > 0	&&
				tvcea.Node.Nodes[0].Text == "")
			{				
				tvcea.Node.Nodes[0].Remove();
				AddDirectories(tvcea.Node);
			}

			foreach(System.Windows.Forms.TreeNode tnChild in tvcea.Node.Nodes)
			{
				if(tnChild == null)	
					return;
				// AddDirectories obeys _bFolderTreeReBuild, so when rebuilds are off a child that
				// is already read keeps its check marks.
				if(tnChild.Tag.Equals(NODE_HAS_NOT_EXPANDED) == true)
				{
					AddDirectories(tnChild);
					tnChild.Tag = NODE_HAS_EXPANDED;
				}
			}
			base.EndUpdate();
		}
		#endregion
		#region OnAfterCollapse()
		/// <summary>
		/// When rebuilds are on, collapsing throws the subtree away. A non-root node is read again
		/// one level deep at once. A root gets a placeholder back, so the next expand reads the
		/// disk afresh.
		/// </summary>
		protected override void OnAfterCollapse(global::System.Windows.Forms.TreeViewEventArgs tvea)
		{
			base.OnAfterCollapse(tvea);

			base.BeginUpdate();
			if(_bRebuildOnAfterCollapse)
			{
				tvea.Node.Nodes.Clear();
				// Windows has moved a selection inside the branch onto the collapsed node by now;
				// Mono does it after this event, so the selection would stay on a removed node.
				if(SelectedNode != null && SelectedNode.TreeView == null)	SelectedNode = tvea.Node;
				// Roots wait for the next expand; other nodes are reloaded straight away.
				if(tvea.Node.Parent != null)	// not a root node
				{
					AddDirectories(tvea.Node);
					tvea.Node.Tag = NODE_HAS_EXPANDED;
				}
				else
				{
					System.Windows.Forms.TreeNode tn 
						= new System.Windows.Forms.TreeNode("", FOLDER_CLSD, FOLDER_OPEN);
					tn.Tag = NODE_HAS_NOT_EXPANDED;
					tvea.Node.Nodes.Add(tn);
				}
			}
			base.EndUpdate();
		}
		#endregion
		#region ChangeAllChildrenCheckState()
		/// <summary>
		/// Sets the check state on treeNode and on all of its loaded descendants, depth first,
		/// coloring checked nodes red and unchecked nodes black. While unchecking outside a list
		/// load, each node inside a managed tree is recorded as an unmanaged single. Folders not
		/// yet read take the state later from AddDirectories.
		/// </summary>
		protected void ChangeAllChildrenCheckState(global::System.Windows.Forms.TreeNode treeNode, bool bChecked)
		{
			if(bChecked)
			{
				treeNode.ForeColor = global::System.Drawing.Color.Red;
			}
			else
			{
				treeNode.ForeColor = global::System.Drawing.Color.Black;
			}

			if(bChecked == false && 
				_bSetOperationInProgress == false)
			{
				string strPathUpper = strRootNodesFromLabelToRealPath(treeNode.FullPath);
				strPathUpper = strPathUpper.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
				bAddIntoUnmgdSingleListIfAncestorIsMgdTree(treeNode, strPathUpper);
			}
			// When called from OnAfterCheck, the check change this raises returns early because
			// the caller has set _bTreeInCheckProcess.
			treeNode.Checked = bChecked;
			foreach (global::System.Windows.Forms.TreeNode tn in treeNode.Nodes)
			{
				ChangeAllChildrenCheckState(tn, bChecked);
			}
		}
		#endregion
		#region OnAfterCheck()
		/// <summary>
		/// base.OnAfterCheck is not called, so the AfterCheck event does not reach subscribers. The
		/// order is: update the lists, cascade to the children, then update the parents, all under
		/// the re-entrancy guard.
		/// </summary>
		protected override void OnAfterCheck(global::System.Windows.Forms.TreeViewEventArgs e)
		{
			if(_bTreeInCheckProcess)
				return;

			_bTreeInCheckProcess = true;
			bool bChecked = e.Node.Checked;

			// The folder and everything below it are first removed from all three lists, both when
			// checking and when unchecking. A check then adds the folder back as a managed tree,
			// unless a managed tree already contains it.
			if(_bSetOperationInProgress == false)
				bRemoveRelatedItemsInThreeLists(e.Node, bChecked);
			string strPathUpper = strRootNodesFromLabelToRealPath(e.Node.FullPath);
			strPathUpper = strPathUpper.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
			if(bChecked && _bSetOperationInProgress == false)
				bAddIntoMgdTreeListIfAncestorIsNotMgdTree(e.Node, strPathUpper);

			if(_bCheckboxRecursiveThruChildren)
				ChangeAllChildrenCheckState(e.Node, bChecked);

			// Parents are updated after the children, so a parent sees its children's new states.
			ChangeParentState(e.Node, bChecked);

			_bTreeInCheckProcess = false;
		}
		#endregion
		
		#region strRemoveLeadingAndTrailingSpaces()
		/// <summary>
		/// Removes space characters only, not other whitespace, from both ends. Example: "  ab "
		/// has length 5. The back loop stops at index 3 ('b'), leaving iRemovedCount at 4, which is
		/// then lowered to 3, the index of the last kept character. The front loop stops at index
		/// 2. Indices 2 to 3 are copied, giving "ab".
		/// </summary>
		protected string strRemoveLeadingAndTrailingSpaces(string stringPath)
		{
			int i;
			int iRemovedCount;
			int iLength = stringPath.Length;
			iRemovedCount = iLength;
			for(i = iLength-1; i>0; i--)
			{
				if(stringPath[i] != ' ')
				{
					break;
				}
				iRemovedCount--;
			}
			iRemovedCount--;
			for(i=0; i<iRemovedCount; i++)
			{
				if(stringPath[i] != ' ')
				{
					break;
				}
			}
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for(int j = i; j<= iRemovedCount; j++)
			{
				sb.Append(stringPath[j]);
			}
			return sb.ToString();
		}
		#endregion
		#region GetNumberOfFolderNamesInAbsoluteFilePath()
		/// <summary>
		/// Splits on backslash and on the platform separator, which are the same character on
		/// Windows. Example: "C:\A\B" gives {"C:","A","B"}, so 3. A trailing separator adds an
		/// empty part: "C:\" gives {"C:",""}, so 2.
		/// </summary>
		protected int GetNumberOfFolderNamesInAbsoluteFilePath(string stringPath) // parse "C:\foldA\foldB\foldC\...\foldLast" to {C:,foldA,foldB,foldC,...,foldLast}, and return the count by this routine
		{
			string strTemp = stringPath;
			string[] arrayString;
			int iCount;
			char[] charSeprator = { '\\', global::System.IO.Path.DirectorySeparatorChar };
			charSeprator[0]		= '\\';
			arrayString			= strTemp.Split(charSeprator);

			iCount				= arrayString.Length;
			return iCount;
		}
		#endregion
		#region GetNameOfFolderInAbsoluteFilePath()
		/// <summary>
		/// Returns the text after the last separator. Example: "C:\A\B" gives "B", and "C:\A\"
		/// gives "".
		/// </summary>
		protected string GetNameOfFolderInAbsoluteFilePath(string stringPath) // only get "foldLast" in "C:\foldA\foldB\foldC\...\foldLast"
		{
			string strTemp = stringPath;
			string[] arrayString;
			int iCount;
			char[] charSeprator = { '\\', global::System.IO.Path.DirectorySeparatorChar };
			charSeprator[0]		= '\\';
			arrayString			= strTemp.Split(charSeprator);
			iCount				= arrayString.Length;
			return arrayString[iCount -1];
		}
		#endregion
		#region GetFirstPartInNodeFullPath()
		/// <summary>
		/// Splits on backslash only and returns the text before the first one. Examples:
		/// "Desktop\Photos" gives "Desktop", and "C:\ (Data)\X" gives "C:". A string without a
		/// backslash comes back whole.
		/// </summary>
		protected string GetFirstPartInNodeFullPath(string stringPath)
		{
			string strTemp		= stringPath;
			string[] arrayString;
			char[] charSeprator	= new char[1];
			charSeprator[0]		= '\\';
			arrayString			= strTemp.Split(charSeprator);
			return arrayString[0];
		}
		#endregion
		#region GetAnyPartInAbsoluteFilePath()
		// get "foldX" in "C:\foldA\foldB\foldC\...\foldLast"
		// use GetNumberOfFolderNamesInAbsoluteFilePath() to get maximum index that is allowable for this method to use
		// for example, indexx of foldA str= "\foldA" is 1 ,of foldB\str= "\foldA\foldB" is 2, of foldC\str= "\foldA\foldB\foldC"      is 3 ...
		protected string GetAnyPartInAbsoluteFilePath(string stringPath, int iIndex) 
		{
			string strTemp = stringPath;
			string[] arrayString;
			int iCount;
			char[] charSeprator = { '\\', global::System.IO.Path.DirectorySeparatorChar };
			charSeprator[0]		= '\\';
			arrayString			= strTemp.Split(charSeprator);

			iCount				= arrayString.Length;
			if(iIndex > iCount)
			{
				return null;
			}
			else
				return arrayString[iIndex];
		}
		#endregion
		#region GetSubstringAtLeftOfIndex()
		/// <summary>
		/// Joins parts 0 to iIndex with backslashes. Example: "C:\P\Q\R\S" with iIndex 3 gives
		/// "C:\P\Q\R". For "C:\S" with index 0 the result is "C:", which is why the watcher
		/// callbacks add a backslash to a two-character result.
		/// </summary>
		protected string GetSubstringAtLeftOfIndex(string stringPath, int iIndex) 
		{
			string strTemp = stringPath;
			string[] arrayString;
			int iCount;

			char[] charSeprator = { '\\', global::System.IO.Path.DirectorySeparatorChar };
			charSeprator[0]		= '\\';
			arrayString			= strTemp.Split(charSeprator);

			iCount				= arrayString.Length;
			if(iIndex > iCount)
			{
				return null;
			}
			// construct return string
			string strResult = "";
			for(int i = 0; i <= iIndex; i++)
			{
				strResult += arrayString[i];
				if(i != iIndex)
				{
					strResult += "\\";
				}
			}
			return strResult;
	
		}
		#endregion

		#region AtLeastOneNodeOnThisLevelIsChecked()
		/// <summary>
		/// True when any node under treeNode's parent, treeNode included, is checked. A root always
		/// gives false.
		/// </summary>
		private bool AtLeastOneNodeOnThisLevelIsChecked(global::System.Windows.Forms.TreeNode treeNode)
		{
			if(treeNode.Parent != null)	// YES, not the root node
			{
				foreach(global::System.Windows.Forms.TreeNode tn in treeNode.Parent.Nodes)
				{
					if (tn.Checked) 
					{
						return true;
					}
				}
			}
			return false;
		}
		#endregion
		#region ChangeParentState()
		/// <summary>
		/// Carries a check change upward. Checking marks every ancestor checked up to the root.
		/// Unchecking clears the parent and colors it black only when none of its children is
		/// checked and the parent is not red. A red parent was managed on its own account, so the
		/// climb stops there.
		/// </summary>
		private void ChangeParentState(global::System.Windows.Forms.TreeNode treeNode, bool bChecked)
		{
			if(treeNode.Parent != null)	// YES, not the root node
			{
				if(bChecked == false)
				{
					global::System.Windows.Forms.TreeNode tn = treeNode.Parent.FirstNode;
					for(;tn != null; tn = tn.NextNode)
					{
						if (tn.Checked) 
						{
							return; // uncheked node(parent)'s sibling is checked, return
						}
					}
					if(tn == null)
					{
						if (treeNode.Parent.ForeColor == global::System.Drawing.Color.Red)
						{ // uncheked node's parent is a RED child node
							return;
						}
						treeNode.Parent.ForeColor = global::System.Drawing.Color.Black;
						treeNode.Parent.Checked = bChecked;

						ChangeParentState(treeNode.Parent, bChecked);
					}
				}
				else // uncheked node's parent is for sure to be set to checked
				{
					treeNode.Parent.Checked = bChecked;

					ChangeParentState(treeNode.Parent, bChecked);
				}
			}
		}
		#endregion
		#region strRootNodesFromLabelToRealPath() , example: C:\ (Floppy) -> C:\, C:\ABC (Removable) -> C:\ABC
		/// <summary>
		/// Turns a node's FullPath, made of labels, into a disk path. A three-character input such
		/// as "D:\" is returned unchanged. A path starting with the Desktop or My Documents label
		/// is rebased on the real folder. For example, "Desktop\Photos" with _strDesktop
		/// "C:\Home\Desktop" becomes "C:\Home\Desktop\Photos". Drive labels have their
		/// parenthesized text cut out.
		/// </summary>
		public string strRootNodesFromLabelToRealPath(string strIn)
		{
			string	strOut		= "";
			string  strOutput;
			string  strFirstPart;
			int		iLen;
			int		j;
			int		iParenLeftPos	= 0;
			if (strIn == null)
			{
				global::System.Windows.Forms.MessageBox.Show("strRootNodesFromLabelToRealPath: input string is null");
			}

			iLen = strIn.Length;
			if (iLen == 3)
			{
				strOut = strIn;
				return strOut;
			}

			// Desktop and My Documents labels are replaced by their real folders
			strFirstPart = GetFirstPartInNodeFullPath(strIn);
			if (strFirstPart == _strFirstPartOfDesktop)
			{
				string[] arrayString = strIn.Split(new char[] {'\\'});
				strOut = _strDesktop;
				for(j = 1; j < arrayString.Length; j++)
				{
					strOut = strOut + global::System.IO.Path.DirectorySeparatorChar + arrayString[j];
				}
				return strOut;
			}
			if (strFirstPart == _strFirstPartOfMyDocs)
			{
				string[] arrayString = strIn.Split(new char[] {'\\'});
				strOut = _strMyDocs;
				for(j = 1; j < arrayString.Length; j++)
				{
					strOut = strOut + global::System.IO.Path.DirectorySeparatorChar + arrayString[j];
				}
				return strOut;
			}

			// A drive label has the form "<root> (name)" ("X:\ (name)", or "/ (name)" where the
			// root is "/"), so the opening parenthesis follows the root and a space;
			// everything up to the matching ")" is display text and is cut out. Example: "D:\
			// (Data)\Photos" becomes "D:\" + "Photos" = "D:\Photos". Only drive, Desktop or My
			// Documents labels should be passed.
			int iRootLen = global::System.IO.Path.GetPathRoot(strIn).Length;
			if (strIn[iRootLen + 1] == '(')
			{
				for(j = iRootLen + 2; j<iLen; j++)
				{
					if (strIn[j] == ')')
					{
						iParenLeftPos = j;
						break;
					}
				}
				if (j == iLen)
				{// If ")" is not found, "strOut = strOut + strIn;"  will occur
					global::System.Console.WriteLine("app code error in strRootNodesFromLabelToRealPath() method.");
				}
				// Example: "C:\ (Local)" has length 11, with the root length 3 and "(" at index 4.
				// The scan from index 5 finds ")" at index 10, which is the last index, so the
				// result is just "C:\".
				if (iParenLeftPos == iLen - 1)
				{ // there is nothing after ":" and ")"(actaully this case  makes iLen = 5)
					strOut		= strIn.Substring(0, iRootLen);
				}
				else
				{
					// The two characters skipped after ")" are the ")" itself and the "\" that
					// FullPath inserts between the label and the first folder name; the "\" it puts
					// between folder names become the system's separator.
					strOut = strIn.Substring(0, iRootLen) + strIn.Substring((iParenLeftPos+2), (iLen - (iParenLeftPos + 2))).Replace('\\', global::System.IO.Path.DirectorySeparatorChar);
				}
			}
			else 
			{
				// Labels whose root is not followed by " (" are returned unchanged, such as
				// "D:\Music" under a CD node.
				strOut = strIn;
			}

			// Collapses doubled backslashes, so "C:\\X" becomes "C:\X".
			strOutput = strOut.Replace("\\\\", "\\");

			return strOutput;
		}
		#endregion
		#region // SelectTopEntryNode()
		/// <summary>
		/// Selects the first root. It climbs from TopNode, the first visible node, to that node's
		/// root, then walks PrevNode back to the first root. Returns null when the tree is empty.
		/// </summary>
		public global::System.Windows.Forms.TreeNode vSelectTopEntryNode()
		{
			global::System.Windows.Forms.TreeNode tnTopNode;
			global::System.Windows.Forms.TreeNode tnParentNode;
			
			tnTopNode	= tnParentNode = base.TopNode;
			if(tnParentNode == null)	 return null;
			while(tnParentNode != null)
			{
				tnTopNode = tnParentNode;
				tnParentNode = tnParentNode.Parent;
			}
			tnParentNode = tnTopNode;
			while(tnParentNode != null)
			{
				tnTopNode = tnParentNode;
				tnParentNode = tnParentNode.PrevNode;
			}

			base.SelectedNode = tnTopNode;
			base.SelectedNode.EnsureVisible();

			return base.SelectedNode;
		}
		#endregion
		#region ExpandPath()
		/// <summary>
		/// Expands the tree down to fullPath and selects that node. It takes the first root whose
		/// disk path appears in the upper-cased target, then collapses and re-reads that root. It
		/// then matches each later path part against child texts ignoring case, re-reading each
		/// node it matches. It returns null for a null or short path, an empty tree, no matching
		/// root, or a part with no matching child.
		/// </summary>
		public global::System.Windows.Forms.TreeNode ExpandPath(string fullPath, bool refresh)
		{
			global::System.Windows.Forms.TreeNode tnRoot;
			global::System.Windows.Forms.TreeNode tnLoop;
			global::System.Windows.Forms.TreeNode tnTemp;
			string strFolderPath;

			string strPathUpper = fullPath;

			int iNodeCount;
			int iPathNameCount;
			int iIndexRealPathfromFolderPath;
			int i;
			int j;

			string strPath;
					
            // deal with the case fullPath does not exist
            if (strPathUpper == null)
            {
                return null;
            }
            if(strPathUpper.Length < 3)
            {
                return null;
            }

			tnRoot			= new global::System.Windows.Forms.TreeNode("", 1, 1);
			tnRoot.Tag		= NODE_HAS_NOT_EXPANDED;
			tnLoop			= new global::System.Windows.Forms.TreeNode("", 1, 1);
			tnLoop.Tag		= NODE_HAS_NOT_EXPANDED;
			tnTemp			= new global::System.Windows.Forms.TreeNode("", 1, 1);
			tnTemp.Tag		= NODE_HAS_NOT_EXPANDED;

			// The search starts at TopNode, climbs to its root and steps back to the first root,
			// so all roots are then tried in tree order.
			tnLoop = tnRoot	= base.TopNode;
			if(tnRoot == null)	 
			{
				return null;
			}

			while(tnRoot != null)
			{
				tnLoop = tnRoot;
				tnRoot = tnRoot.Parent;
			}
			while(tnLoop != null)
			{
				tnRoot = tnLoop;
				tnLoop = tnLoop.PrevNode;
			}
			
		    iIndexRealPathfromFolderPath = -1;
			tnLoop		= tnRoot;
			strFolderPath	= strPathUpper.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
			// IndexOf searches from position 0 onward, so a root matches whenever its path appears
			// anywhere in the target. For example, root "C:\" matches "C:\WORK\A". Roots are tried
			// in tree order, so the Desktop and My Documents roots come before the drives.
			while(iIndexRealPathfromFolderPath.Equals(-1) && tnLoop != null)
			{
				tnRoot				= tnLoop;
				strPath				= strRootNodesFromLabelToRealPath(tnRoot.FullPath);
				strPath				= strPath.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
				iIndexRealPathfromFolderPath	= strFolderPath.IndexOf(strPath, 0);

				tnLoop				= tnLoop.NextNode;
			}

			if(iIndexRealPathfromFolderPath == (-1))
			{
				return null;
			}
			else	
			{
				tnRoot.Collapse();
				tnRoot.Nodes.Clear();

				// For a target under the Desktop or My Documents folder, that folder prefix is
				// replaced by "XXX:", so the split yields a drive-like part at index 0 and the
				// folder names from index 1. Example: "C:\HOME\DESKTOP\A\B" becomes "XXX:\A\B",
				// which splits into {"XXX:","A","B"}.
				strPathUpper = _strDesktop.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
				iIndexRealPathfromFolderPath = strFolderPath.IndexOf(strPathUpper, 0);
				if(iIndexRealPathfromFolderPath == 0)
				{
					strFolderPath = strFolderPath.Substring(strPathUpper.Length);
					strFolderPath = "XXX:" + strFolderPath;
				}
				strPathUpper = _strMyDocs.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
				iIndexRealPathfromFolderPath = strFolderPath.IndexOf(strPathUpper, 0);
				if(iIndexRealPathfromFolderPath == 0)
				{
					strFolderPath = strFolderPath.Substring(strPathUpper.Length);
					strFolderPath = "XXX:" + strFolderPath;
				}
				iPathNameCount	= GetNumberOfFolderNamesInAbsoluteFilePath(strFolderPath);
				AddDirectories(tnRoot);
				tnRoot.Expand();
				tnRoot.Tag		= NODE_HAS_EXPANDED;
				// The target was upper-cased, and each child's text is upper-cased before
				// comparing, so matching ignores case. An empty part, from a trailing separator,
				// ends the walk early.
				for(i = 1; i<iPathNameCount; i++)
				{
					strPath = GetAnyPartInAbsoluteFilePath(strFolderPath, i);
					if(strPath == "")
						break;

					iNodeCount = tnRoot.Nodes.Count;
					for(j=0;j<iNodeCount;j++)
					{
						strPathUpper = tnRoot.Nodes[j].Text.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
						if(strPath == strPathUpper)
						{
							tnRoot = tnRoot.Nodes[j];
							break;
						}
					}
					if(j==iNodeCount)
					{
						// can't find
						return null;
					}
					AddDirectories(tnRoot);
					tnRoot.Expand();
					tnRoot.Tag = NODE_HAS_EXPANDED;
				}
			}
			base.SelectedNode = tnRoot;

			if(base.SelectedNode != null)
			{
				base.SelectedNode.EnsureVisible();
			}
			
			// When the selected node's bounds are wider than the control, its parent is brought
			// into view as well.
			int iWidthOfTree = Width;
			int iWidthOfNode = base.SelectedNode.Bounds.Width;
			if(iWidthOfNode > iWidthOfTree)
			{
				if(base.SelectedNode.Parent != null)
				{
					base.SelectedNode.Parent.EnsureVisible();
				}
			}

			return tnRoot;
		}
		#endregion
		#region ExpandPathNoRebuild()
		/// <summary>
		/// Works like ExpandPath, but the root is neither collapsed nor cleared, and the levels
		/// below it are read with _bFolderTreeReBuild off, so loaded children keep their checks.
		/// The found node is then checked or unchecked according to action. It returns null under
		/// the same conditions as ExpandPath, and also when lists are being loaded while CheckBoxes
		/// is off.
		/// </summary>
		public global::System.Windows.Forms.TreeNode ExpandPathNoRebuild(string fullPath, bool doCheckUncheck, uint action)
		{
			if(!base.CheckBoxes && _bIsDoingThreeLists)
			{
				return null;
			}
			
			global::System.Windows.Forms.TreeNode tnRoot;
			global::System.Windows.Forms.TreeNode tnLoop;
			global::System.Windows.Forms.TreeNode tnTemp;
			string strFolderPath;

			string strPathUpper		= fullPath;
			bool bCheck				= doCheckUncheck; // action
			uint uiAction			= action;

			int iNodeCount;
			int iPathNameCount;
			int iIndexRealPathfromFolderPath;
			int i;
			int j;

			string strPath;
					
			if(strPathUpper == null)
			{
				return null;
			}
            if(strPathUpper.Length < 3)
            {
                return null;
            
            }

			// Saved so the temporary change below can be undone both when a part is not found and
			// at the normal end.
			bool savedFolderTreeReBuild		= _bFolderTreeReBuild;
			bool savedRebuildOnAfterCollapse	= _bRebuildOnAfterCollapse;
			tnRoot				= new global::System.Windows.Forms.TreeNode("", 1, 1);
			tnRoot.Tag			= NODE_HAS_NOT_EXPANDED;
			tnLoop				= new global::System.Windows.Forms.TreeNode("", 1, 1);
			tnLoop.Tag			= NODE_HAS_NOT_EXPANDED;
			tnTemp				= new global::System.Windows.Forms.TreeNode("", 1, 1);
			tnTemp.Tag			= NODE_HAS_NOT_EXPANDED;

			tnLoop				= tnRoot	= base.TopNode;
			if(tnRoot == null)	 
			{
				return null;
			}

			while(tnRoot != null)
			{
				tnLoop = tnRoot;
				tnRoot = tnRoot.Parent;
			}
			while(tnLoop != null)
			{
				tnRoot = tnLoop;
				tnLoop = tnLoop.PrevNode;
			}

			iIndexRealPathfromFolderPath = -1;
			tnLoop		= tnRoot;
			strFolderPath	= strPathUpper.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
			while(iIndexRealPathfromFolderPath.Equals(-1) && tnLoop != null)
			{
				tnRoot				= tnLoop;
				strPath				= strRootNodesFromLabelToRealPath(tnRoot.FullPath);
				strPath				= strPath.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
				iIndexRealPathfromFolderPath	= strFolderPath.IndexOf(strPath, 0);

				tnLoop				= tnLoop.NextNode;
			}
			if(iIndexRealPathfromFolderPath == (-1))
			{
				return null;
			}
			
			strPathUpper = _strDesktop.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
			iIndexRealPathfromFolderPath = strFolderPath.IndexOf(strPathUpper, 0);
			if(iIndexRealPathfromFolderPath == 0)
			{
				strFolderPath = strFolderPath.Substring(strPathUpper.Length);
				strFolderPath = "XXX:" + strFolderPath;
			}
			strPathUpper = _strMyDocs.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
			iIndexRealPathfromFolderPath = strFolderPath.IndexOf(strPathUpper, 0);
			if(iIndexRealPathfromFolderPath == 0)
			{
				strFolderPath = strFolderPath.Substring(strPathUpper.Length);
				strFolderPath = "XXX:" + strFolderPath;
			}
			iPathNameCount	= GetNumberOfFolderNamesInAbsoluteFilePath(strFolderPath);
			// The root itself is read with whatever _bFolderTreeReBuild value the caller has set.
			AddDirectories(tnRoot);
			tnRoot.Expand();
			tnRoot.Tag = NODE_HAS_EXPANDED;
			for(i = 1; i<iPathNameCount; i++)
			{
				strPath = GetAnyPartInAbsoluteFilePath(strFolderPath, i);
				if(strPath == "")
					break;

				iNodeCount = tnRoot.Nodes.Count;
				for(j=0;j<iNodeCount;j++)
				{
					strPathUpper = tnRoot.Nodes[j].Text.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
					if(strPath == strPathUpper)
					{
						tnRoot = tnRoot.Nodes[j];
						break;
					}
				}
				if(j==iNodeCount)
				{
					// can't find
								_bFolderTreeReBuild				= savedFolderTreeReBuild;
								_bRebuildOnAfterCollapse		= savedRebuildOnAfterCollapse;
					return null;
				}
							// Turned off for each level below the root, so AddDirectories keeps a
							// node's children once it already has an expanded child.
							_bFolderTreeReBuild	= false;
							AddDirectories(tnRoot);
							tnRoot.Expand();
							tnRoot.Tag = NODE_HAS_EXPANDED;
			}

						_bFolderTreeReBuild					= savedFolderTreeReBuild;
						_bRebuildOnAfterCollapse			= savedRebuildOnAfterCollapse;

			if(bCheck)
			{
				// MANAGED_TREE checks the node, which OnAfterCheck cascades to its loaded
				// children, and colors it red. MANAGED_SINGLE switches the cascade off while
				// checking, so only this node is checked, and colors it red. UNMANAGED_SINGLE
				// leaves the node checked only if one of its children is checked, and colors it
				// black. During a list load, OnAfterCheck leaves the lists alone.
				if(uiAction == MANAGED_TREE)
				{
					tnRoot.Checked		= true;
					tnRoot.ForeColor	= global::System.Drawing.Color.Red;
				}
				else if(uiAction == MANAGED_SINGLE)
				{
					_bCheckboxRecursiveThruChildren = false;
					tnRoot.Checked					= true;
					_bCheckboxRecursiveThruChildren = true;
					tnRoot.ForeColor	= global::System.Drawing.Color.Red;
				}
				else if(uiAction == UNMANAGED_SINGLE)
				{
					_bCheckboxRecursiveThruChildren = false;
					bool bNodeChecked				= false;
					foreach(global::System.Windows.Forms.TreeNode tnChild in tnRoot.Nodes)
					{
						if(tnChild.Checked == true)
						{
							bNodeChecked = true;
							break;
						}
					}
					if(bNodeChecked == false)
					{
						tnRoot.Checked	= false;
					}
					else
					{
						tnRoot.Checked	= true;
					}

					_bCheckboxRecursiveThruChildren = true;
					tnRoot.ForeColor	= global::System.Drawing.Color.Black;

				}
			}

			base.SelectedNode = tnRoot;
			base.SelectedNode.EnsureVisible();

			return tnRoot;
		}
		#endregion
		#region TreeViewOnDragEnter()
		public void TreeViewOnDragEnter(object obj, global::System.Windows.Forms.DragEventArgs dea)
		{
		}
		#endregion
		#region TreeViewOnDragOver()
		/// <summary>
		/// Chooses the drag effect and highlights the node under the cursor. Move is used when it
		/// is allowed. Copy is used when the target was found to be on a different drive, or when
		/// Ctrl is held and Copy is allowed. The different-drive flag is computed further down, so
		/// it affects the effect from the next DragOver on.
		/// </summary>
		public void TreeViewOnDragOver(object obj, global::System.Windows.Forms.DragEventArgs dea)
		{
			// FileDrop and string data both count for the effect here, but TreeViewOnDragDrop acts
			// only on FileDrop data.
			bool bDataIsFile		= dea.Data.GetDataPresent(global::System.Windows.Forms.DataFormats.FileDrop);
			bool bDataIsFolder		= dea.Data.GetDataPresent(global::System.Windows.Forms.DataFormats.StringFormat);
			bool bDataIsFileOrFolder= bDataIsFile || bDataIsFolder;

			if(bDataIsFileOrFolder)
			{
				if ((dea.AllowedEffect & global::System.Windows.Forms.DragDropEffects.Move) != 0)
				{ // Assume Move strategy here for the same drive.
					dea.Effect = global::System.Windows.Forms.DragDropEffects.Move;
				}
				if(_bDropTargetIsOnDifferentDrive == true)
				{ // Force COPY effect for source-target on different drives.
					dea.Effect = global::System.Windows.Forms.DragDropEffects.Copy;
				}

				// Bit value 8 of KeyState is the Ctrl key in WinForms drag events.
				bool bCtlKeyDown = ((dea.KeyState & 8) != 0);

				if ((dea.AllowedEffect & global::System.Windows.Forms.DragDropEffects.Copy) != 0 && bCtlKeyDown == true)
				{ // Ctrl key is down so Copy source file(s)
					dea.Effect = global::System.Windows.Forms.DragDropEffects.Copy;
				}

				global::System.Drawing.Point treeviewPoint = new global::System.Drawing.Point(dea.X, dea.Y);

				// obj is the TreeView raising the event; the event's screen coordinates are
				// converted to client coordinates before the hit test.
				treeviewPoint = ((global::System.Windows.Forms.Control)((global::System.Windows.Forms.TreeView)obj)).PointToClient(treeviewPoint);
				global::System.Windows.Forms.TreeNode tn = ((global::System.Windows.Forms.TreeView)obj).GetNodeAt(treeviewPoint);

				if (tn == null) 
					return;

				// The special node is refused as a target. It is still remembered as the hover
				// node, so a drop on it returns early.
				if(tn.Tag.Equals(NODE_SPECIAL_VIEWALL))
				{
					_tnHoverOLD = tn;
					dea.Effect = global::System.Windows.Forms.DragDropEffects.None;
					return;
				}

				// Still over the same node: the highlight and the drive flag are already set.
				if( tn == _tnHoverOLD)
					return;

				// change model: from label to real
				string strPathReal	= tn.FullPath;
				strPathReal			= strRootNodesFromLabelToRealPath(strPathReal);
				string[] myfiles	= (string[]) dea.Data.GetData(global::System.Windows.Forms.DataFormats.FileDrop);
				// Only the first character, the drive letter, is compared, ignoring case. Example:
				// "D:\a.txt" dropped on "C:\Work" counts as a different drive.
				if(myfiles != null && myfiles.Length > 0 &&
					0 != string.Compare(myfiles[0].Substring(0,1),strPathReal.Substring(0,1),true))
				{ // If draged file(s) and target node are on different drives, set bool flag.  Used in TreeViewOnDragOver().
					_bDropTargetIsOnDifferentDrive = true;
				}
				else
					_bDropTargetIsOnDifferentDrive	= false;
				tn.BackColor	= global::System.Drawing.Color.DarkBlue;
				tn.ForeColor	= global::System.Drawing.Color.White;

				if(_tnHoverOLD != null)
				{
					_tnHoverOLD.BackColor = _colNormalBackColor;
					_tnHoverOLD.ForeColor = _colNormalForeColor;
				}
				_tnHoverOLD = tn;
			}
		}
		#endregion
		#region TreeViewOnDragDrop()
		/// <summary>
		/// Drops onto the last highlighted node. Move is used unless Ctrl or a different drive
		/// forces Copy. A root of a removable or CD drive is checked for a disk first. With a
		/// CopyOrMove subscriber the work goes to it with Confirm true and RenameOnCollision false;
		/// otherwise ShellFileOperations is called. The highlight is cleared at the end.
		/// </summary>
		public void TreeViewOnDragDrop(object obj, global::System.Windows.Forms.DragEventArgs dea)
		{	// user actually drops files onto treeview

			if( _tnHoverOLD == null)
			{ // dropped in white space so no target folder
				return;
			}

			if(_tnHoverOLD.Tag.Equals(NODE_SPECIAL_VIEWALL))
			{
				return;
			}

			bool bDataFile = dea.Data.GetDataPresent(global::System.Windows.Forms.DataFormats.FileDrop);
			if(true == bDataFile)
			{
				{
					if((dea.AllowedEffect & global::System.Windows.Forms.DragDropEffects.Move) != 0)
					{ // We just want to move if Ctrl key isn't down.
						dea.Effect = global::System.Windows.Forms.DragDropEffects.Move;
					}
					if((dea.AllowedEffect & global::System.Windows.Forms.DragDropEffects.Copy) != 0 && (dea.KeyState & 8) != 0)
					{ // Ctrl key is down so Copy source file(s)
						dea.Effect = global::System.Windows.Forms.DragDropEffects.Copy;
					}
				}

				global::System.Windows.Forms.TreeNode tn = _tnHoverOLD;

				astr	= (string[]) dea.Data.GetData(global::System.Windows.Forms.DataFormats.FileDrop); //  these are files we are dropping
				string strPath = tn.FullPath;
				strPath				= strRootNodesFromLabelToRealPath(strPath);
				// The same first-character drive test as DragOver, done again on the drop's own
				// data.
				if(0 != string.Compare(astr[0].Substring(0,1),strPath.Substring(0,1),true))
				{ // drop target is on a different drive so copy here.
					dea.Effect = global::System.Windows.Forms.DragDropEffects.Copy;
				}

				// A three-character path is a bare drive root.
				if(strPath.Length == 3)
				{ // drive root: make sure a removable or CD drive has a disk in it
					string strDriveRoot		= global::System.IO.Path.GetPathRoot(strPath);
					bool bNoDisk			= false;
					uint uiDriveType		= Win32.GetDriveType(strDriveRoot);
					if(uiDriveType == DRIVE_REMOVABLE || uiDriveType == DRIVE_CDROM)
					{
						try
						{
							if(!global::System.IO.Directory.Exists(strDriveRoot))
							{
								bNoDisk = true;
							}
						}
						catch
						{
							bNoDisk = true;
						}
						if(bNoDisk)
						{
							string strMessage = _strInsertDiskMsg + strDriveRoot;
							OneVoice.MessageDialog.Show(strMessage, _strInsertDiskTitle, global::System.Windows.Forms.MessageBoxButtons.OK);
							return;
						}
					}
				}

				if(dea.Effect == global::System.Windows.Forms.DragDropEffects.Copy)
				{
					if(CopyOrMove != null)
					{
						CopyOrMoveEventArgs e;
						e = new CopyOrMoveEventArgs();
						e.Operation = dea.Effect;
						e.TargetDirectory = strPath;
						e.Files = astr;
						e.Confirm = true;
						e.RenameOnCollision = false;
						CopyOrMove(this, e);
					   
					}
					else
					{
						IXVEVO.CUE.Utilities.Shell.ShellFileOperations.CopyFiles(astr, strPath, true);
					}
				}
				else if(dea.Effect == global::System.Windows.Forms.DragDropEffects.Move)
				{
					if(CopyOrMove != null)
					{
						CopyOrMoveEventArgs e;
						e = new CopyOrMoveEventArgs();
						e.Operation = dea.Effect;
						e.TargetDirectory = strPath;
						e.Files = astr;
						e.Confirm = true;
						e.RenameOnCollision = false;
						CopyOrMove(this, e);
					}
					else
					{
						IXVEVO.CUE.Utilities.Shell.ShellFileOperations.MoveFiles(astr, strPath, true);
					}
				}
			}
			else
			{
				dea.Data.GetDataPresent(global::System.Windows.Forms.DataFormats.StringFormat);
			}

			if(_tnHoverOLD != null)
			{
				_tnHoverOLD.BackColor = _colNormalBackColor;
				_tnHoverOLD.ForeColor = _colNormalForeColor;
				_tnHoverOLD = null;
			}
		}
		#endregion
		#region TreeViewOnDragLeave()
		/// <summary>
		/// Restores the hovered node's normal colors and forgets it, so a later drop outside the
		/// tree finds no target.
		/// </summary>
		public void TreeViewOnDragLeave(object obj, System.EventArgs ea)
		{
			if(_tnHoverOLD != null)
			{
				_tnHoverOLD.BackColor = _colNormalBackColor;
				_tnHoverOLD.ForeColor = _colNormalForeColor;
				_tnHoverOLD = null;
			}
		}
		#endregion
		
		#region vCreateOneFileSystemWatcher()
		/// <summary>
		/// Watches str and all its subfolders. If a setting throws, for example on a drive that is
		/// not ready, no watcher is kept and _FSWatcher is set to null. With no SynchronizingObject
		/// set, the handlers run on thread-pool threads, which is why they marshal the work to the
		/// UI thread with Invoke.
		/// </summary>
		public void vCreateOneFileSystemWatcher(string str)
		{
			string strFSWPath;
			_FSWatcher			= new global::System.IO.FileSystemWatcher();
			strFSWPath			= str;
			try 
			{
				_FSWatcher.Path		= strFSWPath; 
				_FSWatcher.IncludeSubdirectories = true;	
				// NotifyFilters.LastAccess is included so we can refresh nodes when new saved cds are added.
				_FSWatcher.NotifyFilter=	global::System.IO.NotifyFilters.CreationTime |
					global::System.IO.NotifyFilters.LastAccess |
					global::System.IO.NotifyFilters.LastWrite |
					global::System.IO.NotifyFilters.DirectoryName |
					global::System.IO.NotifyFilters.Attributes |
					global::System.IO.NotifyFilters.Security |
					global::System.IO.NotifyFilters.Size;	
				_FSWatcher.Changed		+= new global::System.IO.FileSystemEventHandler(OnChanged);
				_FSWatcher.Created		+= new global::System.IO.FileSystemEventHandler(OnCreated);
				_FSWatcher.Deleted		+= new global::System.IO.FileSystemEventHandler(OnDeleted);
				_FSWatcher.Renamed		+= new global::System.IO.RenamedEventHandler(OnRenamed);
				_FSWatcher.EnableRaisingEvents = true;
				_arFileSystemWatcher.Add(_FSWatcher);
			}
			catch(global::System.Exception)
			{ 
				_FSWatcher = null;
			}
		}
		#endregion
		#region 
		/// <summary>
		/// Returns unless e.FullPath is an existing directory, so file changes and vanished paths
		/// are ignored.
		/// </summary>
		public void OnChanged(object source, global::System.IO.FileSystemEventArgs e)
		{
			// Specify what is done when a dir is changed, created, or deleted.
			if( false == global::System.IO.Directory.Exists(e.FullPath) )
			{ // Before I tested this for "A:", VFS_SEARCH has somehow "A:" notification, we don't need this event.
				return;
			}

			global::System.IO.DirectoryInfo dirInfoChange = new global::System.IO.DirectoryInfo(e.FullPath);
			// A changed folder is handled as created, which adds its node only if it is missing.
			_FolderChangeType = FOLDER_CREATED;
			if(_bHideHiddenFolder)
			{
				// With hidden folders hidden, a folder that becomes hidden is handled as deleted
				// and one that becomes visible as created.
				if( (dirInfoChange.Attributes & global::System.IO.FileAttributes.Hidden) == global::System.IO.FileAttributes.Hidden)
				{
					_FolderChangeType = FOLDER_DELETED;
				}
				else if((dirInfoChange.Attributes & global::System.IO.FileAttributes.Hidden) == 0)
				{
					_FolderChangeType = FOLDER_CREATED;
				}
			}
			// Rebuilt with the path split into its directory and name, so subscribers of Changed
			// get the folder's parent and name.
			_ChangedEventArgs = new global::System.IO.FileSystemEventArgs(global::System.IO.WatcherChangeTypes.Changed, global::System.IO.Path.GetDirectoryName(e.FullPath), global::System.IO.Path.GetFileName(e.FullPath));

			
			string strOldFullPath		= e.FullPath;
			// strPath is the path of a directory which contains changed directory
			// 
			// For example:
			// if"C:\p\q\r\s"  an event has changed
			// "C:\p\q\r" is the strPath 
			// "s" is strFolderChanged 
			string strPath;
			string strFolderChanged;
			int iCount			= GetNumberOfFolderNamesInAbsoluteFilePath(strOldFullPath);
			strPath				= GetSubstringAtLeftOfIndex(strOldFullPath, (iCount - 2));
			strFolderChanged	= GetNameOfFolderInAbsoluteFilePath(strOldFullPath);

			_FullPath				= strPath;
			// For a folder at a drive root, such as "C:\S", the joined parts give "C:", so a
			// backslash is added to make "C:\".
			if(_FullPath.Length == 2)
				_FullPath			+= "\\";
			_ChangedFolder			= strFolderChanged ;
			_RenamedFolder			= null;
			
			// Invoke runs the handler synchronously on the UI thread. InvalidOperationException,
			// which Invoke throws when the control has no window handle, is swallowed; any other
			// exception is only traced.
			global::System.Windows.Forms.MethodInvoker del = new global::System.Windows.Forms.MethodInvoker(vDoFolderChangeIfNodeForFilePathIsVisible);
			if (del != null)
			{
				try
				{
					base.Invoke(del);
				}
				catch (global::System.InvalidOperationException)
				{
					;
				}
				catch	(global::System.ArgumentOutOfRangeException)
				{
					;
				}
				catch (global::System.Exception ex)
				{
					global::System.Diagnostics.Trace.WriteLine ("OnChanged() Exception. " + ex.Message + ex.StackTrace.Substring(0, ex.StackTrace.Length) );
				}
			}
			return;
		}
		#endregion
		#region 
		/// <summary>
		/// Every Created event, for a file or a folder, is passed on as FOLDER_CREATED with the
		/// same path split as in OnChanged.
		/// </summary>
		public void OnCreated(object source, global::System.IO.FileSystemEventArgs e)
		{
			_ChangedEventArgs	= new global::System.IO.FileSystemEventArgs(global::System.IO.WatcherChangeTypes.Created, global::System.IO.Path.GetDirectoryName(e.FullPath), global::System.IO.Path.GetFileName(e.FullPath));


			string strOldFullPath		= e.FullPath;
			string strPath;
			string strFolderChanged;
			int iCount			= GetNumberOfFolderNamesInAbsoluteFilePath(strOldFullPath);
			strPath				= GetSubstringAtLeftOfIndex(strOldFullPath, (iCount - 2));
			strFolderChanged	= GetNameOfFolderInAbsoluteFilePath(strOldFullPath);

			_FullPath				= strPath;
			if(_FullPath.Length == 2)
				_FullPath			+= "\\";
			_ChangedFolder			= strFolderChanged ;
			_RenamedFolder			= null;

			_FolderChangeType		= FOLDER_CREATED;
			global::System.Windows.Forms.MethodInvoker del = new global::System.Windows.Forms.MethodInvoker(vDoFolderChangeIfNodeForFilePathIsVisible);
			if (del != null)
			{
				try
				{
					base.Invoke(del);
				}
				catch (global::System.InvalidOperationException)
				{
					;
				}
				catch (global::System.Exception ex)
				{
					global::System.Diagnostics.Trace.WriteLine ("OnCreated() Exception. " + ex.Message + ex.StackTrace.Substring(0, ex.StackTrace.Length) );
				}
			}
			return;
		}
		#endregion
		#region 
		/// <summary>
		/// Passed on as FOLDER_DELETED. The handler removes a child node of that name under the
		/// parent node.
		/// </summary>
		public void OnDeleted(object source, global::System.IO.FileSystemEventArgs e)
		{
			_ChangedEventArgs	= new global::System.IO.FileSystemEventArgs(global::System.IO.WatcherChangeTypes.Deleted, global::System.IO.Path.GetDirectoryName(e.FullPath), global::System.IO.Path.GetFileName(e.FullPath));

			string strOldFullPath		= e.FullPath;
			string strPath;
			string strFolderChanged;
			int iCount			= GetNumberOfFolderNamesInAbsoluteFilePath(strOldFullPath);
			strPath				= GetSubstringAtLeftOfIndex(strOldFullPath, (iCount - 2));
			strFolderChanged	= GetNameOfFolderInAbsoluteFilePath(strOldFullPath);

			_FullPath				= strPath;
			if(_FullPath.Length == 2)
				_FullPath			+= "\\";
			_ChangedFolder			= strFolderChanged ;
			_RenamedFolder			= null;

			_FolderChangeType		= FOLDER_DELETED;
			global::System.Windows.Forms.MethodInvoker del = new global::System.Windows.Forms.MethodInvoker(vDoFolderChangeIfNodeForFilePathIsVisible);
			if (del != null)
			{
				try
				{
					base.Invoke(del);
				}
				catch (global::System.InvalidOperationException)
				{
					;
				}
				catch	(global::System.ArgumentOutOfRangeException)
				{
					;
				}
				catch (global::System.Exception ex)
				{
					global::System.Diagnostics.Trace.WriteLine ("OnDeleted() Exception. " + ex.Message + ex.StackTrace.Substring(0, ex.StackTrace.Length) );
				}
			}
			return;
		}
		#endregion
		#region RENAME
		/// <summary>
		/// The parent path and the old name come from e.OldFullPath, and the new name from
		/// e.FullPath. The original arguments are kept in _RenamedEventArgs so the handler can pass
		/// them on through Renamed.
		/// </summary>
		public void OnRenamed(object source, global::System.IO.RenamedEventArgs e)
		{
			_RenamedEventArgs =  e;
			string strOldFullPath = e.OldFullPath;

			string strTemp;
			string strOldFolder;
			int		i	= GetNumberOfFolderNamesInAbsoluteFilePath(strOldFullPath);
			strTemp		= GetSubstringAtLeftOfIndex(strOldFullPath, (i - 2));
			strOldFolder	= GetNameOfFolderInAbsoluteFilePath(strOldFullPath);
			strOldFullPath = strTemp;

			_FullPath				= strOldFullPath;  // assigned to _FullPath for long file folder name, not just "stra~01.a"
			if(_FullPath.Length == 2)
				_FullPath			+= "\\";
			_ChangedFolder			= strOldFolder ;

			string strNewFolder;
			string strNewFullPath = e.FullPath; 
			strNewFolder		= GetNameOfFolderInAbsoluteFilePath(strNewFullPath);
			_RenamedFolder			= strNewFolder;

			_FolderChangeType		= FOLDER_RENAMED;
			global::System.Windows.Forms.MethodInvoker del = new global::System.Windows.Forms.MethodInvoker(vDoFolderChangeIfNodeForFilePathIsVisible);
			// try-catch block below is work around (perhaps) a .net base fx exception.
			if (del != null)
			{
				try
				{
					base.Invoke( del );
				}
				catch (global::System.InvalidOperationException)
				{
					;
				}
				catch (global::System.Exception ex)
				{
					global::System.Diagnostics.Trace.WriteLine ("OnRenamed() Exception. " + ex.Message + ex.StackTrace.Substring(0, ex.StackTrace.Length) );
				}
			}
		}
		#endregion
		#region vDoFolderChangeIfNodeForFilePathIsVisible()
		/// <summary>
		/// Runs on the UI thread. It copies the shared fields, raises Renamed or Changed, and then
		/// looks for the node of the parent folder. It walks down from the matching root, but stops
		/// at any node on the way that is neither visible nor already expanded, since that node
		/// will be read fresh when expanded. At the parent it adds, removes or relabels the child
		/// and updates the lists. The selection in place at entry is restored.
		/// </summary>
		public void vDoFolderChangeIfNodeForFilePathIsVisible()
		{

			// 0.We need to have a path and a folder name
			// 1.Check if the path is to be displayed by the current node selection at Directory Manager
			//   no:	ignore this event
			//   yes:	1)if treenodelabel is not expanded, ignore this event 
			//			2)go and check the contents below current node 
			//			3)against current real folders to see if the folder we want is there
			// 2.Re-sync TreeView tnode collection 

			string strPathUpper				= _FullPath ;
			string strFolderChanged			= _ChangedFolder;
			string strRenamedFolder			= _RenamedFolder;
			uint iFolderChangeType			= _FolderChangeType;
	
			// With no node selected nothing happens, and the events are not raised either.
			if(base.SelectedNode == null)
				return;

			global::System.Windows.Forms.TreeNode tnAlt;
			tnAlt							= base.SelectedNode;

			if(strPathUpper == null)
			{
				return;
			}
            // The callbacks pad a root to "C:\", so a real parent path is at least three
            // characters.
            if(strPathUpper.Length < 3)
            {
                return ;
            
            }

			if(_FolderChangeType == FOLDER_RENAMED)
			{	// pass the event to the DicrectoryManager
				if(Renamed != null)
				{
					Renamed(this, _RenamedEventArgs);
				}
			}

			if(_FolderChangeType == FOLDER_DELETED)
			{	// pass the event to the DicrectoryManager
				if(Changed != null)
				{
					Changed(this, _ChangedEventArgs);
				}
			}
			if(_FolderChangeType == FOLDER_CREATED)
			{	// pass the event to the DicrectoryManager
				if(Changed != null)
				{
					Changed(this, _ChangedEventArgs);
				}
			}

			global::System.Windows.Forms.TreeNode tnRoot;
			global::System.Windows.Forms.TreeNode tnLoop;
			global::System.Windows.Forms.TreeNode tnTemp;

			tnRoot				= new global::System.Windows.Forms.TreeNode("", 1, 1);
			tnRoot.Tag			= NODE_HAS_NOT_EXPANDED;
			tnLoop				= new global::System.Windows.Forms.TreeNode("", 1, 1);
			tnLoop.Tag			= NODE_HAS_NOT_EXPANDED;
			tnTemp				= new global::System.Windows.Forms.TreeNode("", 1, 1);
			tnTemp.Tag			= NODE_HAS_NOT_EXPANDED;

			tnLoop				= tnRoot	= base.TopNode;
			if(tnRoot == null)	 
			{
				return;
			}
			while(tnRoot != null)
			{
				tnLoop = tnRoot;
				tnRoot = tnRoot.Parent;
			}
			while(tnLoop != null)
			{
				tnRoot = tnLoop;
				tnLoop = tnLoop.PrevNode;
			}
			int iIndexRealPathfromFolderPath	= -1;
			global::System.String strPath, strLabelPath;


			/*-- ROOT LEVEL handle below */
			tnLoop				= tnRoot;
			string strFolderPath				= strPathUpper.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
			// The same root search as in ExpandPath: the first root whose disk path appears in the
			// upper-cased parent path is used.
			while(iIndexRealPathfromFolderPath.Equals(-1) && tnLoop != null)
			{
				tnRoot				= tnLoop;
				strPath				= strRootNodesFromLabelToRealPath(tnRoot.FullPath);
				strPath				= strPath.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
				iIndexRealPathfromFolderPath	= strFolderPath.IndexOf(strPath, 0);

				tnLoop				= tnLoop.NextNode;
				// when it is true, tnRoot is correct drive node
			}
			if(iIndexRealPathfromFolderPath == (-1)) // incorrect path
			{
				return;
			}

			string strIgnored				= strFolderPath;
			bool bIsDesktopOrMyDocs			= false;

			// Desktop and My Documents paths get the same "XXX:" rewrite as in ExpandPath.
			// bIsDesktopOrMyDocs makes the loop below run a second time, under the drive node.
			string strBefore			= _strDesktop.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
			iIndexRealPathfromFolderPath	=  strFolderPath.IndexOf(strBefore, 0);
			if( iIndexRealPathfromFolderPath == 0 )
			{
					bIsDesktopOrMyDocs				= true;
					strFolderPath					= strFolderPath.Substring(strBefore.Length);
					strFolderPath					= "XXX:" + strFolderPath;
			}
			strBefore					= this._strMyDocs.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
			iIndexRealPathfromFolderPath			= strFolderPath.IndexOf(strBefore, 0);
			if( iIndexRealPathfromFolderPath == 0 )
			{
				bIsDesktopOrMyDocs				= true;
				strFolderPath					= strFolderPath.Substring(strBefore.Length);
				strFolderPath					= "XXX:" + strFolderPath;
			}
			while(true) // for a path under Desktop or My Documents, run again on its drive node
			{
				int iPathNameCount				= GetNumberOfFolderNamesInAbsoluteFilePath(strFolderPath);
				tnLoop							= tnRoot;
				tnLoop.Tag						= NODE_HAS_EXPANDED;


				for(int i = 1; i<iPathNameCount; i++)
				{
					strPath			= GetAnyPartInAbsoluteFilePath(strFolderPath, i);
					if(strPath == "")
						break;

					int iNodeCount			= tnLoop.Nodes.Count;
					int j;
					for(j=0;j<iNodeCount;j++)
					{
						strLabelPath		= tnLoop.Nodes[j].Text.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
						if(strPath == strLabelPath)
						{
							// A matching child that is neither visible nor already read stops the
							// update, because its children will be read from disk when it is
							// expanded.
							if(tnLoop.Nodes[j].IsVisible || tnLoop.Nodes[j].Tag.Equals(NODE_HAS_EXPANDED))
							{
								tnLoop = tnLoop.Nodes[j];
								break;
							}
							else
							{
								return;
							}
						}
					}
					if(j==iNodeCount)
					{
						return;		// can't find
					}
				}

				/*-- another LEVEL handle below */

				string strNewFolderLabel;
				global::System.IO.DirectoryInfo dirInfoGetFolderInfo;
				global::System.IO.DirectoryInfo[] arrdirInfosGetFolderInfos;
				global::System.Windows.Forms.TreeNode tnNewFolder;
	
				base.BeginUpdate();
				// For a creation, the parent's folders are listed so the name can take the exact
				// spelling found on disk, matched ignoring case.
				if(iFolderChangeType == FOLDER_CREATED)
				{
					string strOPath;
					strOPath		= tnLoop.FullPath;
					strOPath		= strRootNodesFromLabelToRealPath(strOPath);
					dirInfoGetFolderInfo = new global::System.IO.DirectoryInfo(strOPath);

					try
					{
						arrdirInfosGetFolderInfos = dirInfoGetFolderInfo.GetDirectories();
					}
					catch
					{
						base.EndUpdate();
						base.SelectedNode = tnAlt;
						return;
					}

					// Long File Name versus Short File Name
					foreach(global::System.IO.DirectoryInfo di in arrdirInfosGetFolderInfos)
					{
						if(string.Compare(strFolderChanged, di.Name, true) == 0)
						{
							strFolderChanged = di.Name; // di.Name is the LONG Folder FileName e.g. Long_file_folder_Name.00x
							break;
						}
					}

					tnNewFolder						= new global::System.Windows.Forms.TreeNode(strFolderChanged, FOLDER_CLSD, FOLDER_OPEN);
					tnNewFolder.Tag					= NODE_HAS_NOT_EXPANDED;
					int iNodeCount					=tnLoop.Nodes.Count;


					// 
					//because of ManageFiesTab DragDropManager,we will get their tempfolder when drop files otherwise.
					//So add this condition

					bool bExited					= false;

					// No node is added when a child with the same text already exists, ignoring
					// case, which also covers OnChanged reports about folders already shown.
					for(int i=0;i<iNodeCount;i++)
					{
						if(string.Compare(tnLoop.Nodes[i].Text,tnNewFolder.Text,true) == 0)
						{
							bExited					= true;
							break;
						}
					}
					if(!bExited)
					{
						tnLoop.Nodes.Add(tnNewFolder);
						// Reads the new folder's own subfolders one level deep.
						AddDirectories(tnNewFolder);
					}

					// Builds the new folder's full path for the managed-tree test. Example: parent
					// "C:\" gives "C:\New", and parent "C:\P" gives "C:\P\New". A folder created
					// inside a managed tree appears checked and red.
					int iLength						= strPathUpper.Length;
					strNewFolderLabel				= "\\";
					if(string.Compare(strPathUpper.Substring(iLength-1), strNewFolderLabel, true) == 0)
					{
						strNewFolderLabel			= strPathUpper + strFolderChanged;
					}
					else
					{
						strNewFolderLabel			= strPathUpper + "\\" + strFolderChanged;
					}

					bool bReturned					= bSelfOrAncestorIsMgdTree(tnNewFolder, strNewFolderLabel);
					if(bReturned)
					{
						tnNewFolder.Checked			= true;
						tnNewFolder.ForeColor		= global::System.Drawing.Color.Red;
					}
				}
				else if(iFolderChangeType == FOLDER_DELETED)
				{
					// For a deletion, the matching child's list entries and everything below are
					// removed, ancestors left with no checked child are unchecked, and then the
					// node goes. If no child matches, the method restores the selection and
					// returns.
					int iCount						= tnLoop.Nodes.Count;
					if(iCount > 0)
					{
						int j;
						for(j = 0; j<iCount;j++)
						{
							if(string.Compare(tnLoop.Nodes[j].Text,strFolderChanged,true) == 0)
							{
								global::System.Windows.Forms.TreeNode tnAbout2BDeletedNode = tnLoop.Nodes[j];
								bRemoveRelatedItemsInThreeLists(tnAbout2BDeletedNode, false);
								vUncheckAncestorsIfApplicable(tnLoop.Nodes[j], tnLoop.Nodes[j].FullPath);
								tnLoop.Nodes[j].Nodes.Clear(); // delete subnodes here
								tnLoop.Nodes[j].Remove();
								break;
							}
						}
						if(j == iCount)
						{
							base.EndUpdate();
							base.SelectedNode = tnAlt;
							return;
						}
					}
				}
				else if(iFolderChangeType == FOLDER_RENAMED)
				{
					// For a rename, the new name takes its disk spelling, the matching child is
					// relabelled, and list entries under the old path are rewritten to the new
					// path.
					string strNOPath;
					strNOPath = tnLoop.FullPath;
					strNOPath		= strRootNodesFromLabelToRealPath(strNOPath);

					dirInfoGetFolderInfo = new global::System.IO.DirectoryInfo(strNOPath);
					try
					{
						arrdirInfosGetFolderInfos = dirInfoGetFolderInfo.GetDirectories();
					}
					catch
					{
						base.EndUpdate();
						base.SelectedNode = tnAlt;
						return;
					}

					// Long File Name versus Short File Name
					foreach(global::System.IO.DirectoryInfo di in arrdirInfosGetFolderInfos)
					{
						if(string.Compare(strRenamedFolder, di.Name, true) == 0)
						{
							strRenamedFolder = di.Name; // di.Name is the LONG Folder FileName e.g. Long_file_folder_Name.00x
							break;
						}
					}

					int iCount						= tnLoop.Nodes.Count;

					if(iCount > 0)
					{
						int i;
						for(i=0;i<iCount;i++)
						{
							if(string.Compare(tnLoop.Nodes[i].Text, strFolderChanged, true) == 0)
							{
								tnLoop.Nodes[i].Text			= strRenamedFolder;
								int iLength					= strPathUpper.Length;
								string strR					= @"\";
								if(string.Compare(strPathUpper.Substring(iLength-1), strR, true) == 0)
								{
									strNewFolderLabel		= strPathUpper + strFolderChanged;
									strPath					= strPathUpper + strRenamedFolder;
								}
								else
								{
									strNewFolderLabel		= strPathUpper + "\\" + strFolderChanged;
									strPath					= strPathUpper + "\\" + strRenamedFolder;
								}
								bRenameRelatedItemsInAllThreeLists(strNewFolderLabel, strPath);
								break;
							}				
						}
						if(i == iCount)
						{
							base.EndUpdate();
							base.SelectedNode = tnAlt;
							return;
						}
					}
				}
				base.EndUpdate();
				base.SelectedNode = tnAlt;

				// A drive path is done after one pass. For Desktop or My Documents, the original
				// path is restored and the loop runs again under a drive node. That node is
				// searched for from three roots past the matched root, taking the first one whose
				// label starts with the Desktop path's first letter.
				if(bIsDesktopOrMyDocs == false)
				{
					break;
				}
				{
					bIsDesktopOrMyDocs				= false;
					strFolderPath					= strIgnored;
					tnRoot							= tnRoot.NextNode;
					tnRoot							= tnRoot.NextNode;
					tnRoot							= tnRoot.NextNode;
					tnLoop							= tnRoot;
					{
						string strUpDesktop				= _strDesktop.Substring(0,1);
						
						while(tnLoop != null)
						{
							tnRoot							= tnLoop;
							if( string.Compare(
							  tnRoot.FullPath.Substring(0,1), strUpDesktop, true) == 0 )
							{
								break;
							}
							tnLoop					= tnLoop.NextNode;
						}
						
						if(tnLoop == null)
						{
							string strUpMyDocs	= _strMyDocs.Substring(0,1);
							while(tnLoop != null)
							{
								tnRoot							= tnLoop;
								if( string.Compare(tnRoot.FullPath.Substring(0,1), strUpMyDocs , true) == 0 )
								{
									break;
								}
								tnLoop					= tnLoop.NextNode;
							}
						}
						if(tnLoop == null)
						{
							break;
						}
					}
				}
			}
		}
		#endregion
		#region GetManangedFolderTrees(), GetManangedFolderSingles(), GetUnmanagedFolderSingles()
		//		sample
		//		// as treeview1_mydocstab could be in check-mode
		//		string[] MgdTree, MgdSingle, UnMgdSingle;
		//		MgdTree = new string[ManagedFolderTreesPaths.Count];
		//		MgdSingle = new string[ManagedFolderSinglePaths.Count];
		//		UnMgdSingle = new string[UnmanagedFolderSinglePaths.Count];
		//		ManagedFolderTreesPaths.CopyTo(MgdTree);
		//		ManagedFolderSinglePaths.CopyTo(MgdSingle);
		//		UnmanagedFolderSinglePaths.CopyTo(UnMgdSingle);
		//		bool bResult;
		//		bResult = treeview1_mydocstab.SetMgdTreeMgdSingleUnmgdSingle(MgdTree, MgdSingle, UnMgdSingle); 

		public bool SetMgdTreeMgdSingleUnmgdSingle(string[] MgdTree, string[] MgdSingle, string[] UnMgdSingle) 
		{
			// Loads the three lists. Each is cleared; then every entry is upper-cased, added, and
			// expanded to with the matching check action. With checkboxes on, rebuilds on expand
			// and collapse are switched off and stay off, so the checks set here survive browsing.
			// Only the unmanaged-singles result is returned.
			_bIsDoingThreeLists			= true;
			_bSetOperationInProgress	= true;
			if(this.CheckBoxes == true)
			{
				_bFolderTreeReBuild		= _bRebuildOnAfterCollapse	= false;
			}
			else
			{
				_bFolderTreeReBuild		= _bRebuildOnAfterCollapse	= true;
			}
			// reset three list here
			_arManagedFolderTrees.Clear();
			_arManagedFolderSingles.Clear();
			_arUnmanagedFolderSingles.Clear();

			// then set three list here
			bool bResult	= SetManangedFolderTrees(MgdTree);
			bResult			= SetManangedFolderSingles(MgdSingle);
			bResult			= SetUnmanangedFolderSingles(UnMgdSingle);
			_bSetOperationInProgress = false;
			return bResult;
		}
		/// <summary>
		/// Returns false and adds nothing for a null array, an empty array or a null first entry.
		/// An empty string ends the loop, so later entries are skipped. Entries are added even when
		/// ExpandPathNoRebuild finds no node for them. PrintValues writes the list to the console.
		/// </summary>
		private bool SetManangedFolderTrees(string[] folders)
		{
			if(folders == null)
				return false;
			if(folders.Length == 0)
				return false;
			if(folders[0] == null)
				return false;
			string strTemp				= "";
			foreach(string str in folders)
			{
				if(str == "")
				{
					break;
				}
				strTemp					= str.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
				_arManagedFolderTrees.Add(strTemp);
				ExpandPathNoRebuild(strTemp, true, MANAGED_TREE);
			}
			PrintValues(_arManagedFolderTrees);
			return true;
		}
		/// <summary>
		/// Same input rules as SetManangedFolderTrees, applied to the managed singles.
		/// </summary>
		private bool SetManangedFolderSingles(string[] folders)
		{
			if(folders == null)
				return false;
			if(folders.Length == 0)
				return false;
			if(folders[0] == null)
				return false;
			string strTemp				= "";
			foreach(string str in folders)
			{
				if(str == "")
				{
					break;
				}
				strTemp					= str.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
				_arManagedFolderSingles.Add(strTemp);
				ExpandPathNoRebuild(strTemp, true, MANAGED_SINGLE);
			}
			PrintValues(_arManagedFolderSingles);
			return true;
		}
		/// <summary>
		/// Same input rules again, applied to the unmanaged singles.
		/// </summary>
		private bool SetUnmanangedFolderSingles(string[] folders)
		{
			if(folders == null)
				return false;
			if(folders.Length == 0)
				return false;
			if(folders[0] == null)
				return false;
			string strTemp				= "";
			foreach(string str in folders)
			{
				if(str == "")
				{
					break;
				}
				strTemp					= str.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
				_arUnmanagedFolderSingles.Add(strTemp);
				ExpandPathNoRebuild(strTemp, true, UNMANAGED_SINGLE);
			}
			PrintValues(_arUnmanagedFolderSingles);
			return true;
		}
		public System.Collections.ArrayList GetManangedFolderTrees()
		{
			// Returns a shallow copy, so changing the returned list leaves this list unchanged;
			// the same holds for the two getters below.
			return (System.Collections.ArrayList)_arManagedFolderTrees.Clone();
		}
		public System.Collections.ArrayList GetManangedFolderSingles()
		{
			return (System.Collections.ArrayList)_arManagedFolderSingles.Clone();
		}
		public System.Collections.ArrayList GetUnmanagedFolderSingles()
		{
			return (System.Collections.ArrayList)_arUnmanagedFolderSingles.Clone();
		}
		// True when strPath is strFolder or lies below it, taken at whole folder names: "C:\AB" is
		// not below "C:\A".
		private static bool bIsSameOrBelow(string strPath, string strFolder)
		{
			// Examples: strPath "C:\AB" with folder "C:\A" tests "C:\AB\" against "C:\A\" and
			// gives false. "C:\A\X" gives true. A folder of "C:\" trims to "C:" and becomes "C:\",
			// which matches everything on C. Case matters, so callers pass upper-cased strings.
			char chSep					= global::System.IO.Path.DirectorySeparatorChar;
			return (strPath + chSep).StartsWith(strFolder.TrimEnd(chSep) + chSep);
		}
		private bool bRemoveRelatedItemsInThreeLists(global::System.Windows.Forms.TreeNode tn, bool bIsChecked)
		{		
			// Removes from all three lists every entry equal to or below the node's upper-cased
			// disk path, and always returns true.
			string strPath				= strRootNodesFromLabelToRealPath(tn.FullPath);// bIsChecked is for nothing in this method
			strPath						= strPath.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);

			int iIndex;
			int iCount;
			iCount						= _arManagedFolderTrees.Count;

			// MANAGED TREES
			for(iIndex = 0; iIndex<iCount; iIndex++)
			{
				// The upper-cased path and everything below it are dropped; a sibling with a
				// longer name, "C:\AB" for "C:\A", is kept.
				if(bIsSameOrBelow(_arManagedFolderTrees[iIndex].ToString(), strPath) == true)
				{
					// After RemoveAt, the index and count step back one so the entry that shifted
					// into this slot is checked too.
					_arManagedFolderTrees.RemoveAt(iIndex);
					iCount				-= 1;
					iIndex				-= 1;
				}
			}
			iCount						= _arManagedFolderSingles.Count;
			// MANAGED SINGLES
			for(iIndex = 0; iIndex<iCount; iIndex++)
			{
				if(bIsSameOrBelow(_arManagedFolderSingles[iIndex].ToString(), strPath) == true)
				{
					_arManagedFolderSingles.RemoveAt(iIndex);
					iCount				-= 1;
					iIndex				-= 1;
				}
			}
			iCount						= _arUnmanagedFolderSingles.Count;
			// UNMANAGED SINGLES
			for(iIndex = 0; iIndex<iCount; iIndex++)
			{
				if(bIsSameOrBelow(_arUnmanagedFolderSingles[iIndex].ToString(), strPath) == true)
				{
					_arUnmanagedFolderSingles.RemoveAt(iIndex);
					iCount				-= 1;
					iIndex				-= 1;
				}
			}
			return true;
		}
		/// <summary>
		/// Rewrites every entry at or below the old folder by swapping the prefix. Example: old
		/// "C:\A", new "C:\B", entry "C:\A\X" becomes "C:\B" plus "\X", which is "C:\B\X". Insert
		/// followed by RemoveAt(iIndex+1) replaces the entry in place, so the count stays the same.
		/// </summary>
		private bool bRenameRelatedItemsInAllThreeLists(string strOldFolder, string strRenamedFolder)
		{		
			string strPathOld			= strOldFolder.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
			string strPathChanged		= strRenamedFolder.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);

			string strMid;
			string strFinal;
			int iIndex;
			int iCount;

			int iLengthOld				= strPathOld.Length;
			// this is a three-list rename method

			// MANAGED TREES
			iCount						= _arManagedFolderTrees.Count;
			for(iIndex = 0; iIndex<iCount; iIndex++)
			{
				string strTemp			= _arManagedFolderTrees[iIndex].ToString();
				if(bIsSameOrBelow(strTemp, strPathOld) == true)
				{
					strMid				= strTemp.Substring(iLengthOld);
					strFinal			= strPathChanged + strMid;
					_arManagedFolderTrees.Insert(iIndex, strFinal);
					_arManagedFolderTrees.RemoveAt(iIndex+1);
				}
			}
			// MANAGED SINGLES
			iCount						= _arManagedFolderSingles.Count;
			for(iIndex = 0; iIndex<iCount; iIndex++)
			{
				string strTemp			= _arManagedFolderSingles[iIndex].ToString();
				if(bIsSameOrBelow(strTemp, strPathOld) == true)
				{
					strMid				= strTemp.Substring(iLengthOld);
					strFinal			= strPathChanged + strMid;
					_arManagedFolderSingles.Insert(iIndex, strFinal);
					_arManagedFolderSingles.RemoveAt(iIndex+1);
				}
			}
			// UNMANAGED  SINGLES
			iCount						= _arUnmanagedFolderSingles.Count;
			for(iIndex = 0; iIndex<iCount; iIndex++)
			{
				string strTemp			= _arUnmanagedFolderSingles[iIndex].ToString();
				if(bIsSameOrBelow(strTemp, strPathOld) == true)
				{
					strMid				= strTemp.Substring(iLengthOld);
					strFinal			= strPathChanged + strMid;
					_arUnmanagedFolderSingles.Insert(iIndex, strFinal);
					_arUnmanagedFolderSingles.RemoveAt(iIndex+1);
				}
			}
			return true;
		}
		/// <summary>
		/// Records the path as an unmanaged single when some managed tree contains it or equals it,
		/// and returns whether one did. tn is not read.
		/// </summary>
		private bool bAddIntoUnmgdSingleListIfAncestorIsMgdTree(global::System.Windows.Forms.TreeNode tn, string strPathUpper)
		{
			int iIndex;
			int iCount;
			bool bIsAncestorAMgdTree	= false;
			iCount						= _arManagedFolderTrees.Count;
			string strPathUnchecked		= strPathUpper.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
			for(iIndex = 0; iIndex<iCount; iIndex++)
			{	// decide if this node's ancestor is a Managed Tree
				if(bIsSameOrBelow(strPathUnchecked, _arManagedFolderTrees[iIndex].ToString()) == true)
				{
					bIsAncestorAMgdTree	= true; // case 1 , example this is a child of [c:\Norway\NORWAY\Alesund]
					break;
				}
			}
			if(bIsAncestorAMgdTree)
				_arUnmanagedFolderSingles.Add(strPathUnchecked);

			return bIsAncestorAMgdTree;
		}
		/// <summary>
		/// If no managed tree already contains the path, managed trees lying at or under it are
		/// removed and the path is added. Example: with the list {"C:\P\Q"}, checking "C:\P"
		/// removes "C:\P\Q" and adds "C:\P". Returns true when a containing tree was found.
		/// </summary>
		private bool bAddIntoMgdTreeListIfAncestorIsNotMgdTree(global::System.Windows.Forms.TreeNode tn, string strPathUpper)
		{
			int iIndex;
			int iCount;
			bool bIsAncestorAMgdTree	= false;
			iCount						= _arManagedFolderTrees.Count;
			string strPathChecked		= strPathUpper.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);

			for(iIndex = 0; iIndex<iCount; iIndex++)
			{	// decide if this node's ancestor is a Managed Tree
				if(bIsSameOrBelow(strPathChecked, _arManagedFolderTrees[iIndex].ToString()) == true)
				{
					bIsAncestorAMgdTree	= true; // case 1 , example this is a child of [c:\Norway\NORWAY\Alesund]
					break;
				}
			}
			if(bIsAncestorAMgdTree == false)
			{	// case2
				for(iIndex = 0; iIndex<iCount; iIndex++)
				{	// example this is c:\Norway, [c:\Norway\NORWAY\Alesund] is in this list,
					// so we remove [c:\Norway\NORWAY\Alesund]
					if(bIsSameOrBelow(_arManagedFolderTrees[iIndex].ToString(), strPathChecked) == true)
					{
						_arManagedFolderTrees.RemoveAt(iIndex);
						iCount		-= 1;
						iIndex		-= 1;
					}
				}
				_arManagedFolderTrees.Add(strPathChecked); 
			}
			return bIsAncestorAMgdTree;
		}
		/// <summary>
		/// True when the path equals a managed tree or lies below one. The path is upper-cased
		/// first, to match the stored entries.
		/// </summary>
		private bool bSelfOrAncestorIsMgdTree(global::System.Windows.Forms.TreeNode tn, string strPathUpper)
		{
			int iIndex;
			int iCount;
			bool bIsSelfOrAncestorAMgdTree	= false;
			iCount						= _arManagedFolderTrees.Count;
			string strPath				= strPathUpper.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);

			for(iIndex = 0; iIndex<iCount; iIndex++)
			{	// decide if this node or its ancestor is a Managed Tree
				if(bIsSameOrBelow(strPath, _arManagedFolderTrees[iIndex].ToString()) == true)
				{
					bIsSelfOrAncestorAMgdTree	= true; // case 1 , example this is a child of [c:\Norway\NORWAY\Alesund]
					break;
				}
			}
			return bIsSelfOrAncestorAMgdTree;
		}
		/// <summary>
		/// Exact match against the managed trees, ignoring case.
		/// </summary>
		private bool bSelfIsMgdTree(global::System.Windows.Forms.TreeNode tn, string strPath)
		{
			int iIndex;
			int iCount;
			bool bIsSelfAMgdTree		= false;
			iCount						= _arManagedFolderTrees.Count;
			for(iIndex = 0; iIndex<iCount; iIndex++)
			{	// decide if this node is a Managed Tree
				if(string.Compare(strPath, _arManagedFolderTrees[iIndex].ToString(), true) == 0)
				{
					bIsSelfAMgdTree	= true;
					break;
				}
			}
			return bIsSelfAMgdTree;
		}

		/// <summary>
		/// Exact match against the managed singles, ignoring case.
		/// </summary>
		private bool bSelfIsMgdSingle(global::System.Windows.Forms.TreeNode tn, string strPath)
		{
			int iIndex;
			int iCount;
			bool bIsSelfAMgdSingle			= false;
			iCount							= _arManagedFolderSingles.Count;
			for(iIndex = 0; iIndex<iCount; iIndex++)
			{	// decide if this node is a Managed Single
				if(string.Compare(strPath, _arManagedFolderSingles[iIndex].ToString(), true) == 0)
				{
					bIsSelfAMgdSingle	= true;
					break;
				}
			}
			return bIsSelfAMgdSingle;
		}

		/// <summary>
		/// True when no child other than the one at strBottomNodeFullPath is checked; a node
		/// without children gives true. Deletion uses this to ignore the node that is about to go.
		/// </summary>
		private bool bHasNoChildOrNoChildIsChecked(global::System.Windows.Forms.TreeNode tn, string strBottomNodeFullPath)
		{
			int iIndex;
			int iCount;
			bool bNoChildOrNoChildIsChecked;
			iCount = tn.Nodes.Count;
			bNoChildOrNoChildIsChecked = true;
			for(iIndex = 0; iIndex<iCount; iIndex++)
			{
				if(tn.Nodes[iIndex].Checked == true 
					&& 0 != string.Compare(tn.Nodes[iIndex].FullPath, strBottomNodeFullPath, true))
				{
					bNoChildOrNoChildIsChecked = false;
					break;
				}
			}
			return bNoChildOrNoChildIsChecked;
		}

		/// <summary>
		/// Climbs from tn's parent, unchecking each checked, non-red ancestor that has no other
		/// checked child. It stops at the first ancestor that is unchecked, red, or still has a
		/// checked child. The guard keeps OnAfterCheck from reacting to these changes.
		/// </summary>
		private void vUncheckAncestorsIfApplicable(global::System.Windows.Forms.TreeNode tn, string strTreeNodeFullPath)
		{
			global::System.Windows.Forms.TreeNode tnParent = tn.Parent;
			_bTreeInCheckProcess = true;
			base.BeginUpdate();
			while(tnParent != null)
			{
				if(tnParent.Checked == true && tnParent.ForeColor != global::System.Drawing.Color.Red)
				{
					if(bHasNoChildOrNoChildIsChecked(tnParent, strTreeNodeFullPath))
					{
						tnParent.Checked = false;
						tnParent = tnParent.Parent;
					}
					else
						break;
				}
				else
					break;
			}
			_bTreeInCheckProcess = false;
			base.EndUpdate();
		}

		/// <summary>
		/// Finds a watcher by drive root: the text before the first backslash plus a backslash,
		/// compared with each watcher's Path ignoring case. Example: "C:\Work\New" gives "C:\".
		/// Returns false when no watcher matches, for example for an unwatched removable drive.
		/// </summary>
		public bool bEnableRaisingEventsForOneFSW(string strFullPath, bool bEnable)
		{
			string strFirstPart = GetFirstPartInNodeFullPath(strFullPath) + "\\";
			strFirstPart = strFirstPart.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
			string strFSWPath;
			bool bMatched = false;
			foreach(global::System.IO.FileSystemWatcher fsw in _arFileSystemWatcher)
			{
				strFSWPath		= fsw.Path.ToString().ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
				if(string.Compare(strFirstPart, strFSWPath, true) == 0)
				{
					fsw.EnableRaisingEvents	= bEnable;
					bMatched = true;
					break;
				}
			}
			
			return bMatched;
		}
		#endregion
		#region CMenuOnFolderRename()
		/// <summary>
		/// Starts label editing on the right-clicked node, or on the selected node. Reading
		/// FullPath throws for a node no longer in a tree, and then SelectedNode is used instead.
		/// Roots cannot be renamed and get a dialog.
		/// </summary>
		public void MenuOnFolderRename(object obj, System.EventArgs ea)
		{
			global::System.Windows.Forms.TreeNode tn;
			if(_tnSelectedForAction != null)
			{
				tn = _tnSelectedForAction;
				try
				{
					string tempFullPath = tn.FullPath;
				}
				catch
				{
					tn	= this.SelectedNode;
				}
			}
			else
			{
				tn = this.SelectedNode;
			}
			_tnSelectedForAction = null;
			bool bSelNodeOK;

			if(tn == null)						bSelNodeOK = false;
			else if(tn.Parent == null)			bSelNodeOK = false;
			else								bSelNodeOK = true;

			if(bSelNodeOK == true)
			{
				if(tn.IsEditing == false)
				{
					tn.BeginEdit();
				}
			}
			else
			{
				OneVoice.MessageDialog.Show(_strNodeSelectionErr, _strInvalidSelCaption,
					global::System.Windows.Forms.MessageBoxButtons.OK, 
					global::System.Windows.Forms.MessageBoxIcon.Stop
					);
			}
		}
		#endregion
		#region TreeNodeOnBeforeLabelEdit()
		/// <summary>
		/// Cancels the edit when there is no node or the node is a root.
		/// </summary>
		public void DirectoryTreeViewOnBeforeLabelEdit(object obj, global::System.Windows.Forms.NodeLabelEditEventArgs tvea)
		{
			global::System.Windows.Forms.TreeNode tn;
			if(_tnSelectedForAction != null)
			{
				tn = _tnSelectedForAction;
			}
			else
			{
				tn = this.SelectedNode;
			}
			_tnSelectedForAction = null;

			bool bSelNodeOK;
			if(tn == null)						bSelNodeOK = false;
			else if(tn.Parent == null)			bSelNodeOK = false;
			else								bSelNodeOK = true;

			if(bSelNodeOK == false)
			{
				tvea.Node.EndEdit(true);
				tvea.CancelEdit = true;
			}
		}
		#endregion
		#region TreeNodeOnAfterLabelEdit()
		/// <summary>
		/// Checks the edited label: a blank label, leading or trailing spaces, or characters
		/// Windows forbids in a name each show a dialog and reopen editing. An unchanged path just
		/// ends the edit. Otherwise the folder is moved on disk with its drive's watcher paused,
		/// the lists follow, and Renamed is raised. A null label, an edit left without typing, only
		/// re-enables the watcher.
		/// </summary>
		public void DirectoryTreeViewOnAfterLabelEdit(object obj, global::System.Windows.Forms.NodeLabelEditEventArgs tvea)
		{
			string strPathOld;
			string strPathNew;
			global::System.Windows.Forms.TreeNode tnRenamed;
			if(_tnSelectedForAction != null)
			{
				tnRenamed = _tnSelectedForAction;
			}
			else
			{
				tnRenamed = this.SelectedNode;
			}
			_tnSelectedForAction = null;

			strPathOld = strRootNodesFromLabelToRealPath(tvea.Node.FullPath);
			string strLabel = (tvea.Label == null) ? null : tvea.Label.Trim();

			if(strLabel != null)
			{
				if(strLabel.Length > 0)
				{
					// The space test looks at the raw label; the trimmed copy only served the
					// blank check.
					if(tvea.Label[0] == ' '
						|| tvea.Label[tvea.Label.Length-1] == ' ')
					{ // no leading or trailing spaces
						tvea.CancelEdit = true;
						OneVoice.MessageDialog.Show(_strFolderNameSpaceError, _strNodeLabelEdit, 
							global::System.Windows.Forms.MessageBoxButtons.OK, 
							global::System.Windows.Forms.MessageBoxIcon.Stop);
						tvea.Node.BeginEdit();
						bEnableRaisingEventsForOneFSW(strPathOld, true);
						return;
					}
					else
					{
						if(strLabel.IndexOfAny(new char[] {'\\', '/', ':', '*', '?', '"', '<', '>', '|'}) == -1)
						{
							strPathNew = strPathOld = strRootNodesFromLabelToRealPath(tvea.Node.FullPath);
							string[] arrayStr;
							int iBCnt, i;
							string strSubPath;
							char[] charsSepr = new char[1];
							charsSepr[0] = global::System.IO.Path.DirectorySeparatorChar;
							// The parent path is rebuilt from all parts but the last, each
							// followed by the separator, and then the trimmed label is added.
							// Example: "C:\A\Old" with label "New" gives "C:\A\" plus "New".
							arrayStr = strPathNew.Split(charsSepr);
							iBCnt = arrayStr.Length;
							strPathNew = "";
							for(i=0; i<iBCnt-1; i++)
							{
								strPathNew = strPathNew + arrayStr[i] + global::System.IO.Path.DirectorySeparatorChar;
							}
							strSubPath = strRemoveLeadingAndTrailingSpaces(tvea.Label);
							strPathNew = strPathNew + strSubPath;
							
							// Case-sensitive comparison: only an identical path counts as no
							// change.
							if(string.Compare(strPathOld, strPathNew, false, global::System.Globalization.CultureInfo.InvariantCulture) == 0)
							{ // user just entered in rename mode and didn't actually change a thing and left edit mode
								tvea.Node.EndEdit(true);
								return;
							}
							try 
							{
								bEnableRaisingEventsForOneFSW(strPathOld, false);
								// When only the letter case differs, the folder moves through a
								// temporary name: the new path plus "x", with up to nine more "x"
								// added while such a folder exists, and then on to the final name.
								if(string.Compare(strPathOld,strPathNew, true, global::System.Globalization.CultureInfo.InvariantCulture) == 0)
								{ // only the case changes: move through a temporary name
									string strTempName = strPathNew + "x";
									for(int j = 0; global::System.IO.Directory.Exists(strTempName)
										      && j<9; strTempName += "x", j++)
									 {
										 ;
									 } 
									global::System.IO.Directory.Move(strPathOld, strTempName);
									global::System.IO.Directory.Move(strTempName, strPathNew);
								}
								else
								{
									global::System.IO.Directory.Move(strPathOld, strPathNew);
								}
							}
							catch(global::System.ArgumentNullException)
							{
								OneVoice.MessageDialog.Show(_strNullPath, _strErrorTitle, 
									global::System.Windows.Forms.MessageBoxButtons.OK, 
									global::System.Windows.Forms.MessageBoxIcon.Stop);
									tvea.Node.EndEdit(true);
									tvea.CancelEdit = true;
									if(tnRenamed.IsEditing == false)
									{
										tnRenamed.BeginEdit();
									}
								bEnableRaisingEventsForOneFSW(strPathOld, true);
								return;
							}
							catch(global::System.Security.SecurityException)
							{
								OneVoice.MessageDialog.Show(_strPermissionErr, _strErrorTitle, 
									global::System.Windows.Forms.MessageBoxButtons.OK, 
									global::System.Windows.Forms.MessageBoxIcon.Stop);
									tvea.Node.EndEdit(true);
									tvea.CancelEdit = true;
									if(tnRenamed.IsEditing == false)
									{
										tnRenamed.BeginEdit();
									}
								bEnableRaisingEventsForOneFSW(strPathOld, true);
								return;
							}
							catch(global::System.ArgumentException)
							{
								OneVoice.MessageDialog.Show(_strInvalidPath, _strErrorTitle, 
									global::System.Windows.Forms.MessageBoxButtons.OK, 
									global::System.Windows.Forms.MessageBoxIcon.Stop);
									tvea.Node.EndEdit(true);
									tvea.CancelEdit = true;
									if(tnRenamed.IsEditing == false)
									{
										tnRenamed.BeginEdit();
									}
								bEnableRaisingEventsForOneFSW(strPathOld, true);
								return;
							}
							catch(global::System.IO.IOException excp)
							{
								if(excp is global::System.IO.PathTooLongException)
								{
									OneVoice.MessageDialog.Show(excp.Message, _strErrorTitle, 
										global::System.Windows.Forms.MessageBoxButtons.OK, 
										global::System.Windows.Forms.MessageBoxIcon.Stop);
								}
								else
								{
									OneVoice.MessageDialog.Show(_strInvalidDirMove, _strErrorTitle, 
										global::System.Windows.Forms.MessageBoxButtons.OK, 
										global::System.Windows.Forms.MessageBoxIcon.Stop);
								}
								tvea.Node.EndEdit(true);
								tvea.CancelEdit = true;
								if(tnRenamed.IsEditing == false)
								{
									tnRenamed.BeginEdit();
								}
								bEnableRaisingEventsForOneFSW(strPathOld, true);
								return;
							}
							catch(global::System.Exception excp)
							{
								OneVoice.MessageDialog.Show(excp.Message, _strErrorTitle, 
									global::System.Windows.Forms.MessageBoxButtons.OK, 
									global::System.Windows.Forms.MessageBoxIcon.Stop);
									tvea.Node.EndEdit(true);
									tvea.CancelEdit = true;
									if(tnRenamed.IsEditing == false)
									{
										tnRenamed.BeginEdit();
									}
								bEnableRaisingEventsForOneFSW(strPathOld, true);
								return;
							}
							// The paused watcher reports no rename, so the managed lists follow
							// the folder here.
							bRenameRelatedItemsInAllThreeLists(strPathOld, strPathNew);
						
							if(Renamed != null)
							{
								_RenamedEventArgs = new global::System.IO.RenamedEventArgs(global::System.IO.WatcherChangeTypes.Renamed, global::System.IO.Path.GetDirectoryName(strPathNew) , global::System.IO.Path.GetFileName(strPathNew), global::System.IO.Path.GetFileName(strPathOld));
								Renamed(this, _RenamedEventArgs);
							}

							// Commits the edited text as the node's label.
							tvea.Node.EndEdit(false);
						}
						else
						{
							tvea.CancelEdit = true;
							OneVoice.MessageDialog.Show(_strInvalidTreeNodeLabel, _strNodeLabelEdit, 
								global::System.Windows.Forms.MessageBoxButtons.OK, 
								global::System.Windows.Forms.MessageBoxIcon.Stop);
							tvea.Node.BeginEdit();
						}
					}
				}
				else
				{
					tvea.CancelEdit = true;
					OneVoice.MessageDialog.Show(_strBlankTreeNodeLabel, _strNodeLabelEdit, 
						global::System.Windows.Forms.MessageBoxButtons.OK, 
						global::System.Windows.Forms.MessageBoxIcon.Stop);
					tvea.Node.BeginEdit();
				}
			}
			// Re-enables the watcher on the normal path and when the label is null; the error
			// paths above re-enable it before they return.
			bEnableRaisingEventsForOneFSW(strPathOld, true);
		}
		#endregion
		#region CMenuOnFolderNew()
		/// <summary>
		/// Creates a new folder under the chosen node. It picks a name no child uses by adding a
		/// number, creates the directory with its drive's watcher paused, adds and selects the
		/// node, and starts editing its label. Example: with children "New Folder" and "New Folder
		/// (2)", pass one gives "New Folder (2)", pass two gives "New Folder (3)", and pass three
		/// finds no clash.
		/// </summary>
		public void MenuOnFolderNew(object obj, System.EventArgs ea)
		{
			string strNewText;
			string strNewTextMod;
			global::System.Windows.Forms.TreeNode tnParent;
			bool bSelNodeOK;
			string strPathNewFolder;

			if(_tnSelectedForAction != null)
			{
				tnParent = _tnSelectedForAction;
				try
				{
					string tempFullPath = tnParent.FullPath;
				}
				catch
				{
					tnParent	= this.SelectedNode;
				}
			}
			else
			{
				tnParent = this.SelectedNode;
			}
			_tnSelectedForAction = null;

			if(tnParent == null)			bSelNodeOK = false;
			else							bSelNodeOK = true;

			if(bSelNodeOK == false)
			{
				OneVoice.MessageDialog.Show(_strNodeSelectionErr, _strInvalidSelCaption, 
					global::System.Windows.Forms.MessageBoxButtons.OK, 
					global::System.Windows.Forms.MessageBoxIcon.Stop);
				return;
			}

			strNewText = strNewTextMod	= _strNewFolder;
			bool bNew = false;
			int iNumbering = 1;
			strPathNewFolder = strRootNodesFromLabelToRealPath(tnParent.FullPath);

			if(tnParent.Parent == null)
			{
				// A drive root is expanded so its children are loaded before the name check. The
				// Desktop and My Documents roots were read by RefreshTree already.
				if(strPathNewFolder.Length == 3)
				{// if it's a root (really a drive), we need to expand it so we can enumerate the names of its children so to not use duplicate names
					tnParent.Expand();
				}
			}
			int iCount = tnParent.Nodes.Count;
			global::System.Windows.Forms.TreeNode tnSibling;
			while(bNew == false)
			{
				iNumbering ++;
				int i;
				for(i = 0; i<iCount;i++)
				{
					tnSibling = tnParent.Nodes[i];
					if(tnSibling.Text == strNewText)
					{
						strNewText = strNewTextMod + string.Format(" ({0})", iNumbering);
						break;
					}
				}
				if(i == iCount)
				{
					bNew = true;
				}
			}

			strPathNewFolder = strRootNodesFromLabelToRealPath(tnParent.FullPath);

			string[] arrayStr;
			int iBCnt, k;
			char[] charsSepr = new char[1];
			charsSepr[0] = '\\';
			// The path is split on backslash and rejoined without empty parts, each followed by a
			// backslash, so "C:\" stays "C:\" and "C:\A" becomes "C:\A\"; the new name follows.
			arrayStr = strPathNewFolder.Split(charsSepr);
			iBCnt = arrayStr.Length;
			strPathNewFolder = "";
			for(k=0; k<iBCnt; k++)
			{
				if(arrayStr[k] != "")
					strPathNewFolder = strPathNewFolder + arrayStr[k] + "\\";
			}

			strPathNewFolder = strPathNewFolder + strNewText;
			try 
			{
				bEnableRaisingEventsForOneFSW(strPathNewFolder, false);
				global::System.IO.Directory.CreateDirectory(strPathNewFolder);
			}
			catch(global::System.ArgumentNullException)
			{
				OneVoice.MessageDialog.Show(_strNullPath, _strErrorTitle, 
					global::System.Windows.Forms.MessageBoxButtons.OK, 
					global::System.Windows.Forms.MessageBoxIcon.Stop);
				bEnableRaisingEventsForOneFSW(strPathNewFolder, true);
				return;
			}
			catch(global::System.Security.SecurityException)
			{
				OneVoice.MessageDialog.Show(_strPermissionErr, _strErrorTitle, 
					global::System.Windows.Forms.MessageBoxButtons.OK, 
					global::System.Windows.Forms.MessageBoxIcon.Stop);
				bEnableRaisingEventsForOneFSW(strPathNewFolder, true);
				return;
			}
			catch(global::System.ArgumentException)
			{
				OneVoice.MessageDialog.Show(_strInvalidPath, _strErrorTitle, 
					global::System.Windows.Forms.MessageBoxButtons.OK, 
					global::System.Windows.Forms.MessageBoxIcon.Stop);
				bEnableRaisingEventsForOneFSW(strPathNewFolder, true);
				return;
			}
			catch(global::System.IO.PathTooLongException)
			{
				OneVoice.MessageDialog.Show(_strPathTooLong, _strErrorTitle, 
					global::System.Windows.Forms.MessageBoxButtons.OK, 
					global::System.Windows.Forms.MessageBoxIcon.Stop);
				bEnableRaisingEventsForOneFSW(strPathNewFolder, true);
				return;
			}
			catch(global::System.IO.IOException )
			{
				OneVoice.MessageDialog.Show(_strInputOutputErr, _strErrorTitle, 
					global::System.Windows.Forms.MessageBoxButtons.OK, 
					global::System.Windows.Forms.MessageBoxIcon.Stop);
				bEnableRaisingEventsForOneFSW(strPathNewFolder, true);
				return;
			}
			catch(global::System.SystemException )
			{
				OneVoice.MessageDialog.Show(_strSysErr, _strErrorTitle, 
					global::System.Windows.Forms.MessageBoxButtons.OK, 
					global::System.Windows.Forms.MessageBoxIcon.Stop);
				bEnableRaisingEventsForOneFSW(strPathNewFolder, true);
				return;
			}
			catch
			{	// for VFS_SEARCH Folder, no error message should be shown
				bEnableRaisingEventsForOneFSW(strPathNewFolder, true);
				return;
			}

			if(Changed != null)
			{
				_ChangedEventArgs = new global::System.IO.FileSystemEventArgs(global::System.IO.WatcherChangeTypes.Created, global::System.IO.Path.GetDirectoryName(strPathNewFolder), global::System.IO.Path.GetFileName(strPathNewFolder));
				Changed(this, _ChangedEventArgs);
			}

			base.BeginUpdate();
			global::System.Windows.Forms.TreeNode newOne;
			newOne = new global::System.Windows.Forms.TreeNode(strNewText, FOLDER_CLSD,FOLDER_OPEN);
			newOne.Tag	= NODE_HAS_NOT_EXPANDED;    //这使新的tree node具有收缩时显示关闭的文件夹图标而展开时显示打开的文件夹图标的功能
			tnParent.Nodes.Add(newOne);
			base.EndUpdate();

			// The added node is found again by comparing upper-cased FullPaths; strPathNewFolder
			// now holds the node's label path.
			strPathNewFolder	= newOne.FullPath.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
			iCount = tnParent.Nodes.Count;
			int j;
			for(j = 0; j<iCount;j++)
			{
				strNewText = tnParent.Nodes[j].FullPath.ToUpper(global::System.Globalization.CultureInfo.InvariantCulture);
				if(strNewText == strPathNewFolder)
				{
					break;
				}
			}
			global::System.Windows.Forms.TreeNode temp;
			temp = tnParent.Nodes[j];

			base.SelectedNode = temp;
			base.SelectedNode.EnsureVisible();

			if(base.SelectedNode.IsEditing == false)
			{
				base.SelectedNode.BeginEdit();
			}
			bEnableRaisingEventsForOneFSW(strPathNewFolder, true);
		}
		#endregion
		#region CMenuOnFolderDelete()
		// work with Directory Manage Tab 
		// names of menu items are fixed by MDM team!!!
		public void MenuOnFolderDelete(object obj, System.EventArgs ea)
		{
			// Deletes the chosen folder to the recycle bin after a Yes/No question. Roots are
			// refused. On success Changed is raised; then on drives A and B the parent is expanded
			// again, and elsewhere the node is removed. A folder that no longer exists has its
			// node removed with an error dialog. Every path re-enables the watcher before
			// returning.
			global::System.Windows.Forms.TreeNode tnDeleted;
			if(_tnSelectedForAction != null)
			{
				tnDeleted = _tnSelectedForAction;
				try
				{
					string tempFullPath = tnDeleted.FullPath;
				}
				catch
				{
					tnDeleted	= this.SelectedNode;
				}
			}
			else
			{
				tnDeleted = this.SelectedNode;
			}
			_tnSelectedForAction = null;

			bool bSelNodeOK;
			if(tnDeleted == null)						bSelNodeOK = false;
			else if(tnDeleted.Parent == null)			bSelNodeOK = false;
			else										bSelNodeOK = true;
				

			string strPathForRoot	= (tnDeleted == null) ? null : strRootNodesFromLabelToRealPath(tnDeleted.FullPath);

			if(bSelNodeOK == true)
			{
				if(global::System.IO.Directory.Exists(strPathForRoot))
				{
					string strMessage	= "'" + tnDeleted.Text + "': " + this._strAreYouSureToDelete;
					global::System.Windows.Forms.MessageBoxButtons buttons = global::System.Windows.Forms.MessageBoxButtons.YesNo;
					global::System.Windows.Forms.DialogResult	dr = OneVoice.MessageDialog.Show(strMessage, (string)null /* title */, buttons);
					if(dr != global::System.Windows.Forms.DialogResult.Yes) 
					{
						return;
					}
					bool bSuccess = false;
					try
					{
						bEnableRaisingEventsForOneFSW(strPathForRoot, false);
						bSuccess = IXVEVO.CUE.Utilities.Shell.ShellFileOperations.DeleteFolderToRecycleBin(strPathForRoot, false);
					}
					catch(global::System.ArgumentNullException)
					{
						OneVoice.MessageDialog.Show(_strNullPath, _strErrorTitle, 
							global::System.Windows.Forms.MessageBoxButtons.OK, 
							global::System.Windows.Forms.MessageBoxIcon.Stop);
						bEnableRaisingEventsForOneFSW(strPathForRoot, true);
						return;
					}
					catch(global::System.Security.SecurityException)
					{
						OneVoice.MessageDialog.Show(_strPermissionErr, _strErrorTitle, 
							global::System.Windows.Forms.MessageBoxButtons.OK, 
							global::System.Windows.Forms.MessageBoxIcon.Stop);
						bEnableRaisingEventsForOneFSW(strPathForRoot, true);
						return;
					}
					catch(global::System.ArgumentException)
					{
						OneVoice.MessageDialog.Show(_strInvalidPath, _strErrorTitle, 
							global::System.Windows.Forms.MessageBoxButtons.OK, 
							global::System.Windows.Forms.MessageBoxIcon.Stop);
						bEnableRaisingEventsForOneFSW(strPathForRoot, true);
						return;
					}
					catch(global::System.IO.IOException )
					{
						OneVoice.MessageDialog.Show(_strReadonlyOrNonEmpty, _strErrorTitle, 
							global::System.Windows.Forms.MessageBoxButtons.OK, 
							global::System.Windows.Forms.MessageBoxIcon.Stop);
						bEnableRaisingEventsForOneFSW(strPathForRoot, true);
						return;
					}
					catch(global::System.UnauthorizedAccessException)
					{
						OneVoice.MessageDialog.Show(_strReadonlyOrNonEmpty, _strErrorTitle, 
							global::System.Windows.Forms.MessageBoxButtons.OK, 
							global::System.Windows.Forms.MessageBoxIcon.Stop);
						bEnableRaisingEventsForOneFSW(strPathForRoot, true);
						return;
					}
					catch
					{
						bEnableRaisingEventsForOneFSW(strPathForRoot, true);
						return;
					}

					if(bSuccess)
					{
						if(Changed != null)
						{
							_ChangedEventArgs = new global::System.IO.FileSystemEventArgs(global::System.IO.WatcherChangeTypes.Deleted, global::System.IO.Path.GetDirectoryName(strPathForRoot), global::System.IO.Path.GetFileName(strPathForRoot));
							Changed(this, _ChangedEventArgs);
						}

						base.BeginUpdate();
						string strParentPath;
						// The first letter of the parent's disk path decides how the tree is
						// updated.
						strParentPath						= tnDeleted.Parent.FullPath;
						strParentPath						= strRootNodesFromLabelToRealPath(strParentPath);

						// removable's or floppy's root will be always there
						if(strParentPath.Substring(0,1) == "A" || strParentPath.Substring(0,1) == "B" ||
							strParentPath.Substring(0,1) == "a" || strParentPath.Substring(0,1) == "b")
						{
							ExpandPath(strParentPath, true);
						}
						else
						{
							int iCountAllDrvName		= _arAllDriveNamesInTree.Count;

							// With the name and type lists out of step, the tree is left as it is.
							if(iCountAllDrvName != _arAllDriveTypesInTree.Count)
							{
								base.EndUpdate();
								return;
							}

							int iIndex;
							// The drive entry is found by comparing the first letter of each
							// stored label, ignoring case.
							for(iIndex = 0; iIndex<iCountAllDrvName; iIndex++)
							{
								string strDrvName = (string)_arAllDriveNamesInTree[iIndex];
								if(string.Compare(strParentPath.Substring(0,1), strDrvName.Substring(0,1), true, global::System.Globalization.CultureInfo.InvariantCulture) == 0)
								{
									break;
								}
							}

							if(iIndex == iCountAllDrvName)
							{
								base.EndUpdate();
								return;
							}

							int iDrvType					= (int)_arAllDriveTypesInTree[iIndex];
							
							// On a removable drive a failure to remove the node is ignored.
							if(iDrvType == DrvType_Rmvab)
							{
								try
								{
									tnDeleted.Remove();
								}
								catch
								{
								}
							}
							else
							{
								tnDeleted.Remove();
							}
						}
						base.EndUpdate();
					}
				}
				else
				{
					OneVoice.MessageDialog.Show(_strDirDoesNotExist, _strErrorTitle, 
						global::System.Windows.Forms.MessageBoxButtons.OK, 
						global::System.Windows.Forms.MessageBoxIcon.Stop);
					base.BeginUpdate();
					tnDeleted.Remove();
					base.EndUpdate();
					bEnableRaisingEventsForOneFSW(strPathForRoot, true);
					return;
				}
			}
			else
			{
				OneVoice.MessageDialog.Show(_strNodeSelectionErr, _strInvalidSelCaption, 
					global::System.Windows.Forms.MessageBoxButtons.OK, 
					global::System.Windows.Forms.MessageBoxIcon.Stop);
				if(strPathForRoot != null)
					bEnableRaisingEventsForOneFSW(strPathForRoot, true);
				return;
			}
			bEnableRaisingEventsForOneFSW(strPathForRoot, true);
		}
		#endregion
		#region DirectoryTreeView_MouseDown()
		/// <summary>
		/// A right click records the node for the menu handlers. A left click on a subfolder of a
		/// floppy or empty removable drive checks that the disk can still be listed. If it cannot,
		/// the selection moves to the root if the clicked node was selected, and the node is
		/// removed. A left click on an already selected floppy or removable root clears and
		/// restores the selection, so OnAfterSelect reads the disk again.
		/// </summary>
		private void DirectoryTreeView_MouseDown(object sender, global::System.Windows.Forms.MouseEventArgs mea)
		{
			// if right mouse button was clicked
			if(mea.Button == global::System.Windows.Forms.MouseButtons.Right)
			{
				// Get the node mouse point to.
				_tnSelectedForAction = base.GetNodeAt(mea.X, mea.Y);

				// Set _tnRightClicked so we know the node to refresh.
				_tnRightClicked = _tnSelectedForAction;
			}
			else if(mea.Button == global::System.Windows.Forms.MouseButtons.Left)
			{
				global::System.Windows.Forms.TreeNode tnLeftClicked = base.GetNodeAt(mea.X, mea.Y);

				if(tnLeftClicked == null)
				{
					return;
				}

				if(this.SelectedNode == null)
				{
					return;
				}
				
				string strPathOfLeftClickedNode = tnLeftClicked.FullPath;

				if(tnLeftClicked.Parent != null)
				{ // update the removable's sub dir in display
					int iIndexFormated			= strPathOfLeftClickedNode.IndexOf(this.strFloppy, 0);
					int iIndexUnFormated		= strPathOfLeftClickedNode.IndexOf(this.strRemovable, 0);
					if(iIndexFormated != -1 || iIndexUnFormated != -1)
					{
						string strFolderPath	= strRootNodesFromLabelToRealPath(strPathOfLeftClickedNode);

						global::System.IO.DirectoryInfo theDir	= new global::System.IO.DirectoryInfo(strFolderPath);

						try
						{
							theDir.GetDirectories();
						}
						catch
						{
							// case 1: no disk inserted yet, and try to left click
							// case 2: disk inserted is not right, because we double-click one but not next click one

							if( SelectedNode.FullPath == tnLeftClicked.FullPath)
							{
								global::System.Windows.Forms.TreeNode tnTempOrg	 =  tnLeftClicked;
								global::System.Windows.Forms.TreeNode tnTemp	 = tnLeftClicked.Parent;
								while(tnTemp != null)
								{
									tnTempOrg = tnTemp;
									tnTemp	  = tnTemp.Parent;
								}

								SelectedNode = tnTempOrg;

							}
							try
							{
								tnLeftClicked.Remove();
							}
							catch
							{
								
								return;
							}
						}
					}
				}
				else // tnLeftClicked.Parent == null, user click on drive node
				{
					// Only a click on the root that is already selected is handled.
					if(tnLeftClicked.FullPath != this.SelectedNode.FullPath)
					{
						return;
					}
					if(tnLeftClicked.Parent == null)
					{
						int iIndexFormated			= strPathOfLeftClickedNode.IndexOf(this.strFloppy, 0);
						int iIndexUnFormated		= strPathOfLeftClickedNode.IndexOf(this.strRemovable, 0);

						if(iIndexFormated != -1 || iIndexUnFormated != -1)
						{
							this.SelectedNode		= null;
							SelectedNode			= tnLeftClicked;
						}
						else
						{
							int iIndexRmvable		= _arAllDriveNamesInTree.IndexOf(strPathOfLeftClickedNode);
							if(iIndexRmvable != -1)
							{
								int iType					= (int)_arAllDriveTypesInTree[iIndexRmvable];
								if(iType == DrvType_Rmvab ||
									iType == DrvType_Floppy)
								{
									this.SelectedNode		= null;
									SelectedNode			= tnLeftClicked;
								}
							}
						}
					}

				}
			}
		}		
		#endregion
		/// <summary>
		/// Writes every item, each preceded by a tab, on one console line.
		/// </summary>
		public static void PrintValues(System.Collections.IEnumerable myList)
		{
			System.Collections.IEnumerator myEnumerator = myList.GetEnumerator();
			while(myEnumerator.MoveNext())
				global::System.Console.Write( "\t{0}", myEnumerator.Current );
			global::System.Console.WriteLine();
		}

		/// <summary>
		/// Adds a child with _strNodeText98 under _tnTreeNode98 and raises Changed with a Created
		/// change for its disk path. A node whose path lies within a managed tree is shown checked
		/// and red.
		/// </summary>
		public void vAddFolderNode98()
		{
			global::System.Windows.Forms.TreeNode temp = new System.Windows.Forms.TreeNode(_strNodeText98, FOLDER_CLSD, FOLDER_OPEN);
			temp.Tag = NODE_HAS_NOT_EXPANDED;
			_tnTreeNode98.Nodes.Add(temp);
			string strChang		= null;
			string strAdded		= _tnTreeNode98.FullPath + @"\" + _strNodeText98;
			strAdded			= strRootNodesFromLabelToRealPath(strAdded);

			_ChangedEventArgs	= new global::System.IO.FileSystemEventArgs(global::System.IO.WatcherChangeTypes.Created, global::System.IO.Path.GetDirectoryName(strAdded), global::System.IO.Path.GetFileName(strAdded));

			if(Changed != null)
			{
				Changed(this, _ChangedEventArgs);
			}

			int iLength					= strAdded.Length;
			string strFolderName		= System.IO.Path.GetFileName(strAdded);
			strChang					= @"\";
			string strPath;
			if(string.Compare(strAdded.Substring(iLength-1), strChang, true) == 0)
			{
				strPath					= strAdded + strFolderName;
			}
			else
			{
				strPath					= strAdded + @"\" + strFolderName;
			}

			bool bReturned				= bSelfOrAncestorIsMgdTree(temp, strPath);
			if(bReturned)
			{
				temp.Checked			= true;
				temp.ForeColor			= System.Drawing.Color.Red;
			}
		}
		/// <summary>
		/// The disk path is read before the node is removed, because FullPath needs the node in the
		/// tree. List entries are cleared and ancestors unchecked first, then Changed reports the
		/// deletion.
		/// </summary>
		public void vDeleteFolderNode98()
		{
			string strSubPath			= strRootNodesFromLabelToRealPath(_tnTreeNode98.FullPath);
			bRemoveRelatedItemsInThreeLists(_tnTreeNode98, false);
			vUncheckAncestorsIfApplicable(_tnTreeNode98, _tnTreeNode98.FullPath);

			_tnTreeNode98.Remove();

			_ChangedEventArgs	= new global::System.IO.FileSystemEventArgs(global::System.IO.WatcherChangeTypes.Deleted, global::System.IO.Path.GetDirectoryName(strSubPath), global::System.IO.Path.GetFileName(strSubPath));
			

			if(Changed != null)
			{
				Changed(this, _ChangedEventArgs);
			}
		}

		/// <summary>
		/// Removes the drive at _iTreeNodeIndexFromDriveScanner from all three drive lists and from
		/// the tree. Changed then carries the drive's disk path as the directory and an empty name.
		/// </summary>
		public void vDeleteDriveNode()
		{
			string strDrvName;
			strDrvName		= (string)_arAllDriveNamesInTree[_iTreeNodeIndexFromDriveScanner];
			strDrvName		= strRootNodesFromLabelToRealPath(strDrvName);

			_arAllDriveNamesInTree.RemoveAt(_iTreeNodeIndexFromDriveScanner);
			_arAllDriveNodesInTree.RemoveAt(_iTreeNodeIndexFromDriveScanner);
			_arAllDriveTypesInTree.RemoveAt(_iTreeNodeIndexFromDriveScanner);
			_tnTreeNodeFromDriveScanner.Nodes.Clear(); // delete subnodes here
			_tnTreeNodeFromDriveScanner.Remove();

			if(Changed != null)
			{
				_ChangedEventArgs = new global::System.IO.FileSystemEventArgs(global::System.IO.WatcherChangeTypes.Deleted, strDrvName, "");
				Changed(this, _ChangedEventArgs);
			}
		}
		#region vAddDriveNode()
		/// <summary>
		/// Inserts a new drive in sorted order. i is the first list entry whose disk path sorts
		/// after the new one, ignoring case, or the end of the list. The tree index is i, plus two
		/// when the first root is not a drive, for the Desktop and My Documents roots. Example:
		/// list C:\ and E:\, new D:\ gives i = 1, and with both folder roots shown, tree index 3.
		/// </summary>
		public void vAddDriveNode()
		{
			int i, j;
			global::System.Windows.Forms.TreeNode tnFirst = null;
			int iSize = _arAllDriveNamesInTree.Count;
			string strcurrent = strRootNodesFromLabelToRealPath( _strDriveNameFromDriveScanner );

			// Insert drive into tree in alphanumeric order.  
			// first, find its position in the local lists
			for(i=0;i<iSize;i++)
			{
				string strCurTreeNode = strRootNodesFromLabelToRealPath((string)_arAllDriveNamesInTree[i]);
				if( string.Compare( strcurrent, strCurTreeNode, true ) < 0 ) // case insensitive
				{ // desired position found so exit the loop
					break;
				}
			}
			j = i; // remember position for inserting in tree.

			tnFirst					= new global::System.Windows.Forms.TreeNode(_strDriveNameFromDriveScanner, _iDriveTypeFromDriveScanner, _iDriveTypeFromDriveScanner);

			global::System.Windows.Forms.TreeNode tnL;
			global::System.Windows.Forms.TreeNode tnLoop;
			global::System.Windows.Forms.TreeNode tnR;
			tnL						= new global::System.Windows.Forms.TreeNode("", 1, 1);
			tnLoop					= new global::System.Windows.Forms.TreeNode("", 1, 1);
			tnR						= new global::System.Windows.Forms.TreeNode("", 1, 1);

			tnLoop = tnL			= base.TopNode;
			if(tnL == null)	 return;
			while(tnL != null)
			{
				tnLoop = tnL;
				tnL = tnL.Parent;
			}
			while(tnLoop != null)
			{
				tnL = tnLoop;
				tnLoop = tnLoop.PrevNode;
			}

			string strTmp1				= tnL.FullPath;
			string strTmp			= strRootNodesFromLabelToRealPath(strTmp1);
			bool bAddDrvInsertedOnRoadOrMyDocs = false;
			// The first root is taken as non-drive when its disk path is longer than three
			// characters, is not a bare root, or carries the special tag.
			if(strTmp.Length > 3) // desktop or mydocuments
			{
				bAddDrvInsertedOnRoadOrMyDocs = true;
			}
			else if( strTmp != global::System.IO.Path.GetPathRoot(strTmp)) // desktop or mydocuments
			{
				bAddDrvInsertedOnRoadOrMyDocs = true;
			}
			else if(tnL.Tag.Equals(NODE_SPECIAL_VIEWALL))
			{
				bAddDrvInsertedOnRoadOrMyDocs = true;
			}
			
			if(bAddDrvInsertedOnRoadOrMyDocs == true)
			{ // add the inserted removeable disk
				j += 2; // the tnFirst should be added after the first two root items (Desktop, My Documents)
			}

			base.BeginUpdate();
			base.Nodes.Insert(j, tnFirst);

			global::System.Windows.Forms.TreeNode tnNew = new global::System.Windows.Forms.TreeNode("", FOLDER_CLSD, FOLDER_OPEN);
			tnNew.Tag = NODE_HAS_NOT_EXPANDED;
			tnFirst.Nodes.Add(tnNew);

			base.EndUpdate();

			// The lists don't hold the Desktop and My Documents root items, so the drives go in at
			// their drive-list position i.
			_arAllDriveNamesInTree.Insert(i, _strDriveNameFromDriveScanner);
			_arAllDriveNodesInTree.Insert(i, tnFirst);
			_arAllDriveTypesInTree.Insert(i, _iDriveTypeFromDriveScanner);


			if(Changed != null)
			{
				_ChangedEventArgs = new global::System.IO.FileSystemEventArgs(global::System.IO.WatcherChangeTypes.Created, strcurrent, "");
				Changed(this, _ChangedEventArgs);
			}
		}
		#endregion
		#region InitializeComponent()
		/// <summary>
		/// Sets the control font to 11-pixel regular Arial.
		/// </summary>
		private void InitializeComponent()
		{
			this.Font = new System.Drawing.Font("Arial", 11F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel);
		}
		#endregion
		/// <summary>
		/// Relabels the drive at _iTreeNodeIndexFromDriveScanner in both the name list and its
		/// node, then raises Renamed with the new label split by Path functions and the old label's
		/// file-name part.
		/// </summary>
		public void vRenameDriveNode()
		{
			string strDriveName;
			strDriveName = (string)_arAllDriveNamesInTree[_iTreeNodeIndexFromDriveScanner];
			_arAllDriveNamesInTree[_iTreeNodeIndexFromDriveScanner] = _strTreeNodeTextFromDriveScanner;
			((global::System.Windows.Forms.TreeNode)_arAllDriveNodesInTree[_iTreeNodeIndexFromDriveScanner]).Text =_strTreeNodeTextFromDriveScanner;

			if(Renamed != null)
			{
				_RenamedEventArgs = new global::System.IO.RenamedEventArgs(global::System.IO.WatcherChangeTypes.Renamed, global::System.IO.Path.GetDirectoryName(_strTreeNodeTextFromDriveScanner) , global::System.IO.Path.GetFileName(_strTreeNodeTextFromDriveScanner), global::System.IO.Path.GetFileName(strDriveName));
				Renamed(this, _RenamedEventArgs);
			}
		}

		/// <summary>
		/// Data passed to CopyOrMove subscribers: the drag effect, the dropped paths, the disk path
		/// of the target folder, and two flags that TreeViewOnDragDrop sets to Confirm true and
		/// RenameOnCollision false.
		/// </summary>
		public class CopyOrMoveEventArgs : global::System.EventArgs
		{
			public global::System.Windows.Forms.DragDropEffects Operation;
			public string[] Files;
			public string TargetDirectory;
			public bool Confirm;
			public bool RenameOnCollision;

			public CopyOrMoveEventArgs()
			{
			}
		}

		/// <summary>
		/// Signature of CopyOrMove handlers; the sender is the tree view.
		/// </summary>
		public delegate void CopyOrMoveHandler(object sender, CopyOrMoveEventArgs e);
	}
}
