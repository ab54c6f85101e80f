/*
 * Lays out a row of Tab controls inside a container panel, keeping each tab flush against the
 * right edge of its previous neighbor. Tabs that do not fit are either hidden and listed on a
 * chevron context menu, or squeezed: unselected tabs get a partial width that shares the space
 * left by the selected tab. TabCollection uses CollectionBase's insert, remove, set and clear
 * hooks to keep the PreviousNeighbor chain linked and to subscribe to each tab's toggling, toggled
 * and size events. When a tab starts selecting, the collection turns the old selected tab back to
 * Normal between cancellable SelectedTabChanging and SelectedTabChanged events. TabHeader owns one
 * such collection, with overlap on and itself as container, and on each change shows the new tab's
 * Tag control in SwapPanel. ContainerPanel must be set before a second tab is inserted while
 * neighbor tracking is on, because insertion reads its width.
 */
#pragma warning disable 1591

#region	Using Directives

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel; 
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel.Design;

using IXVEVO.CUE.Windows;
using IXVEVO.CUE.Windows.Controls;
using IXVEVO.CUE.Skinning.OneVoiceSkin;

using IXVEVO.CUE.Windows.Controls.OneVoice;
#endregion

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
    #region TabStateToggledEventArgs Class
    /// <summary>
    /// Passed to a tab's toggling and toggled handlers: newState names the transition and Cancel
    /// lets any handler veto it; node_TabStateToggling sets Cancel when SelectedTabChanging or the
    /// old tab's own handlers refuse.
    /// </summary>
    public class TabStateToggledEventArgs:EventArgs
    {

        public TabStateToggledEventArgs()
        {}
        public bool Cancel
        {
            get{return this._Cancel;}
            set{this._Cancel=value;}
        }
        /// <summary>
        /// TabCollection reacts only to Selecting in the toggling handler and to Selected in the
        /// toggled handler; other values pass through untouched.
        /// </summary>
        public TabEventStateEnum newState;
        private bool _Cancel=false;
    }     
    #endregion
    #region TabCollection Class
    /// <summary>
    /// Holds the tabs and their layout; its CollectionBase overrides run on every Add, Remove,
    /// indexer set and Clear, so all layout changes go through them.
    /// </summary>
    public class TabCollection : CollectionBase
    {
        /// <summary>
        /// Width needed to show the visible tabs plus the chevron button, written by
        /// UpdateChevrons; while it is 0 the getter substitutes the panel width.
        /// </summary>
        int _ContainerPanelSizeNeeded =0;
        private WhiteMenuLabel _ChevronButton = null;
        private OVContextMenu _ChevronMenu = null;
        public event TabChangedEventHandler SelectedTabChanged;
        public event TabChangingEventHandler SelectedTabChanging;
        /// <summary>
        /// When true, inserts, removes and sets keep PreviousNeighbor links and tab positions up to
        /// date; UpdateChevrons relies on those links being intact.
        /// </summary>
        private bool _TrackNeighbors = true;
        private bool _ShowChevronsIfNotFit = false;
        private bool _OverlapIfNotFit = false;
        /// <summary>
        /// Turned on whenever a tab moves onto or off the chevron menu; nothing here turns it off,
        /// so a caller reads it and resets it through ChevronsValueChanged.
        /// </summary>
        bool _ShowChevronsValueChanged =false;
        bool _ChevronsNeeded = false;
        private Panel _ContainerPanel = null;
        private int _Top = 0;
        private int _Left = 0;
        /// <summary>
        /// Pixels reserved at the right edge of the panel in every fit test, and also the width and
        /// height of the chevron button.
        /// </summary>
        private  int _ChevronSize = 16;
        /// <summary>
        /// Initializes a new instance of the <see cref="IXVEVO.CUE.Windows.Controls.OneVoice.TabCollection"></see> class.
        /// </summary>
        public TabCollection()
        {}
        /// <summary>
        /// Creates a new TabCollection with a specified location
        /// </summary>
        /// <param name="left">The horizontal location for the begining of the collection</param>
        /// <param name="top">The vertical location for the collection</param>
        public TabCollection(int left, int top)
        {
            // _Left is the x of the first tab; _Top is the y used for every tab.
            this._Top = top;
            this._Left = left;
        }
        protected virtual void OnSelectedTabChanged(TabChangedEventArgs args)
        {
            if(this.SelectedTabChanged!=null)
                this.SelectedTabChanged(this, args);
        }
        protected virtual void OnSelectedTabChanging(TabChangingEventArgs args)
        {
            if(this.SelectedTabChanging!=null)
                this.SelectedTabChanging(this, args);
        }
        public bool TrackNeighbors
        {
            get{return this._TrackNeighbors;}
            set{this._TrackNeighbors = value;}
        }
        public bool OverlapIfNotFit
        {
            get{return this._OverlapIfNotFit;}
            set
            {
                // Partial widths are recalculated at once; a true value also makes UpdateOverlap
                // clear the chevron flag.
                this._OverlapIfNotFit= value;
                this.UpdateOverlap();
            }
        }
        public bool ShowChevronsIfNotFit
        {
            get{return this._ShowChevronsIfNotFit;}
            set
            {
                // Chevrons and overlap exclude each other, so turning chevrons on switches overlap
                // off; UpdateChevrons does nothing when the flag is false.
                this._ShowChevronsIfNotFit= value;
                if(this._ShowChevronsIfNotFit)
                    this._OverlapIfNotFit=false;
                this.UpdateChevrons();
            }
        }
        public bool ChevronsValueChanged
        {
            get{return this._ShowChevronsValueChanged;}
            set{ this._ShowChevronsValueChanged=value;}
        }
        public bool ChevronsNeeded
        {
            get{return this._ChevronsNeeded;}
            set
            {
                // UpdateChevrons writes the field, not this property, when it finds the first
                // overflowing tab, so no nested UpdateChevrons call follows from that.
                this._ChevronsNeeded = value;
                this.UpdateChevrons();
            }
        }
        public int ContainerPanelSizeNeeded
        {
            get
            {
                // The fallback is cached: once it holds the panel width, later resizes do not
                // change it until UpdateChevrons writes a new value.
                if(this._ContainerPanelSizeNeeded <=0 && this._ContainerPanel!=null)
                    this._ContainerPanelSizeNeeded =this._ContainerPanel.Width; 
                return this._ContainerPanelSizeNeeded;
            }
        }
        public Panel ContainerPanel
        {
            get{return this._ContainerPanel;}
            set
            {
                this._ContainerPanel=value;
                if(this._ContainerPanel!=null)
                {
                    // Removing before adding keeps a single Resize subscription when the same
                    // panel is assigned more than once.
                    this._ContainerPanel.Resize-=new EventHandler(_ContainerPanel_Resize);
                    this._ContainerPanel.Resize+=new EventHandler(_ContainerPanel_Resize);
                }

            }
        }

        /// <summary>
        /// CollectionBase calls OnValidate first and OnInsertComplete after the add, and the latter
        /// places the tab; returns the new index.
        /// </summary>
        public int Add(Tab ctrl)
        {
            return List.Add(ctrl);
        }

        /// <remarks>
        /// The controls appear in the same z-order that the elements are in within the Collection
        /// </remarks>
        public void Remove(Tab ctrl)
        {
            // CollectionBase calls OnRemove while the tab is still in the list, so the tab after
            // it can be relinked.
            List.Remove(ctrl);
        }

        /// <summary>
        /// Determines if a tab control is contained in the Collection.
        /// </summary>
        public bool Contains(Tab ctrl)
        {
            // Matches by reference identity only, so a different Tab that compares equal is not
            // found.
            for (int i = 0; i < this.List.Count; i ++)
            {
                Tab s = this.List[i] as Tab;
                if (Object.ReferenceEquals(s, ctrl))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Gets or Sets a tab control stored at the specified Index.
        /// </summary>
        /// <param name="index">The index of the tab control.</param>
        public Tab this [int index]
        {
            get
            {
                return (Tab)List[index];
            }
            set
            {
                // Goes through OnValidate and OnSet, which move the neighbor link from the old tab
                // to the new one.
                List[index] = value;
            }
        }
        /// <summary>
        /// Runs before the list is emptied: each tab loses its PreviousNeighbor, and its toggle
        /// handlers are removed only when a panel is set.
        /// </summary>
        protected override void OnClear()
        {
            if(this._TrackNeighbors)
            {
                for(int i = 0;i<this.List.Count;i++)
                {
                    Tab node = this.List[i] as Tab;
                    node.PreviousNeighbor = null;
                    if(this._ContainerPanel!=null)
                    {
                        node.TabStateToggling-=new TabStateToggledEventHandler(node_TabStateToggling);
                        node.TabStateToggled-= new TabStateToggledEventHandler(node_TabStateToggled);
                    }
                }
            }
        }
        /// <summary>
        /// Places a newly added tab right after its previous neighbor and, with chevrons on, hides
        /// it on the panel's context menu if it overflows. Example: panel 280, chevron 16, neighbor
        /// Right 200, tab Width 80 gives 280 &gt; 264, so the tab is hidden and placed on the menu.
        /// </summary>
        protected override void OnInsertComplete(int index, object value)
        {
            Tab node = value as Tab;
            if(this._TrackNeighbors)	
            {
                if(index>0)
                {
                    // The previous tab in list order becomes the neighbor, so the link follows the
                    // list index and not the screen position.
                    node.PreviousNeighbor=(Tab)List[index-1];
                    if(node.PreviousNeighbor.Right+node.Width>this.ContainerPanel.Width-this._ChevronSize)
                    {
                        if(this._ShowChevronsIfNotFit)
                        {
                            if(!node.IsOnChevronMenu)
                                _ShowChevronsValueChanged=true;
                            System.Diagnostics.Trace.WriteLine("node.IsOnChevronMenu set to true");

                            node.IsOnChevronMenu=true;
                                
                            // The panel's context menu is created on first need; the tab's own
                            // first chevron menu item is tagged with the tab so
                            // ChevronMenuItem_Click can select it.
                            if(this._ContainerPanel.ContextMenu ==null)
                                this._ContainerPanel.ContextMenu = new OVContextMenu();
                            node.ChevronMenu.MenuItems[0].Tag = node;
                            node.ChevronMenu.MenuItems[0].Click += new EventHandler(ChevronMenuItem_Click);
                            this._ContainerPanel.ContextMenu.MenuItems.Add(node.ChevronMenu.MenuItems[0]);
                            node.Visible=false;
                            System.Diagnostics.Trace.WriteLine("Hiding Node "+ node.Text);
                        }
                        
                    }
                    else
                    {
                        if(this._ShowChevronsIfNotFit)
                        {
                            if(node.IsOnChevronMenu)
                                _ShowChevronsValueChanged=true;
                            node.IsOnChevronMenu=false;
                            node.Visible=true;
                        }
                    }
                    // Hidden tabs are still sized and located in the chain, so the tabs after them
                    // keep consistent positions.
                    node.SetSize();
                    node.Location= new Point(node.PreviousNeighbor.Right,this._Top);
                    node.Refresh();
                }
                else
                {
                    // The first tab has no neighbor and starts at (_Left, _Top).
                    node.PreviousNeighbor=null;
                    node.SetSize();
                    node.Location= new Point(this._Left,this._Top);
                    node.Refresh();
                }
                
                
                // When inserted in the middle, the tab that follows now links to this one instead
                // of to the tab before it.
                if(this.Count>index+1)
                    ((Tab)List[index+1]).PreviousNeighbor=node;
                // Any later size change of this tab reruns UpdateChevrons through
                // node_SizeChanged.
                node.SizeChanged+=new EventHandler(node_SizeChanged);
                
            }
            // Toggle handlers are attached only when a container panel exists at insert time.
            if(this._ContainerPanel!=null)
            {
                if(this._OverlapIfNotFit)
                    UpdateOverlap();
                node.TabStateToggled+= new TabStateToggledEventHandler(node_TabStateToggled);
                node.TabStateToggling+=new TabStateToggledEventHandler(node_TabStateToggling);
            }
        }
        /// <summary>
        /// Runs before removal, so List[index+1] is still the following tab. Example: removing A
        /// from [A,B,C] gives B no neighbor and moves B to _Left; removing B links C to A and
        /// places C at A.Right.
        /// </summary>
        protected override void OnRemove(int index, object value)
        {
            Tab node = value as Tab;
            if(this._TrackNeighbors)
            {
		
                if(this.Count>index+1)
                {
                    Tab next = (Tab)List[index+1];
                    next.PreviousNeighbor=node.PreviousNeighbor;

                    next.SetSize();
                    next.Location= new Point(node.PreviousNeighbor!=null ? node.PreviousNeighbor.Right : this._Left, this._Top);
                }
                node.PreviousNeighbor=null;
                  
                node.SizeChanged-=new EventHandler(node_SizeChanged);
            }
            // Only the toggled handler is removed here.
            if(this._ContainerPanel!=null)
                node.TabStateToggled-= new TabStateToggledEventHandler(node_TabStateToggled);
        }
        /// <summary>
        /// The new tab inherits the old tab's neighbor and becomes the neighbor of the tab after
        /// it; toggling handlers move whenever tracking is on, toggled handlers only when a panel
        /// is set.
        /// </summary>
        protected override void OnSet(int index, object oldValue, object newValue)
        {
            Tab oldnode = oldValue as Tab;
            Tab newnode = newValue as Tab;
            if(this._TrackNeighbors)
            {
                if(this.Count>index+1)
                    ((Tab)List[index+1]).PreviousNeighbor=newnode;
                newnode.PreviousNeighbor = oldnode.PreviousNeighbor;
                newnode.TabStateToggling+=new TabStateToggledEventHandler(node_TabStateToggling);
                oldnode.PreviousNeighbor=null;
                oldnode.TabStateToggling-=new TabStateToggledEventHandler(node_TabStateToggling);

                if(this._ContainerPanel!=null)
                {
                    newnode.TabStateToggled+= new TabStateToggledEventHandler(node_TabStateToggled);
                    oldnode.TabStateToggled-= new TabStateToggledEventHandler(node_TabStateToggled);
                }
                    
            }
                            
        }
        /// <summary>
        /// Runs before any insert or set, so a non-Tab or null value throws ArgumentException and
        /// leaves the list unchanged.
        /// </summary>
        protected override void OnValidate(object value)
        {
            if(!(value is Tab))
                throw new ArgumentException("Object is not a Tab");
        }
        /// <summary>
        /// Shows the selected tab at full text and shrinks othertab to a share of the space left
        /// after it. Example: panel 280, selected 120, 4 tabs: 160/3 = 53, and since 53 % 3 = 2
        /// &gt; 0 the share becomes 54; with 5 tabs it is 160/4 = 40, and 40 % 4 = 0 leaves it at
        /// 40.
        /// </summary>
        private void CheckOverlap(Tab selectedtab, Tab othertab)
        {

            // With one tab or none there is nothing to share, and the divisor List.Count-1 would
            // be zero.
            if(List.Count <=1)
                return ;
            
            if(this._OverlapIfNotFit)
            {

                if(selectedtab.EllipsisTabText!=String.Empty)
                {
                    selectedtab.Text= selectedtab.OriginalTabText;
                    selectedtab.ShowPartialTab=false;

                }	
                int partial = (this._ContainerPanel.Width-selectedtab.Width)/(List.Count-1);
                if(partial % (List.Count-1)>0)
                    partial++;
                // A new width is only stored; when the width is already right, the tab switches to
                // its ellipsis text instead. Either way the tab then shows partially if its width
                // matches.
                if(othertab.PartialWidth != partial)
                    othertab.PartialWidth = partial;
                else
                    othertab.Text=othertab.EllipsisTabText;
                if(othertab.PartialWidth ==partial)
                    othertab.ShowPartialTab=true;
            }
        }
        /// <summary>
        /// Finds the first selected tab and refits every unselected tab around it; with no selected
        /// tab nothing changes.
        /// </summary>
        private void UpdateOverlap()
        {
            if(this._OverlapIfNotFit)
            {
                this._ShowChevronsIfNotFit=false;
                Tab selectedtab = null;
                for (int i = 0; i < this.List.Count; i ++)
                {
                    Tab s= this.List[i] as Tab;
                    if(s.TabState == TabStateEnum.Selected)
                    {
                        selectedtab= s;
                        break;
                    }
                }
                if(selectedtab!=null)
                {
                    for (int i = 0; i < this.List.Count; i ++)
                    {
                        Tab s= this.List[i] as Tab;
                        if(s.TabState != TabStateEnum.Selected)
                            this.CheckOverlap(selectedtab,s);
                        
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the chevron state from scratch: the menu is cleared or created, and any old
        /// button is removed and disposed. Each tab after the first is then tested for fit,
        /// overflowing tabs are hidden and listed, and all are repositioned. SizeChanged handlers
        /// are detached during the walk, so moving tabs does not re-enter this method.
        /// </summary>
        private void UpdateChevrons()
        {
            if(this._ShowChevronsIfNotFit)
            {
                // have to loop through all the nodes first => while we are doing that
                // I can resize the component if there is not enough room
                if(List.Count <=0)
                    return ;
                // ChevronLeft follows the right edge of the last visible tab and is where the
                // chevron button goes; the first tab is never hidden because the loop starts at 1.
                int ChevronLeft=((Tab)List[0]).Right;
                if(this._ChevronMenu!=null)
                    this._ChevronMenu.MenuItems.Clear();
                else
                    this._ChevronMenu = new OVContextMenu();
    
                if(this._ChevronButton!=null)
                {
                    this._ContainerPanel.Controls.Remove(this._ChevronButton);
                        
                    this._ChevronButton.Dispose();
                    this._ChevronButton=null;
                }
                        
                int ChevronTab=0;
                Tab prev = (Tab)List[0];
                prev.SizeChanged-= new EventHandler(node_SizeChanged);
                for(int i = 1; i<this.List.Count;i++)
                {
                    Tab node = (Tab)List[i];
                    node.SizeChanged-= new EventHandler(node_SizeChanged);

                    // This is the same fit test as in OnInsertComplete, and it depends on every
                    // tab after the first having a PreviousNeighbor.
                    if(node.PreviousNeighbor.Right+node.Width>this.ContainerPanel.Width-this._ChevronSize)
                    {
                        if(this._ShowChevronsIfNotFit)
                        {
                            if(!node.IsOnChevronMenu)
                                _ShowChevronsValueChanged=true;
                            node.IsOnChevronMenu=true;
                            // I need to know if I need to resize the container
                            // and chevron buttons 
                            if(ChevronTab==0)
                            {
                                ChevronTab=i;

                                if(this._ChevronButton==null)
                                {
                                    this._ChevronButton = new WhiteMenuLabel();
                                    this._ChevronButton.Size = new Size(this._ChevronSize,this._ChevronSize);
                                }
                                this._ChevronButton.Top =this.ContainerPanel.Bottom-this._ChevronSize;
                                this._ChevronButton.Left=ChevronLeft;
                                this._ChevronButton.Tag = ChevronTab;
                                this._ChevronsNeeded=true;
                                System.Diagnostics.Trace.WriteLine("_ChevronsNeeded is true");
                                
                            }
                            // Each overflowing tab that has a ChevronMenu gets a fresh menu item
                            // showing its current Text, tagged with the tab.
                            if(node.ChevronMenu!=null)
                            {
                                MenuItem menu = new MenuItem(node.Text, new EventHandler(ChevronMenuItem_Click));
                                menu.Tag = node;
                                this._ChevronMenu.MenuItems.Add(menu);	
                            }
                            
                            node.Visible=false;

                        }
                    }
                    else
                    {
                        if(this._ShowChevronsIfNotFit)
                        {
                            
                            if(node.IsOnChevronMenu)
                                _ShowChevronsValueChanged=true;
                            node.IsOnChevronMenu=false;
                            node.Visible=true;
                            // A visible tab moves the chevron position to its own right edge.
                            ChevronLeft= node.PreviousNeighbor.Right+node.Width;

                        }
                    }
                    
                    // Hidden and visible tabs alike are placed after their neighbor's right edge.
                    node.Location=new Point(node.PreviousNeighbor.Right,this._Top);
                    node.SizeChanged+= new EventHandler(node_SizeChanged);
                    prev=node;

                }	
                ((Tab)List[0]).SizeChanged+= new EventHandler(node_SizeChanged);
                if(this._ChevronMenu!=null)
                {
                    // The menu was created above, so only an empty menu reaches this branch: it is
                    // disposed and the panel's menu removed, and the method returns without adding
                    // a button or updating the needed size.
                    if(this._ChevronMenu.MenuItems.Count<=0)
                    {
                        this._ChevronMenu.Dispose();
                        this._ChevronMenu=null;
		
                        this._ContainerPanel.ContextMenu=null;
                                
                        return;
                    }
                    // Example: the last visible tab ends at 240, so the panel needs 240 + 16 = 256
                    // pixels.
                    this._ContainerPanelSizeNeeded= ChevronLeft+this._ChevronSize;
                    // The button and the panel share one menu, so right-clicking either lists the
                    // hidden tabs.
                    this._ChevronButton.ContextMenu=this._ChevronMenu;
                    this._ContainerPanel.Controls.Add(this._ChevronButton);
                    this._ContainerPanel.ContextMenu=this._ChevronMenu;
                    System.Diagnostics.Trace.WriteLine(this._ContainerPanelSizeNeeded,"_ChevronsNeeded is true");
                }
                else
                    this._ContainerPanelSizeNeeded =this._ContainerPanel.Width; 
            }
        }
        /// <summary>
        /// A tab chosen from the chevron menu is selected as a click on it selects it.
        /// </summary>
        private void ChevronMenuItem_Click(object sender, EventArgs e)
        {
            ((Tab)((MenuItem)sender).Tag).PerformClick();
        }
        /// <summary>
        /// Runs when a tab is about to change state. On Selecting it finds the currently selected
        /// other tab and raises SelectedTabChanging. It then lets that tab's own toggling handlers
        /// veto, sets it Normal, refits partial widths and raises SelectedTabChanged. A veto at any
        /// step sets e.Cancel and returns.
        /// </summary>
        protected void node_TabStateToggling(object sender, TabStateToggledEventArgs e)
        {
            bool FromChevronSelect=false;
            Tab newtab = null;
            // The exact type is compared, so a sender of a type derived from Tab leaves newtab
            // null and the events carry no NewTab.
            if(sender.GetType()==typeof(Tab))
            {
                newtab = (Tab)sender;
            }
            else if(sender.GetType()==typeof(MenuItem))
            {
                MenuItem mnuitem = (MenuItem)sender;
                // A MenuItem sender suppresses SelectedTabChanging and SelectedTabChanged, and
                // skips refitting the tabs that are not selected.
                FromChevronSelect=true;
            }
            if(e.newState ==TabEventStateEnum.Selecting)
            {
                TabChangingEventArgs newchange;
                
                for(int i = 0;i<this.List.Count;i++)
                {
                    Tab node=(Tab)List[i];
                    if(!Object.ReferenceEquals(node,sender))
                    {
                        // Once e.Cancel is set by another handler, the walk stops and nothing
                        // further changes.
                        if(e.Cancel ==true)
                        {
                            return ;

                        }
                        // the prior thumb tab needs to be turned off
                        if(node.TabState == TabStateEnum.Selected)
                        {
                            
                            if(!FromChevronSelect)
                            {
                                newchange = new TabChangingEventArgs(node,newtab);
                                this.OnSelectedTabChanging(newchange);
                                if(newchange.Cancel==true)
                                {
                                    e.Cancel=true;
                                    return;
                                }
                            }
                            TabStateToggledEventArgs newstate= new TabStateToggledEventArgs();
                            newstate.newState=TabEventStateEnum.Selecting;
                            newstate.Cancel=false;
                            // The handler is detached around ClientTabStateToggling, so the old
                            // tab's own toggling event does not re-enter this method; its other
                            // listeners can still cancel through newstate.
                            node.TabStateToggling-=new TabStateToggledEventHandler(node_TabStateToggling);
                            node.ClientTabStateToggling(newstate);
                            node.TabStateToggling+=new TabStateToggledEventHandler(node_TabStateToggling);
                            if(newstate.Cancel)
                            {
                                e.Cancel=true;
                                return ;
                            }
                            // Both handlers are detached while the old tab is set to Normal, so
                            // that state change does not feed back into this class; they are
                            // attached again after SelectedTabChanged.
                            node.TabStateToggling-=new TabStateToggledEventHandler(node_TabStateToggling);
                            node.TabStateToggled-= new TabStateToggledEventHandler(node_TabStateToggled);
                            node.TabState = TabStateEnum.Normal;	
                            if(this._OverlapIfNotFit)
                            {
                                
                                if(List.Count>1)
                                {
                                    // take away the ellipsis
                                    if(newtab.EllipsisTabText!=String.Empty)
                                    {
                                        newtab.Text= newtab.OriginalTabText;
                                        newtab.ShowPartialTab=false;
                                        
                                    }	
                                    // Uses the same share formula as CheckOverlap, measured
                                    // against the width of the tab being selected.
                                    int partial = (this._ContainerPanel.Width-newtab.Width)/(List.Count-1);
                                    if(partial % (List.Count-1)>0)
                                        partial++;
                                    if(node.PartialWidth != partial)
                                        node.PartialWidth = partial;
                                    else
                                        node.Text=node.EllipsisTabText;
                                    if(node.PartialWidth ==partial)
                                        node.ShowPartialTab=true;
                                }
                                
                            }
                            if(!FromChevronSelect)
                                this.OnSelectedTabChanged(new TabChangedEventArgs(node,newtab));
                            node.TabStateToggling+= new TabStateToggledEventHandler(node_TabStateToggling);
                            node.TabStateToggled+= new TabStateToggledEventHandler(node_TabStateToggled);
                        }
                        else if(!FromChevronSelect)
                        {
                            // The other unselected tabs are refit against the new tab's width, so
                            // the shares add up to the space it leaves.
                            if(List.Count>1 && this._OverlapIfNotFit)
                            {
                                int setpartial = (this._ContainerPanel.Width-newtab.Width)/(List.Count-1);
                                if(setpartial % (List.Count-1)>0)
                                    setpartial++;
                                if(setpartial !=node.PartialWidth)
                                    node.PartialWidth=setpartial;
                                else
                                    node.Text=node.EllipsisTabText;
                                if(node.PartialWidth==setpartial)
                                    node.ShowPartialTab=true;
                            }
                        }
                    }
                    else
                        node.ShowPartialTab=false;
                }
                
                

            }
            
        }
        /// <summary>
        /// Returns how far the summed tab widths exceed the panel, or 0 when they fit or there is
        /// no panel. Example: widths 100, 100 and 120 in a 280 panel give 40.
        /// </summary>
        private int CalculateExtraPixels()
        {
            if(this._ContainerPanel==null)
                return 0;
            int containerWidth = this.ContainerPanel.Width;
            int totalnodewidth=0;
            for(int i = 0;i<this.List.Count;i++)
            {
                Tab node=(Tab)List[i];
                totalnodewidth+=node.Width;
            }
            if(totalnodewidth<=containerWidth)
                return 0;
            else
                return (totalnodewidth-containerWidth);
            
        }
        /// <summary>
        /// After a tab reaches Selected it is clicked and shown at full width. With overlap on,
        /// tabs are then rechained left to right, each starting at the previous tab's Right,
        /// because the partial widths have changed.
        /// </summary>
        private void node_TabStateToggled(object sender, TabStateToggledEventArgs e)
        {
            
            Tab thistab = (Tab)sender;
            if(thistab!=null)
            {
                // it should be already on top
                if(e.newState==TabEventStateEnum.Selected)
                {
                    if(this._ContainerPanel!=null)
                    {
				
                        if(this._ContainerPanel != null)
                            thistab.PerformClick();
                        thistab.ShowPartialTab=false;
                    }
                }
                if(this._OverlapIfNotFit)
                {
                    Tab prevtab =null;
                    Tab selected=null;
                    for (int i = 0; i < this.List.Count; i ++)
                    {

                        Tab s= this.List[i] as Tab;
                        if(s.TabState == TabStateEnum.Selected)
                        {
                            selected= s;
                            if(prevtab!=null)
                                selected.Left=prevtab.Right;
                        }
                        else
                        {
                            if(prevtab!=null)
                                s.Left=prevtab.Right;
                        }
                        prevtab =s;
                    }
                }
						
            }
        }
        /// <summary>
        /// A tab's size change reruns UpdateChevrons. The handler is detached first and then
        /// removed and added once more, so the tab ends with it attached.
        /// </summary>
        private void node_SizeChanged(object sender, EventArgs e)
        {
            if(this._TrackNeighbors)
            {
                Tab thisnode = (Tab)sender;
                if(thisnode==null)
                    return ;
                thisnode.SizeChanged-= new EventHandler(node_SizeChanged);
                        
                this.UpdateChevrons();
                thisnode.SizeChanged-= new EventHandler(node_SizeChanged);
                thisnode.SizeChanged+= new EventHandler(node_SizeChanged);
            }
        }
        /// <summary>
        /// Refits partial widths when the panel is resized; a zero width is ignored. Example: width
        /// 400, selected tab 120, 3 tabs: 280/2 = 140, and 140 % 2 = 0 leaves it at 140. With no
        /// selected tab the share stays 0 and every unselected tab stops showing partially.
        /// </summary>
        private void _ContainerPanel_Resize(object sender, EventArgs e)
        {
            if(this._ContainerPanel.Width==0)
                return ;
            
            int partial=0;
            
            if(List.Count <=1)
                return ;

            for(int i = 0;i<this.List.Count;i++)
            {
                Tab node=(Tab)List[i];

					
                if(this._OverlapIfNotFit && node.TabState==TabStateEnum.Selected)
                {
                        
                    int width = this._ContainerPanel.Width - node.Width;
                    partial=width/(List.Count-1);
						
                    if(partial % (List.Count-1)>0)
                        partial++;
                    break;
                }
                        
            }
                    
            if(this._OverlapIfNotFit)
            {
                for(int i=0;i<this.List.Count;i++)
                {
                    Tab node=(Tab)List[i];
                    if(node.TabState != TabStateEnum.Selected)
                    {
                        node.PartialWidth=partial;
                        if(partial>0)
                        {
                            if(node.PartialWidth ==partial)
                                node.ShowPartialTab=true;
                        }
                        else
                            node.ShowPartialTab=false;
                    }
                }
            }

        }            
    }
    #endregion
  #region TabChangedEventArgs Class

	/// <summary>
	/// OldTab is the tab losing selection and NewTab the tab gaining it, null when the sender was
	/// not exactly a Tab.
	/// </summary>
	public class TabChangedEventArgs : System.EventArgs
	{
		private Tab _OldTab		= null;
		private Tab _NewTab		= null;
		private bool _Cancel =false;
		public TabChangedEventArgs(Tab oldTab, Tab newTab)
		{
			_OldTab   = oldTab;
			_NewTab = newTab;
		}
		public Tab OldTab
		{
			get {return _OldTab;}
			set {_OldTab = value;}	
		}
		
		public Tab NewTab
		{
			get {return _NewTab;}
			set {_NewTab = value;}	
		}
		public bool Cancel
		{
			get{return this._Cancel;}
			set{this._Cancel = value;}
		}
	}
	#endregion
    #region TabChangingEventArgs Class
	/// <summary>
	/// Raised before the switch; TabCollection reads Cancel afterwards, and true aborts the
	/// selection.
	/// </summary>
	public class TabChangingEventArgs : TabChangedEventArgs
	{
		public TabChangingEventArgs(Tab oldTab, Tab newTab):base(oldTab,newTab)
		{
		    
		}
	} 
	#endregion TabChangingEventArgs
    #region RightLocationChangedEventArgs Class
	public class RightLocationChangedEventArgs:EventArgs
	{
		public RightLocationChangedEventArgs()
		{
		}

	}
    #endregion

    #region TabHeader Class
    /// <summary>
    /// A panel that serves as the container of its own tab collection and shows the selected tab's
    /// control in a separate SwapPanel.
    /// </summary>
    public class TabHeader:LimitedL10N.Panel
    {
        #region Instance Variables
        private TabCollection _TabCollection = new TabCollection();
        /// <summary>
        /// The control currently shown in SwapPanel; it is swapped out on each selection change.
        /// </summary>
        private Control _CurrentView = null;
        private Panel _SwapPanel = null;
        #endregion Instance Variables

        #region Events
        public event TabChangedEventHandler   ViewChanged;
        public event TabChangingEventHandler  ViewChanging;
        #endregion Events
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public TabHeader ()
        {
            this.InitializeComponent();
            // Overlap is switched on while the list is still empty, so UpdateOverlap has nothing
            // to do yet. The panel is assigned before any AddTab call, so every added tab gets its
            // toggle handlers.
            this._TabCollection.OverlapIfNotFit=true;
            this._TabCollection.TrackNeighbors=true;
            this._TabCollection.ContainerPanel = this;
            this._TabCollection.SelectedTabChanging+=new TabChangingEventHandler(_TabCollection_SelectedTabChanging);
            this._TabCollection.SelectedTabChanged+=new TabChangedEventHandler(_TabCollection_SelectedTabChanged);

        }
        /// <summary>
        /// Hidden from the designer, so it must be assigned in code; while it is null, selection
        /// changes only raise events.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        Browsable(false), 
        Localizable(false)]
        public System.Windows.Forms.Panel SwapPanel
        {
            get{ return this._SwapPanel; }
            set { this._SwapPanel = value; }
        }
        /// <summary>
        /// The tab's Tag is overwritten with the control to show. A tab added already selected
        /// replaces the current view at once, provided a SwapPanel exists.
        /// </summary>
        public void AddTab(Tab newTab, Control associatedControl)
        {
            newTab.Tag=associatedControl;
            this._TabCollection.Add(newTab);
            if(newTab.TabState==TabStateEnum.Selected && this._SwapPanel!=null && associatedControl!=null)
            {
                if(this._SwapPanel.Controls.Contains(this._CurrentView))
                    this._SwapPanel.Controls.Remove(this._CurrentView);
                this._SwapPanel.Controls.Add(associatedControl);
                this._CurrentView=associatedControl;

            }
        }          
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // TabControl
            // 
            this.Name = "TabControl";
            this.Size = new System.Drawing.Size(280, 48);

        }
		#endregion

        protected virtual void OnViewChanged(TabChangedEventArgs args)
        {
            if(this.ViewChanged!=null)
                this.ViewChanged(this, args);
        }
        protected virtual void OnViewChanging(TabChangingEventArgs args)
        {
            if(this.ViewChanging!=null)
                this.ViewChanging(this, args);
        }
        private void _TabCollection_SelectedTabChanging(object sender, TabChangingEventArgs args)
        {
            Tab newtab = args.NewTab;
            
            // ViewChanging is raised only when there is a new tab. Changes that come from a
            // tab of a type derived from Tab carry no new tab.
            if(newtab !=null)
                OnViewChanging(args);
        }
        private void _TabCollection_SelectedTabChanged(object sender, TabChangedEventArgs args)
        {
            // The old view is always removed first, and the new tab's Tag is shown only if it is a
            // Control; ViewChanged fires even without a SwapPanel.
            if(this._SwapPanel!=null)
            {
                if(this._SwapPanel.Controls.Contains(this._CurrentView))
                {	
                    this._SwapPanel.Controls.Remove(this._CurrentView);
                    this._CurrentView=null;
                }
                Tab newtab = args.NewTab;
                if(newtab!=null)
                {
                    Control ctrl = newtab.Tag as Control;
                    if(ctrl!=null)
                    {
                        this._SwapPanel.Controls.Add(ctrl);
                        this._CurrentView= ctrl;
                    }
                }
            }
            OnViewChanged(args);
        }
    }
    #endregion TabHeader Class
    #region DarkGrayToolbarButton
    /// <summary>
    /// Summary description for DarkGrayToolbarButton.
    /// </summary>
    public class DarkGrayToolbarButton : OVButton
    {
        #region Constructors & Destructors
        public DarkGrayToolbarButton()
        {
            InitializeComponent();
        }
        #endregion

        #region UI Overrides
        /// <summary>
        /// Colors are set when the handle is created. In design mode fixed system colors are used
        /// instead of Skin lookups.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated (e);

            if (base.DesignMode)
            {
                this.MouseDownBackColor  = Color.DarkGray;
                this.MouseOverBackColor  = Color.LightGray;
                this.DisabledForeColor	  = Color.Gray;
            }
            else
            {
                this.LoadOVColors();
            }
        }
        #endregion UI Overrides

        /// <summary> 
        /// Loads Skin colors for toolbar buttons.
        /// </summary>
        private void LoadOVColors()
        {
            // Colors are looked up by skin color name; this button also sets its fore colors,
            // unlike ToolbarButton.
            this.ForeColor           = Skin.GetColor("White");
            this.MouseDownBackColor  = Skin.GetColor("Grey3");
            this.MouseDownForeColor  = Skin.GetColor("White");
            this.MouseOverBackColor  = Skin.GetColor("Grey3");
            this.MouseOverForeColor  = Skin.GetColor("White");
            this.DisabledForeColor	  = Skin.GetColor("Grey12");
        }

        private void InitializeComponent()
        {
        }
    }
    #endregion DarkGrayToolbarButton
    
    #region ToolbarButton
    /// <summary>
    /// Summary description for ToolbarButton.
    /// </summary>
    public class ToolbarButton : OVButton
    {
        #region Private Variables

        /// <summary>
        /// When true, the arrow keys are treated as input keys, so they reach this button's key
        /// events instead of moving focus.
        /// </summary>
        private bool _ProvideNavigationKeys;

        #endregion Private Variables

        #region Constructors & Destructors
        public ToolbarButton()
        {
            InitializeComponent();
            this._ProvideNavigationKeys = false;
        }
        #endregion

        #region UI Overrides
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated (e);

            if (base.DesignMode)
            {
                this.MouseDownBackColor  = Color.DarkGray;
                this.MouseOverBackColor  = Color.LightGray;
                this.DisabledForeColor	  = Color.Gray;
            }
            else
            {
                this.LoadOVColors();
            }
        }
        #endregion UI Overrides
        /// <summary> 
        /// Loads Skin colors for toolbar buttons.
        /// </summary>
        private void LoadOVColors()
        {
            this.MouseDownBackColor  = Skin.GetColor("Grey4");
            this.MouseOverBackColor  = Skin.GetColor("Grey13");
            this.DisabledForeColor	 = Skin.GetColor("Grey12");
        }		
		
        /// <summary>
        /// keyData includes modifier bits, so only bare arrow keys match; Shift+Left, for example,
        /// goes to the base class.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (this._ProvideNavigationKeys)
            {
                switch (keyData)
                {
                    case Keys.Up:
                    case Keys.Down:
                    case Keys.Left:
                    case Keys.Right:
                        return true;
                }
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Hidden from the designer; the constructor sets it to false.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        Localizable(false)]
        public bool ProvideNavigationKeys
        {
            get
            {
                return this._ProvideNavigationKeys;
            }
            set
            {
                this._ProvideNavigationKeys = value;
            }
        }

        private void InitializeComponent()
        {
        }
    }
    #endregion ToolbarButton
}

#pragma warning restore 1591
