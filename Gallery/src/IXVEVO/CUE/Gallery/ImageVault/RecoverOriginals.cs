/*
 * A dialog that lists what the image vault holds in its trash as checkable thumbnails and lets the
 * user recover the checked items. ShowContents pulls parallel arrays of tracked paths and
 * thumbnail paths from ImageVault.AssetMapping, filters them, purges vault entries that can no
 * longer be shown, and fills the picker; OnHandleCreated runs it once with the "all" filter. The
 * ItemCheck handler and the select-all checkbox keep _NumberOfCheckedItems and the "checked/total"
 * label in step. Recovering sends a single checked item to RecoverOriginalOneImageOnly and several
 * items one by one to RecoverOriginal, bracketed by Starting and AllDone recovering events, then
 * closes the form.
 */
namespace IXVEVO.CUE.Gallery.ImageVault
{
    using System;
    using System.Drawing;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.IO;
    using System.Diagnostics;

    using IXVEVO.CUE.Gallery.Thumbnails;
    using IXVEVO.CUE.Skinning.OneVoiceSkin;
    using IXVEVO.CUE.Windows.Controls.OneVoice;
    using ControlEx = IXVEVO.CUE.Windows.Controls.LimitedL10N;
    using IXVEVO.CUE.Gallery.ImageManager;
    using IXVEVO.CUE.Gallery.Asset;
    
    using LEAD.Drawing;

    //===========================================================================================
    /// <summary>
    /// Recover one or more originals from trash can.
    /// </summary>
    public class RecoverOriginals : Form
    {
    	#region Enums
    	
        /// <summary>
        /// These values serve both as the selection codes ShowContents switches on and, in
        /// OnHandleCreated, as a combo box item index.
        /// </summary>
        private const int _ShowOnlyComboBox_All     = 1;
        private const int _ShowOnlyComboBox_Deleted = 0;
        
        #endregion
    	
    	#region Events
    	/// <summary>
    	/// PostRecover Event Handle
    	/// </summary>
    	/// <param name="fileNamePath"></param>
    	public delegate void PostRecoverEventHandler( string fileNamePath );
    	/// <summary>
    	/// OnPostRecover Event
    	/// </summary>
    	public event PostRecoverEventHandler PostRecover;
    	/// <summary>
    	/// DoPostRecover function
    	/// </summary>
    	/// <param name="fileNamePath"></param>
    	private void DoPostRecover( string fileNamePath )
    	{
    	    // Exceptions thrown by any subscriber are swallowed, so a failing handler never
    	    // propagates back into the child recovery dialog whose PostRecover event is forwarded
    	    // here.
    	    try
    	    {
    	        // The null check covers the case where nobody has subscribed yet.
    	        if( PostRecover != null ) PostRecover( fileNamePath );
    	    }
    	    catch{}
    	}
    	#endregion
    	
    	#region Static Strings and Constants
        /// <summary>
        /// Select-all box; it is enabled only when the list has items, and UpdateNumberOfSelected
        /// sets it in code with its CheckedChanged handler detached.
        /// </summary>
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.CheckBox _SelectAllCheckBox;
        /// <summary>
        /// the combo box for controlling the displaying of all items or only the deleted items
        /// </summary>
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox _ShowOnlyComboBox;
        /// <summary>
        /// Hidden in InitializeComponent; its click handler only closes the form.
        /// </summary>
        private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _RemoveSelected;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _RecoverOriginalsTitleLabel;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _ShowLabel;
        /// <summary>
        /// Shows the selection as "checked/total", for example "2/5".
        /// </summary>
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _HowManySelected;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _RecoverOriginalsText;
        private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _Cancel;
        private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _RecoverSelected;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _ThumbAreaPanel;
        /// <summary>
        /// Checkbox picker whose items carry an ImageInfo in Tag; thumbnails are supplied on demand
        /// through its ThumbnailRequired event.
        /// </summary>
        private IXVEVO.CUE.Windows.Controls.OneVoice.PicturePickerControl _ThumbnailArea;
        /// <summary>
        /// total number of items
        /// </summary>
        int _TotalNumber = 0;
        /// <summary>
        /// Number of Checked Items( Selected Items ) in the ThumbnailArea
        /// </summary>
        int _NumberOfCheckedItems = 0;
        #endregion
        
        #region Fields
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion

        #region Public Method

        /// <summary>
        /// Ctor
        /// </summary>
        public RecoverOriginals()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Turns off font-based scaling so the sizes loaded from resources are used as they
            // are.
            AutoScale = false;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// Show the items in the trash can
        /// </summary>
        /// <param name="selection">0 - Show Deleted Items; 1 - Show All Items</param>
        public int ShowContents( int selection )
        {
            // Reading Handle forces the picker's native handle to exist before it is cleared and
            // filled; the value itself is not used.
            IntPtr tmp = this._ThumbnailArea.Handle;
            // Clearing discards all check marks, so both counters are reset to match the empty
            // list.
            this._ThumbnailArea.Clear();
            this._NumberOfCheckedItems = 0;
            this._TotalNumber = 0;
            this.Refresh();
            // The previous cursor is saved here and restored once the list is filled.
            System.Windows.Forms.Cursor originalCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            
            string[] trackFileNames     = null;
            string[] thumbnailFileNames = null;

            // The two arrays are parallel: thumbnailFileNames[i] is the thumbnail for the tracked
            // original trackFileNames[i].
            ImageVault.AssetMapping( out trackFileNames, out thumbnailFileNames );
            
            this._ThumbnailArea.BeginUpdate();
            // Set to the full mapping length as an upper bound while items are added; it is
            // trimmed to the real count after the loop.
            this._ThumbnailArea.ItemCount = trackFileNames.Length;
            // Thumbnails are not loaded here; the picker asks for each one later through
            // _ThumbnailArea_ThumbnailRequired.
            this._ThumbnailArea.ThumbnailRequired += new ThumbnailRequiredEventHandler( this._ThumbnailArea_ThumbnailRequired );
			
            for ( int i = 0; i < trackFileNames.Length; i++ )
            {
            	// The Deleted filter skips originals that still exist at their tracked path, while
            	// All keeps everything; any other value matches no case and also keeps everything.
            	switch( selection )
            	{
            		case _ShowOnlyComboBox_Deleted:
            			if( File.Exists( trackFileNames[i] ) ) continue;
            			break;
            		case _ShowOnlyComboBox_All:
            			break;
            	}
                
                // The copy of this original kept inside the vault; everything below depends on it.
                string txtFileInTrash = DigitalNegative.PathInVault( trackFileNames[i] );
                
                // Without the vault copy nothing can be recovered, so the tracking entry is
                // dropped and the item is not listed.
                if ( !File.Exists(txtFileInTrash) )
                {
                    DigitalNegative.Delete ( trackFileNames[i] );
                    continue;		// missing the core trash can txt file
                }
                
                // The exclusion flags are tested against the vault copy's asset type, not the
                // tracked path.
                if( ImageVault.ExcludeVideo && AssetTypes.IsVideo( txtFileInTrash ) ) continue;
				if( ImageVault.ExcludeAudio && AssetTypes.IsAudio( txtFileInTrash ) ) continue;
                
                // file is in trash can hasn't been permanently deleted yet
                // and all filters checked out..
                
                // if file exists in the vault and ImageVault.RemoveDeleted == true then the only likely
                // way for this to happen is a really fast Catalog Update.  It has not yet been exposed,
                // so it's not an urgent problem, however opertations should continue.
                // if it still exists after that then the user clicked "Remove" from the recover dialog
                // and caused it to remain and file exist.
                
                // in either case we are trying to remove the file in the trash can and it should work.
                
                if ( ImageVault.RemoveDeleted == true && !System.IO.File.Exists(trackFileNames[i]) )
                {
                    // The vault file is deleted before the tracking entry; if either step throws,
                    // the error is swallowed and the item is still left out of this listing.
                    try{
                        File.Delete(DigitalNegative.PathInVault(trackFileNames[i]));
                        DigitalNegative.Delete ( trackFileNames[i] );
                    }catch{}
                }else{
	                // Only items that pass every filter are counted. Example: five mapped entries,
	                // one with no vault copy and one video while ExcludeVideo is set, give a total
	                // of 3.
	                this._TotalNumber++;
	                
	                // The thumbnail path goes into FileName, which ThumbnailRequired renders from;
	                // the tracked path goes into the tool tip, which RecoverSelected_Click later
	                // reads as the path to recover.
	                ImageInfo imageInfo = new ImageInfo(
	                    null,
	                    thumbnailFileNames[i],
	                    null,
	                    trackFileNames[i],			// "tool tip"
	                    Path.GetFileName( trackFileNames[i] )		// "text"
	                );
	
	                this._ThumbnailArea.AddItem( imageInfo );
                }
            }
            
            // Shrinks the item count from the mapping length to the number actually added, so
            // skipped entries leave no empty slots.
            this._ThumbnailArea.ItemCount = this._TotalNumber;
            this._ThumbnailArea.EndUpdate();
            System.Windows.Forms.Cursor.Current = originalCursor;
            // Select-all only makes sense with at least one item listed.
            if( _TotalNumber > 0 ) _SelectAllCheckBox.Enabled = true;
            else _SelectAllCheckBox.Enabled = false;
            // The returned count is the same value that UpdateNumberOfSelected shows after the
            // slash.
            return _TotalNumber;
        }
        #endregion

        #region Private Method

        /// <summary>
        /// do whatever basic things are done everytime a dialog is hooked up with
        /// the OneVoice UI we want to use
        /// </summary>
        private void StandardUISettings()
        {
            // retrieve the application colors
            Color backColor;
            Color frontColor;

            // Colors come from the application skin, replacing the white background set in
            // InitializeComponent.
            Skin.GetApplicationColors( out backColor, out frontColor );

            this.BackColor = backColor;
            this.ForeColor = frontColor;

            this.Icon = Skin.GetIconByID( "fw\\fw-IZShrek.ico" );
        }
        /// <summary>
        /// Once the form's handle has been created (and outside of design mode),
        /// applies the skin settings and layout anchors and loads the contents
        /// of the trash can.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnHandleCreated( EventArgs e )
        {
            // Base handling runs first so the handle exists before the picker and layout are set
            // up below.
            base.OnHandleCreated (e);
            
            // Skipped in the designer so that design-time loading never reads the vault or the
            // skin.
            if ( ! this.DesignMode )
            {
                this.StandardUISettings();
                
                this._NumberOfCheckedItems = 0;
                this._ThumbnailArea.CheckBoxes = true;
                this._ThumbnailArea.BorderStyle = BorderStyle.Fixed3D;
                // Replaces the FixedDialog border set in InitializeComponent with a resizable one,
                // and pins the current size as the smallest allowed.
                this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                this.MinimumSize = new Size( this.Size.Width, this.Size.Height );
                
                // With these anchors the thumbnail panel grows with the form while the filter
                // controls stay top-right and the buttons stay bottom-right.
                _ThumbAreaPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                _ShowLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                _ShowOnlyComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                _Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                _RecoverSelected.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                _RemoveSelected.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                
                // The first fill always uses the All filter.
                this.ShowContents(_ShowOnlyComboBox_All);
                this.UpdateNumberOfSelected(this._NumberOfCheckedItems);
                // ItemCheck is hooked only after the first fill, and the label already reads
                // "0/total" by then.
                this._ThumbnailArea.ItemCheck += new ItemCheckEventHandler(this._ThumbnailArea_ItemCheck);
                // Drops the combo entry at index 0, leaving two of the three entries loaded in
                // InitializeComponent.
                this._ShowOnlyComboBox.Items.RemoveAt(_ShowOnlyComboBox_Deleted);
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// the number of checked items in the thumbnail area
        /// won't make any sense unless we track the user's checking/un-checking of items
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="iceArgs"></param>
        private void _ThumbnailArea_ItemCheck( object sender, ItemCheckEventArgs iceArgs )
        {
            // CurrentValue is the state before the change, so Unchecked means the item is becoming
            // checked; an Indeterminate state leaves the count as it is.
            if ( iceArgs.CurrentValue == CheckState.Unchecked )
            {
                this._NumberOfCheckedItems++;
            }
            else if ( iceArgs.CurrentValue == CheckState.Checked )
            {
                this._NumberOfCheckedItems--;
            }

            this.UpdateNumberOfSelected(this._NumberOfCheckedItems);
        }
        /// <summary>
        /// Update the NumberOfSelected field in the component
        /// </summary>
        /// <param name="_NumberOfCheckedItems"></param>
        private void UpdateNumberOfSelected( int _NumberOfCheckedItems )
        {
            // The text uses the parameter, which shadows the field of the same name; every caller
            // passes the field itself.
            this._HowManySelected.Text = _NumberOfCheckedItems.ToString() + "/" + this._TotalNumber.ToString();
            // Detaching stops the programmatic Checked change below from running the select-all
            // handler. Without it, unchecking one of five checked items would set the box to false
            // and uncheck all the others.
            this._SelectAllCheckBox.CheckedChanged -= new EventHandler(_SelectAllCheckBox_CheckedChanged);
            // The nonzero test keeps an empty list, where 0 equals 0, from showing as all
            // selected.
            if ( _TotalNumber != 0 && _NumberOfCheckedItems == _TotalNumber )
            {
                this._SelectAllCheckBox.Checked = true;
            }
            else
            {
                this._SelectAllCheckBox.Checked = false;
            }
            this._SelectAllCheckBox.CheckedChanged += new EventHandler(_SelectAllCheckBox_CheckedChanged);
            
            // Recover is enabled only while at least one item is checked.
            if( this._NumberOfCheckedItems > 0 ) this._RecoverSelected.Enabled = true;
            else this._RecoverSelected.Enabled = false;
        }
        /// <summary>
        /// IDs the thumbnail area thumbnail required.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="IXVEVO.CUE.Windows.Controls.OneVoice.ThumbnailRequiredEventArgs"/> instance containing the event data.</param>
        private void _ThumbnailArea_ThumbnailRequired( object sender, ThumbnailRequiredEventArgs args )
        {
        	// ThumbnailArea will call me in a separate thread for these
            // even though the code that generates the thumbnail allows for 
            // the background work to be done in a slightly more controlled
            // manner.  However, this proved to be an unrealistic dream.
            // 
            // Instead, we are forced to make a call to this forground routine
            // which "knows" it can never possible need to create a new thread.
            // Nevertheless, we are still the beneficiaries of smarter thumbnail 
            // hunting and less cpu and memory usuage.
            try
            {
                // Declared here so that a failure inside the call below leaves it null.
                LEAD.Drawing.Image thumbnail = null;
                
                // FileName is the thumbnail path stored in ShowContents, rendered at the size the
                // picker asks for.
                thumbnail = GenerateThumbnail.GenerateThumbnailInForeground(
                                                                             args.ImageInfo.FileName,
                                                                             args.ThumbnailSize.Width,
                                                                             args.ThumbnailSize.Height );
                
                // The LEAD image is converted first and then disposed; only the converted copy is
                // handed back to the picker.
                args.Image = thumbnail.ToImage();
                thumbnail.Dispose();
            }
            catch ( Exception exception )
            {
                // Any failure is logged and a null image is returned, so a single bad file does
                // not stop the others from loading.
                Trace.WriteLine("ImageVault._ThumbnailArea_ThumbnailRequired - excepton: " + exception.Message );
                args.Image = null;
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            // The designer container is disposed only on an explicit dispose, never from the
            // finalizer path.
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RecoverOriginals));
            this._Cancel = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
            this._RecoverSelected = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
            this._RecoverOriginalsTitleLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._ShowLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._SelectAllCheckBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.CheckBox();
            this._ShowOnlyComboBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox();
            this._RemoveSelected = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
            this._HowManySelected = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._RecoverOriginalsText = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._ThumbAreaPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
            this._ThumbnailArea = new IXVEVO.CUE.Windows.Controls.OneVoice.PicturePickerControl();
            this._ThumbAreaPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _Cancel
            // 
            this._Cancel.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
            this._Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._Cancel.Font = ((System.Drawing.Font)(resources.GetObject("_Cancel.Font")));
            this._Cancel.Image = null;
            this._Cancel.Location = ((System.Drawing.Point)(resources.GetObject("_Cancel.Location")));
            this._Cancel.Name = "_Cancel";
            this._Cancel.Size = ((System.Drawing.Size)(resources.GetObject("_Cancel.Size")));
            this._Cancel.TabIndex = 1;
            this._Cancel.Text = resources.GetString("_Cancel.Text");
            this._Cancel.Click += new System.EventHandler(this._Cancel_Click);
            // 
            // _RecoverSelected
            // 
            this._RecoverSelected.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
            this._RecoverSelected.Font = ((System.Drawing.Font)(resources.GetObject("_RecoverSelected.Font")));
            this._RecoverSelected.Image = null;
            this._RecoverSelected.Location = ((System.Drawing.Point)(resources.GetObject("_RecoverSelected.Location")));
            this._RecoverSelected.Name = "_RecoverSelected";
            this._RecoverSelected.Size = ((System.Drawing.Size)(resources.GetObject("_RecoverSelected.Size")));
            this._RecoverSelected.TabIndex = 0;
            this._RecoverSelected.Text = resources.GetString("_RecoverSelected.Text");
            this._RecoverSelected.Click += new System.EventHandler(this.RecoverSelected_Click);
            // 
            // _RecoverOriginalsTitleLabel
            // 
            this._RecoverOriginalsTitleLabel.Font = ((System.Drawing.Font)(resources.GetObject("_RecoverOriginalsTitleLabel.Font")));
            this._RecoverOriginalsTitleLabel.Image = null;
            this._RecoverOriginalsTitleLabel.Location = ((System.Drawing.Point)(resources.GetObject("_RecoverOriginalsTitleLabel.Location")));
            this._RecoverOriginalsTitleLabel.Name = "_RecoverOriginalsTitleLabel";
            this._RecoverOriginalsTitleLabel.Size = ((System.Drawing.Size)(resources.GetObject("_RecoverOriginalsTitleLabel.Size")));
            this._RecoverOriginalsTitleLabel.TabIndex = 14;
            this._RecoverOriginalsTitleLabel.Text = resources.GetString("_RecoverOriginalsTitleLabel.Text");
            // 
            // _ShowLabel
            // 
            this._ShowLabel.Font = ((System.Drawing.Font)(resources.GetObject("_ShowLabel.Font")));
            this._ShowLabel.Image = null;
            this._ShowLabel.Location = ((System.Drawing.Point)(resources.GetObject("_ShowLabel.Location")));
            this._ShowLabel.Name = "_ShowLabel";
            this._ShowLabel.Size = ((System.Drawing.Size)(resources.GetObject("_ShowLabel.Size")));
            this._ShowLabel.TabIndex = 22;
            this._ShowLabel.Text = resources.GetString("_ShowLabel.Text");
            this._ShowLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _SelectAllCheckBox
            // 
            this._SelectAllCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("_SelectAllCheckBox.Font")));
            this._SelectAllCheckBox.Image = null;
            this._SelectAllCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("_SelectAllCheckBox.Location")));
            this._SelectAllCheckBox.Name = "_SelectAllCheckBox";
            this._SelectAllCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("_SelectAllCheckBox.Size")));
            this._SelectAllCheckBox.TabIndex = 3;
            this._SelectAllCheckBox.Text = resources.GetString("_SelectAllCheckBox.Text");
            this._SelectAllCheckBox.CheckedChanged += new System.EventHandler(this._SelectAllCheckBox_CheckedChanged);
            // 
            // _ShowOnlyComboBox
            // 
            this._ShowOnlyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ShowOnlyComboBox.Font = ((System.Drawing.Font)(resources.GetObject("_ShowOnlyComboBox.Font")));
            this._ShowOnlyComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_ShowOnlyComboBox.ImeMode")));
            this._ShowOnlyComboBox.ItemHeight = ((int)(resources.GetObject("_ShowOnlyComboBox.ItemHeight")));
            this._ShowOnlyComboBox.Items.AddRange(new object[] {
            resources.GetString("_ShowOnlyComboBox.Items"),
            resources.GetString("_ShowOnlyComboBox.Items1"),
            resources.GetString("_ShowOnlyComboBox.Items2")});
            this._ShowOnlyComboBox.Location = ((System.Drawing.Point)(resources.GetObject("_ShowOnlyComboBox.Location")));
            this._ShowOnlyComboBox.MaxDropDownItems = 3;
            this._ShowOnlyComboBox.Name = "_ShowOnlyComboBox";
            this._ShowOnlyComboBox.Size = ((System.Drawing.Size)(resources.GetObject("_ShowOnlyComboBox.Size")));
            this._ShowOnlyComboBox.TabIndex = 4;
            this._ShowOnlyComboBox.Text = resources.GetString("_ShowOnlyComboBox.Text");
            this._ShowOnlyComboBox.SelectedIndexChanged += new System.EventHandler(this._ShowOnlyComboBox_SelectedIndexChanged);
            // 
            // _RemoveSelected
            // 
            this._RemoveSelected.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
            this._RemoveSelected.Font = ((System.Drawing.Font)(resources.GetObject("_RemoveSelected.Font")));
            this._RemoveSelected.Image = null;
            this._RemoveSelected.Location = ((System.Drawing.Point)(resources.GetObject("_RemoveSelected.Location")));
            this._RemoveSelected.Name = "_RemoveSelected";
            this._RemoveSelected.Size = ((System.Drawing.Size)(resources.GetObject("_RemoveSelected.Size")));
            this._RemoveSelected.TabIndex = 5;
            this._RemoveSelected.Text = resources.GetString("_RemoveSelected.Text");
            this._RemoveSelected.Visible = false;
            this._RemoveSelected.Click += new System.EventHandler(this._RemoveSelected_Click);
            // 
            // _HowManySelected
            // 
            this._HowManySelected.Font = ((System.Drawing.Font)(resources.GetObject("_HowManySelected.Font")));
            this._HowManySelected.Image = null;
            this._HowManySelected.Location = ((System.Drawing.Point)(resources.GetObject("_HowManySelected.Location")));
            this._HowManySelected.Name = "_HowManySelected";
            this._HowManySelected.Size = ((System.Drawing.Size)(resources.GetObject("_HowManySelected.Size")));
            this._HowManySelected.TabIndex = 26;
            this._HowManySelected.Text = resources.GetString("_HowManySelected.Text");
            this._HowManySelected.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _RecoverOriginalsText
            // 
            this._RecoverOriginalsText.Font = ((System.Drawing.Font)(resources.GetObject("_RecoverOriginalsText.Font")));
            this._RecoverOriginalsText.Image = null;
            this._RecoverOriginalsText.Location = ((System.Drawing.Point)(resources.GetObject("_RecoverOriginalsText.Location")));
            this._RecoverOriginalsText.Name = "_RecoverOriginalsText";
            this._RecoverOriginalsText.Size = ((System.Drawing.Size)(resources.GetObject("_RecoverOriginalsText.Size")));
            this._RecoverOriginalsText.TabIndex = 27;
            this._RecoverOriginalsText.Text = resources.GetString("_RecoverOriginalsText.Text");
            this._RecoverOriginalsText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ThumbAreaPanel
            // 
            this._ThumbAreaPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this._ThumbAreaPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this._ThumbAreaPanel.Controls.Add(this._ThumbnailArea);
            this._ThumbAreaPanel.Font = ((System.Drawing.Font)(resources.GetObject("_ThumbAreaPanel.Font")));
            this._ThumbAreaPanel.Location = ((System.Drawing.Point)(resources.GetObject("_ThumbAreaPanel.Location")));
            this._ThumbAreaPanel.Name = "_ThumbAreaPanel";
            this._ThumbAreaPanel.Size = ((System.Drawing.Size)(resources.GetObject("_ThumbAreaPanel.Size")));
            this._ThumbAreaPanel.TabIndex = 28;
            // 
            // _ThumbnailArea
            // 
            this._ThumbnailArea.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("_ThumbnailArea.Alignment")));
            this._ThumbnailArea.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._ThumbnailArea.Font = ((System.Drawing.Font)(resources.GetObject("_ThumbnailArea.Font")));
            this._ThumbnailArea.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_ThumbnailArea.ImeMode")));
            this._ThumbnailArea.LabelWrap = ((bool)(resources.GetObject("_ThumbnailArea.LabelWrap")));
            this._ThumbnailArea.Location = ((System.Drawing.Point)(resources.GetObject("_ThumbnailArea.Location")));
            this._ThumbnailArea.Name = "_ThumbnailArea";
            this._ThumbnailArea.Size = ((System.Drawing.Size)(resources.GetObject("_ThumbnailArea.Size")));
            this._ThumbnailArea.TabIndex = 0;
            this._ThumbnailArea.Text = resources.GetString("_ThumbnailArea.Text");
            // 
            // RecoverOriginals
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this._Cancel;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this._ThumbAreaPanel);
            this.Controls.Add(this._RecoverOriginalsText);
            this.Controls.Add(this._HowManySelected);
            this.Controls.Add(this._RemoveSelected);
            this.Controls.Add(this._ShowOnlyComboBox);
            this.Controls.Add(this._SelectAllCheckBox);
            this.Controls.Add(this._ShowLabel);
            this.Controls.Add(this._RecoverOriginalsTitleLabel);
            this.Controls.Add(this._RecoverSelected);
            this.Controls.Add(this._Cancel);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "RecoverOriginals";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this._ThumbAreaPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The button also carries DialogResult.Cancel and is the form's CancelButton, so Escape
        /// takes the same path.
        /// </summary>
        private void _Cancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each checked index points into Items, and the item's ImageInfo tool tip holds the
        /// tracked path to recover.
        /// </summary>
        private void RecoverSelected_Click(object sender, System.EventArgs e)
        {
        	// collect the list of checked items
            IList currentCheckedIndices = this._ThumbnailArea.CheckedIndices;

            // With nothing checked the click does nothing and the form stays open.
            if ( currentCheckedIndices.Count > 0  )
            {
                // The single-selection case is more involved.  It exists because the user may
                // want to re-link the recovered original with the image asset.
                // so a single selected image is recovered with RecoverOriginalOneImageOnly;
                // several selected images are recovered one by one with RecoverOriginal

                string[] fileNamePaths  = null;

                if( currentCheckedIndices.Count == 1 ) // Single selection...
                {
            	 	int index = (int) currentCheckedIndices[0];
            	 	ListViewItem item = this._ThumbnailArea.Items[index];
            	 	ImageInfo imageInfo = item.Tag as ImageInfo;
            	 	
                    fileNamePaths = new string[1];
                    fileNamePaths[0] = imageInfo.ToolTip;
                    // Starting is raised before the dialog opens and AllDone after it closes,
                    // whatever the user did inside it.
                    DigitalNegative.GenerateRecoveringEvent( fileNamePaths, DigitalNegative.RecoveringEventTypes.Starting );

                    // Let the user choose the directory in which to recover.
                    RecoverOriginalOneImageOnly recoveryDialog = new RecoverOriginalOneImageOnly(imageInfo.ToolTip,
                                                                                                  imageInfo.FileName );
                    recoveryDialog.Enabled = true;
                    // The child dialog's PostRecover is forwarded through DoPostRecover to this
                    // form's own subscribers.
                    recoveryDialog.PostRecover +=new RecoverOriginalOneImageOnly.PostRecoverEventHandler( DoPostRecover);
                    recoveryDialog.ShowDialog();                                     
                    DigitalNegative.GenerateRecoveringEvent( fileNamePaths, DigitalNegative.RecoveringEventTypes.AllDone  );
                }
                else // multiple selection...
                {
                    // make an array of file names we intend to recover
                    ArrayList filenamelist = new ArrayList();

                    // A first pass gathers every path so that the Starting event and each
                    // RecoverOriginal dialog receive the whole batch.
                    for ( int i = 0; i < currentCheckedIndices.Count; i++ )
                    {
                 		int index = (int) currentCheckedIndices[i];
                 		ListViewItem item = this._ThumbnailArea.Items[index];
                 		ImageInfo imageInfo = item.Tag as ImageInfo;

                   
                        filenamelist.Add( imageInfo.ToolTip );
                    }

                    fileNamePaths = new string[filenamelist.Count];
                    filenamelist.CopyTo(0,fileNamePaths, 0,  filenamelist.Count ); 
                    DigitalNegative.GenerateRecoveringEvent( fileNamePaths, DigitalNegative.RecoveringEventTypes.Starting );
                    
                    for ( int i = 0; i < currentCheckedIndices.Count; i++ )
                    {
                 		int index = (int) currentCheckedIndices[i];
                 		ListViewItem item = this._ThumbnailArea.Items[index];
                 		ImageInfo imageInfo = item.Tag as ImageInfo;

                        // Let the user choose the directory in which to recover.
                        RecoverOriginal recoveryDialog  = new RecoverOriginal(imageInfo.ToolTip,
                                                                              imageInfo.FileName, fileNamePaths );
						
                        // fileNamePaths was built in the same checked-index order, so entry i
                        // matches the item being recovered.
                        CatalogValidator.ValidateImage( fileNamePaths[i].ToString());
                        recoveryDialog.Enabled          = true;
                        DialogResult result             = recoveryDialog.ShowDialog();
                       
                        // An Abort from any child dialog ends the batch; the items after it are
                        // not offered, but AllDone is still raised below.
                        if (DialogResult.Abort == result)
                        {
                            this.Close();
                            break;
                        }                        
                    }
                    DigitalNegative.GenerateRecoveringEvent( fileNamePaths, DigitalNegative.RecoveringEventTypes.AllDone  );                   
                }                    
                
                // The form closes after any recovery attempt, so the list is not refreshed in
                // place.
                this.Close();
            }
        }

        /// <summary>
        /// Remove performs no file work; it only closes the form.
        /// </summary>
        private void _RemoveSelected_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Mirrors the select-all state onto every listed item; the count and label are updated
        /// through _ThumbnailArea_ItemCheck as items change, not here.
        /// </summary>
        private void _SelectAllCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            bool isChecked = false;

            if ( !this._SelectAllCheckBox.Checked ) 
            {
                isChecked = false;
            }
            else
            {
                isChecked = true;
            }
            
            // An exception part way through is swallowed, leaving the remaining items in their
            // previous state.
            try
            {
                for ( int i = 0; i < this._ThumbnailArea.Items.Count; i++ )
                {
                    this._ThumbnailArea.Items[i].Checked = isChecked;
                }
            }
            catch{}
        }

        /// <summary>
        /// The combo's current index is passed as the ShowContents selection code.
        /// </summary>
        private void _ShowOnlyComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // ShowContents clears all checks and resets the count, so the label that follows
            // always reads "0/total".
            this.ShowContents( this._ShowOnlyComboBox.SelectedIndex );
            this.UpdateNumberOfSelected( this._NumberOfCheckedItems );
        }
    }
}
