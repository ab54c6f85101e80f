using OneVoiceSkin = IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Skinning.OneVoiceSkin;
using System.Diagnostics;
using IXVEVO.CUE.Utilities.Drawing;
using IXVEVO.CUE.Utilities.EventHelper;
using IXVEVO.CUE.Utilities.Win32;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
  /// <summary>
  /// Displays pictures as thumbnails in a list view and loads the images in the background.
  /// </summary>
	public partial class PicturePickerControl : LimitedL10N.ListView
	{
		#region Private members
		/// <summary>
		/// Constant variable containing the maximum thumbnail size.
		/// </summary>
		private const int _MaxImageSize = 256;

		/// <summary>
		/// Constant variable containing the minimum thumbnail size.
		/// </summary>
    private const int _MinImageSize = 100;
    
    /// <summary>
		/// Constant variable containing option to enable Rtl.
		/// </summary>
    private const int WS_EX_LAYOUTRTL = 0x400000;
   
    /// <summary>
    /// Windows message constant
    /// </summary>
    private const int NM_FIRST = 0;
    
    /// <summary>
		/// Variable containing the constant value of the the windows message NM_CLICK
		/// </summary>
		private const int NM_CLICK =	NM_FIRST-2;
    
    /// <summary>
    /// Variable indicating the Label's visibility
    /// </summary>
    private bool _ItemLabelsVisible;

    /// <summary>
    /// Variable indicating the Tooltip visibility
    /// </summary>
    private bool _ItemToolTipsVisible;

    /// <summary>
    /// Variable indicating the Border visibility on selected Items
    /// </summary>
    private bool _EnableBorderSelectionFrame;

    /// <summary>
    /// Variable indicating the Item Width
    /// </summary>
    /// 
    private int _ItemWidth;

    /// <summary>
    /// Variable indicating the Item Height
    /// </summary>
    private int _ItemHeight;

    /// <summary>
    /// Creates tool tip objects.
    /// </summary>
    private ToolTip _ToolTip;

    /// <summary>
    /// Variable containing the total no. of list items.
    /// </summary>
    private int _itemCount = 0;

    /// <summary>
		/// Variable containing array of image sizes.
		/// </summary>
		private ArrayList _ImageSizes;

		/// <summary>
		/// Variable containing map of the item image.
		/// </summary>
		private ArrayList _ItemImageMap;

		/// <summary>
		/// Variable containing reference to the <see cref="IXVEVO.CUE.Utilities.Drawing.ImageLoader"/> object.
		/// </summary>
		private ImageLoader _ImageLoader;

		/// <summary>
		/// Variable containing border highlight color.
		/// </summary>
		private Color _HighlightColor;

		/// <summary>
		/// Variable containing reference to the background worker thread.
		/// </summary>
		private Thread _workerThread;

		/// <summary>
		/// Variable containing the event used to stop the background worker thread.
		/// </summary>
		private ManualResetEvent _eventStopThread;
    
    /// <summary>
    /// Variable containing the Queue holding image indices.
    /// </summary>
    Queue _ImageQueue;
    
    /// <summary>
		/// Variable containing the most recent item index for which the image was loaded. 
    /// Used to clear imageQueue for reverse scrolling.
		/// </summary>
    private int _MostRecentLoadedItemIndex;
    #endregion
    /// <summary>
		/// Occurs when a thumbnail is required.
		/// </summary>
		public event ThumbnailRequiredEventHandler ThumbnailRequired;
    /// <summary>
		/// Delegate corresponding to the InsertImage method.
		/// </summary>
		public DelegateInsertImage _delegateInsertImage;
    /// <summary>
		/// Delegate corresponding to the removeItemsFromImageList method.
		/// </summary>
    public DelegateRemoveImagesFromImageList _delegateRemoveImagesFromImageList;
    #region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="PicturePickerControl"/> class.
		/// </summary>
		public PicturePickerControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
    
    /// <summary>
    /// Initializes components and resources.
    /// </summary>
    private void InitializeComponent()
    {
      _MostRecentLoadedItemIndex = 0;
      _itemCount = 0;
      _ItemHeight = _MinImageSize;
      _ItemWidth = _MinImageSize;
 
      _MostRecentLoadedItemIndex = 0;
      _EnableBorderSelectionFrame = true ;
      _ItemToolTipsVisible		= true;
      _ItemLabelsVisible		= true; 
      this.LargeImageList = new ImageList();
      this.LargeImageList.ImageSize = new System.Drawing.Size(_MinImageSize,_MinImageSize);
      this.LargeImageList.ColorDepth =System.Windows.Forms.ColorDepth.Depth32Bit;
          
      _ImageQueue = new Queue();
 
      _ImageLoader = new ImageLoader();
			_ImageSizes = new ArrayList();
      _ItemImageMap = new ArrayList();
      this._delegateInsertImage = new DelegateInsertImage(this.InsertImage);
      this._delegateRemoveImagesFromImageList = new DelegateRemoveImagesFromImageList(removeItemsFromImageList);
  		this._eventStopThread   = new System.Threading.ManualResetEvent(false);
      this._ToolTip = new System.Windows.Forms.ToolTip();
  
    }
    #endregion 
    public void AddItem(string imagePath,string iconName,string toolTipText,object tag)
    {
      ImageInfo imageinfoobj = new ImageInfo(null,imagePath,tag,toolTipText,iconName);
      AddItem(imageinfoobj);
    }
    /// <summary>
    /// Every added item gets a -1 in the image map at the same position, keeping the map
    /// index-aligned with Items; any exception is swallowed.
    /// </summary>
    public void AddItem(ImageInfo info)
		{
      try 
      {
        {
          ListViewItem item = new ListViewItem();
          if (_ItemLabelsVisible) 
              item.Text = info.IconName;
            
          item.Tag = info;
          // exclusive lock to the _ItemImageMap arraylist
          System.Threading.Monitor.Enter(_ItemImageMap.SyncRoot);
					// Adding to Items and to the map happen under one lock so the loader thread
					// and the display-info handler never see the two lists at different lengths.
					try
          {
            // add the list item
            Items.Add(item);
            // add a proper entry in the image map
            _ItemImageMap.Add(-1);
          }
          finally
          {
            System.Threading.Monitor.Exit(_ItemImageMap.SyncRoot);
          }
        
        }
      }
      catch(Exception)
      {
     
      }
		}
    
    public void AddItem(ImageInfoCollection imageCollection)
    {
      int i=0;
      if(imageCollection.Count > 0)
      { 
        this.BeginUpdate();
        // The virtual count is raised before the items are added, so the list view already expects
        // the new items while they are being inserted.
        ItemCount = ItemCount +imageCollection.Count;
        
        for (i=0; i < imageCollection.Count; i++)
        {
          AddItem(imageCollection[i]);
        }
        this.EndUpdate();
      }
    }

    /// <summary>
    /// Runs for each deleted item: drops its thumbnail and size, then shifts every higher image
    /// index down by one so the map stays in step with the image list.
    /// </summary>
    public void updateImageIndexInImageDetails(int itemIndex)
    {
      int currentImageindex = -1;
      int i; 
      // exclusive lock to the _ItemImageMap arraylist
      System.Threading.Monitor.Enter(_ItemImageMap.SyncRoot);
			try
      {
        if(_ItemImageMap.Count > itemIndex)
        {
          currentImageindex = (int)_ItemImageMap[itemIndex];
          // A -1 entry means no image was loaded for this item, so nothing is removed from the
          // size list or the image list.
          if((currentImageindex != -1) && (_ImageSizes.Count > currentImageindex))
          {
            _ImageSizes.RemoveAt(currentImageindex);
          }
          if((currentImageindex != -1) && (LargeImageList.Images.Count > currentImageindex))
          {
            LargeImageList.Images.RemoveAt(currentImageindex);
          }
        }
        // With no image loaded, currentImageindex is -1 and no mapped index is shifted.
        for(i=0; i < _ItemImageMap.Count; i++)
        {
          if(currentImageindex != -1 && (int)_ItemImageMap[i] > currentImageindex)
          {
            _ItemImageMap[i] = ((int)_ItemImageMap[i]) - 1;
            Items[i].ImageIndex = (int)_ItemImageMap[i];
          }
        }
        // The map entry is removed last so the shifting loop above still works on the old
        // positions.
        _ItemImageMap.RemoveAt(itemIndex);
      } finally
      {
        System.Threading.Monitor.Exit(_ItemImageMap.SyncRoot);
      }
    }
    /// <summary>
    /// Sets list view extended style options.
    /// </summary>
		private void SetExtendStyle()
		{
			// add additional functionality to the ListView 
			NativeUser32.LVS_EX exStyle = (NativeUser32.LVS_EX)NativeUser32.SendMessage(this.Handle, NativeUser32.LVM_GETEXTENDEDLISTVIEWSTYLE, 0, 0);
      // Double buffering limits flicker from redraws, and the info-tip style makes the list view
      // send the tool tip request handled in WndProc.
      exStyle |= NativeUser32.LVS_EX.LVS_EX_DOUBLEBUFFER | NativeUser32.LVS_EX.LVS_EX_INFOTIP | NativeUser32.LVS_EX.LVS_EX_ONECLICKACTIVATE;
			NativeUser32.SendMessage(this.Handle, NativeUser32.LVM_SETEXTENDEDLISTVIEWSTYLE, 0, (int)exStyle);
			this.LabelWrap = true;
		}

		/// <summary>
		/// Sets the virtual item count.
		/// </summary>
		private void SetVirtualItemCount()
		{
			// create item backing store. this is where we maintain our data elements...tell the list control how many items we've got in our 
			// backing store :) this is required since we've got a virtual list view!
			NativeUser32.SendMessage(this.Handle, NativeUser32.LVM_SETITEMCOUNT, this._itemCount, 0);
		}

		/// <summary>
		/// Inserts an <see cref="System.Drawing.Image"/> object at the specified index in the ImageList.
		/// </summary>
		/// <param name="itemIndex">Specifies the index at which to insert the image.</param>
		/// <param name="img">Specifies the image to insert.</param>
    private void InsertImage(int itemIndex, System.Drawing.Image img)
		{
			try
      {
				Size thumbnailSize;
    
				Image thumbImage;

        // An image already at the list size is used directly; any other is scaled and the original
        // disposed, so the caller must not use it afterwards.
        if (img.Size == LargeImageList.ImageSize)
				{
					thumbImage = img;
					thumbnailSize = img.Size;
				}
				else
				{
					thumbImage = GetThumbnailImage(img, out thumbnailSize);
					img.Dispose();
				}

				// The new image is appended, so its index is the current count, e.g. 7 images
				// already means index 7.
				int imageIndex = LargeImageList.Images.Count;

        // exclusive lock to the _ItemImageMap arraylist
        System.Threading.Monitor.Enter(_ItemImageMap.SyncRoot);
				try
        {
          _ItemImageMap[itemIndex] = imageIndex;

          _ImageSizes.Add(thumbnailSize);
          // Add the image:
          LargeImageList.Images.Add(thumbImage);
      
          // With nothing left queued the loader thread's event is cleared so it blocks instead of
          // spinning.
          if(_ImageQueue.Count == 0) 
            _eventStopThread.Reset();
        }
        finally
        {
          System.Threading.Monitor.Exit(_ItemImageMap.SyncRoot);
        }
				
        // get the ListView control to re-retrieve the item info, 
        // this will cause it to display the image we just added 
        // to the ImageList
				NativeUser32.SendMessage(this.Handle, NativeUser32.LVM_REDRAWITEMS, 0, itemIndex);
      }
			catch(Exception)
      {
      }
		}
    
    /// <summary>
    /// Stops the background worker thread.
    /// </summary>
    /// <param name="disposing"><B>True</B> if the control is getting disposed; otherwise, <B>False</B>.</param>
    private void StopThread(bool disposing)
    {
      // The thread is aborted and joined; DoEvents lets the UI thread run pending BeginInvoke
      // calls so the join does not wait on them.
      if((this._workerThread != null) && (this._workerThread.IsAlive))
      {
        //before aborting the thread, let it finish the process, if currently running
        if(disposing)
        {
          if(this._eventStopThread != null)
          {
            this._eventStopThread.Reset();
          }
        }
        //let's abort the background loader thread
        if(this._workerThread.IsAlive)
        {
          this._workerThread.Abort();
          Application.DoEvents();
          this._workerThread.Join();
        }
      }
    }
   
    /// <summary>
    /// Handler for a listview's CustomDraw event
    /// </summary>
    /// <param name="customDraw">NMCUSTOMDRAW structure of this event :NM_CUSTOMDRAW</param>
    /// <param name="m">The window message</param>
    /// <returns>True if the code will handle the message; else false.</returns>
    private bool OnCustomDraw(ref NativeUser32.NMCUSTOMDRAW customDraw, ref Message m)
    {
      bool retValue = true;
     
      // The item-level structure is read again here for its device context, which the plain custom
      // draw header does not carry.
      NativeUser32.NMLVCUSTOMDRAW nmlvCustomDraw = (NativeUser32.NMLVCUSTOMDRAW)m.GetLParam(typeof(NativeUser32.NMLVCUSTOMDRAW));
       
      switch(customDraw.dwDrawStage)
      {
        case (int)NativeUser32.CDDS.CDDS_PREPAINT:
          //Before the paint cycle begins
          //request a notification for each item
          m.Result = (IntPtr) NativeUser32.CDRF.CDRF_NOTIFYITEMDRAW;
          break;

        case (int)NativeUser32.CDDS.CDDS_ITEMPREPAINT:
          //Before an item is drawn
          //request a notification when each item is painted.
          m.Result = (IntPtr) NativeUser32.CDRF.CDRF_NOTIFYPOSTPAINT;
          break;

        case (int)(NativeUser32.CDDS.CDDS_ITEMPREPAINT | NativeUser32.CDDS.CDDS_SUBITEM):
          //Before a subitem is drawn
          //request a notification when each subitem is painted.
          m.Result = (IntPtr) NativeUser32.CDRF.CDRF_NOTIFYPOSTPAINT;
          break;

        case (int)NativeUser32.CDDS.CDDS_ITEMPOSTPAINT:
          // After an item is drawn
          // This is the time when you can do addition painting
          int nItem = (int)customDraw.dwItemSpec;
          // The border is drawn only after the default paint of a selected item, so it lies on top
          // of the thumbnail.
          if(Items != null && LargeImageList.Images.Count > 0 
            && SelectedItems.Count > 0 && Items[nItem].Selected)
          {
            Rectangle rectItem = GetItemRect(nItem, ItemBoundsPortion.Icon);
            // A -1 map entry means the thumbnail is not loaded yet, and no border is drawn.
            int imgIndex = (int)_ItemImageMap[nItem];

            if(imgIndex != -1)
            {
              System.Drawing.Graphics g = Graphics.FromHdc(nmlvCustomDraw.nmcd.hdc);

              this.Items[nItem].ImageList.Draw(g,
                new Point((((((rectItem.Width - ItemWidth)/2) + rectItem.Left))),
                (rectItem.Y + 2)), 
                      imgIndex);

              Size imgSize = (Size)_ImageSizes[imgIndex];

              // The border is centred on the real thumbnail size, not the list size; e.g. a
              // 100-wide icon cell and an 80-wide thumbnail gives a 10-pixel left offset.
              Rectangle rectImg = new Rectangle(rectItem.X + (rectItem.Width - imgSize.Width) / 2,
                rectItem.Y + (rectItem.Height - imgSize.Height) / 2, imgSize.Width, imgSize.Height);

              // Draw the selection border
              Pen penSel = new Pen(_HighlightColor, 3);
              g.DrawRectangle(penSel, rectImg);
              penSel.Dispose();

              g.Dispose();
            }
          }

          m.Result = (IntPtr) NativeUser32.CDRF.CDRF_DODEFAULT;
          break;

        case (int)NativeUser32.CDDS.CDDS_POSTPAINT:
          //after overall paint cycle is over
          // to request for item specific notifications for subitems(columns)
          // if you do not wish to get notifications for subsequent cycles of 
          // Before Paint...Item Paint...ItemPost Paint... for each subitem
          // you can request for a subpaint cycle once per base item paint cycle
          // i.e. once per Before Paint...Item Paint...ItemPost Paint... session
          // all items will have subparts even if there are no columns for a subitem 
          m.Result = (IntPtr)NativeUser32.CDRF.CDRF_NOTIFYITEMDRAW;
          break;


      }

      return retValue;

    }

		
		/// <summary>
		/// ImageLoader background thread entry point.
		/// </summary>
    private void BackGroundImageLoaderThreadRun()
		{
			try
			{
				// The loop never exits on its own; it ends only by the thread being aborted, with
				// the exception swallowed below.
				while(true)
				{
					//wait until it is set
					//if its not set.. the ManualResetEvent keeps it waiting
					this._eventStopThread.WaitOne();

					//check if queue has any item, dequeue the latest one from the index list for further action
					if(_ImageQueue.Count > 0)
					{
						//item information : Construct the ImageInfo object
						int itemIndex = -1;
						// dequeue the images by index which need to be loaded
            // to prevent _ImageQueue from changing
            System.Threading.Monitor.Enter(_ImageQueue.SyncRoot);
            try
            {
              // The count is checked again under the lock, since the UI thread may have cleared
              // the queue after the check above.
              if(_ImageQueue.Count > 0)
                itemIndex = (int)_ImageQueue.Dequeue();
            }
            finally
            {
              System.Threading.Monitor.Exit(_ImageQueue.SyncRoot);
            }
						if(itemIndex == -1)
							continue;
						// Items are read from the worker thread; the item index may no longer be
						// valid if items were removed in the meantime.
						ImageInfo ImageInformation  = (ImageInfo) this.Items[itemIndex].Tag;
						// raise an event to get the images via background commands.. or Foreground commands
						ThumbnailRequiredEventArgs e = new ThumbnailRequiredEventArgs(itemIndex, ImageInformation, this.LargeImageList.ImageSize);
						OnThumbnailRequired(e);

						Image i;
						//when user want to allow us to get image directlty to the foreground thread
						if (e.Image==null)
						{
							//get the name of the image file to open
							String FilestorePath = ((ImageInfo) this.Items[itemIndex].Tag).FileName;
							// get the image from the Image Loader
							_ImageLoader.LoadImageOnForegroundThread(FilestorePath);
							//retrieve the image from the image loader
							i = _ImageLoader.Image;
						}
						else
						{
						  //the image we've got is from the responding mechanism to the event raise..
						  //we'll copy the image object and assign it to local i
						  i = e.Image;
						}

						//create a delegate of _delegateInsertImage to insert image captured in list
						//we can do it only in the context of the control creating thread i.e. using the
						//Begin Invoke method of the control to enable cross thread operation from this background loader thread
						DelegateInsertImage del = _delegateInsertImage;
						// The image list and map may only change on the control's thread, so
						// insertion is posted there with BeginInvoke.
						this.BeginInvoke(del, new object[] { itemIndex, i });
					}
					else
					{
						// Resetting on an empty queue makes the next WaitOne block until the
						// display-info handler queues more work.
						_eventStopThread.Reset();
					}
				}
			}
			catch(Exception)
			{
            
			}
		}
		/// <summary>
    /// Images whose index in the image list lies within a pre-defined range are removed from the list
    /// so that the UI does not become stale while writing images to listview which are not being seen by the user;
    /// this can happen when they move along the listview faster than the time taken to load the current visible viewport
    /// of the listview
		/// </summary>
    /// <param name="itemNumber">The item index from where the images need to be removed from the image list </param>
		private void removeItemsFromImageList(int itemNumber)
		{
			// Entries with image index 6 to 20 are dropped, and those above 20 move down by 15 to
			// close the gap.
			int delRangeBegin = 20;
			int delRangeEnd	= 5;
      // exclusive lock to the _ItemImageMap arraylist
      System.Threading.Monitor.Enter(this._ItemImageMap.SyncRoot);
			try
			{
				for(int i = 0; i < this._ItemImageMap.Count; i++)
				{
					int currentImageIndex = (int)_ItemImageMap[i];
					if(currentImageIndex > delRangeEnd && currentImageIndex <= delRangeBegin)
					{
						this._ItemImageMap[i] = -1;
						// The images in the range are removed after the loop, from the highest
						// index down, so the old indexes stay valid while removing.
						this.Items[i].ImageIndex = -1;

					}
					if(currentImageIndex > delRangeBegin)
					{
						this._ItemImageMap[i] = currentImageIndex - (delRangeBegin - delRangeEnd);
						this.Items[i].ImageIndex = (int)_ItemImageMap[i];
						this.Refresh();
					}
				}
				for(int j = delRangeBegin; j > delRangeEnd; j--)
				{
					if(j < this.LargeImageList.Images.Count)
						this.LargeImageList.Images.RemoveAt(j);
					if(j < this._ImageSizes.Count)
						this._ImageSizes.RemoveAt(j);
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this._ItemImageMap.SyncRoot);
			}
		}
    #region Overriden Base (ListView) Class Method and events

    /// <summary>
    /// Releases all resources used by the PicturePickerControl.
    /// </summary>
    /// <param name="disposing">True if disposing; else false.</param>
    protected override void Dispose(bool disposing)
    {
      // stop the background thread
      StopThread(disposing);
         
      // clear the list
      Items.Clear();

      // destroy large image list
      if (disposing)
      {
        // Only managed members are released when disposing; the map, sizes and queue are cleared
        // on every path.
        if (LargeImageList != null)
        {
          LargeImageList.Images.Clear();
          LargeImageList.Dispose();
          LargeImageList = null;
        }
 
        if (_ToolTip != null)
        {
          _ToolTip.Dispose();
          _ToolTip = null;
        }

        if (this._eventStopThread != null)
        {
          this._eventStopThread.Close();
          this._eventStopThread = null;
        }
      }

      // release other memory
      if (_ImageSizes != null)
      {
        _ImageSizes.Clear();
        _ImageSizes = null;
      }
      if (_ItemImageMap != null)
      {
        _ItemImageMap.Clear();
        _ItemImageMap = null;
      }
      if(_ImageQueue != null)
      {
        _ImageQueue.Clear();
        _ImageQueue = null;
      }
      this._workerThread    = null;
      this._ImageLoader     = null;
      this._eventStopThread   = null;
      this._delegateInsertImage = null;
      this._delegateRemoveImagesFromImageList = null;
      base.Dispose(disposing);
    }

    /// <summary>
    /// Called when mouse is clicken on a list item
    /// </summary>
    /// <param name="e">Mouse event parameters</param>
    protected override void OnMouseDown(MouseEventArgs e) 
    {
      // Only toggle the check state when the image is clicked

      ListViewItem item = GetItemAt(e.X, e.Y);
      if (item != null)
      {
        Rectangle rectItem = GetItemRect(item.Index, ItemBoundsPortion.Icon);
        // The hit box uses the image list size centred in the icon rectangle, with the full
        // rectangle size as its extent.
        int centerX = rectItem.X + (rectItem.Width - LargeImageList.ImageSize.Width) / 2;
        int centerY = rectItem.Y + (rectItem.Height - LargeImageList.ImageSize.Height) / 2;
        if (e.X > centerX && e.X < (centerX + rectItem.Width) 
            && e.Y > centerY && e.Y <(centerY + rectItem.Height)) 
        {
          Trace.WriteLine("Clicked ON image");
          // A press on the image toggles the check state before the base handler runs.
          item.Checked = !item.Checked;
        } 
        else 
        {
          Trace.WriteLine("Not Clicked on image");
        }
      }
      base.OnMouseDown(e);
    }

   
		/// <summary>
		/// Called when list view is created.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);
			// set a few appearance styles
			SetExtendStyle();

			// set virtual item count
			SetVirtualItemCount();
		
			// get highlight color from skin
			if(!this.DesignMode)
			{
				// In design mode no skin is loaded, so a fixed colour is used instead.
				_HighlightColor = OneVoiceSkin.Skin.GetColor("Color8");
			}
			else
			{
				_HighlightColor = Color.LightBlue;
			}
		}

		/// <summary>
		/// Called when the list view is destroyed.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			// The virtual count is cleared because a recreated handle gets the count again from
			// OnHandleCreated.
			ItemCount = 0;
			base.OnHandleDestroyed (e);
		}
	
    /// <summary>
		/// Notifies the user that some data is needed to display a lopart of the list view.
		/// </summary>
		/// <param name="m">Information about the specific windows message.</param>
		/// <param name="useAnsi"><B>True</B> if ANSI is used to store text; else <B>false</B>.</param>
		protected void OnDispInfoNotice(ref Message m, bool useAnsi)
		{
			// will contain the item info
			NativeUser32.LVDISPINFO dispInfo = (NativeUser32.LVDISPINFO)m.GetLParam(typeof(NativeUser32.LVDISPINFO));

      // tell the control which icon to use for this item
			if ((dispInfo.item.mask & NativeUser32.LVIF.LVIF_IMAGE) > 0)
			{
				try
				{

          // exclusive lock to the _ItemImageMap arraylist
          System.Threading.Monitor.Enter(_ItemImageMap.SyncRoot);
					try
          {
            // The map is indexed directly with the item index the list view asks for; this relies
            // on the map staying aligned with Items.
            int i = dispInfo.item.iItem;
            // the lParam contains the current item
            // this index needs to be saved in case the control reuses the item
            if ((int)_ItemImageMap[i] == -1)
            {
              //if the current item index for which the image is requested is not the next increment item in the list 
              //clear the _ImageQueue
              //this is achieved by checking the difference between the current item index for which the image
              // is requested and the most recent loaded item index
              if ( this._MostRecentLoadedItemIndex > 0 && i - this._MostRecentLoadedItemIndex > 1)
              {
                // exclusive lock to the _ImageQueue arraylist
                System.Threading.Monitor.Enter(_ImageQueue.SyncRoot);
					      try
                {
                  this._ImageQueue.Clear();
                }finally
                {
                  System.Threading.Monitor.Exit(_ImageQueue.SyncRoot);
                }
              }
             
              //to fix the reverse scrolling issue, if requrested fo the previous item.. also clear the queue
              if ( this._MostRecentLoadedItemIndex > 0 && i - this._MostRecentLoadedItemIndex < -1)
              {
                // exclusive lock to the _ImageQueue arraylist
                System.Threading.Monitor.Enter(_ImageQueue.SyncRoot);
					      try
                {
                  this._ImageQueue.Clear();
                }finally
                {
                  System.Threading.Monitor.Exit(_ImageQueue.SyncRoot);
                }
              }
              // Contains is checked without the queue lock, so an index can be enqueued twice if
              // the worker changes the queue at the same time.
              if(!this._ImageQueue.Contains(i))
              {
                // get the image present in the ImageInfo object
                Image ItemImage = ((ImageInfo) Items[i].Tag).Image;
                if(ItemImage == null)
                {
                  // exclusive lock to the _imagequeue arraylist
                  System.Threading.Monitor.Enter(_ImageQueue.SyncRoot);
					        try
                  {
                    // if no image exists, add the item to the background loading process
                    _ImageQueue.Enqueue(i);
                  }finally
                  {
                    System.Threading.Monitor.Exit(_ImageQueue.SyncRoot);
                  }
                }
                else
                {
                  //but if the image exists build it to size and add the same to the listview image list
                  //using the maximum percentage to fit to the thumbnail size on any given side (height , width)
                  Size thumbImgSize;
                  // An image already on the ImageInfo is scaled and added at once, without the
                  // background thread.
                  ItemImage = GetThumbnailImage(ItemImage, out thumbImgSize);

                  _ItemImageMap[i] = this.LargeImageList.Images.Count;
                  this._ImageSizes.Add(thumbImgSize);
                  this.LargeImageList.Images.Add(ItemImage);
                
                  dispInfo.item.iImage = this.LargeImageList.Images.Count - 1;
                  this.Items[i].ImageIndex = dispInfo.item.iImage;
                   
                }
              }

					    // if images are queued in _ImageQueue arraylist
              if(_ImageQueue.Count > 0)
              {
                // enable the background thread to process the request
                // signal it to continue its job .. 
                this._eventStopThread.Set();
                // The worker thread is created lazily on the first queued image, and again if the
                // previous one has ended; it runs in the background so it does not keep the process alive.
                if (_workerThread == null || !_workerThread.IsAlive)
                {
                   _workerThread = new Thread(new ThreadStart(BackGroundImageLoaderThreadRun));
                   _workerThread.IsBackground = true;
                   _workerThread.Name = "PicturePickerControl Image Loader";
                   _workerThread.Priority = System.Threading.ThreadPriority.BelowNormal;
                   _workerThread.Start();
                }
              }
              else
              {
                //reset the signalling event
                this._eventStopThread.Reset();
              }
            }
            else
            {
              // image has already been loaded.. just get the image
              // set the imageindex of the current viewport item
              dispInfo.item.iImage = (int) this._ItemImageMap[i];
      
            }
            // Recorded for every request, so the next request can tell a scroll jump from the next
            // item in sequence.
            this._MostRecentLoadedItemIndex = i;
            // write back the information about this item
            Marshal.StructureToPtr(dispInfo, m.LParam, false);
          } finally
          {
            System.Threading.Monitor.Exit(_ItemImageMap.SyncRoot);
          }
				}
				catch(Exception)
				{
					
				}
			}

			// Icon view uses no indent, so any indent request is answered with zero.
			if ((dispInfo.item.mask & NativeUser32.LVIF.LVIF_INDENT) > 0)
			{
        int indent = 0;
				dispInfo.item.iIndent = indent;
				Marshal.StructureToPtr(dispInfo, m.LParam, false);
			}
      // return a NULL pointer
      m.Result = new IntPtr(0);
    }

		/// <summary>
		/// Raises the thumbnail required event.
		/// </summary>
		/// <param name="args">Event arguments.</param>
		protected virtual void OnThumbnailRequired(ThumbnailRequiredEventArgs args)
		{
			ThumbnailRequiredEventHandler handler = this.ThumbnailRequired;
			EventsHelper.RaiseEvent(handler, this, args);
    }
    
    #endregion
    #region Properties

    /// <summary>
    /// Gets or sets the width of the item in the list item.
    /// </summary>
    [Category("Configurations")]
    [Description("Sets the width of each item")]
    [Localizable(false), DefaultValue(100)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Bindable(true)]
    [Browsable(false)]
    public int ItemWidth
    {
      set 
      {
        // Sizes outside 100 to 256 are rejected before the image list is touched.
        if(value < _MinImageSize || value > _MaxImageSize)
          throw new ArgumentOutOfRangeException(
            "Width should be between" + _MinImageSize + " and " + _MaxImageSize);
        
        // Set the width of the icons
        this._ItemWidth = value;          
        // Changing the image list size clears its images in Windows Forms, while the map still
        // holds old indexes.
        LargeImageList.ImageSize = 
          new Size(value, LargeImageList.ImageSize.Height);
        Invalidate();
      }
      get 
      {
        return _ItemWidth;
      }
    }

    /// <summary>
    /// Gets or sets the height of the item in the list item.
    /// </summary>
    [Category("Configurations")]
    [Description("Sets the height of each item")]
    [Localizable(false), DefaultValue(100)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Bindable(true)]
    [Browsable(false)]
    public int ItemHeight
    {
      set 
      {
        if(value < _MinImageSize || value > _MaxImageSize)
          throw new ArgumentOutOfRangeException(
            "Height should be between" + _MinImageSize + " and " + _MaxImageSize);
        
        // Set the height of the icons
        this._ItemHeight = value;          
        LargeImageList.ImageSize = new Size(LargeImageList.ImageSize.Width, value);
        Invalidate();
      }
      get 
      {
        return _ItemHeight;
      }
    }

    /// <summary>
    /// Gets or sets whether item labels are displayed along with the item.
    /// </summary>
    [Category("Configurations")]
    [Description("Controls whether a text lable is displayed with each item")]
    [Localizable(false), DefaultValue(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Bindable(true)]
    [Browsable(false)]
    public bool ItemLabelsVisible
    {
      set 
      {
        this._ItemLabelsVisible = value;
        Invalidate();
      }
      get 
      {
        return _ItemLabelsVisible;
      }
    }

    /// <summary>
    /// Gets or sets the total item count in list.
    /// </summary>
    [Category("Configurations")]
    [Description("Set Total Item Count ")]
    [Localizable(false), DefaultValue(1)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Bindable(true)]
    [Browsable(false)]
    public int ItemCount
    {
      set
      {
        // The count is stored even before the handle exists and sent to the list view when the
        // handle is created.
        _itemCount = value;
        if (IsHandleCreated) 
          SetVirtualItemCount();
      }
      
      get
      { return _itemCount;}
    }

    /// <summary>
    /// Gets or sets whether tool tips are displayed for the items.
    /// </summary>
    [Category("Configurations")]
    [Description("Controls whether a tool tip text is displayed with each item")]
    [Localizable(false), DefaultValue(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Bindable(true)]
    [Browsable(false)]
    public bool ItemToolTipsVisible
    {
      set 
      {
        this._ItemToolTipsVisible = value;
        Invalidate();
      }
      get 
      {
        return _ItemToolTipsVisible;
      }
    }

    /// <summary>
    /// Gets or sets whether a border is rendered around the selected item.
    /// </summary>
    [Category("Configurations")]
    [Description("Controls whether border frame is displayed or not")]
    [Localizable(false), DefaultValue(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Bindable(true)]
    [Browsable(false)]
    public bool EnableBorderSelectionFrame
    {
      set 
      {
        this._EnableBorderSelectionFrame = value;
        Invalidate();
      }
      get 
      {
        return _EnableBorderSelectionFrame;
      }
    }
    
    
    #endregion
    #region WndProc Event
		/// <summary>
		/// Provides basic window message processing.
		/// </summary>
		/// <param name="m">Windows message to be processed.</param>
		protected override void WndProc(ref Message m)
		{
			bool processed = false;

			// wait for notifications
			if (m.Msg == NativeUser32.OCM_NOTIFY)
			{
				// get the header information
        NativeUser32.NMHDR hdr    = (NativeUser32.NMHDR)m.GetLParam(typeof(NativeUser32.NMHDR));
				// grab the code
        int code = hdr.code;
				switch (code)
				{
					case NativeUser32.NM_CUSTOMDRAW:
						// Get the information about the custom draw attempt
							NativeUser32.NMLVCUSTOMDRAW nmlvCustomDraw = (NativeUser32.NMLVCUSTOMDRAW)m.GetLParam(typeof(NativeUser32.NMLVCUSTOMDRAW));
							NativeUser32.NMCUSTOMDRAW customDraw = nmlvCustomDraw.nmcd;
							// retrieve the component that will provide the drawing
							processed = OnCustomDraw(ref customDraw, ref m);
						break;
          // tool tip being asked fror for a listview item
					case NativeUser32.LVN_GETINFOTIPW:
                NativeUser32.NMLVGETINFOTIP gitpInfo = (NativeUser32.NMLVGETINFOTIP)m.GetLParam(typeof(NativeUser32.NMLVGETINFOTIP));
                // Items is indexed with the index from the notification, so the null branch only
                // runs if the collection returns null.
                ListViewItem item = Items[gitpInfo.iItem];
                if(item == null)
                {
                  if(_ItemToolTipsVisible)
                    _ToolTip.SetToolTip(this, "");
                }
                else
                {
                  ImageInfo itemInfo = (ImageInfo)item.Tag;
                  if (itemInfo != null)
                  {
                    if(_ItemToolTipsVisible)
                      _ToolTip.SetToolTip(this, itemInfo.ToolTip);
                  }
                }
						    // The tip request is always passed on to the base handler as well.
						    processed = false;
						break;

					case NativeUser32.LVN_GETDISPINFOW:
						//notification for information about items
            OnDispInfoNotice(ref m, false);
            break;
            
					case NativeUser32.LVN_DELETEITEM:
						NativeUser32.NMLISTVIEW nmlistview = (NativeUser32.NMLISTVIEW)m.GetLParam(typeof(NativeUser32.NMLISTVIEW));
						// Runs for each item the list view deletes, so the image map and image
						// list stay aligned with Items.
						updateImageIndexInImageDetails(nmlistview.iItem);
						break;
				}
			}

			if(!processed)
			{
				// let the messages flow...
				base.WndProc (ref m);
			}

		}

    #endregion
	}
	
	/// <summary>
  /// Defines thumbnail required event data.
  /// </summary>
	public class ThumbnailRequiredEventArgs : EventArgs
	{
		/// <summary>
		/// Variable containing the item index.
		/// </summary>
		private int _Index;

		/// <summary>
		/// Variable containing the image information.
		/// </summary>
		private ImageInfo _ImageInfo;

		/// <summary>
		/// Variable containing the thumbnail size.
		/// </summary>
		private Size _ThumbnailSize;

		/// <summary>
		/// Variable containing the thumbnail image.
		/// </summary>
		private Image _Image;

		/// <summary>
		/// Initializes a new instance of the <see cref="ThumbnailRequiredEventArgs"/> class.
		/// </summary>
		/// <param name="index">Specifies the item index.</param>
		/// <param name="imageInfo">Specifies image info.</param>
		/// <param name="thumbnailSize">Specifies the thumbnail size.</param>
		public ThumbnailRequiredEventArgs(int index, ImageInfo imageInfo, Size thumbnailSize)
		{
			_Index = index;
			_ImageInfo = imageInfo;
			_ThumbnailSize = thumbnailSize;
		}

		/// <summary>
		/// Gets or sets the item index.
		/// </summary>
		public int Index
		{
			get { return _Index;}
			set { _Index = value;}
		}
		
		/// <summary>
		/// Gets or sets the image info.
		/// </summary>
		public ImageInfo ImageInfo
		{
			get { return _ImageInfo;}
			set { _ImageInfo = value;}
		}
		
		/// <summary>
		/// Gets or sets the thumbnail size.
		/// </summary>
		public Size ThumbnailSize
    {
			get { return _ThumbnailSize;}
			set { _ThumbnailSize = value;}
		}
		
		/// <summary>
		/// Gets or sets the image.
		/// </summary>
		public Image Image
		{
			get { return _Image;}
			set { _Image = value;}
		}
  }
}
