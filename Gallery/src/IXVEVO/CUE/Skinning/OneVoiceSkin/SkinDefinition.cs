#pragma warning disable 1591

using System.Xml.Serialization;

    /// <summary>
    /// Root type for a single-skin document. The serializer expects an element named SkinDefinition
    /// in the namespace given here, and IsNullable=false means a null instance is not written as an
    /// xsi:nil root. Every array field uses XmlElement with no wrapper element, so repeated
    /// children of one kind sit directly under the root, and each one read becomes one array entry
    /// in document order.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://skins.example/AiO", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://skins.example/AiO")]
    [System.Serializable()]
    public class SkinDefinition {
        
        /// <summary>
        /// IsNullable=true lets a null slot in this array be written as a PaletteColor element
        /// marked xsi:nil, and such an element reads back as a null entry. Code walking this array
        /// therefore has to allow null items.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PaletteColor", IsNullable=true)]
        public SkinDefinitionPaletteColor[] PaletteColor;
        
        /// <summary>
        /// The element name given in each attribute here and below matches the field name. Renaming
        /// a field alone leaves the XML unchanged; changing the string in the attribute changes
        /// which elements are read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Application")]
        public SkinDefinitionApplication[] Application;
        
        [System.Xml.Serialization.XmlElementAttribute("PrimaryTab")]
        public SkinDefinitionPrimaryTab[] PrimaryTab;
        
        [System.Xml.Serialization.XmlElementAttribute("NestedTab")]
        public SkinDefinitionNestedTab[] NestedTab;
        
        [System.Xml.Serialization.XmlElementAttribute("SecondaryTab")]
        public SkinDefinitionSecondaryTab[] SecondaryTab;
        
        [System.Xml.Serialization.XmlElementAttribute("CommandButton")]
        public SkinDefinitionCommandButton[] CommandButton;
        
        [System.Xml.Serialization.XmlElementAttribute("GlobalMenuBorder")]
        public SkinDefinitionGlobalMenuBorder[] GlobalMenuBorder;
        
        [System.Xml.Serialization.XmlElementAttribute("GlobalMenu")]
        public SkinDefinitionGlobalMenu[] GlobalMenu;
        
        [System.Xml.Serialization.XmlElementAttribute("GlobalMenuItem")]
        public SkinDefinitionGlobalMenuItem[] GlobalMenuItem;
        
        [System.Xml.Serialization.XmlElementAttribute("LocalMenuBorder")]
        public SkinDefinitionLocalMenuBorder[] LocalMenuBorder;
        
        [System.Xml.Serialization.XmlElementAttribute("LocalMenu")]
        public SkinDefinitionLocalMenu[] LocalMenu;
        
        [System.Xml.Serialization.XmlElementAttribute("LocalMenuItem")]
        public SkinDefinitionLocalMenuItem[] LocalMenuItem;
        
        [System.Xml.Serialization.XmlElementAttribute("StandardTrayContainer")]
        public SkinDefinitionStandardTrayContainer[] StandardTrayContainer;
        
        /// <summary>
        /// Read from an attribute on the root element rather than from a child element. It stays a
        /// plain string, so any format is accepted, and it is left null when the attribute is
        /// absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Version;
    }

    /// <summary>
    /// One named colour. The Name attribute labels it and the element's text content becomes Value.
    /// Both are strings, so no colour parsing or validation happens during deserialization.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://skins.example/AiO")]
    [System.Serializable()]
    public class SkinDefinitionPaletteColor {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name;
        
        /// <summary>
        /// XmlText takes the element's character content, so this type maps no child elements of
        /// its own.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }

    /// <summary>
    /// Colour set for a tray container. Fields without attributes serialize as child elements named
    /// after the field, in this type's namespace. Renaming a field therefore changes the XML it
    /// reads and writes, and a missing child leaves that field null.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://skins.example/AiO")]
    [System.Serializable()]
    public class SkinDefinitionStandardTrayContainer {
        
        /// <summary>
        /// The title bar, divider and content pane each get their own colours here, separate from
        /// the container's overall BackColor and ForeColor.
        /// </summary>
        public string TitleBarBackColor;

        public string TitleBarForeColor;

        public string DividerColor;

        public string BackColor;

        public string ForeColor;

        public string ContentPaneBackColor;
        
        public string ContentPaneForeColor;
    }

    /// <summary>
    /// Colours for a local menu item in one state. A skin can supply several LocalMenuItem
    /// elements, and only the State attribute tells them apart.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://skins.example/AiO")]
    [System.Serializable()]
    public class SkinDefinitionLocalMenuItem {
        
        public string BackColor;

        public string ForeColor;
        
        /// <summary>
        /// State is free text. Nothing here checks it against OVMenuStates or any other list, so a
        /// value outside the expected set is kept as it is.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string State;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://skins.example/AiO")]
    [System.Serializable()]
    public class SkinDefinitionLocalMenu {
        
        public string BackColor;

        public string ForeColor;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string State;
    }

    /// <summary>
    /// Holds only a border colour and has no State attribute, so an entry does not vary with
    /// control state.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://skins.example/AiO")]
    [System.Serializable()]
    public class SkinDefinitionLocalMenuBorder {
        
        /// <summary>
        /// Written as a BorderColor child element, like the colour fields of the other types.
        /// </summary>
        public string BorderColor;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://skins.example/AiO")]
    [System.Serializable()]
    public class SkinDefinitionGlobalMenuItem {
        
        public string BackColor;

        public string ForeColor;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string State;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://skins.example/AiO")]
    [System.Serializable()]
    public class SkinDefinitionGlobalMenu {
        
        public string BackColor;

        public string ForeColor;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string State;
    }

    /// <summary>
    /// Same single-field shape as SkinDefinitionLocalMenuBorder. It is a separate type only so the
    /// global menu gets its own XML type and array.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://skins.example/AiO")]
    [System.Serializable()]
    public class SkinDefinitionGlobalMenuBorder {
        
        public string BorderColor;
    }

    /// <summary>
    /// Button colours per state. It adds ShadowColor to the back and fore colours that the menu
    /// types carry.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://skins.example/AiO")]
    [System.Serializable()]
    public class SkinDefinitionCommandButton {
        
        public string BackColor;

        public string ForeColor;

        /// <summary>
        /// Absent from the document means null here, so a skin can omit a shadow for some states.
        /// </summary>
        public string ShadowColor;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string State;
    }

    /// <summary>
    /// Same three colours and State attribute as SkinDefinitionCommandButton. Keeping the types
    /// separate gives each tab kind its own XML type name and its own array on the root.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://skins.example/AiO")]
    [System.Serializable()]
    public class SkinDefinitionSecondaryTab {
        
        public string BackColor;

        public string ForeColor;

        public string ShadowColor;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string State;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://skins.example/AiO")]
    [System.Serializable()]
    public class SkinDefinitionNestedTab {
        
        public string BackColor;

        public string ForeColor;

        public string ShadowColor;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string State;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://skins.example/AiO")]
    [System.Serializable()]
    public class SkinDefinitionPrimaryTab {
        
        public string BackColor;

        public string ForeColor;

        public string ShadowColor;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string State;
    }

    /// <summary>
    /// Base colours with no State attribute, so each Application entry is state-independent.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://skins.example/AiO")]
    [System.Serializable()]
    public class SkinDefinitionApplication {
        
        public string BackColor;
        
        public string ForeColor;
    }
    
    /// <summary>
    /// Alternative root that holds several skins: a document whose root is NewDataSet yields one
    /// SkinDefinition per child element in Items. The root element name comes from the class name,
    /// so a serializer built for SkinDefinition cannot read this root, and one built for NewDataSet
    /// cannot read a SkinDefinition root.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://skins.example/AiO", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://skins.example/AiO")]
    [System.Serializable()]
    public class NewDataSet {
        
        /// <summary>
        /// The element name SkinDefinition differs from the field name Items. This attribute is
        /// what ties the two together.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SkinDefinition")]
        public SkinDefinition[] Items;
    }

namespace IXVEVO.CUE.Skinning.OneVoiceSkin {

	/// <summary>
	/// Button states numbered from zero without gaps. For example, Pressed is 2, so a value can
	/// index a five-slot array ordered from Normal to Disabled.
	/// </summary>
	public enum OVButtonStates
	{
		Normal = 0,
		RollOver = 1,
		Pressed = 2,
		/// <summary>
		/// Only buttons have this state. Menus have no counterpart, which is why Disabled is 3 in
		/// OVMenuStates but 4 here.
		/// </summary>
		Emphasized = 3,
		Disabled = 4,
	}

	/// <summary>
	/// Shares names and numbers with OVButtonStates only for Normal, RollOver and Pressed. Casting
	/// a button state to a menu state by number turns Emphasized (3) into Disabled and leaves
	/// Disabled (4) with no named menu value.
	/// </summary>
	public enum OVMenuStates
	{
		Normal = 0,
		RollOver = 1,
		Pressed = 2,
		Disabled = 3,
	}

	/// <summary>
	/// Two-state tab selection. UnSelected is 0, so a default-initialised value of this type reads
	/// as unselected.
	/// </summary>
	public enum OVTabStates 
	{
		UnSelected = 0,
		Selected = 1
	}

	/// <summary>
	/// Holds only string constants that name skin colours, and each value equals its member name:
	/// OVColors.Color3 is the string Color3. Because these are const, their values are copied into
	/// each calling assembly at build time, so changing one requires rebuilding those callers.
	/// </summary>
	public struct OVColors
	{
		//These are palette colors...(i.e. orb.)
		public const string Color1 = "Color1";
		public const string Color2 = "Color2";
		public const string Color3 = "Color3";
		public const string Color4 = "Color4";
		public const string Color5 = "Color5";
		public const string Color6 = "Color6";
		public const string Color7 = "Color7";
		public const string Color8 = "Color8";

		//These are Neutral Colors...(i.e. greys, blacks and whites.)
		public const string Grey1 = "Grey1";
		public const string Grey2 = "Grey2";
		public const string Grey3 = "Grey3";
		public const string Grey4 = "Grey4";
		public const string Grey5 = "Grey5";
		public const string Grey6 = "Grey6";
		public const string Grey7 = "Grey7";
		public const string Grey8 = "Grey8";
		public const string Grey9 = "Grey9";
		public const string Grey10 = "Grey10";
		public const string Grey11 = "Grey11";
		public const string Grey12 = "Grey12";
		public const string Grey13 = "Grey13";
		public const string Grey14 = "Grey14";
		public const string Grey15 = "Grey15";
		/// <summary>
		/// Black and White sit with the greys but carry no number, so a name built from Grey plus
		/// an index from 1 to 15 never reaches them.
		/// </summary>
		public const string Black = "Black";
		public const string White = "White";
	}

	/// <summary>
	/// Relative image paths, one constant per picture the skin uses. Each path starts with a short
	/// subfolder, and the escaped backslash leaves a single backslash separator in the string. No
	/// path is rooted, so each one resolves only once combined with a base directory. A few entries
	/// are .ico or .gif files rather than .png, so a loader cannot assume a single image format.
	/// </summary>
	public struct OVBitmaps
	{
		//All the bitmaps used in the skin.
		//View Menu
		public const string View_FolderView = "mi\\mi-folderView-16.png";
		public const string View_AlbumTreeIcon = "mi\\mi-album-16.png";
		public const string View_ImageCatalog = "mi\\mi-imageCatalog.png";
		public const string View_Place = "mi\\mi-place.png";
		public const string View_Albums = "mi\\mi-Albums.png";
		public const string View_DateDays = "mi\\mi-viewDay.png";
		public const string View_DateMonth = "mi\\mi-viewMonth.png";
		public const string View_DateMonths = "mi\\mi-viewYear.png";
		public const string View_Groupings = "mi\\mi-groupings.png";
		public const string View_Keyword = "mi\\mi-keyword.png";
		public const string View_KeywordPlus = "mi\\mi-keyword-plus.png";
		public const string View_RecentlyUsed = "mi\\mi-recentlyUsed.png";
		public const string View_RecentImport = "mi\\mi-recentImport.png";
		public const string View_RecentEdit = "mi\\mi-recentEdit.png";
		public const string View_RecentPrint = "mi\\mi-recentPrint.png";
		public const string View_RecentShare = "mi\\mi-recentShare.png";
		public const string View_Camera = "mi\\mi-fromCamera.png";
		public const string View_Information = "mi\\mi-information.png";
		public const string View_PlayVideo = "mi\\mi-playVideo.png";
		public const string View_PlayAudio = "mi\\mi-playAudio.png";
		public const string View_AlbumBig = "mi\\mi-album.png";
		public const string View_SlideShow= "mi\\mi-slideshow.png";
		public const string View_Fullscreen = "mi\\mi-fullscreen.png";
		/// <summary>
		/// Listed in the view group but points into the fw folder, not the mi folder used by its
		/// neighbours.
		/// </summary>
		public const string View_Thumbnails = "fw\\fw-thumbnails.png";
		public const string View_ThumbnailsArrow = "mi\\mi-thumbArrow.png";
		public const string View_ThumbNudgerLarge = "mi\\mi-largeThumbNudger.png";
		public const string View_ThumbNudgerSmall = "mi\\mi-smallThumbNudger.png";
		public const string View_RotateLeft= "mi\\mi-rotateLeft.png";
		public const string View_RotateRight = "mi\\mi-rotateRight.png";

		//Common
		public const string Common_HPLogo = "fw\\fw-HPLogo.png";
		public const string Common_HPLogoTransparent = "fw\\fw-HPLogo-Transparent.png";
		public const string Common_ToolBarDivider = "fw\\fw-divider.png";
		public const string Common_CheckBoxChecked = "fw\\fw-checkedbox.png";
		public const string Common_CheckBoxEmpty = "fw\\fw-checkbox.png";
		public const string Common_CheckBoxPartial = "fw\\fw-Partialcheckedbox.png";
		public const string Common_Close = "fw\\fw-close.png";
		public const string Common_FitToWorkArea = "fw\\fw-fittoworkarea-16.png";
		public const string Common_HPIZStringTransparent = "fw\\fw-HPIZ.png";
		public const string Common_HPIZPlusStringTransparent = "fw\\fw-HPIZPlus.png";
		public const string Common_IZShrekIcon = "fw\\fw-IZShrek.ico";
		public const string Common_Pause = "fw\\fw-pause.png";
		public const string Common_Play = "fw\\fw-play.png";
		public const string Common_Preferences = "fw\\fw-preferences.png";
		public const string Common_Previous = "fw\\fw-previous-16.png";
		public const string Common_Next = "fw\\fw-next-16.png";
		public const string Common_Redo = "fw\\fw-redo-16.png";
		public const string Common_SkipToBeginning = "fw\\fw-skiptobeginning-16.png";
		public const string Common_SkipToEnd = "fw\\fw-skiptoend-16.png";
		public const string Common_Stop = "fw\\fw-stop.png";
		public const string Common_StepBackground = "fw\\fw-step.png";
		public const string Common_ActionsArrow = "fw\\fw-DownArrow.png";
		public const string Common_ArrowWhiteOnBlue = "fw\\fw-arrow_whiteonblue.png";
		public const string Common_CollapserMinusWhiteBackg = "fw\\fw-minusOnWhiteBackg.png";
		public const string Common_ExpanderPlusWhiteBackg = "fw\\fw-plusWhiteBackg.png";
		public const string Common_TipHelp = "fw\\fw-tipHelpDarkBg.png";
		public const string Common_TipThumbnails = "fw\\fw-TipThumbs.png";
		public const string Common_ThumbnailsArrow = "fw\\fw-ThumbArrow.png";
		public const string Common_TipHelpOnWhite = "fw\\fw-tipHelpWhiteBg.png";
		public const string Common_TipHelpDialogIcon = "fw\\fw-tip.png";
		public const string Common_Undo = "fw\\fw-undo-16.png";
		public const string Common_Warning = "fw\\fw-warning.png";
		public const string Common_ZoomIn = "fw\\fw-zoomin.png";
		public const string Common_ZoomOut = "fw\\fw-zoomout.png";
		public const string Common_SingleImage = "fw\\fw-single-image.png";
		public const string Common_VideoImage= "fw\\fw-videoimage.png";
		public const string Common_ProgressBarAnimation = "fw\\fw-progressAnimation.gif";
		/// <summary>
		/// Same file as Tray_ArrowWhiteOnGrey further down, so either name loads the same image.
		/// </summary>
		public const string Common_ActionsArrow_F2 = "fw\\fw-arrow_whiteongrey.png";
		public const string Common_StepBackground_F2 = "fw\\fw-step-f2.png";
		public const string Common_Exit = "fw\\fw-exit.png";
		public const string Common_Close_F2 = "fw\\fw-close-f2.png";
		public const string Common_Help = "fw\\fw-help-16.png";
		public const string Common_SplitterNobV = "fw\\fw-splitterNobV.png";
		public const string Common_HoverClose = "fw\\fw-HoverClose.png";
		public const string Common_Slideshow_Play = "fw\\fw-ssPlay.png";
		public const string Common_Slideshow_Next = "fw\\fw-ssNext.png";
		public const string Common_Slideshow_Previous = "fw\\fw-ssPrevious.png";
		public const string Common_Slideshow_SkipToBeginning = "fw\\fw-ssFirst.png";
		public const string Common_Slideshow_SkipToEnd = "fw\\fw-ssLast.png";
		public const string Common_Slideshow_Pause = "fw\\fw-ssPause.png";
		public const string Common_Slideshow_Exit = "fw\\fw-ssExit.png";
		public const string Common_Slideshow_StartCap = "fw\\fw-ssStartCap.png";
		public const string Common_Slideshow_EndCap = "fw\\fw-ssEndCap.png";
		public const string Common_HPmastHead68y = "fw\\fw-masthead-68y.png";
		public const string Common_HPmastHead38y = "fw\\fw-masthead-38y.png";
		public const string Common_MenuCheckmark = "fw\\fw-check.png";
  
		//DocViewer - Masks all IE control graphics.
		public const string DocView_SendMail = "dv\\dv-sendMail.png";
		public const string DocView_SendFax = "dv\\dv-sendFax.png";
		public const string DocView_SendPrograms = "dv\\dv-sendPrograms.png";
		public const string DocView_ScanDoc = "dv\\dv-scanDoc.png";
		public const string DocView_Text = "dv\\dv-text-16.png";
		public const string DocView_Ellipse = "dv\\dv-ellipse-16.png";
		public const string DocView_Freehand = "dv\\dv-freehand-16.png";
		public const string DocView_Highlight = "dv\\dv-highlight-16.png";
		public const string DocView_Line = "dv\\dv-line-16.png";
		public const string DocView_Stamp = "dv\\dv-stamp-16.png";
		public const string DocView_StickyNote = "dv\\dv-stickynote-16.png";
		public const string DocView_ZoomIn = "dv\\dv-zoomIn.png";
		public const string DocView_ZoomOut = "dv\\dv-zoomOut.png";
		public const string DocView_Print = "dv\\dv-print.png";
		public const string DocView_AboutBoxMasthead = "dv\\dv-masthead-68y.png";
		public const string DocView_SplashScreen = "dv\\dv-DocViewerSplash-notext.png";
		public const string DocView_Rect = "dv\\dv-rect-16.png";
		public const string DocView_Polygon = "dv\\dv-polygon-16.png";
		public const string DocView_Polyline = "dv\\dv-polyline-16.png";
		public const string DocView_Pointer = "dv\\dv-pointer-16.png";
		public const string DocView_FitToArea = "dv\\dv-fit2area-16.png";
		public const string DocView_ExpandToFit = "dv\\dv-expand2Fit-16.png";
		public const string DocView_None = "dv\\dv-none-16.png";
		public const string DocView_Return = "dv\\dv-return-16.png";
		public const string DocView_ConvertText = "dv\\dv-convertText.png";
		public const string DocView_AppIcon = "dv\\dv-docViewerIcon.ico";
		
		//Edit Tray 
		public const string Edit_Copy = "ie\\ie-copy-16.png";
		public const string Edit_FlipHorizontal = "ie\\ie-fliphorizontal.png";
		public const string Edit_FlipVertical = "ie\\ie-flipvertical.png";
		public const string Edit_Rotate_CCW = "ie\\ie-rotate-ccw.png";
		public const string Edit_Rotate_CW = "ie\\ie-rotate-cw.png";
        public const string Edit_VideoRotate_CW = "ie\\ie-videoRotateCW.png";
        public const string Edit_VideoRotate_CCW = "ie\\ie-videoRotate.png";
		public const string Edit_Resize = "ie\\ie-resize.png";
		public const string Edit_Crop = "ie\\ie-crop.png";
		public const string Edit_CropPortrait = "ie\\ie-cropPortrait.png";
		public const string Edit_CropLandscape = "ie\\ie-cropLandscape.png";
		public const string Edit_Save = "ie\\ie-save-16.png";
		public const string Edit_CropTool = "ie\\ie-croptool.png"; 
		public const string Edit_Print = "ie\\ie-print-16.png";
        
		//Image Editor
		public const string Edit_Revert = "ie\\ie-revert.png";
		public const string Edit_AdjustImage = "ie\\ie-AdjustImage.png";
		public const string Edit_BlackWhite = "ie\\ie-blackwhite.png";
		public const string Edit_ColorToolkit = "ie\\ie-ColorToolkit.png";
		public const string Edit_AutoAdjust = "ie\\ie-AutoAdjust.png";
		public const string Edit_AutoAdjustChecked = "ie\\ie-AutoAdjustChecked.png";
		public const string Edit_AutoFix = "ie\\ie-autofix.png";
		public const string Edit_RedEye = "ie\\ie-RedEye.png";
		public const string Edit_TinyHandle = "ie\\ie-tinyHandle.png";
		public const string Edit_TinyHandle_F2 = "ie\\ie-tinyHandle-f2.png";
		public const string Edit_TinyHandle_F3 = "ie\\ie-tinyHandle-f3.png";
		public const string Edit_SelUpL = "ie\\ie-selUpL.png";
		public const string Edit_SelUpR = "ie\\ie-selUpR.png";
		public const string Edit_SelBotL = "ie\\ie-selBotL.png";
		public const string Edit_SelBotR = "ie\\ie-selBotR.png";
		public const string Edit_SideBySide = "ie\\ie-sidebyside.png";
		public const string Edit_ColorRestore = "ie\\ie-colorRestore.png";
		public const string Edit_ColorRestoreChecked = "ie\\ie-colorRestoreChecked.png";
		public const string Edit_SpecialEffects = "ie\\ie-specialEffects.png";
		public const string Edit_3up = "ie\\ie-3up.png";
		public const string Edit_VideoSaveFrame = "ie\\ie-videoSaveFrame.png";
		public const string Edit_TrimVideo = "ie\\ie-TrimVideo.png";
		public const string Edit_DigitalNegativeCreated = "ie\\ie-digital-neg-created.png";
		public const string Edit_DigitalNegativeRecovered = "ie\\ie-digital-neg-recovered.png";
        
		//VideoTray 
		public const string Video_Play = "vt\\vt-Play.png";
		public const string Video_Pause = "vt\\vt-Pause.png";
		public const string Video_Stop = "vt\\vt-Stop.png";
		public const string Video_Mute = "vt\\vt-Mute.png";
		public const string Video_Unmute = "vt\\vt-Unmute.png";
		public const string Video_Volume = "vt\\vt-Volume.png";
		public const string Video_VolumeLeft = "vt\\vt-VolumeLeft.png";
		public const string Video_VolumeRight = "vt\\vt-VolumeRight.png";
		public const string Video_NudgeLeft = "vt\\vt-nudgeleft.png";
		public const string Video_NudgeRight = "vt\\vt-nudgeright.png";
		public const string Video_StartTrim = "vt\\vt-starttrim.png";
		public const string Video_StopTrim = "vt\\vt-stoptrim.png";

        
		//Back up and Restore.
		public const string Backup_HPInvent= "br\\br-hpinvent.png";
		public const string Backup_StartBackup = "br\\br-backup.png";
		public const string Backup_BackupGraphic = "br\\br-backupgraphic.png";
		public const string Backup_Recover= "br\\br-recover.png";
		public const string Backup_RecoverOriginal = "br\\br-recoverOriginal.png";
		public const string Backup_RecoverFromBackupGraphic = "br\\br-recovergraphic.png";
		public const string Backup_History = "br\\br-backuphistory.png";
		public const string Backup_CDCaseTemplate = "br\\br-CDCase.png";
		public const string Backup_SlimCaseTemplate= "br\\br-SlimCase.png";
		public const string Backup_DVDCaseTemplate = "br\\br-DVDCase.png";
		public const string Backup_LabelTopTemplate= "br\\br-LabelTop.png";
		public const string Backup_LabelBottomTemplate = "br\\br-LabelBottom.png";
		public const string Backup_LabelBothTemplate = "br\\br-LabelBoth.png";
		public const string Backup_PrintIndexSheet = "br\\br-printindexsheet.png";
		public const string Backup_PrintLabel= "br\\br-printbackuplabel.png";
		public const string Backup_PrintCaseInsert = "br\\br-printcaseinsert.png";

		//Instant Share
		public const string InstantShare_AddressBox = "is\\is-addressbook.png";
		public const string InstantShare_BigArrow = "is\\is-arrow.png";
		public const string InstantShare_Close = "is\\is-close.png";
		public const string InstantShare_CopyToCD = "is\\is-Copy2CD.png";
		public const string InstantShare_CopyToCD_48px = "is\\is-Copy2CD-48.png";
		public const string InstantShare_Demo = "is\\is-Demo-48.png";
		public const string InstantShare_OnlineAlbums = "is\\is-onlineAlbums.png";
		public const string InstantShare_OnlineAlbums_48px = "is\\is-webalbum-48.png";
		public const string InstantShare_OrderPrints = "is\\is-orderPrints.png";
		public const string InstantShare_OrderPrints_48px = "is\\is-orderprints-48.png";
		public const string InstantShare_PhotoBoxEmpty = "is\\is-PhotoBoxEmpty.png";
		public const string InstantShare_PhotoBoxPerson = "is\\is-PhotoBoxPerson.png";
		public const string InstantShare_SendToPrinter = "is-SendToPrinter.png";
		public const string InstantShare_SendToPrinter_48px = "is-SendToPrinter-48.png";
		public const string InstantShare_Small_ProgressBar = "is\\progress_bar_small.gif";
		public const string InstantShare_EmailOutBox = "is\\is-animatedOutbox.gif";
		public const string InstantShare_Shortcut = "is\\is-shortcut.png";
		public const string InstantShare_Envelope = "is\\is-envelope.png";
		public const string InstantShare_HPInventLogo = "is\\is-HPInvent.png";
		public const string InstantShare_HPLogoSmall = "is\\is-HPLogoSmall.png";
		public const string InstantShare_ClientWelcome1 = "is\\is-ClientWelcome1.png";
		public const string InstantShare_ClientWelcome2 = "is\\is-ClientWelcome2.png";
		public const string InstantShare_ClientWelcome3 = "is\\is-ClientWelcome3.png";
		public const string InstantShare_ClientMasthead1 = "is\\is-ClientMasthead1.png";
		public const string InstantShare_ClientMasthead2 = "is\\is-ClientMasthead2.png";
		public const string InstantShare_ClientMasthead3 = "is\\is-ClientMasthead3.png";
		public const string InstantShare_TourArrow = "is\\is-tourarrow.png";
		public const string InstantShare_SendEmail = "is\\is-email.png";
		public const string InstantShare_SendEmail_48px = "is\\is-email-48.png";
		public const string InstantShare_StarBurst = "is\\is-starburst.png";
		public const string InstantShare_ShortcutImage = "is\\is-shortcutimage.png";
		 
		//Projects / Greeting Creator
		public const string Create_NewProject = "cp\\cp-NewProject.png";
		public const string Create_SavedProjects = "cp\\cp-SavedProjects.png";
		public const string Create_UpdateContent = "cp\\cp-UpdateContent.png";
		public const string Create_Occasion = "cp\\cp-occasion.png";
		public const string Create_CardsFront = "cp\\cp-cardsfront.png";
		public const string Create_CardsInside = "cp\\cp-cardsinside.png";
		public const string Create_Cardsback= "cp\\cp-cardsback.png";
		public const string Create_CardsLeft = "cp\\cp-cardsleft.png";
		public const string Create_CardsRight = "cp\\cp-cardsright.png";
		public const string Create_PhotoStep= "cp\\cp-photostep.png";
		public const string Create_TextStep = "cp\\cp-textstepillustration.png";
		public const string Create_CardsFront_Unselected = "cp\\cp-cardsfront_unselected.png";
		public const string Create_CardsInside_Unselected = "cp\\cp-cardsinside_unselected.png";
		public const string Create_Cardsback_Unselected = "cp\\cp-cardsback_unselected.png";

		//New Brochure masks for 1.2
		public const string Create_BrochuresFront =  "cp\\cp-brochuresfront.png";
		public const string Create_BrochuresBack = "cp\\cp-brochuresback.png";
		public const string Create_BrochuresInsideFlap = "cp\\cp-brochuresinsideflap.png";
		public const string Create_BrochuresFront_Unselected =  "cp\\cp-brochuresfront_unselected.png";
		public const string Create_BrochuresBack_Unselected = "cp\\cp-brochuresback_unselected.png";
		public const string Create_BrochuresInsideFlap_Unselected = "cp\\cp-brochuresinsideflap_uns.png";

		//New Greeting Card masks for 1.2
		public const string Create_Greetings_halfFold =  "cp\\cp-greetingcardhalffold.png";
		public const string Create_Greetings_quarterFold =  "cp\\cp-greetingcardquaterfold.png";


		//Projects / Panorama Maker
		public const string Panorama_nudgerCenter = "cp\\pano-nudgerCenter.png";
		public const string Panorama_nudgerE = "cp\\pano-nudgerE.png";
		public const string Panorama_nudgerN = "cp\\pano-nudgerN.png";
		public const string Panorama_nudgerNE = "cp\\pano-nudgerNE.png";
		public const string Panorama_nudgerNW = "cp\\pano-nudgerNW.png";
		public const string Panorama_nudgerS = "cp\\pano-nudgerS.png";
		public const string Panorama_nudgerSE = "cp\\pano-nudgerSE.png";
		public const string Panorama_nudgerSW = "cp\\pano-nudgerSW.png";
		public const string Panorama_nudgerW = "cp\\pano-nudgerW.png";
		public const string Panorama_Big_Arrow_Left = "cp\\pano-big-arrow-left.png";
		public const string Panorama_Big_Arrow_Right = "cp\\pano-big-arrow-right.png";
		public const string Panorama_Small_Arrow_Left = "cp\\pano-sm-arrow-left.png";
		public const string Panorama_Small_Arrow_Right = "cp\\pano-sm-arrow-right.png";
		
		//Print
		public const string Print_CropToFit = "pt\\pt-croptofit.png";
		public const string Print_ShrinkToFit = "pt\\pt-shrinktofit.png";
		public const string Print_IndexSheet = "pt\\pt-indexsheet.png";
		public const string Print_QuickPrint = "pt\\pt-quickprint.png";
		public const string Print_Layout1 = "pt\\pt-layout-1.png";
		public const string Print_Layout2 = "pt\\pt-layout-2.png";
		public const string Print_Layout3 = "pt\\pt-layout-3.png";
		public const string Print_Layout4 = "pt\\pt-layout-4.png";
		public const string Print_Poster = "pt\\pt-posterprint.png";
		public const string Print_Photopackage = "pt\\pt-photopackage.png";

		//Japan Specific.
		public const string Print_Layout1_Japan = "pt\\pt-layout-JP-1.png";
		public const string Print_Layout2_Japan = "pt\\pt-layout-JP-2.png";
		public const string Print_Layout3_Japan = "pt\\pt-layout-JP-3.png";
		public const string Print_Layout4_Japan = "pt\\pt-layout-JP-4.png";
		public const string Print_Photopackage_Japan = "pt\\pt-photopkg-JP.png";
		
		/// <summary>
		/// Listed after the Japan entries but has no Japan variant of its own.
		/// </summary>
		public const string Print_VideoActionPrint = "pt\\pt-videoactionprint.png";

		//Tray Component
		public const string Tray_CollapserMinus = "fw\\fw-minus.png";
		public const string Tray_ExpanderPlus = "fw\\fw-plus.png";
		/// <summary>
		/// Same path as Common_VideoImage.
		/// </summary>
		public const string Tray_VideoImage = "fw\\fw-videoimage.png";
		/// <summary>
		/// Shares its path with Common_ActionsArrow_F2.
		/// </summary>
		public const string Tray_ArrowWhiteOnGrey = "fw\\fw-arrow_whiteongrey.png";
	} 
	
}
#pragma warning restore 1591
