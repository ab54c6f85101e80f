/*
 * Extends a tree view so that selection, three-state check marks, label editing, node removal and
 * file drops are reported through its own events. OnMouseDown stores the pointer position, and the
 * expand and collapse overrides note which node the built-in button acted on. OnClick combines
 * these to pick the node, moves the back-color highlight and the bold ancestor font from the
 * previous node, may toggle the node, and raises NodeSelect with its Tag and Text. Selection is
 * kept in _CurrentSelectedNode and _PreviousNode rather than in SelectedNode, which OnAfterSelect
 * clears after every select. Check states are stored as node image indices into TriStateImages,
 * and a change spreads down to all descendants and up through every ancestor.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
        {
        [ToolboxBitmap(typeof(System.Windows.Forms.TreeView))]
        public class OVTreeView:IXVEVO.CUE.Windows.Controls.LimitedL10N.TreeView
                {
                        #region enums
                        /// <summary>
                        /// These values double as image indices: a node's ImageIndex and
                        /// SelectedImageIndex are set to the cast value and GetChecked casts them
                        /// back, so TriStateImages needs the intermediate, unchecked and checked
                        /// images at positions 0, 1 and 2. The numbers also let a bitwise AND
                        /// combine child states: Unchecked (1) &amp; Checked (2) gives 0,
                        /// Intermediate, while two equal states keep their value.
                        /// </summary>
                        public enum CheckState
                        {
                                Intermediate = 0,
                                Unchecked = 1,
                                Checked = 2
                        }


                        /// <summary>
                        /// Sequential layout matches the Win32 TVHITTESTINFO that TVM_HITTEST
                        /// fills: a client-coordinate point of two ints, the hit flags and the
                        /// handle of the item hit. OnClick sets pt, and the control writes flags
                        /// and hItem back through the ref parameter of SendMessage.
                        /// </summary>
                        [StructLayout(LayoutKind.Sequential)]
                        public struct TV_HITTESTINFO
                        {
                                public Point pt;
                                public TVHit flags;
                                public IntPtr hItem;
                        }

                        /// <summary>
                        /// Win32 tree-view hit-test flags. Several bits can be set in one result,
                        /// so OnClick tests a single bit with a mask instead of comparing for
                        /// equality.
                        /// </summary>
                        [Flags]
                        public enum TVHit
                        {
                                NoWhere = 0x0001,
                                OnItemIcon = 0x0002,
                                OnItemLabel = 0x0004,
                                OnItemIndent = 0x0008,
                                OnItemButton = 0x0010,
                                OnItemRight = 0x0020,
                                OnItemStateIcon = 0x0040,
                                /// <summary>
                                /// A hit on the icon, the label or the state icon: 0x0002 | 0x0004
                                /// | 0x0040 = 0x0046.
                                /// </summary>
                                OnItem = (OnItemIcon | OnItemLabel | OnItemStateIcon),

                                Above = 0x0100,
                                Below = 0x0200,
                                ToRight = 0x0400,
                                ToLeft = 0x0800
                        }

                        public enum TreeViewMessages
                        {
                                TV_FIRST = 0x1100, 

                                /// <summary>
                                /// Tree-view messages are numbered from TV_FIRST, so the hit-test
                                /// message is 0x1100 + 17 = 0x1111.
                                /// </summary>
                                TVM_HITTEST = (TV_FIRST + 17), 
                        }
                        #endregion enums

                        #region delegates
                        /// <summary>
                        /// Raised from OnDragDrop with the node under the drop point and the
                        /// dropped file paths, if any.
                        /// </summary>
                        [Category("OVTreeView events"),
                                Description("Occurs when the item as Drop")]
                        public event DropEventHandler Drop;
                        /// <summary>
                        /// Raised through OnNodeSelected whenever the control changes the selection
                        /// it tracks: clicks, the CurrentSelectedNode and SelectDefaultNode
                        /// setters, a successful RemoveNode and a committed label edit.
                        /// </summary>
                        [Category("OVTreeView events"),
                                Description("Occurs when the node as selected")]
                        public event NodeInfoEventHandler NodeSelect;
                        /// <summary>
                        /// Raised by the Sorted setter, and only when sorting is turned off.
                        /// </summary>
                        [Category("OVTreeView events"),
                                Description("Occurs sort order change in the treeview")]
                        public event SortOrderChangeEventHandler SortOrderChange;
                        /// <summary>
                        /// Raised from OnMouseDown for the right button. It carries the node under
                        /// the pointer and the last selected node.
                        /// </summary>
                        [Category("OVTreeView events"),
                                Description("Occurs when the mouse right click on a particulare node")]
                        public event MouseRightClickEventHandler MouseRightClick;
                        /// <summary>
                        /// Raised by RemoveNode before anything is removed. A handler that sets
                        /// Cancel keeps the node in place.
                        /// </summary>
                        [Category("OVTreeView events"),
                                Description("Occurs when the node before delete")]
                        public event BeforeDeleteNodeEventHandler BeforeDeleteNode;
                        /// <summary>
                        /// Raised at the end of every RemoveNode call: after a removal, after a
                        /// cancelled removal and for a null argument.
                        /// </summary>
                        [Category("OVTreeView events"),
                                Description("Occurs when the node after delete")]
                        public event AfterDeleteNodeEventHandler AfterDeleteNode;
                        /// <summary>
                        /// Raised after a click on the state icon or the Space key flips a node's
                        /// check state. SetChecked does not raise it.
                        /// </summary>
                        [Category("OVTreeView events"),
                                Description("Occurs after the node has changed state")]
                        public event NodeChangedStateEventHandler NodeChangedState;
                        #endregion delegates

                        #region dllimports

                        /// <summary>
                        /// Sends TVM_HITTEST to the tree's window. The struct goes by reference, so
                        /// the control's answer in flags and hItem is copied back into it. OnClick
                        /// ignores the return value.
                        /// </summary>
                        [DllImport("user32.dll", EntryPoint="SendMessage", CharSet=CharSet.Auto)]
                                static extern int SendMessage(IntPtr hWnd, TreeViewMessages msg, int wParam, ref TV_HITTESTINFO lParam);
                        #endregion dllimports

                        #region privates
                        /// <summary>
                        /// Client coordinates of the last mouse-down. OnClick reads them to find
                        /// the clicked node, because Click itself carries no position.
                        /// </summary>
                        private int _X = 0;
                        private int _Y = 0;
                        /// <summary>
                        /// Tag text and label of the last selected node. CurrentSelectedNodeInfo
                        /// fills them and NodeId and NodeName expose them. A null selection leaves
                        /// the old values in place.
                        /// </summary>
                        private string _NodeId = string.Empty;
                        private string _NodeName = string.Empty;
                        /// <summary>
                        /// Last node given the selection back color. When another node is chosen,
                        /// its color goes back to ResetNodeBackColor and its ancestors go back to
                        /// the regular font.
                        /// </summary>
                        private TreeNode _PreviousNode = null;
                        /// <summary>
                        /// Node under the pointer, updated on mouse moves and on drops.
                        /// </summary>
                        private TreeNode _CurrentNode = null;
                        /// <summary>
                        /// True unless an expand or collapse happened since the last click. OnClick
                        /// auto-toggles only while it is true, so a click on the expand button is
                        /// not toggled straight back. OnClick then sets it to true again.
                        /// </summary>
                        private bool _DontFireToggleTwice = true;
                        /// <summary>
                        /// Node the built-in expand acted on since the last click. OnClick prefers
                        /// it over the node at the mouse-down point and then clears it;
                        /// OnBeforeSelect also clears it.
                        /// </summary>
                        private TreeNode _BeforeExpandSelectedNode = null;
                        /// <summary>
                        /// Node the built-in collapse acted on since the last click. It is handled
                        /// the same way as the expand node.
                        /// </summary>
                        private TreeNode _BeforeCollapseSelectedNode = null;
                        /// <summary>
                        /// These flags record whether the expand and collapse events fired. OnClick
                        /// resets both to false.
                        /// </summary>
                        private bool _IsBeforeExpandEventFired = false;
                        private bool _IsBeforeCollapseEventFired = false;
                        /// <summary>
                        /// Last node assigned through SelectDefaultNode. It is only stored; the
                        /// selection itself lives in _CurrentSelectedNode.
                        /// </summary>
                        private TreeNode _SelectDefaultNode = null;
                        private bool _RememberVisitedNode = false;
                        private bool _NodeCheckBoxes = false;
                        private bool _BoldSelectedNodeParents = false;
                        private bool _AutoToggle = false;
                        private string _ImagePath = string.Empty;
                        /// <summary>
                        /// Selection as tracked by this control. The base SelectedNode is cleared
                        /// after each select, so read this field for the selection.
                        /// </summary>
                        private TreeNode _CurrentSelectedNode = null;
                        /// <summary>
                        /// All three colors start as Color.Empty until the properties below assign
                        /// them.
                        /// </summary>
                        private Color _ResetNodeBackColor = Color.Empty;
                        private Color _SelectedNodeBackColor = Color.Empty;
                        private Color _RememberVisitedNodeColor = Color.Empty;
                        /// <summary>
                        /// Holds the check-state images. InitializeComponent creates it empty and
                        /// owned by components; the TriStateImages setter can replace it.
                        /// </summary>
                        private ImageList _TriStateImages = null;
                        /// <summary>
                        /// Size of the ancestor array in BoldSelectedNodeParent: slot 0 for the
                        /// node itself plus up to 24 ancestors.
                        /// </summary>
                        private const byte _SelectedNodeParents = 25;
                        #endregion privates

                        #region componernt designer generated code

                        
                        /// <summary>
                        /// Owns the default TriStateImages list, so Dispose releases it.
                        /// </summary>
                        private System.ComponentModel.IContainer components = null;

                        /// <summary>
                        /// Unlike the parameterless constructor, this one does not apply the
                        /// full-row, unsorted, hot-tracking, hide-selection and drop defaults. The
                        /// control is added to the container before its own components are created.
                        /// </summary>
                        public OVTreeView (System.ComponentModel.IContainer container)
                                {
                                container.Add (this);
                                InitializeComponent ();
                                }


                        /// <summary>
                        /// Setting Sorted to false here raises SortOrderChange, but no handler can
                        /// be attached yet, so nothing is notified. AllowDrop must be true for the
                        /// drag-enter and drop overrides below to run.
                        /// </summary>
                        public OVTreeView ()
                                {
                                InitializeComponent ();
                                FullRowSelect = true;
                                Sorted = false;
                                HotTracking = true;
                                HideSelection = true;
                                SelectedNode = null;
                                AllowDrop = true;

                                }


                        /// <summary>
                        /// Disposing components releases the image list created in
                        /// InitializeComponent. A list supplied later through TriStateImages is not
                        /// in that container and stays with whoever created it.
                        /// </summary>
                        protected override void Dispose(bool disposing)
                                {
                                if(disposing && components != null)
                                        {
                                        components.Dispose();
                                        }
                                base.Dispose (disposing);
                                }


                        /// <summary>
                        /// Builds the container and an image list of 16x16 images whose magenta
                        /// pixels are drawn transparent. The list starts empty, so check-state
                        /// indices 0 to 2 show images only once three images have been added.
                        /// </summary>
                        private void InitializeComponent()
                        {
                                this.components = new System.ComponentModel.Container();
                                this._TriStateImages = new ImageList (components);
                                this._TriStateImages.ImageSize = new Size(16, 16);
                                this._TriStateImages.TransparentColor = System.Drawing.Color.Magenta;
                        }
                        #endregion componernt designer generated code

                        #region Properties
                        /// <summary>
                        /// Redeclared only to carry designer attributes; reads and writes go
                        /// straight to the base.
                        /// </summary>
                        [Category("Appearance"),
                                Browsable(true),
                                Description("Gets or sets a value indicating whether the selection highlight spans the width of the tree view control."),
                                Localizable(false)]
                        public new bool FullRowSelect
                                {
                                get
                                        {
                                        return base.FullRowSelect;
                                        }
                                set
                                        {
                                        base.FullRowSelect = value;
                                        }
                                }

                        /// <summary>
                        /// Turning sorting on raises nothing. Only an assignment of false raises
                        /// SortOrderChange, which then carries false.
                        /// </summary>
                        [Category("Appearance"),
                                Browsable(true),
                                DefaultValue(false),
                                Description("Gets or sets a value indicating whether the tree nodes in the tree view are sorted."),
                                Localizable(false)]
                        public new bool Sorted
                                {
                                get
                                        {
                                        return base.Sorted;
                                        }
                                set
                                        {
                                        base.Sorted = value;

                                        // The event fires on every assignment of false, including
                                        // when sorting was already off.
                                        if(!value)
                                                {
                                                SortOrderChangeEventArgs e = new SortOrderChangeEventArgs (value);
                                                if(SortOrderChange != null)
                                                        {
                                                        SortOrderChange (this, e);
                                                        }
                                                }
                                        }
                                }
                        /// <summary>
                        /// Write-only and hidden from the property grid; it only forwards to the
                        /// base check boxes. The three-state marks of this control come from
                        /// NodeCheckBoxes instead.
                        /// </summary>
                        [Category("Appearance"),
                                  Browsable(false),
                                  DefaultValue(false),
                                  Description("Sets a value treenode check box. Default is false."),
                                  Localizable(false)]
                        public new bool CheckBoxes
                                {
                                set
                                        {
                                        base.CheckBoxes = value;
                                        }
                                }

                        /// <summary>
                        /// Selecting through this setter highlights the node and toggles its
                        /// expansion, whatever AutoToggle says. It then moves the highlight off the
                        /// previous node, refreshes NodeId and NodeName, and raises NodeSelect.
                        /// </summary>
                        [Category("Appearance"),
                                Browsable(true),
                                Description("Gets a value currently selected tree node."),
                                Localizable(false)]
                        public TreeNode CurrentSelectedNode
                                {
                                set
                                        {
                                        // Assigning the current value does nothing, so
                                        // re-selecting the same node does not toggle it again.
                                        // Assigning null only clears the field: the previous
                                        // highlight stays and no event is raised.
                                        if(_CurrentSelectedNode != value)
                                                {
                                                _CurrentSelectedNode = value;
                                                if(_CurrentSelectedNode != null)
                                                        {
                                                        SelectedNode = _CurrentSelectedNode;
                                                        HighLightNodeBackColor (_CurrentSelectedNode);
                                                        _CurrentSelectedNode.Toggle ();
                                                        // The previous node keeps its highlight when it is
                                                        // the node being selected; otherwise its back color
                                                        // is reset.
                                                        if(_PreviousNode != null && _PreviousNode != _CurrentSelectedNode)
                                                                {
                                                                RemoveHighLightNodeBackColor (_PreviousNode);
                                                                }
                                                        _PreviousNode = _CurrentSelectedNode;
                                                        CurrentSelectedNodeInfo (_CurrentSelectedNode);
                                                        OnNodeSelected (_CurrentSelectedNode);
                                                        }
                                                }
                                        }
                                get
                                        {

                                        return _CurrentSelectedNode;
                                        }
                                }

                        /// <summary>
                        /// Read by OnClick and RemoveNode. When true, the newly selected node is
                        /// expanded or collapsed.
                        /// </summary>
                        [Category("Appearance"),
                                Browsable(true),
                                DefaultValue(false),
                                Description("Gets or sets a value auto toggle for tree node."),
                                Localizable(false)]
                        public bool AutoToggle
                                {
                                get
                                        {
                                        return _AutoToggle;
                                        }
                                set
                                        {
                                        _AutoToggle = value;
                                        }
                                }

                        /// <summary>
                        /// Turning this on makes TriStateImages the tree's image list and image 1
                        /// (Unchecked) the tree-wide default, so nodes without their own index
                        /// start unchecked. Turning it off only clears the flag; the image list and
                        /// indices stay as they are.
                        /// </summary>
                        [Category("Appearance"),
                                Browsable(true),
                                DefaultValue(false),
                                Description("Gets or sets a value tree view control checkboxs. Default is false. "),
                                Localizable(false)]
                        public bool NodeCheckBoxes
                                {
                                get
                                        {
                                        return _NodeCheckBoxes;
                                        }
                                set
                                        {
                                        _NodeCheckBoxes = value;
                                        if(value)
                                                {
                                                ImageList = TriStateImages;
                                                ImageIndex = 1;
                                                SelectedImageIndex = 1;
                                                }
                                        }
                                }

                        /// <summary>
                        /// Assigning a list also makes it the tree's ImageList at once, even when
                        /// NodeCheckBoxes is off.
                        /// </summary>
                        [Category("Appearance"),
                                Browsable(true),
                                Description("Gets or sets the TriStateImages list. "),
                                Localizable(false)]
                        public ImageList TriStateImages
                                {
                                get
                                        {
                                        return _TriStateImages;
                                        }
                                set
                                        {
                                        _TriStateImages = value;
                                        ImageList = _TriStateImages;
                                        }
                                }


                        /// <summary>
                        /// Fore color given to each clicked node while RememberVisitedNode is on.
                        /// Nothing in this class restores the earlier color.
                        /// </summary>
                        [Category("Appearance"),
                                Browsable(true),
                                Description("Gets or sets a value remember visted node color."),
                                Localizable(false)]
                        public Color RememberVisitedNodeColor
                                {
                                get
                                        {
                                        return _RememberVisitedNodeColor;
                                        }
                                set
                                        {
                                        _RememberVisitedNodeColor = value;
                                        }
                                }


                        /// <summary>
                        /// Back color given to the previously highlighted node when another node is
                        /// chosen.
                        /// </summary>
                        [Category("Appearance"),
                                Browsable(true),
                                Description("Gets or sets a value reseting the node back color. "),
                                Localizable(false)]
                        public Color ResetNodeBackColor
                                {
                                get
                                        {
                                        return _ResetNodeBackColor;
                                        }
                                set
                                        {
                                        _ResetNodeBackColor = value;
                                        }
                                }

                        /// <summary>
                        /// When true, each selection makes the node's ancestors bold, and the next
                        /// click returns them to the regular style. The node's own font is left
                        /// alone.
                        /// </summary>
                        [Category("Appearance"),
                                Browsable(true),
                                DefaultValue(false),
                                Description("Gets or sets a value indicating whether the selection node parents bold if its true. By default is false."),
                                Localizable(false)]
                        public bool BoldSelectedNodeParents
                                {
                                get
                                        {
                                        return _BoldSelectedNodeParents;
                                        }
                                set
                                        {
                                        _BoldSelectedNodeParents = value;
                                        }
                                }


                        /// <summary>
                        /// Works like CurrentSelectedNode, but it never toggles and it does not
                        /// skip an unchanged value: assigning the same node again re-highlights it
                        /// and raises NodeSelect again. It writes _CurrentSelectedNode directly.
                        /// Assigning null only stores the null.
                        /// </summary>
                        [Category("Appearance"),
                                Browsable(true),
                                Description("Selects the first node of the treeview."),
                                Localizable(false)]
                        public TreeNode SelectDefaultNode
                                {
                                get
                                        {
                                        return _SelectDefaultNode;
                                        }
                                set
                                        {
                                        _SelectDefaultNode = value;
                                        if(_SelectDefaultNode != null)
                                                {
                                                SelectedNode = _SelectDefaultNode;
                                                _CurrentSelectedNode = _SelectDefaultNode;
                                                HighLightNodeBackColor (_SelectDefaultNode);
                                                if(_PreviousNode != null)
                                                        {
                                                        if(_PreviousNode != _SelectDefaultNode)
                                                                {
                                                                RemoveHighLightNodeBackColor (_PreviousNode);
                                                                }
                                                        }
                                                _PreviousNode = _SelectDefaultNode;
                                                CurrentSelectedNodeInfo (_SelectDefaultNode);
                                                OnNodeSelected (_SelectDefaultNode);
                                                }
                                        }
                                }



                        /// <summary>
                        /// Back color applied by every selection path of this control, including
                        /// clicks, the two selection setters and RemoveNode.
                        /// </summary>
                        [Category("Appearance"),
                                Browsable(true),
                                Description("Gets or sets a value indicating selected node back color. "),
                                Localizable(false)]
                        public Color SelectedNodeBackColor
                                {
                                get
                                        {
                                        return _SelectedNodeBackColor;
                                        }
                                set
                                        {
                                        _SelectedNodeBackColor = value;
                                        }
                                }

                        /// <summary>
                        /// Gates RememberVisitedNodeLink, which OnClick calls for each click.
                        /// </summary>
                        [Category("Appearance"),
                                Browsable(true),
                                DefaultValue(false),
                                Description("Gets or sets a value indicating remember visited node. By default false it will not remember."),
                                Localizable(false)]
                        public bool RememberVisitedNode
                                {
                                get
                                        {
                                        return _RememberVisitedNode;
                                        }
                                set
                                        {
                                        _RememberVisitedNode = value;
                                        }
                                }


                        /// <summary>
                        /// Write-only. It applies the font once to the top-level nodes present now;
                        /// nodes added later keep their own font.
                        /// </summary>
                        [Category("Appearance"),
                                Browsable(true),
                                Description("Sets a font to parent nodes."),
                                Localizable(false)]
                        public Font ParentNodeFont
                                {
                                set
                                        {
                                        ChangeFontForTreeNodes (value, true, false);
                                        }
                                }
                        /// <summary>
                        /// Write-only. It applies the font once to the direct children of the
                        /// current top-level nodes. For A with child B and grandchild C, only B
                        /// changes; C and any node added later are untouched.
                        /// </summary>
                        [Category("Appearance"),
                                Browsable(true),
                                DefaultValue(null),
                                DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
                                Description("Sets a font to child nodes."),
                                Localizable(false)]
                        public Font ChildNodeFont
                                {
                                set
                                        {
                                        ChangeFontForTreeNodes (value, false, true);
                                        }
                                }


                        /// <summary>
                        /// Tag text of the last selected node, or empty when its Tag is null. The
                        /// next selection overwrites any value set from outside.
                        /// </summary>
                        [Category("Appearance"),
                                Browsable(false),
                                DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
                                Description("Gets or sets a value for current selected node."),
                                Localizable(false)]
                        public string NodeId
                                {
                                get
                                        {
                                        return _NodeId;
                                        }
                                set
                                        {
                                        _NodeId = value;
                                        }
                                }

                        /// <summary>
                        /// Text of the last selected node, refreshed on each selection and after a
                        /// committed label edit.
                        /// </summary>
                        [Category("Appearance"),
                                Browsable(false),
                                DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
                                Description("Gets or sets a value current select node name."),
                                Localizable(false)]
                        public string NodeName
                                {
                                get
                                        {
                                        return _NodeName;
                                        }
                                set
                                        {
                                        _NodeName = value;
                                        }
                                }
                        #endregion Properties

                        #region privatemethods
                        /// <summary>
                        /// A null node leaves NodeId and NodeName as they were. So a click on empty
                        /// space keeps the old values, while NodeSelect reports empty strings.
                        /// </summary>
                        private void CurrentSelectedNodeInfo(TreeNode currentNode)
                                {
                                if(currentNode != null)
                                        {
                                        _NodeId = (currentNode.Tag == null ? string.Empty : currentNode.Tag.ToString ());
                                        _NodeName = (currentNode.Text.Equals (string.Empty) ? string.Empty : currentNode.Text);
                                        }
                                }

                        /// <summary>
                        /// Both highlight helpers do nothing for null, so callers can pass a
                        /// selection that may be missing.
                        /// </summary>
                        private void HighLightNodeBackColor(TreeNode currentNode)
                                {
                                if(currentNode != null)
                                        {
                                        currentNode.BackColor = _SelectedNodeBackColor;
                                        }
                                }

                        private void RemoveHighLightNodeBackColor(TreeNode previousNode)
                                {
                                if(previousNode != null)
                                        {
                                        previousNode.BackColor = _ResetNodeBackColor;
                                        }
                                }

                        /// <summary>
                        /// Marks a clicked node as visited by changing its fore color, but only
                        /// while RememberVisitedNode is on.
                        /// </summary>
                        private void RememberVisitedNodeLink(TreeNode currentNode)
                                {
                                if(_RememberVisitedNode)
                                        {
                                        if(currentNode != null)
                                                {
                                                currentNode.ForeColor = _RememberVisitedNodeColor;
                                                }
                                        }
                                }


                        /// <summary>
                        /// Walks only the top level and the level below it. parentNodesOnly sets
                        /// the top-level nodes and childNodesOnly sets their direct children. Both
                        /// true would set both levels; both false sets nothing.
                        /// </summary>
                        private void ChangeFontForTreeNodes(Font newFont, bool parentNodesOnly, bool childNodesOnly)
                                {
                                for(int i = 0; i < this.Nodes.Count; i++)
                                        {
                                        if(parentNodesOnly)
                                                {
                                                this.Nodes[i].NodeFont = newFont;
                                                }
                                        for(int j = 0; j < this.Nodes[i].Nodes.Count; j++)
                                                {
                                                if(childNodesOnly)
                                                        {
                                                        this.Nodes[i].Nodes[j].NodeFont = newFont;
                                                        }

                                                }

                                        }
                                }
                        /// <summary>
                        /// Builds a bold or a regular font from the control's font. When
                        /// BoldSelectedNodeParents is on, that font goes to every ancestor of
                        /// treeNode but not to treeNode itself. A top-level node or a null node is
                        /// left alone.
                        /// </summary>
                        private void BoldSelectedNodeParent(TreeNode treeNode, bool treeNodeBold)
                                {
                                Font font = null;
                                if(treeNodeBold)
                                        {
                                        try
                                                {
                                                font = new Font (this.Font, FontStyle.Bold);
                                                }
                                        catch
                                                {
                                                font = new Font (this.Font, FontStyle.Bold);
                                                }
                                        }
                                else
                                        {
                                        try
                                                {
                                                font = new Font (this.Font, FontStyle.Regular);
                                                }
                                        catch
                                                {
                                                font = new Font (this.Font, FontStyle.Regular);
                                                }
                                        }
                                if(_BoldSelectedNodeParents)
                                        {
                                        try
                                                {
                                                if(treeNode != null && treeNode.Parent != null)
                                                        {
                                                        // FullPath joins labels with the path separator, and
                                                        // this counts backslashes, the default separator, so
                                                        // the count is the number of ancestors: for
                                                        // Root\Group\Leaf it is 2. A different PathSeparator
                                                        // or a backslash inside a label changes the count.
                                                        int parentCount = CharCount (treeNode.FullPath, "\\");
                                                        // Slot 0 holds the node and slot i+1 its ancestor
                                                        // i+1 levels up. For a count of 2, the loop fills
                                                        // slots 1 and 2 with Group and Root. A count of 25
                                                        // or more, or a count larger than the real depth,
                                                        // throws inside the try; the empty catch then ends
                                                        // the walk and keeps the fonts already set.
                                                        TreeNode[] parentNode = new TreeNode[_SelectedNodeParents];
                                                        parentNode[0] = treeNode;
                                                        for(int i = 0; i <= parentCount - 1; i++)
                                                                {
                                                                parentNode[i + 1] = parentNode[i].Parent;
                                                                // Each ancestor receives the same Font instance.
                                                                parentNode[i + 1].NodeFont = font;
                                                                }
                                                        }
                                                }
                                        catch
                                                {
                                                }
                                        }
                                }


                        /// <summary>
                        /// Counts occurrences by finding a match and continuing one character after
                        /// the match's start. Overlapping matches of a longer pattern would
                        /// therefore be counted too; the only caller passes a single backslash. For
                        /// A\B\C it returns 2, and when both strings are empty it returns 0.
                        /// </summary>
                        private int CharCount(string source, string toCount)
                                {
                                if(source.Equals (string.Empty) && toCount.Equals (string.Empty))
                                        {
                                        return 0;
                                        }
                                int n = 0;
                                // count how often toCount occurs in source
                                for(int index = source.IndexOf (toCount); index != -1; index = source.IndexOf (toCount))
                                        {
                                        n++;
                                        source = source.Substring (index + 1);
                                        }
                                return n;
                                }

                        /// <summary>
                        /// Gives the node and every descendant the same state image, recursing
                        /// depth first.
                        /// </summary>
                        private void CheckAllNodeChildNodes(TreeNode node, CheckState state)
                                {
                                // set the state of the current node
                                node.ImageIndex = (int) state;
                                node.SelectedImageIndex = (int) state;

                                foreach(TreeNode child in node.Nodes)
                                        {
                                        CheckAllNodeChildNodes (child, state);
                                        }
                                }

                        /// <summary>
                        /// Recomputes a node's state from its direct children, then repeats for
                        /// each ancestor up to the root. Callers always pass the parent of an
                        /// existing node, so FirstNode is not null. Example: children Checked and
                        /// Unchecked give 2 &amp; 1 = 0 (Intermediate), all Checked stays 2, and
                        /// any Intermediate child forces 0.
                        /// </summary>
                        private void ChangeParentState(System.Windows.Forms.TreeNode node)
                                {
                                if(node == null)
                                        {
                                        return;
                                        }

                                // check state of child nodes
                                CheckState state = GetChecked (node.FirstNode);
                                // The loop ANDs the first child in a second time, which leaves the
                                // result unchanged because x & x = x.
                                foreach(TreeNode child in node.Nodes)
                                        {
                                        // Checked & Unchecked gives Intermediate
                                        state &= GetChecked (child);
                                        }

                                ChangeCurrentNodeState (node, state);

                                // recurse parent
                                ChangeParentState (node.Parent);
                                }

                        /// <summary>
                        /// Flips one node after a user action. Unchecked, or no image of its own,
                        /// becomes Checked, while Checked and Intermediate both become Unchecked.
                        /// The new state goes to the node and all its descendants, ancestors are
                        /// recomputed, and redrawing is held off between BeginUpdate and EndUpdate
                        /// before NodeChangedState is raised.
                        /// </summary>
                        private void ChangeNodeState(TreeNode node)
                                {
                                if(node == null)
                                        return;

                                BeginUpdate ();

                                CheckState state;

                                // determine new state
                                // set new state of current node and all child nodes

                                if(node.ImageIndex == 1 || node.ImageIndex < 0)
                                        {
                                        state = CheckState.Checked;
                                        }
                                else
                                        {
                                        state = CheckState.Unchecked;
                                        }

                                // set new state of all child nodes 
                                CheckAllNodeChildNodes (node, state);

                                // Siblings keep their state; only the ancestors are recomputed.
                                ChangeParentState (node.Parent);

                                EndUpdate ();
                                TreeViewEventArgs e = new TreeViewEventArgs (node);
                                OnNodeChangedState (e);
                                }

                        /// <summary>
                        /// Sets only this node. Both indices are set so the node shows the same
                        /// image whether or not it is selected.
                        /// </summary>
                        private void ChangeCurrentNodeState(TreeNode node, CheckState state)
                                {
                                node.ImageIndex = (int) state;
                                node.SelectedImageIndex = (int) state;
                                }
                        #endregion privatemethods

                        #region publicmethods
                        /// <summary>
                        /// Turns LabelEdit on for the whole tree and leaves it on, then starts the
                        /// edit unless the node is already being edited. OnAfterLabelEdit handles
                        /// the result.
                        /// </summary>
                        public void EditLabel(TreeNode selectedNode)
                                {
                                if(selectedNode != null)
                                        {
                                        LabelEdit = true;
                                        if(!selectedNode.IsEditing)
                                                {
                                                selectedNode.BeginEdit ();
                                                }
                                        }
                                }

                        /// <summary>
                        /// Removes the node and moves the selection to its next sibling, else its
                        /// previous sibling, else its parent, else to nothing. For example,
                        /// removing Z from the siblings X, Y, Z selects Y. Returns true only when
                        /// the node no longer belongs to a tree.
                        /// </summary>
                        public bool RemoveNode(TreeNode selectedTreeNode)
                                {
                                bool isNodeRemoved = false;
                                // Neighbours and parent are read before removal, because a
                                // detached node no longer links to them.
                                TreeNode nextNode = (selectedTreeNode == null ? null : selectedTreeNode.NextNode);
                                TreeNode previousNode = (selectedTreeNode == null ? null : selectedTreeNode.PrevNode);
                                TreeNode parentNode = (selectedTreeNode == null ? null : selectedTreeNode.Parent);
                                // The event is raised even for a null node, with all three nodes
                                // null.
                                BeforeDeleteNodeEventArgs beforeDeleteNodeEventArgs = new BeforeDeleteNodeEventArgs (selectedTreeNode,
                                                                                                                                nextNode, previousNode);
                                OnBeforeDeleteNode (beforeDeleteNodeEventArgs);

                                if(!beforeDeleteNodeEventArgs.Cancel && selectedTreeNode != null)
                                        {
                                        try
                                                {
                                                selectedTreeNode.Remove ();

                                                // Confirms that the node is really detached before
                                                // the selection is moved.
                                                if(selectedTreeNode.TreeView == null)
                                                        {

                                                        isNodeRemoved = true;
                                                        TreeNode toBeSelect = null;
                                                        if(nextNode != null)
                                                                {
                                                                toBeSelect = nextNode;
                                                                }
                                                        else if(previousNode != null)
                                                                {
                                                                toBeSelect = previousNode;
                                                                }
                                                        else if(parentNode != null)
                                                                {
                                                                toBeSelect = parentNode;
                                                                }
                                                        SelectedNode = toBeSelect;
                                                        HighLightNodeBackColor (toBeSelect);
                                                        // Unlike the CurrentSelectedNode setter, the new
                                                        // node is toggled only when AutoToggle is on.
                                                        if(_AutoToggle && toBeSelect != null)
                                                                {
                                                                toBeSelect.Toggle ();
                                                                }

                                                        _PreviousNode = toBeSelect;
                                                        _CurrentSelectedNode = toBeSelect;
                                                        CurrentSelectedNodeInfo (toBeSelect);
                                                        OnNodeSelected (toBeSelect);
                                                        }
                                                }
                                        catch
                                                {
                                                }
                                        }

                                // If removal throws, the exception is swallowed and the result
                                // stays false; the after-delete event still follows.
                                AfterDeleteNodeEventArgs afterDeleteNodeEventArgs = new AfterDeleteNodeEventArgs (nextNode, previousNode);
                                OnAfterDeleteNode (afterDeleteNodeEventArgs);
                                return isNodeRemoved;
                                }
                        /// <summary>
                        /// A negative index counts as Unchecked; any other index is cast straight
                        /// to CheckState. A null node throws.
                        /// </summary>
                        public CheckState GetChecked(TreeNode node)
                                {
                                if(node.ImageIndex < 0)
                                        {
                                        return CheckState.Unchecked;
                                        }
                                else
                                        {
                                        return (CheckState) node.ImageIndex;
                                        }
                                }

                        /// <summary>
                        /// Sets a state from code. It applies the state to the node and its subtree
                        /// and recomputes the ancestors, but it does not hold off redrawing and
                        /// does not raise NodeChangedState.
                        /// </summary>
                        public void SetChecked(TreeNode node, CheckState state)
                                {
                                // set the state of the current node
                                ChangeCurrentNodeState (node, state);
                                CheckAllNodeChildNodes (node, state);

                                // update nodes in tree above this node
                                ChangeParentState (node.Parent);
                                }

                        #endregion publicmethods

                        #region event generation
                        /// <summary>
                        /// Builds NodeInfoEventArgs from the node's Tag text, Text and FullPath, or
                        /// from empty strings and a null node when nothing is selected. It raises
                        /// NodeSelect and then scrolls the node into view, so handlers run before
                        /// the scroll. Any exception from EnsureVisible is ignored.
                        /// </summary>
                        protected virtual void OnNodeSelected(TreeNode selectedNode)
                                {
                                string nodeId = string.Empty;
                                string nodeName = string.Empty;
                                string fullPath = string.Empty;
                                NodeInfoEventArgs nodeInfoEventArgs = null;
                                TreeNode nNode = null;

                                if(selectedNode != null)
                                        {
                                        nodeId = (selectedNode.Tag == null ? string.Empty : selectedNode.Tag.ToString ());
                                        nodeName = (selectedNode.Text.Equals (string.Empty) ? string.Empty : selectedNode.Text);
                                        fullPath = (selectedNode.FullPath.Equals (string.Empty) ? string.Empty : selectedNode.FullPath);
                                        nNode = ((selectedNode == null) ? null : selectedNode);
                                        nodeInfoEventArgs = new NodeInfoEventArgs (nodeId, nodeName, fullPath, nNode);
                                        }
                                else
                                        {
                                        nodeInfoEventArgs = new NodeInfoEventArgs (nodeId, nodeName, fullPath, nNode);
                                        }
                                OnNodeSelect (nodeInfoEventArgs);

                                try
                                        {
                                        if(selectedNode != null)
                                                {
                                                selectedNode.EnsureVisible ();
                                                }
                                        }
                                catch
                                        {
                                        }
                                }

                        /// <summary>
                        /// Each raise helper invokes its event only when a handler is attached.
                        /// </summary>
                        protected virtual void OnDrop(DropEventArgs e)
                                {
                                if(Drop != null)
                                        {
                                        Drop (this, e);
                                        }
                                }
                        protected virtual void OnNodeSelect(NodeInfoEventArgs e)
                                {
                                if(NodeSelect != null)
                                        {
                                        NodeSelect (this, e);
                                        }
                                }

                        protected virtual void OnSortOrderChange(SortOrderChangeEventArgs e)
                                {
                                if(SortOrderChange != null)
                                        {
                                        SortOrderChange (this, e);
                                        }
                                }

                        protected virtual void OnMouseRightClick(MouseRightClickEventArgs e)
                                {
                                if(MouseRightClick != null)
                                        {
                                        MouseRightClick (this, e);
                                        }
                                }

                        protected virtual void OnBeforeDeleteNode(BeforeDeleteNodeEventArgs e)
                                {
                                if(BeforeDeleteNode != null)
                                        {
                                        BeforeDeleteNode (this, e);
                                        }
                                }

                        protected virtual void OnAfterDeleteNode(AfterDeleteNodeEventArgs e)
                                {
                                if(AfterDeleteNode != null)
                                        {
                                        AfterDeleteNode (this, e);
                                        }
                                }

                        protected virtual void OnNodeChangedState(TreeViewEventArgs e)
                                {
                                if(NodeChangedState != null)
                                        {
                                        NodeChangedState (this, e);
                                        }
                                }
                        #endregion event generation

                        #region overrided methods
                        /// <summary>
                        /// A null Label means the edit ended without new text, so nothing happens.
                        /// A non-empty label is committed and reported as a fresh selection, so
                        /// NodeName follows the new text. An empty label cancels the edit and keeps
                        /// the old text.
                        /// </summary>
                        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
                                {
                                base.OnAfterLabelEdit (e);
                                if(e.Label != null)
                                        {
                                        if(e.Label.Length > 0)
                                                {
                                                e.Node.EndEdit (false);
                                                e.Node.Text = e.Label;
                                                CurrentSelectedNodeInfo (e.Node);
                                                OnNodeSelected (e.Node);
                                                }
                                        else
                                                {
                                                e.CancelEdit = true;
                                                e.Node.EndEdit (true);
                                                }
                                        }
                                }

                        /// <summary>
                        /// Accepts every drag with the Copy effect, whatever its data; OnDragDrop
                        /// then picks out file lists.
                        /// </summary>
                        protected override void OnDragEnter(DragEventArgs drgevent)
                                {
                                base.OnDragEnter (drgevent);
                                drgevent.Effect = DragDropEffects.Copy;
                                }

                        protected override void OnDragDrop(DragEventArgs drgevent)
                                {
                                base.OnDragDrop (drgevent);
                                string[] filePath = null;
                                // filePath stays null when the dropped data is not a file list.
                                // The target is the node under the drop point, and it is null over
                                // empty space.
                                if(drgevent.Data.GetDataPresent (DataFormats.FileDrop))
                                        filePath = (string[]) drgevent.Data.GetData (DataFormats.FileDrop);
                                // Drag coordinates are in screen space, so they go through
                                // PointToClient before the node lookup.
                                _CurrentNode = GetNodeAt (PointToClient (new Point (drgevent.X, drgevent.Y)));
                                DropEventArgs e = new DropEventArgs (_CurrentNode, filePath);
                                OnDrop (e);
                                }

                        /// <summary>
                        /// Fires before Click when the expand button is used. Only the first
                        /// expanded node since the last click is kept, and clearing
                        /// _DontFireToggleTwice stops OnClick's auto-toggle from undoing the
                        /// expansion.
                        /// </summary>
                        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
                                {
                                base.OnBeforeExpand (e);
                                if(!_IsBeforeExpandEventFired)
                                        {
                                        _BeforeExpandSelectedNode = e.Node;
                                        }
                                _IsBeforeExpandEventFired = true;
                                _DontFireToggleTwice = false;
                                }

                        /// <summary>
                        /// Unlike expand, each collapse replaces the stored node, so the latest one
                        /// wins.
                        /// </summary>
                        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
                                {
                                base.OnBeforeCollapse (e);
                                _BeforeCollapseSelectedNode = e.Node;
                                _IsBeforeCollapseEventFired = true;
                                _DontFireToggleTwice = false;
                                }

                        /// <summary>
                        /// Clears the base selection right after each select, so the built-in
                        /// highlight is not shown and selection lives in _CurrentSelectedNode and
                        /// the back color. The new node's ancestors are made bold.
                        /// </summary>
                        protected override void OnAfterSelect(TreeViewEventArgs e)
                                {
                                base.OnAfterSelect (e);
                                SelectedNode = null;
                                BoldSelectedNodeParent (e.Node, true);
                                }

                        /// <summary>
                        /// Picks the clicked node: normally the node at the mouse-down point. If a
                        /// different node was just expanded or collapsed, that node is used
                        /// instead, because a click on a button concerns that node. The expand and
                        /// collapse state is then cleared for the next click.
                        /// </summary>
                        protected override void OnClick(EventArgs e)
                                {
                                base.OnClick (e);
                                TreeNode selectedNode = GetNodeAt (_X, _Y);
                                if(_BeforeExpandSelectedNode != null && _BeforeExpandSelectedNode != selectedNode)
                                        {
                                        if(_IsBeforeExpandEventFired)
                                                {
                                                selectedNode = _BeforeExpandSelectedNode;
                                                }
                                        }
                                _BeforeExpandSelectedNode = null;
                                _IsBeforeExpandEventFired = false;

                                if(_BeforeCollapseSelectedNode != null && _BeforeCollapseSelectedNode != selectedNode)
                                        {
                                        if(_IsBeforeCollapseEventFired)
                                                {
                                                selectedNode = _BeforeCollapseSelectedNode;
                                                }
                                        }

                                _BeforeCollapseSelectedNode = null;
                                _IsBeforeCollapseEventFired = false;

                                // The selection is recorded and NodeSelect is raised before the
                                // previous node loses its highlight and bold ancestors. A click on
                                // empty space gives a null selection.
                                _CurrentSelectedNode = selectedNode;
                                CurrentSelectedNodeInfo (selectedNode);
                                OnNodeSelected (selectedNode);

                                // The previous node is reset even when it is the node clicked
                                // again; in that case the highlight is put back further down.
                                if(_PreviousNode != null)
                                        {
                                        RemoveHighLightNodeBackColor (_PreviousNode);
                                        BoldSelectedNodeParent (_PreviousNode, false);

                                        }
                                _PreviousNode = selectedNode;

                                RememberVisitedNodeLink (selectedNode);
                                // Auto-toggle runs only if no expand or collapse happened during
                                // this click. The flag is reset afterwards in every case.
                                if(_AutoToggle)
                                        {
                                        if(_DontFireToggleTwice)
                                                {
                                                if(selectedNode != null)
                                                        {
                                                        selectedNode.Toggle ();
                                                        }
                                                }
                                        }
                                _DontFireToggleTwice = true;

                                HighLightNodeBackColor (selectedNode);

                                // Hit-tests the pointer position at the time Click is handled,
                                // converted to client coordinates, rather than the stored
                                // mouse-down point.
                                TV_HITTESTINFO tvHitTestInfo = new TV_HITTESTINFO ();
                                tvHitTestInfo.pt = PointToClient (Control.MousePosition);

                                SendMessage (Handle, TreeViewMessages.TVM_HITTEST, 0, ref tvHitTestInfo);

                                // The check state is drawn as the node's icon, so in check-box
                                // mode a click on the icon flips it, while a click on the label
                                // only selects.
                                if(((tvHitTestInfo.flags & TVHit.OnItemIcon) == TVHit.OnItemIcon) && selectedNode != null && _NodeCheckBoxes)
                                        {
                                        ChangeNodeState (selectedNode);
                                        }


                                }



                        /// <summary>
                        /// Space flips the check state of the base SelectedNode. ChangeNodeState
                        /// ignores a null node.
                        /// </summary>
                        protected override void OnKeyDown(KeyEventArgs e)
                                {
                                base.OnKeyDown (e);
                                if(e.KeyCode == Keys.Space && _NodeCheckBoxes)
                                        {
                                        ChangeNodeState (SelectedNode);
                                        }
                                }

                        /// <summary>
                        /// A selection change drops the remembered expand and collapse nodes, so
                        /// OnClick uses the node at the click point. The fired flags are left for
                        /// OnClick to clear.
                        /// </summary>
                        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
                                {
                                base.OnBeforeSelect (e);
                                _BeforeExpandSelectedNode = null;
                                _BeforeCollapseSelectedNode = null;
                                }


                        /// <summary>
                        /// Keeps _CurrentNode on the node under the pointer, or null over empty
                        /// space.
                        /// </summary>
                        protected override void OnMouseMove(MouseEventArgs e)
                                {
                                base.OnMouseMove (e);
                                _CurrentNode = GetNodeAt (e.X, e.Y);
                                }



                        /// <summary>
                        /// Stores the point for OnClick. A right press raises MouseRightClick with
                        /// the node under the pointer (possibly null) and the last selected node,
                        /// and does not change the selection.
                        /// </summary>
                        protected override void OnMouseDown(MouseEventArgs e)
                                {
                                base.OnMouseDown (e);
                                _X = e.X;
                                _Y = e.Y;
                                TreeNode selectedNode = GetNodeAt (e.X, e.Y);
                                if((int) e.Button == (int) MouseButtons.Right)
                                        {
                                        _PreviousNode = (_PreviousNode == null ? null : _PreviousNode);
                                        MouseRightClickEventArgs mouseRighteventArgs = new MouseRightClickEventArgs (selectedNode, _PreviousNode);
                                        if(MouseRightClick != null)
                                                {
                                                MouseRightClick (this, mouseRighteventArgs);
                                                }
                                        }
                                }
                        #endregion overrided methods
                }
        }
