/*
 * Shows a properties dialog for one image file. FillInFields takes a path and fills the labels in
 * this order: name, folder, size and date come from FileInfo, width, height and resolution come
 * from the Codecs class, and the Place row's visibility and the keyword list come from
 * ImageManager. It ends by filling the two-column list from a metadata manager. Most sections run
 * in their own try blocks, so a failure in one leaves the others filled. _FileName and _FolderPath
 * are set there and later read by Resize_Event, which re-fits the name and location labels through
 * SetLabelField.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using IXVEVO.CUE.Imaging;
using System.Collections.Specialized;
using IXVEVO.CUE.Gallery.ImageManager;
using System.IO;
using System.Diagnostics;
using LEAD.Drawing.Imaging.Codecs;

namespace IXVEVO.CUE.Gallery.MyDocsTab
{
	/// <summary>
	/// Summary description for Properties.
	/// </summary>
	public class DocProperties : System.Windows.Forms.Form
	{

		/// <summary>
		/// Shared by every label passed to SetLabelField, and holds the full text of any label
		/// whose value was shortened.
		/// </summary>
		private System.Windows.Forms.ToolTip _ToolTip;

		/// <summary>
		/// Full, unshortened name and folder, kept so the labels can be re-fitted on resize.
		/// </summary>
		private String _FolderPath;
		/// <summary>
		/// Both strings stay null until FillInFields sets them, and they are joined to build the
		/// path handed to the metadata list.
		/// </summary>
		private String _FileName;

		/// <summary>
		/// Replaced on each FillInExifTagAndValue call by a new manager made for that file's path.
		/// </summary>
		private IXVEVO.CUE.Imaging.IMetadataManager _MetadataMgr;
		private IXVEVO.CUE.Imaging.IMetadata _Metadata;

		/// <summary>
		/// Both factories are built once in the constructor, and the manager factory then makes one
		/// manager per file path.
		/// </summary>
		private IXVEVO.CUE.Imaging.MetadataManagerFactory _MetadataMgrFactory;
		private IXVEVO.CUE.Imaging.MetadataFactory _MetadataFactory;

		private MyDocsResources.Resources _Res;

		/// <summary>
		/// Column header texts, read once in the constructor from the string resources.
		/// </summary>
		private string _Description;
		private string _Value;

		private System.Windows.Forms.Label _NameLabel;
		private System.Windows.Forms.Label _LocationLabel;
		private System.Windows.Forms.Label _WidthLabel;
		private System.Windows.Forms.Label _SizeLabel;
		private System.Windows.Forms.Label _HeightLabel;
		private System.Windows.Forms.Label _CreatedLabel;
		private System.Windows.Forms.Button _OKButton;
		private System.Windows.Forms.Label _ResolutionLabel;
		private System.Windows.Forms.Label _NameValue;
		private System.Windows.Forms.Label _LocationValue;
		private System.Windows.Forms.Label _SizeValue;
		private System.Windows.Forms.Label _ResolutionValue;
		private System.Windows.Forms.Label _WidthValue;
		private System.Windows.Forms.Label _HeightValue;
		private System.Windows.Forms.Label _CreatedValue;
		private System.Windows.Forms.Label _PlaceLabel;
		private System.Windows.Forms.Label _KeywordsLabel;
		private System.Windows.Forms.Label _PlaceValue;
		private System.Windows.Forms.ListBox _KeywordsValue;
		private System.Windows.Forms.Label _ImagePropertiesLabel;

		/// <summary>
		/// Two-column details list, whose rows are replaced on each metadata fill.
		/// </summary>
		private System.Windows.Forms.ListView _ExifNameAndValue;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel _BackgroundBox;

		/// <summary>
		/// InitializeComponent has to run first, because every later line touches controls it
		/// creates, and MinimumSize takes the designer size of the form.
		/// </summary>
		public DocProperties()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Minimum size of dialog box.
			this.MinimumSize = Size;

			//
			// Button should be anchored-->   do not auto-shift when resize
			//
			_OKButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

			_MetadataMgrFactory = new MetadataManagerFactory();
			_MetadataFactory = new MetadataFactory();

			_Metadata = _MetadataFactory.CreateInstance();

			// The header strings are read before the columns are added, since the columns take
			// their titles from these fields.
			_Res = MyDocsResources.ResourcesFactory.Resources;
			_Description = _Res.StringResourceManager.GetString("Description");
			_Value = _Res.StringResourceManager.GetString("Value");

			_ExifNameAndValue.View = View.Details;
			Graphics g = _ExifNameAndValue.CreateGraphics(); // _ExiftNameAndValue always initialized before this is called

			// Each column gets half the list width, as 300 gives 150 and 150. Integer division
			// drops an odd pixel.
			_ExifNameAndValue.Columns.Add(_Description, _ExifNameAndValue.Width/2, HorizontalAlignment.Left);
			// Column widths are set only here, and Resize_Event does not change them.
			_ExifNameAndValue.Columns.Add(_Value, _ExifNameAndValue.Width/2, HorizontalAlignment.Left);

			g.Dispose();

			//
			// Tool tip
			//
			_ToolTip = new ToolTip();
			// Delay is in milliseconds.
			_ToolTip.InitialDelay = 100; // quick reacting tooltip

			// The handler is attached only after _ToolTip exists, because it calls SetLabelField,
			// which uses the tooltip.
			Resize += new System.EventHandler(Resize_Event);


		}


		/// <summary>
		/// Only the name and location labels are re-fitted, and the other labels keep the text set
		/// when the dialog was filled.
		/// </summary>
		private void Resize_Event(System.Object sender, System.EventArgs e)
		{
			// A zero width gives nothing to measure against, so shortening is skipped until the
			// label has a real size.
			if (_NameValue.Width == 0) // in the middle of a resize...
				return;

			// Re-fit from the stored full strings, because the labels may already hold shortened
			// text.
			SetLabelField(_NameValue, _FileName);
			SetLabelField(_LocationValue, _FolderPath);

		}


		/// <summary>
		/// Shows value in label, shortening it with a trailing " ..." when it is wider than the
		/// label, and puts the full text in a tooltip.
		/// </summary>
		public void SetLabelField(Label label, string value)
		{
			// The full value goes in first, so PreferredWidth measures the whole string before any
			// shortening.
			label.Text = value;
			// Elipses stuff
			if (label.PreferredWidth > label.Size.Width)
			{
				_ToolTip.SetToolTip(label, value); // regardless, make tooltip on label anyway
				if (label.PreferredWidth>label.Size.Width)
					label.Text = label.Text+" ...";

				// Each pass drops the character just before the " ..." suffix, so "abcdefgh"
				// becomes "abcdefgh ...", then "abcdefg ...", "abcdef ...", until the text fits.
				// The loop stops at four characters, leaving only " ...".
				while (label.PreferredWidth>label.Size.Width && label.Text.Length > 4)	
					label.Text = label.Text.Remove(label.Text.Length-4, 1);
			}
			// Height follows the shortened text, not the full value.
			label.Height = label.PreferredHeight; // need to resize height to fit
		}




		//
		// Updates the Value column part of each row. Name-Value pair stuff.
		//
		public void FillInFields(String strPathName)
		{


			// The FileInfo constructor throws on a malformed path. fi then stays null and name,
			// folder, size and date are skipped.
			FileInfo fi = null;
			// Don't want to throw exceptions
			try
			{
				// Only the constructor is wrapped in a try block, and the member reads below it
				// run outside that block.
				fi = new System.IO.FileInfo(strPathName);
			}
			catch
			{
			}

			if (fi != null)
			{
			
				// Filename
				_FileName = fi.Name;
				// The name is set before the folder, and both are stored so a resize can re-fit
				// them.
				SetLabelField(_NameValue, _FileName);

				// Folder path
				_FolderPath = fi.Directory.FullName;
				SetLabelField(_LocationValue, _FolderPath);

				// For a path that does not exist, name and folder are still shown, but the size
				// label keeps its designer text.
				if (fi.Exists)
				{
					// Size
					SetLabelField(_SizeValue, fi.Length.ToString()); // in bytes
				}

			}


			// Height and width, and resolution
			try
			{

				// GetInfo reads the image's header information, and the sizes below are taken from
				// it.
				Codecs codecs = new Codecs();
				codecs.GetInfo(strPathName, 1, default(Codecs.GetInfoFlagsConstants));

				// Width and height are written before resolution, so a failure at the resolution
				// step leaves these two shown.
				SetLabelField(_WidthValue, codecs.InfoSize.Width.ToString());
				SetLabelField(_HeightValue, codecs.InfoSize.Height.ToString());
				// Equal X and Y resolutions show one number, as 96. Otherwise the Size text shows
				// both values.
				if (codecs.InfoResolutionSize.Width == codecs.InfoResolutionSize.Height)
					SetLabelField(_ResolutionValue, codecs.InfoResolutionSize.Width.ToString());
				else
					SetLabelField(_ResolutionValue, codecs.InfoResolutionSize.ToString()); // since X != Y, use the default ToString of the size

				codecs.Dispose();
			}
		


			catch
			{
				// losing our dispose stuff, but don't care.
			}

			// Last modified date
			if (fi != null && fi.Exists)
			{
				// The date shown is the last write time, not the creation time.
				DateTime dt = fi.LastWriteTime;
				// ToShortDateString formats the date in the current culture's short date pattern.
				SetLabelField(_CreatedValue, dt.ToShortDateString());

				try
				{
					// The path is not passed to these ImageManager calls, so the values come from
					// ImageManager's own state.
					Object o = ImageManager.ImageManager.GetImageData(ImageManager.ImageManager.ImageTagRead.GPSSource, 1);
					// If o is null or not this enum, the cast throws, and the catch below then
					// skips the keyword list as well.
					ImageManager.ImageManager.SourceTypes st = (ImageManager.ImageManager.SourceTypes) o;
					// The Place row is hidden only for this source type. Otherwise its visibility
					// stays as the designer set it.
					if (st == ImageManager.ImageManager.SourceTypes.None)
					{
						_PlaceLabel.Visible = false;
						_PlaceValue.Visible = false;
					}
			

					// Image group keyword(s)
					o = ImageManager.ImageManager.GetImageGroups(ImageManager.ImageManager.GroupTag.Keyword, 1);
					// The as cast gives null for any other type, and then the keyword list is left
					// unchanged.
					short [] groupIDs = o as short[];
					if (groupIDs != null)
					{
						if (groupIDs.Length > 0)
						{
							// Names line up with groupIDs by index until they are sorted.
							String [] groups = new String[groupIDs.Length];
							for (int i=0;i<groupIDs.Length;i++)
							{
								o = ImageManager.ImageManager.GetGroupInfo(ImageManager.ImageManager.GroupTag.Keyword, groupIDs[i], (short)ImageManager.ImageManager.GroupTag.KeywordTitle);
								// An object that is not a string becomes a null entry, and
								// Array.Sort puts null entries first.
								groups[i] = o as String;
							}
							// Sorting happens after all names are read, so the list box gets them
							// in alphabetical order.
							Array.Sort(groups); // Alphabetical sort		
							// Items are appended without clearing, so each FillInFields call adds
							// its keywords to the ones already listed.
							for (int i=0;i<groups.Length;i++)
								_KeywordsValue.Items.Add(groups[i]);
						}
					}
				}
				catch
				{
					// losing our dispose stuff, but don't care.
				}
			}

			// EXIF Metadata
			String path = _FolderPath+"\\"+_FileName;
			// If the FileInfo could not be built, both fields are null and the path is just a
			// backslash, which fails File.Exists below. Example: "C:\Pics" and "a.jpg" give
			// "C:\Pics\a.jpg".
			FillInExifTagAndValue(path);

			return;
		}




		/// <summary>
		/// Fills the two-column list with metadata pairs. A null, empty or missing path returns
		/// without touching the list.
		/// </summary>
		private void FillInExifTagAndValue(string filePath)
		{
			
			//
			// Error checking
			//

			if (filePath == null)
				return;

			// An empty path is rejected before File.Exists runs.
			if (filePath == "")
				return;
					
			// If the image file doesn't exist
			if  (!File.Exists(filePath))
				return;

			// The wait cursor is set only after the quick path checks pass.
			Cursor.Current = Cursors.WaitCursor;

		
			//
			// Get the metadata
			//

			try
			{
				// Every failure below is traced and ends the method, so the list keeps whatever
				// rows it had.
				_MetadataMgr = _MetadataMgrFactory.CreateInstance(filePath);
			}
			catch (LEAD.Exception leadException)
			{
				// Substring from 0 over the full length yields the whole stack trace, so the
				// message is followed by the complete trace.
				Trace.WriteLine("Properties.cs:_MetadataMgrFactory.CreateInstance LEAD.Exception. "
					+leadException.Message+leadException.StackTrace.Substring(0, leadException.StackTrace.Length));
				return;

			}
			catch (System.Exception dotNetException)
			{
				Trace.WriteLine("Properties.cs:_managerFactory.CreateInstance .NET Exception. "
					+dotNetException.Message+dotNetException.StackTrace.Substring(0, dotNetException.StackTrace.Length));
				return;
			}
			catch
			{
				Trace.WriteLine("Properties.cs:_managerFactory.CreateInstance catch-all Exception. ");
				return;
			}



			
			try
			{
				// The file is loaded into the manager that was created for this same path.
				_MetadataMgr.LoadFileData(filePath);
			
			}
			catch (LEAD.Exception leadException)
			{
				Trace.WriteLine("Properties.cs:_MetadataMgr.LoadFileData LEAD.Exception. "
					+leadException.Message+leadException.StackTrace.Substring(0, leadException.StackTrace.Length));
				return;
			}
			catch (System.Exception dotNetException)
			{
				Trace.WriteLine("Properties.cs:_MetadataMgr.LoadFileData .NET Exception. "
					+dotNetException.Message+dotNetException.StackTrace.Substring(0, dotNetException.StackTrace.Length));
				return;
			}
			catch
			{
				Trace.WriteLine("Properties.cs:_MetadataMgr.LoadFileData catch-all Exception. ");
				return;
			}



			StringCollection descriptions = null, values = null;
			// descriptions and values come back as parallel collections, where entry i of one
			// belongs with entry i of the other.
			_MetadataMgr.GetDisplayLongMetadataList(out descriptions, out values);

			// Display in Properties dialog

			// Clear the list (ListView)
			_ExifNameAndValue.Items.Clear();	

			// descriptions and values pair by index. A shorter values list or a null entry throws,
			// and the loop stops with the rows added so far.
			for (int i = 0; i < descriptions.Count; i++)
			{
				try
				{
					// A null entry makes ToString throw, and the catch then ends the loop.
					String description = descriptions[i].ToString();
					String value = values[i].ToString();

					// Rows with an empty description or value are skipped, not shown blank.
					if (description == "" || value == "")
						continue;

					// Each row
					ListViewItem lvi = new ListViewItem(description);
					// The value becomes the sub-item, which places it under the second column
					// header.
					lvi.SubItems.Add(value);

					_ExifNameAndValue.Items.Add(lvi); // the listview with 2 columns, correspondign to the description, value pairs.
				}
				catch
				{
					// I'm not sure what kind of exceptions you'll get...
					// just get out
					break;
				}
			} // for

			// This is reached only after the loop finishes, including after a break.
			Cursor.Current = Cursors.Default;
		}




		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only when disposing is true, while base.Dispose runs in both
			// cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DocProperties));
			this._NameLabel = new System.Windows.Forms.Label();
			this._LocationLabel = new System.Windows.Forms.Label();
			this._WidthLabel = new System.Windows.Forms.Label();
			this._SizeLabel = new System.Windows.Forms.Label();
			this._HeightLabel = new System.Windows.Forms.Label();
			this._CreatedLabel = new System.Windows.Forms.Label();
			this._OKButton = new System.Windows.Forms.Button();
			this._ResolutionLabel = new System.Windows.Forms.Label();
			this._NameValue = new System.Windows.Forms.Label();
			this._LocationValue = new System.Windows.Forms.Label();
			this._SizeValue = new System.Windows.Forms.Label();
			this._ResolutionValue = new System.Windows.Forms.Label();
			this._WidthValue = new System.Windows.Forms.Label();
			this._HeightValue = new System.Windows.Forms.Label();
			this._CreatedValue = new System.Windows.Forms.Label();
			this._PlaceLabel = new System.Windows.Forms.Label();
			this._KeywordsLabel = new System.Windows.Forms.Label();
			this._PlaceValue = new System.Windows.Forms.Label();
			this._KeywordsValue = new System.Windows.Forms.ListBox();
			this._ImagePropertiesLabel = new System.Windows.Forms.Label();
			this._ExifNameAndValue = new System.Windows.Forms.ListView();
			this._BackgroundBox = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// _NameLabel
			// 
			this._NameLabel.AccessibleDescription = resources.GetString("_NameLabel.AccessibleDescription");
			this._NameLabel.AccessibleName = resources.GetString("_NameLabel.AccessibleName");
			this._NameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_NameLabel.Anchor")));
			this._NameLabel.AutoSize = ((bool)(resources.GetObject("_NameLabel.AutoSize")));
			this._NameLabel.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._NameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_NameLabel.Dock")));
			this._NameLabel.Enabled = ((bool)(resources.GetObject("_NameLabel.Enabled")));
			this._NameLabel.Font = ((System.Drawing.Font)(resources.GetObject("_NameLabel.Font")));
			this._NameLabel.Image = ((System.Drawing.Image)(resources.GetObject("_NameLabel.Image")));
			this._NameLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_NameLabel.ImageAlign")));
			this._NameLabel.ImageIndex = ((int)(resources.GetObject("_NameLabel.ImageIndex")));
			this._NameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_NameLabel.ImeMode")));
			this._NameLabel.Location = ((System.Drawing.Point)(resources.GetObject("_NameLabel.Location")));
			this._NameLabel.Name = "_NameLabel";
			this._NameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_NameLabel.RightToLeft")));
			this._NameLabel.Size = ((System.Drawing.Size)(resources.GetObject("_NameLabel.Size")));
			this._NameLabel.TabIndex = ((int)(resources.GetObject("_NameLabel.TabIndex")));
			this._NameLabel.Text = resources.GetString("_NameLabel.Text");
			this._NameLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_NameLabel.TextAlign")));
			this._NameLabel.Visible = ((bool)(resources.GetObject("_NameLabel.Visible")));
			// 
			// _LocationLabel
			// 
			this._LocationLabel.AccessibleDescription = resources.GetString("_LocationLabel.AccessibleDescription");
			this._LocationLabel.AccessibleName = resources.GetString("_LocationLabel.AccessibleName");
			this._LocationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_LocationLabel.Anchor")));
			this._LocationLabel.AutoSize = ((bool)(resources.GetObject("_LocationLabel.AutoSize")));
			this._LocationLabel.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._LocationLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_LocationLabel.Dock")));
			this._LocationLabel.Enabled = ((bool)(resources.GetObject("_LocationLabel.Enabled")));
			this._LocationLabel.Font = ((System.Drawing.Font)(resources.GetObject("_LocationLabel.Font")));
			this._LocationLabel.Image = ((System.Drawing.Image)(resources.GetObject("_LocationLabel.Image")));
			this._LocationLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_LocationLabel.ImageAlign")));
			this._LocationLabel.ImageIndex = ((int)(resources.GetObject("_LocationLabel.ImageIndex")));
			this._LocationLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_LocationLabel.ImeMode")));
			this._LocationLabel.Location = ((System.Drawing.Point)(resources.GetObject("_LocationLabel.Location")));
			this._LocationLabel.Name = "_LocationLabel";
			this._LocationLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_LocationLabel.RightToLeft")));
			this._LocationLabel.Size = ((System.Drawing.Size)(resources.GetObject("_LocationLabel.Size")));
			this._LocationLabel.TabIndex = ((int)(resources.GetObject("_LocationLabel.TabIndex")));
			this._LocationLabel.Text = resources.GetString("_LocationLabel.Text");
			this._LocationLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_LocationLabel.TextAlign")));
			this._LocationLabel.Visible = ((bool)(resources.GetObject("_LocationLabel.Visible")));
			// 
			// _WidthLabel
			// 
			this._WidthLabel.AccessibleDescription = resources.GetString("_WidthLabel.AccessibleDescription");
			this._WidthLabel.AccessibleName = resources.GetString("_WidthLabel.AccessibleName");
			this._WidthLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_WidthLabel.Anchor")));
			this._WidthLabel.AutoSize = ((bool)(resources.GetObject("_WidthLabel.AutoSize")));
			this._WidthLabel.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._WidthLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_WidthLabel.Dock")));
			this._WidthLabel.Enabled = ((bool)(resources.GetObject("_WidthLabel.Enabled")));
			this._WidthLabel.Font = ((System.Drawing.Font)(resources.GetObject("_WidthLabel.Font")));
			this._WidthLabel.Image = ((System.Drawing.Image)(resources.GetObject("_WidthLabel.Image")));
			this._WidthLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_WidthLabel.ImageAlign")));
			this._WidthLabel.ImageIndex = ((int)(resources.GetObject("_WidthLabel.ImageIndex")));
			this._WidthLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_WidthLabel.ImeMode")));
			this._WidthLabel.Location = ((System.Drawing.Point)(resources.GetObject("_WidthLabel.Location")));
			this._WidthLabel.Name = "_WidthLabel";
			this._WidthLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_WidthLabel.RightToLeft")));
			this._WidthLabel.Size = ((System.Drawing.Size)(resources.GetObject("_WidthLabel.Size")));
			this._WidthLabel.TabIndex = ((int)(resources.GetObject("_WidthLabel.TabIndex")));
			this._WidthLabel.Text = resources.GetString("_WidthLabel.Text");
			this._WidthLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_WidthLabel.TextAlign")));
			this._WidthLabel.Visible = ((bool)(resources.GetObject("_WidthLabel.Visible")));
			// 
			// _SizeLabel
			// 
			this._SizeLabel.AccessibleDescription = resources.GetString("_SizeLabel.AccessibleDescription");
			this._SizeLabel.AccessibleName = resources.GetString("_SizeLabel.AccessibleName");
			this._SizeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_SizeLabel.Anchor")));
			this._SizeLabel.AutoSize = ((bool)(resources.GetObject("_SizeLabel.AutoSize")));
			this._SizeLabel.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._SizeLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_SizeLabel.Dock")));
			this._SizeLabel.Enabled = ((bool)(resources.GetObject("_SizeLabel.Enabled")));
			this._SizeLabel.Font = ((System.Drawing.Font)(resources.GetObject("_SizeLabel.Font")));
			this._SizeLabel.Image = ((System.Drawing.Image)(resources.GetObject("_SizeLabel.Image")));
			this._SizeLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SizeLabel.ImageAlign")));
			this._SizeLabel.ImageIndex = ((int)(resources.GetObject("_SizeLabel.ImageIndex")));
			this._SizeLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_SizeLabel.ImeMode")));
			this._SizeLabel.Location = ((System.Drawing.Point)(resources.GetObject("_SizeLabel.Location")));
			this._SizeLabel.Name = "_SizeLabel";
			this._SizeLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_SizeLabel.RightToLeft")));
			this._SizeLabel.Size = ((System.Drawing.Size)(resources.GetObject("_SizeLabel.Size")));
			this._SizeLabel.TabIndex = ((int)(resources.GetObject("_SizeLabel.TabIndex")));
			this._SizeLabel.Text = resources.GetString("_SizeLabel.Text");
			this._SizeLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SizeLabel.TextAlign")));
			this._SizeLabel.Visible = ((bool)(resources.GetObject("_SizeLabel.Visible")));
			// 
			// _HeightLabel
			// 
			this._HeightLabel.AccessibleDescription = resources.GetString("_HeightLabel.AccessibleDescription");
			this._HeightLabel.AccessibleName = resources.GetString("_HeightLabel.AccessibleName");
			this._HeightLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_HeightLabel.Anchor")));
			this._HeightLabel.AutoSize = ((bool)(resources.GetObject("_HeightLabel.AutoSize")));
			this._HeightLabel.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._HeightLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_HeightLabel.Dock")));
			this._HeightLabel.Enabled = ((bool)(resources.GetObject("_HeightLabel.Enabled")));
			this._HeightLabel.Font = ((System.Drawing.Font)(resources.GetObject("_HeightLabel.Font")));
			this._HeightLabel.Image = ((System.Drawing.Image)(resources.GetObject("_HeightLabel.Image")));
			this._HeightLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_HeightLabel.ImageAlign")));
			this._HeightLabel.ImageIndex = ((int)(resources.GetObject("_HeightLabel.ImageIndex")));
			this._HeightLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_HeightLabel.ImeMode")));
			this._HeightLabel.Location = ((System.Drawing.Point)(resources.GetObject("_HeightLabel.Location")));
			this._HeightLabel.Name = "_HeightLabel";
			this._HeightLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_HeightLabel.RightToLeft")));
			this._HeightLabel.Size = ((System.Drawing.Size)(resources.GetObject("_HeightLabel.Size")));
			this._HeightLabel.TabIndex = ((int)(resources.GetObject("_HeightLabel.TabIndex")));
			this._HeightLabel.Text = resources.GetString("_HeightLabel.Text");
			this._HeightLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_HeightLabel.TextAlign")));
			this._HeightLabel.Visible = ((bool)(resources.GetObject("_HeightLabel.Visible")));
			// 
			// _CreatedLabel
			// 
			this._CreatedLabel.AccessibleDescription = resources.GetString("_CreatedLabel.AccessibleDescription");
			this._CreatedLabel.AccessibleName = resources.GetString("_CreatedLabel.AccessibleName");
			this._CreatedLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_CreatedLabel.Anchor")));
			this._CreatedLabel.AutoSize = ((bool)(resources.GetObject("_CreatedLabel.AutoSize")));
			this._CreatedLabel.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._CreatedLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_CreatedLabel.Dock")));
			this._CreatedLabel.Enabled = ((bool)(resources.GetObject("_CreatedLabel.Enabled")));
			this._CreatedLabel.Font = ((System.Drawing.Font)(resources.GetObject("_CreatedLabel.Font")));
			this._CreatedLabel.Image = ((System.Drawing.Image)(resources.GetObject("_CreatedLabel.Image")));
			this._CreatedLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_CreatedLabel.ImageAlign")));
			this._CreatedLabel.ImageIndex = ((int)(resources.GetObject("_CreatedLabel.ImageIndex")));
			this._CreatedLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_CreatedLabel.ImeMode")));
			this._CreatedLabel.Location = ((System.Drawing.Point)(resources.GetObject("_CreatedLabel.Location")));
			this._CreatedLabel.Name = "_CreatedLabel";
			this._CreatedLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_CreatedLabel.RightToLeft")));
			this._CreatedLabel.Size = ((System.Drawing.Size)(resources.GetObject("_CreatedLabel.Size")));
			this._CreatedLabel.TabIndex = ((int)(resources.GetObject("_CreatedLabel.TabIndex")));
			this._CreatedLabel.Text = resources.GetString("_CreatedLabel.Text");
			this._CreatedLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_CreatedLabel.TextAlign")));
			this._CreatedLabel.Visible = ((bool)(resources.GetObject("_CreatedLabel.Visible")));
			// 
			// _OKButton
			// 
			this._OKButton.AccessibleDescription = resources.GetString("_OKButton.AccessibleDescription");
			this._OKButton.AccessibleName = resources.GetString("_OKButton.AccessibleName");
			this._OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_OKButton.Anchor")));
			this._OKButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_OKButton.BackgroundImage")));
			this._OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._OKButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_OKButton.Dock")));
			this._OKButton.Enabled = ((bool)(resources.GetObject("_OKButton.Enabled")));
			this._OKButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("_OKButton.FlatStyle")));
			this._OKButton.Font = ((System.Drawing.Font)(resources.GetObject("_OKButton.Font")));
			this._OKButton.Image = ((System.Drawing.Image)(resources.GetObject("_OKButton.Image")));
			this._OKButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_OKButton.ImageAlign")));
			this._OKButton.ImageIndex = ((int)(resources.GetObject("_OKButton.ImageIndex")));
			this._OKButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_OKButton.ImeMode")));
			this._OKButton.Location = ((System.Drawing.Point)(resources.GetObject("_OKButton.Location")));
			this._OKButton.Name = "_OKButton";
			this._OKButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_OKButton.RightToLeft")));
			this._OKButton.Size = ((System.Drawing.Size)(resources.GetObject("_OKButton.Size")));
			this._OKButton.TabIndex = ((int)(resources.GetObject("_OKButton.TabIndex")));
			this._OKButton.Text = resources.GetString("_OKButton.Text");
			this._OKButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_OKButton.TextAlign")));
			this._OKButton.Visible = ((bool)(resources.GetObject("_OKButton.Visible")));
			// 
			// _ResolutionLabel
			// 
			this._ResolutionLabel.AccessibleDescription = resources.GetString("_ResolutionLabel.AccessibleDescription");
			this._ResolutionLabel.AccessibleName = resources.GetString("_ResolutionLabel.AccessibleName");
			this._ResolutionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_ResolutionLabel.Anchor")));
			this._ResolutionLabel.AutoSize = ((bool)(resources.GetObject("_ResolutionLabel.AutoSize")));
			this._ResolutionLabel.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._ResolutionLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_ResolutionLabel.Dock")));
			this._ResolutionLabel.Enabled = ((bool)(resources.GetObject("_ResolutionLabel.Enabled")));
			this._ResolutionLabel.Font = ((System.Drawing.Font)(resources.GetObject("_ResolutionLabel.Font")));
			this._ResolutionLabel.Image = ((System.Drawing.Image)(resources.GetObject("_ResolutionLabel.Image")));
			this._ResolutionLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_ResolutionLabel.ImageAlign")));
			this._ResolutionLabel.ImageIndex = ((int)(resources.GetObject("_ResolutionLabel.ImageIndex")));
			this._ResolutionLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_ResolutionLabel.ImeMode")));
			this._ResolutionLabel.Location = ((System.Drawing.Point)(resources.GetObject("_ResolutionLabel.Location")));
			this._ResolutionLabel.Name = "_ResolutionLabel";
			this._ResolutionLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_ResolutionLabel.RightToLeft")));
			this._ResolutionLabel.Size = ((System.Drawing.Size)(resources.GetObject("_ResolutionLabel.Size")));
			this._ResolutionLabel.TabIndex = ((int)(resources.GetObject("_ResolutionLabel.TabIndex")));
			this._ResolutionLabel.Text = resources.GetString("_ResolutionLabel.Text");
			this._ResolutionLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_ResolutionLabel.TextAlign")));
			this._ResolutionLabel.Visible = ((bool)(resources.GetObject("_ResolutionLabel.Visible")));
			// 
			// _NameValue
			// 
			this._NameValue.AccessibleDescription = resources.GetString("_NameValue.AccessibleDescription");
			this._NameValue.AccessibleName = resources.GetString("_NameValue.AccessibleName");
			this._NameValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_NameValue.Anchor")));
			this._NameValue.AutoSize = ((bool)(resources.GetObject("_NameValue.AutoSize")));
			this._NameValue.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._NameValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_NameValue.Dock")));
			this._NameValue.Enabled = ((bool)(resources.GetObject("_NameValue.Enabled")));
			this._NameValue.Font = ((System.Drawing.Font)(resources.GetObject("_NameValue.Font")));
			this._NameValue.Image = ((System.Drawing.Image)(resources.GetObject("_NameValue.Image")));
			this._NameValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_NameValue.ImageAlign")));
			this._NameValue.ImageIndex = ((int)(resources.GetObject("_NameValue.ImageIndex")));
			this._NameValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_NameValue.ImeMode")));
			this._NameValue.Location = ((System.Drawing.Point)(resources.GetObject("_NameValue.Location")));
			this._NameValue.Name = "_NameValue";
			this._NameValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_NameValue.RightToLeft")));
			this._NameValue.Size = ((System.Drawing.Size)(resources.GetObject("_NameValue.Size")));
			this._NameValue.TabIndex = ((int)(resources.GetObject("_NameValue.TabIndex")));
			this._NameValue.Text = resources.GetString("_NameValue.Text");
			this._NameValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_NameValue.TextAlign")));
			this._NameValue.Visible = ((bool)(resources.GetObject("_NameValue.Visible")));
			// 
			// _LocationValue
			// 
			this._LocationValue.AccessibleDescription = resources.GetString("_LocationValue.AccessibleDescription");
			this._LocationValue.AccessibleName = resources.GetString("_LocationValue.AccessibleName");
			this._LocationValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_LocationValue.Anchor")));
			this._LocationValue.AutoSize = ((bool)(resources.GetObject("_LocationValue.AutoSize")));
			this._LocationValue.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._LocationValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_LocationValue.Dock")));
			this._LocationValue.Enabled = ((bool)(resources.GetObject("_LocationValue.Enabled")));
			this._LocationValue.Font = ((System.Drawing.Font)(resources.GetObject("_LocationValue.Font")));
			this._LocationValue.Image = ((System.Drawing.Image)(resources.GetObject("_LocationValue.Image")));
			this._LocationValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_LocationValue.ImageAlign")));
			this._LocationValue.ImageIndex = ((int)(resources.GetObject("_LocationValue.ImageIndex")));
			this._LocationValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_LocationValue.ImeMode")));
			this._LocationValue.Location = ((System.Drawing.Point)(resources.GetObject("_LocationValue.Location")));
			this._LocationValue.Name = "_LocationValue";
			this._LocationValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_LocationValue.RightToLeft")));
			this._LocationValue.Size = ((System.Drawing.Size)(resources.GetObject("_LocationValue.Size")));
			this._LocationValue.TabIndex = ((int)(resources.GetObject("_LocationValue.TabIndex")));
			this._LocationValue.Text = resources.GetString("_LocationValue.Text");
			this._LocationValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_LocationValue.TextAlign")));
			this._LocationValue.Visible = ((bool)(resources.GetObject("_LocationValue.Visible")));
			// 
			// _SizeValue
			// 
			this._SizeValue.AccessibleDescription = resources.GetString("_SizeValue.AccessibleDescription");
			this._SizeValue.AccessibleName = resources.GetString("_SizeValue.AccessibleName");
			this._SizeValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_SizeValue.Anchor")));
			this._SizeValue.AutoSize = ((bool)(resources.GetObject("_SizeValue.AutoSize")));
			this._SizeValue.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._SizeValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_SizeValue.Dock")));
			this._SizeValue.Enabled = ((bool)(resources.GetObject("_SizeValue.Enabled")));
			this._SizeValue.Font = ((System.Drawing.Font)(resources.GetObject("_SizeValue.Font")));
			this._SizeValue.Image = ((System.Drawing.Image)(resources.GetObject("_SizeValue.Image")));
			this._SizeValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SizeValue.ImageAlign")));
			this._SizeValue.ImageIndex = ((int)(resources.GetObject("_SizeValue.ImageIndex")));
			this._SizeValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_SizeValue.ImeMode")));
			this._SizeValue.Location = ((System.Drawing.Point)(resources.GetObject("_SizeValue.Location")));
			this._SizeValue.Name = "_SizeValue";
			this._SizeValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_SizeValue.RightToLeft")));
			this._SizeValue.Size = ((System.Drawing.Size)(resources.GetObject("_SizeValue.Size")));
			this._SizeValue.TabIndex = ((int)(resources.GetObject("_SizeValue.TabIndex")));
			this._SizeValue.Text = resources.GetString("_SizeValue.Text");
			this._SizeValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SizeValue.TextAlign")));
			this._SizeValue.Visible = ((bool)(resources.GetObject("_SizeValue.Visible")));
			// 
			// _ResolutionValue
			// 
			this._ResolutionValue.AccessibleDescription = resources.GetString("_ResolutionValue.AccessibleDescription");
			this._ResolutionValue.AccessibleName = resources.GetString("_ResolutionValue.AccessibleName");
			this._ResolutionValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_ResolutionValue.Anchor")));
			this._ResolutionValue.AutoSize = ((bool)(resources.GetObject("_ResolutionValue.AutoSize")));
			this._ResolutionValue.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._ResolutionValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_ResolutionValue.Dock")));
			this._ResolutionValue.Enabled = ((bool)(resources.GetObject("_ResolutionValue.Enabled")));
			this._ResolutionValue.Font = ((System.Drawing.Font)(resources.GetObject("_ResolutionValue.Font")));
			this._ResolutionValue.Image = ((System.Drawing.Image)(resources.GetObject("_ResolutionValue.Image")));
			this._ResolutionValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_ResolutionValue.ImageAlign")));
			this._ResolutionValue.ImageIndex = ((int)(resources.GetObject("_ResolutionValue.ImageIndex")));
			this._ResolutionValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_ResolutionValue.ImeMode")));
			this._ResolutionValue.Location = ((System.Drawing.Point)(resources.GetObject("_ResolutionValue.Location")));
			this._ResolutionValue.Name = "_ResolutionValue";
			this._ResolutionValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_ResolutionValue.RightToLeft")));
			this._ResolutionValue.Size = ((System.Drawing.Size)(resources.GetObject("_ResolutionValue.Size")));
			this._ResolutionValue.TabIndex = ((int)(resources.GetObject("_ResolutionValue.TabIndex")));
			this._ResolutionValue.Text = resources.GetString("_ResolutionValue.Text");
			this._ResolutionValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_ResolutionValue.TextAlign")));
			this._ResolutionValue.Visible = ((bool)(resources.GetObject("_ResolutionValue.Visible")));
			// 
			// _WidthValue
			// 
			this._WidthValue.AccessibleDescription = resources.GetString("_WidthValue.AccessibleDescription");
			this._WidthValue.AccessibleName = resources.GetString("_WidthValue.AccessibleName");
			this._WidthValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_WidthValue.Anchor")));
			this._WidthValue.AutoSize = ((bool)(resources.GetObject("_WidthValue.AutoSize")));
			this._WidthValue.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._WidthValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_WidthValue.Dock")));
			this._WidthValue.Enabled = ((bool)(resources.GetObject("_WidthValue.Enabled")));
			this._WidthValue.Font = ((System.Drawing.Font)(resources.GetObject("_WidthValue.Font")));
			this._WidthValue.Image = ((System.Drawing.Image)(resources.GetObject("_WidthValue.Image")));
			this._WidthValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_WidthValue.ImageAlign")));
			this._WidthValue.ImageIndex = ((int)(resources.GetObject("_WidthValue.ImageIndex")));
			this._WidthValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_WidthValue.ImeMode")));
			this._WidthValue.Location = ((System.Drawing.Point)(resources.GetObject("_WidthValue.Location")));
			this._WidthValue.Name = "_WidthValue";
			this._WidthValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_WidthValue.RightToLeft")));
			this._WidthValue.Size = ((System.Drawing.Size)(resources.GetObject("_WidthValue.Size")));
			this._WidthValue.TabIndex = ((int)(resources.GetObject("_WidthValue.TabIndex")));
			this._WidthValue.Text = resources.GetString("_WidthValue.Text");
			this._WidthValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_WidthValue.TextAlign")));
			this._WidthValue.Visible = ((bool)(resources.GetObject("_WidthValue.Visible")));
			// 
			// _HeightValue
			// 
			this._HeightValue.AccessibleDescription = resources.GetString("_HeightValue.AccessibleDescription");
			this._HeightValue.AccessibleName = resources.GetString("_HeightValue.AccessibleName");
			this._HeightValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_HeightValue.Anchor")));
			this._HeightValue.AutoSize = ((bool)(resources.GetObject("_HeightValue.AutoSize")));
			this._HeightValue.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._HeightValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_HeightValue.Dock")));
			this._HeightValue.Enabled = ((bool)(resources.GetObject("_HeightValue.Enabled")));
			this._HeightValue.Font = ((System.Drawing.Font)(resources.GetObject("_HeightValue.Font")));
			this._HeightValue.Image = ((System.Drawing.Image)(resources.GetObject("_HeightValue.Image")));
			this._HeightValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_HeightValue.ImageAlign")));
			this._HeightValue.ImageIndex = ((int)(resources.GetObject("_HeightValue.ImageIndex")));
			this._HeightValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_HeightValue.ImeMode")));
			this._HeightValue.Location = ((System.Drawing.Point)(resources.GetObject("_HeightValue.Location")));
			this._HeightValue.Name = "_HeightValue";
			this._HeightValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_HeightValue.RightToLeft")));
			this._HeightValue.Size = ((System.Drawing.Size)(resources.GetObject("_HeightValue.Size")));
			this._HeightValue.TabIndex = ((int)(resources.GetObject("_HeightValue.TabIndex")));
			this._HeightValue.Text = resources.GetString("_HeightValue.Text");
			this._HeightValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_HeightValue.TextAlign")));
			this._HeightValue.Visible = ((bool)(resources.GetObject("_HeightValue.Visible")));
			// 
			// _CreatedValue
			// 
			this._CreatedValue.AccessibleDescription = resources.GetString("_CreatedValue.AccessibleDescription");
			this._CreatedValue.AccessibleName = resources.GetString("_CreatedValue.AccessibleName");
			this._CreatedValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_CreatedValue.Anchor")));
			this._CreatedValue.AutoSize = ((bool)(resources.GetObject("_CreatedValue.AutoSize")));
			this._CreatedValue.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._CreatedValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_CreatedValue.Dock")));
			this._CreatedValue.Enabled = ((bool)(resources.GetObject("_CreatedValue.Enabled")));
			this._CreatedValue.Font = ((System.Drawing.Font)(resources.GetObject("_CreatedValue.Font")));
			this._CreatedValue.Image = ((System.Drawing.Image)(resources.GetObject("_CreatedValue.Image")));
			this._CreatedValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_CreatedValue.ImageAlign")));
			this._CreatedValue.ImageIndex = ((int)(resources.GetObject("_CreatedValue.ImageIndex")));
			this._CreatedValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_CreatedValue.ImeMode")));
			this._CreatedValue.Location = ((System.Drawing.Point)(resources.GetObject("_CreatedValue.Location")));
			this._CreatedValue.Name = "_CreatedValue";
			this._CreatedValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_CreatedValue.RightToLeft")));
			this._CreatedValue.Size = ((System.Drawing.Size)(resources.GetObject("_CreatedValue.Size")));
			this._CreatedValue.TabIndex = ((int)(resources.GetObject("_CreatedValue.TabIndex")));
			this._CreatedValue.Text = resources.GetString("_CreatedValue.Text");
			this._CreatedValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_CreatedValue.TextAlign")));
			this._CreatedValue.Visible = ((bool)(resources.GetObject("_CreatedValue.Visible")));
			// 
			// _PlaceLabel
			// 
			this._PlaceLabel.AccessibleDescription = resources.GetString("_PlaceLabel.AccessibleDescription");
			this._PlaceLabel.AccessibleName = resources.GetString("_PlaceLabel.AccessibleName");
			this._PlaceLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_PlaceLabel.Anchor")));
			this._PlaceLabel.AutoSize = ((bool)(resources.GetObject("_PlaceLabel.AutoSize")));
			this._PlaceLabel.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._PlaceLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_PlaceLabel.Dock")));
			this._PlaceLabel.Enabled = ((bool)(resources.GetObject("_PlaceLabel.Enabled")));
			this._PlaceLabel.Font = ((System.Drawing.Font)(resources.GetObject("_PlaceLabel.Font")));
			this._PlaceLabel.Image = ((System.Drawing.Image)(resources.GetObject("_PlaceLabel.Image")));
			this._PlaceLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_PlaceLabel.ImageAlign")));
			this._PlaceLabel.ImageIndex = ((int)(resources.GetObject("_PlaceLabel.ImageIndex")));
			this._PlaceLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_PlaceLabel.ImeMode")));
			this._PlaceLabel.Location = ((System.Drawing.Point)(resources.GetObject("_PlaceLabel.Location")));
			this._PlaceLabel.Name = "_PlaceLabel";
			this._PlaceLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_PlaceLabel.RightToLeft")));
			this._PlaceLabel.Size = ((System.Drawing.Size)(resources.GetObject("_PlaceLabel.Size")));
			this._PlaceLabel.TabIndex = ((int)(resources.GetObject("_PlaceLabel.TabIndex")));
			this._PlaceLabel.Text = resources.GetString("_PlaceLabel.Text");
			this._PlaceLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_PlaceLabel.TextAlign")));
			this._PlaceLabel.Visible = ((bool)(resources.GetObject("_PlaceLabel.Visible")));
			// 
			// _KeywordsLabel
			// 
			this._KeywordsLabel.AccessibleDescription = resources.GetString("_KeywordsLabel.AccessibleDescription");
			this._KeywordsLabel.AccessibleName = resources.GetString("_KeywordsLabel.AccessibleName");
			this._KeywordsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_KeywordsLabel.Anchor")));
			this._KeywordsLabel.AutoSize = ((bool)(resources.GetObject("_KeywordsLabel.AutoSize")));
			this._KeywordsLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_KeywordsLabel.Dock")));
			this._KeywordsLabel.Enabled = ((bool)(resources.GetObject("_KeywordsLabel.Enabled")));
			this._KeywordsLabel.Font = ((System.Drawing.Font)(resources.GetObject("_KeywordsLabel.Font")));
			this._KeywordsLabel.Image = ((System.Drawing.Image)(resources.GetObject("_KeywordsLabel.Image")));
			this._KeywordsLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_KeywordsLabel.ImageAlign")));
			this._KeywordsLabel.ImageIndex = ((int)(resources.GetObject("_KeywordsLabel.ImageIndex")));
			this._KeywordsLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_KeywordsLabel.ImeMode")));
			this._KeywordsLabel.Location = ((System.Drawing.Point)(resources.GetObject("_KeywordsLabel.Location")));
			this._KeywordsLabel.Name = "_KeywordsLabel";
			this._KeywordsLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_KeywordsLabel.RightToLeft")));
			this._KeywordsLabel.Size = ((System.Drawing.Size)(resources.GetObject("_KeywordsLabel.Size")));
			this._KeywordsLabel.TabIndex = ((int)(resources.GetObject("_KeywordsLabel.TabIndex")));
			this._KeywordsLabel.Text = resources.GetString("_KeywordsLabel.Text");
			this._KeywordsLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_KeywordsLabel.TextAlign")));
			this._KeywordsLabel.Visible = ((bool)(resources.GetObject("_KeywordsLabel.Visible")));
			// 
			// _PlaceValue
			// 
			this._PlaceValue.AccessibleDescription = resources.GetString("_PlaceValue.AccessibleDescription");
			this._PlaceValue.AccessibleName = resources.GetString("_PlaceValue.AccessibleName");
			this._PlaceValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_PlaceValue.Anchor")));
			this._PlaceValue.AutoSize = ((bool)(resources.GetObject("_PlaceValue.AutoSize")));
			this._PlaceValue.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._PlaceValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_PlaceValue.Dock")));
			this._PlaceValue.Enabled = ((bool)(resources.GetObject("_PlaceValue.Enabled")));
			this._PlaceValue.Font = ((System.Drawing.Font)(resources.GetObject("_PlaceValue.Font")));
			this._PlaceValue.Image = ((System.Drawing.Image)(resources.GetObject("_PlaceValue.Image")));
			this._PlaceValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_PlaceValue.ImageAlign")));
			this._PlaceValue.ImageIndex = ((int)(resources.GetObject("_PlaceValue.ImageIndex")));
			this._PlaceValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_PlaceValue.ImeMode")));
			this._PlaceValue.Location = ((System.Drawing.Point)(resources.GetObject("_PlaceValue.Location")));
			this._PlaceValue.Name = "_PlaceValue";
			this._PlaceValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_PlaceValue.RightToLeft")));
			this._PlaceValue.Size = ((System.Drawing.Size)(resources.GetObject("_PlaceValue.Size")));
			this._PlaceValue.TabIndex = ((int)(resources.GetObject("_PlaceValue.TabIndex")));
			this._PlaceValue.Text = resources.GetString("_PlaceValue.Text");
			this._PlaceValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_PlaceValue.TextAlign")));
			this._PlaceValue.Visible = ((bool)(resources.GetObject("_PlaceValue.Visible")));
			// 
			// _KeywordsValue
			// 
			this._KeywordsValue.AccessibleDescription = resources.GetString("_KeywordsValue.AccessibleDescription");
			this._KeywordsValue.AccessibleName = resources.GetString("_KeywordsValue.AccessibleName");
			this._KeywordsValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_KeywordsValue.Anchor")));
			this._KeywordsValue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_KeywordsValue.BackgroundImage")));
			this._KeywordsValue.ColumnWidth = ((int)(resources.GetObject("_KeywordsValue.ColumnWidth")));
			this._KeywordsValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_KeywordsValue.Dock")));
			this._KeywordsValue.Enabled = ((bool)(resources.GetObject("_KeywordsValue.Enabled")));
			this._KeywordsValue.Font = ((System.Drawing.Font)(resources.GetObject("_KeywordsValue.Font")));
			this._KeywordsValue.HorizontalExtent = ((int)(resources.GetObject("_KeywordsValue.HorizontalExtent")));
			this._KeywordsValue.HorizontalScrollbar = ((bool)(resources.GetObject("_KeywordsValue.HorizontalScrollbar")));
			this._KeywordsValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_KeywordsValue.ImeMode")));
			this._KeywordsValue.IntegralHeight = ((bool)(resources.GetObject("_KeywordsValue.IntegralHeight")));
			this._KeywordsValue.ItemHeight = ((int)(resources.GetObject("_KeywordsValue.ItemHeight")));
			this._KeywordsValue.Location = ((System.Drawing.Point)(resources.GetObject("_KeywordsValue.Location")));
			this._KeywordsValue.Name = "_KeywordsValue";
			this._KeywordsValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_KeywordsValue.RightToLeft")));
			this._KeywordsValue.ScrollAlwaysVisible = ((bool)(resources.GetObject("_KeywordsValue.ScrollAlwaysVisible")));
			this._KeywordsValue.Size = ((System.Drawing.Size)(resources.GetObject("_KeywordsValue.Size")));
			this._KeywordsValue.TabIndex = ((int)(resources.GetObject("_KeywordsValue.TabIndex")));
			this._KeywordsValue.Visible = ((bool)(resources.GetObject("_KeywordsValue.Visible")));
			// 
			// _ImagePropertiesLabel
			// 
			this._ImagePropertiesLabel.AccessibleDescription = resources.GetString("_ImagePropertiesLabel.AccessibleDescription");
			this._ImagePropertiesLabel.AccessibleName = resources.GetString("_ImagePropertiesLabel.AccessibleName");
			this._ImagePropertiesLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_ImagePropertiesLabel.Anchor")));
			this._ImagePropertiesLabel.AutoSize = ((bool)(resources.GetObject("_ImagePropertiesLabel.AutoSize")));
			this._ImagePropertiesLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_ImagePropertiesLabel.Dock")));
			this._ImagePropertiesLabel.Enabled = ((bool)(resources.GetObject("_ImagePropertiesLabel.Enabled")));
			this._ImagePropertiesLabel.Font = ((System.Drawing.Font)(resources.GetObject("_ImagePropertiesLabel.Font")));
			this._ImagePropertiesLabel.Image = ((System.Drawing.Image)(resources.GetObject("_ImagePropertiesLabel.Image")));
			this._ImagePropertiesLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_ImagePropertiesLabel.ImageAlign")));
			this._ImagePropertiesLabel.ImageIndex = ((int)(resources.GetObject("_ImagePropertiesLabel.ImageIndex")));
			this._ImagePropertiesLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_ImagePropertiesLabel.ImeMode")));
			this._ImagePropertiesLabel.Location = ((System.Drawing.Point)(resources.GetObject("_ImagePropertiesLabel.Location")));
			this._ImagePropertiesLabel.Name = "_ImagePropertiesLabel";
			this._ImagePropertiesLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_ImagePropertiesLabel.RightToLeft")));
			this._ImagePropertiesLabel.Size = ((System.Drawing.Size)(resources.GetObject("_ImagePropertiesLabel.Size")));
			this._ImagePropertiesLabel.TabIndex = ((int)(resources.GetObject("_ImagePropertiesLabel.TabIndex")));
			this._ImagePropertiesLabel.Text = resources.GetString("_ImagePropertiesLabel.Text");
			this._ImagePropertiesLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_ImagePropertiesLabel.TextAlign")));
			this._ImagePropertiesLabel.Visible = ((bool)(resources.GetObject("_ImagePropertiesLabel.Visible")));
			// 
			// _ExifNameAndValue
			// 
			this._ExifNameAndValue.AccessibleDescription = resources.GetString("_ExifNameAndValue.AccessibleDescription");
			this._ExifNameAndValue.AccessibleName = resources.GetString("_ExifNameAndValue.AccessibleName");
			this._ExifNameAndValue.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("_ExifNameAndValue.Alignment")));
			this._ExifNameAndValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_ExifNameAndValue.Anchor")));
			this._ExifNameAndValue.BackColor = System.Drawing.SystemColors.Control;
			this._ExifNameAndValue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_ExifNameAndValue.BackgroundImage")));
			this._ExifNameAndValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_ExifNameAndValue.Dock")));
			this._ExifNameAndValue.Enabled = ((bool)(resources.GetObject("_ExifNameAndValue.Enabled")));
			this._ExifNameAndValue.Font = ((System.Drawing.Font)(resources.GetObject("_ExifNameAndValue.Font")));
			this._ExifNameAndValue.ForeColor = System.Drawing.SystemColors.WindowText;
			this._ExifNameAndValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_ExifNameAndValue.ImeMode")));
			this._ExifNameAndValue.LabelWrap = ((bool)(resources.GetObject("_ExifNameAndValue.LabelWrap")));
			this._ExifNameAndValue.Location = ((System.Drawing.Point)(resources.GetObject("_ExifNameAndValue.Location")));
			this._ExifNameAndValue.Name = "_ExifNameAndValue";
			this._ExifNameAndValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_ExifNameAndValue.RightToLeft")));
			this._ExifNameAndValue.Size = ((System.Drawing.Size)(resources.GetObject("_ExifNameAndValue.Size")));
			this._ExifNameAndValue.TabIndex = ((int)(resources.GetObject("_ExifNameAndValue.TabIndex")));
			this._ExifNameAndValue.Text = resources.GetString("_ExifNameAndValue.Text");
			this._ExifNameAndValue.Visible = ((bool)(resources.GetObject("_ExifNameAndValue.Visible")));
			// 
			// _BackgroundBox
			// 
			this._BackgroundBox.AccessibleDescription = resources.GetString("_BackgroundBox.AccessibleDescription");
			this._BackgroundBox.AccessibleName = resources.GetString("_BackgroundBox.AccessibleName");
			this._BackgroundBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_BackgroundBox.Anchor")));
			this._BackgroundBox.AutoScroll = ((bool)(resources.GetObject("_BackgroundBox.AutoScroll")));
			this._BackgroundBox.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("_BackgroundBox.AutoScrollMargin")));
			this._BackgroundBox.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("_BackgroundBox.AutoScrollMinSize")));
			this._BackgroundBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._BackgroundBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_BackgroundBox.BackgroundImage")));
			this._BackgroundBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._BackgroundBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_BackgroundBox.Dock")));
			this._BackgroundBox.Enabled = ((bool)(resources.GetObject("_BackgroundBox.Enabled")));
			this._BackgroundBox.Font = ((System.Drawing.Font)(resources.GetObject("_BackgroundBox.Font")));
			this._BackgroundBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_BackgroundBox.ImeMode")));
			this._BackgroundBox.Location = ((System.Drawing.Point)(resources.GetObject("_BackgroundBox.Location")));
			this._BackgroundBox.Name = "_BackgroundBox";
			this._BackgroundBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_BackgroundBox.RightToLeft")));
			this._BackgroundBox.Size = ((System.Drawing.Size)(resources.GetObject("_BackgroundBox.Size")));
			this._BackgroundBox.TabIndex = ((int)(resources.GetObject("_BackgroundBox.TabIndex")));
			this._BackgroundBox.Text = resources.GetString("_BackgroundBox.Text");
			this._BackgroundBox.Visible = ((bool)(resources.GetObject("_BackgroundBox.Visible")));
			// 
			// DocProperties
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this._ImagePropertiesLabel,
																		  this._KeywordsValue,
																		  this._PlaceValue,
																		  this._KeywordsLabel,
																		  this._PlaceLabel,
																		  this._CreatedValue,
																		  this._HeightValue,
																		  this._WidthValue,
																		  this._ResolutionValue,
																		  this._SizeValue,
																		  this._LocationValue,
																		  this._NameValue,
																		  this._ResolutionLabel,
																		  this._OKButton,
																		  this._CreatedLabel,
																		  this._HeightLabel,
																		  this._SizeLabel,
																		  this._WidthLabel,
																		  this._LocationLabel,
																		  this._NameLabel,
																		  this._ExifNameAndValue,
																		  this._BackgroundBox});
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "DocProperties";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);
		}
		#endregion


	}
}
