/*
 * Wraps a Player object in a Windows Forms user control with play, pause, stop, mute and volume
 * buttons, a context menu, a status bar and a progress slider that can show trim marks. Public
 * methods first act on the player and then record the result in _CurrentPlayerState.
 * UpdateVideoControls and UpdateAudioControls read that state to set images, enabled flags,
 * tooltips and status text, and to raise the state events. A timer polls the play position while
 * playing, maps it onto the slider, and stops or loops at the end mark. Resource strings and skin
 * bitmaps come from LoadResources, through Preload or OnLoad, and several update paths need them
 * loaded first. Frame extraction opens its own player session, Save closes playback, writes a
 * trimmed and rotated copy, then reopens a file, and the volume slider level is written to the
 * per-user registry on dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Windows.Forms;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Utilities.Diagnostics;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.CUE.Video.Res;
using Microsoft.Win32;

namespace IXVEVO.CUE.Video
{
	/// <summary>
	/// Summary description for PlaybackControl
	/// </summary>
	public partial class PlaybackControl : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl
	{
		// Protected vars
		protected static HPDebug _HPDebug = HPDebug.GetInstance();

		// Constants used
		public const double			ZoomToFitFactor = -1;
		/// <summary>
		/// Level sent to the player for mute. It lies below the volume slider minimum of -5000, so
		/// it can never be a slider position.
		/// </summary>
		private const int			_MuteValue = -10000;
		/// <summary>
		/// The limit on stalled timer ticks. UpdateProgressBar stops playback once _NumTries is
		/// greater than this, so eleven ticks in a row with an unchanged slider value end playback.
		/// </summary>
		private const int			_MaxTries = 10;

		private IXVEVO.CUE.Video.Res.Resources	_Resources;
		private System.Drawing.Color		_BackgroundColor;

		private IXVEVO.CUE.Windows.Controls.OneVoice.OVContextMenu	_ContextMenu;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem	_PlayPauseMenuItem;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem	_StopMenuItem;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem	_LoopMenuItem;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem	_Divider1MenuItem;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem	_VolumeUpMenuItem;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem	_VolumeDownMenuItem;

		/// <summary>
		/// Backing field for TrimMode. RefreshStartStatus and RefreshEndStatus read the field
		/// directly rather than the property.
		/// </summary>
		private bool				_TrimMode = false;
		/// <summary>
		/// Converts slider units to time in StartTime, EndTime and the status texts. At 1, one
		/// slider unit equals one time unit, and the status panels divide by 1000 for display.
		/// </summary>
		private double				_SliderRangeFactor = 1;
		private int					_VolumeSliderMenuFactor = 8; // volume slider is divided into 8 increments for volume up and down menu items

		// Event Handling
		private static readonly object _PlayErrorEvent		= new object();
		/// <summary>
		/// Each static object is a key into the control's Events list. The add and remove accessors
		/// and the On... raise methods look up handlers by these keys.
		/// </summary>
		private static readonly object _VideoStateChangedEvent = new object();
		private static readonly object _AudioStateChangedEvent = new object();

		// Private vars
		private string				_StartPositionStatusString;
		/// <summary>
		/// Format strings read by LoadResources. They stay null until then, and RefreshStartStatus
		/// and RefreshEndStatus test for that null.
		/// </summary>
		private string				_EndPositionStatusString;

		/// <summary>
		/// Shared state read and written by almost every method: the open file, play position,
		/// video and audio state, trim positions, rotation and zoom factors. GetPlayerState hands
		/// it out and SetPlayerState applies one back.
		/// </summary>
		private PlayerState 		_CurrentPlayerState;
		private bool				_Loop = false;
		/// <summary>
		/// Set at the end of LoadResources, so Preload followed by OnLoad loads resources only
		/// once.
		/// </summary>
		private bool				_ResourcesLoaded = false;

        /// <summary>
        /// Filled by LoadAllButtonBitmaps and null before that. The Update methods assign them to
        /// the buttons as each state needs.
        /// </summary>
        private System.Drawing.Bitmap	_PlayBitmap;
        private System.Drawing.Bitmap	_PauseBitmap;
        private System.Drawing.Bitmap	_StopBitmap;
        private System.Drawing.Bitmap	_MuteBitmap;
        private System.Drawing.Bitmap	_UnmuteBitmap;

        /// <summary>
        /// Most public playback methods throw PlaybackControlException when this is null instead of
        /// reaching the player.
        /// </summary>
        private Player				_Player = null;

		/// <summary>
		/// Slider units that stand for the whole clip. Position divided by duration times this
		/// value gives the slider value, and the inverse turns a slider value back into play time.
		/// </summary>
		private int					_MaxProgressBar;
		private Slider				_VolumeControl;

		/// <summary>
		/// Names the per-user registry subkey and value that hold the volume slider level. As
		/// readonly fields they can only be set at declaration or in a constructor.
		/// </summary>
		private readonly string		_RegKey;
		private readonly string		_RegKeyNameVolumeLevel;

		/// <summary>
		/// Counts timer ticks in a row where the progress slider did not move. Play resets it, and
		/// UpdateProgressBar compares it against _MaxTries.
		/// </summary>
		private int					_NumTries = 0;
		/// <summary>
		/// Slider value seen on the last tick that moved. UpdateProgressBar compares the current
		/// value against it to detect a stall.
		/// </summary>
		private int					_PreviousProgressValue;
		private OVButton _StopButton;
		private OVButton _MuteButton;
		private SliderWithMarks _ProgressBar;
		private System.Windows.Forms.ToolTip _ToolTip;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _ControlPanel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.StatusBar _StatusBar;
		private System.Windows.Forms.StatusBarPanel _StateStatusBarPanel;
		private System.Windows.Forms.StatusBarPanel _PositionStatusBarPanel;
		private System.Windows.Forms.StatusBarPanel _StartStatusBarPanel;
		private System.Windows.Forms.StatusBarPanel _EndStatusBarPanel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem _MuteMenuItem;
		private IXVEVO.CUE.Windows.Controls.OneVoice.OVButton _PlayPauseButton;
		/// <summary>
		/// Enabled in InitializeComponent and never stopped here. Each tick calls UpdateProgressBar
		/// only while the video state is Playing.
		/// </summary>
		private System.Windows.Forms.Timer _ProgressTimer;
		private System.ComponentModel.IContainer components;

        // virtual property overrides

        [Browsable(false),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         Localizable(false)]
        public virtual bool ShowContextMenu
        {
            // The getter returns true when the context menu is attached, matching the setter.
            get { return (this.ContextMenu != null); }
            // Attaching reuses the menu built in InitializeComponent, so detaching and attaching
            // again keeps the same items and their handlers.
            set { if (value) { this.ContextMenu = _ContextMenu; } else { this.ContextMenu = null; } }
        }

        [Browsable(false),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         Localizable(false)]
        public bool Loop
        {
            get 
			{ 
				return _Loop; 
			}
            set 
			{ 
				_Loop = value;
                _LoopMenuItem.Checked = _Loop;
			}
        }

        /// <summary>
        /// Same as the two-argument overload with showFirstFrame false.
        /// </summary>
        public void OpenVideo(string videoLocation)
        {
            _HPDebug.WriteLine("");

			OpenVideo(videoLocation, false);

		}

		/// <summary>
		/// OpenVideo and OpenAudio both go through Open. Video passes true as the second argument
		/// and audio passes false.
		/// </summary>
		public void OpenVideo(string videoLocation, bool showFirstFrame)
		{
			_HPDebug.CallStack(0);
			
			Open(videoLocation, true, showFirstFrame);
		}

		public void OpenAudio(string audioLocation)
		{
			Open(audioLocation, false, false);
			// Audio is opened and then paused at once, so nothing plays until the user presses
			// play.
			Pause();
		}


        [Browsable(false),
         DefaultValue(null),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         Localizable(false)]
        public System.Windows.Forms.Panel ViewingWindow
		{
			get
			{
				return _Player.ViewingPanel;
			}
			set
			{
				_Player.ViewingPanel = value;
			}
		}

		/// <summary>
		/// Write-only. The desired factor is stored first, because RefreshPlaybackWindow reads it
		/// from the state and writes back the actual and maximum factors the player reports.
		/// </summary>
		public double DesiredVideoDisplayZoomFactor
		{
			set
			{
				_CurrentPlayerState._DesiredVideoDisplayZoomFactor = value;
				RefreshPlaybackWindow();
			}
		}

		/// <summary>
		/// Holds the factor the player last reported through RefreshPlaybackWindow. It keeps its
		/// old value when there is no file or when zooming failed.
		/// </summary>
		public double ActualVideoDisplayZoomFactor
		{
			get
			{
				return _CurrentPlayerState._ActualVideoDisplayZoomFactor;
			}
		}

		public double MaxVideoDisplayZoomFactor
		{
			get
			{
				return _CurrentPlayerState._MaxVideoDisplayZoomFactor;
			}
		}

		[Browsable(true),
		 Description("Minimum value of the slider."),
		 Category("Appearance"),
		 Localizable(false)]
		public bool TrimMode
		{
			get
			{
				return _TrimMode;
			}
			set
			{
				_TrimMode = value;
				// The limit marks are the slider's MinSliderValue and MaxSliderValue, which
				// StartTime and EndTime read and write.
				_ProgressBar.UseLimitMarks = _TrimMode;
			
				RefreshStartStatus();
				RefreshEndStatus();

				if (TrimMode)
				{
					_StartStatusBarPanel.AutoSize = StatusBarPanelAutoSize.Contents;
					_EndStatusBarPanel.AutoSize = StatusBarPanelAutoSize.Contents;
				}
				else
				{
					_StartStatusBarPanel.AutoSize = StatusBarPanelAutoSize.None;
					_EndStatusBarPanel.AutoSize = StatusBarPanelAutoSize.None;
					// Outside trim mode the start and end panels shrink to their minimum width,
					// since their text is cleared.
					_StartStatusBarPanel.Width = _StartStatusBarPanel.MinWidth;
					_EndStatusBarPanel.Width = _EndStatusBarPanel.MinWidth;
				}

				// Before resources are loaded only the layout changes. The tooltips are set again
				// when LoadResources reapplies TrimMode.
				if (_Resources != null)
				{
					if (TrimMode)
					{
						_ProgressBar.ToolTipText = _Resources.StringResourceManager.GetString("TrimSliderToolTip");
						_StartStatusBarPanel.ToolTipText = _Resources.StringResourceManager.GetString("StatusStartMarkToolTip");
						_EndStatusBarPanel.ToolTipText = _Resources.StringResourceManager.GetString("StatusEndMarkToolTip");
					}
					else
					{
						_ProgressBar.ToolTipText = _Resources.StringResourceManager.GetString("PlaybackSliderToolTip");
						_StartStatusBarPanel.ToolTipText = null;
						_EndStatusBarPanel.ToolTipText = null;
					}
				}
			}
		}

		[Browsable(false),
		 DefaultValue(null),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Localizable(false)]
		public double StartTime
		{
			get
			{
				// Slider units times _SliderRangeFactor gives time. The setter truncates, so
				// setting then reading can return a smaller value.
				return _ProgressBar.MinSliderValue * _SliderRangeFactor;
			}
			set
			{
				// The int cast truncates toward zero, so a trim mark snaps down to the slider step
				// below it.
				_ProgressBar.MinSliderValue = (int) (value / _SliderRangeFactor);
			}
		}

		[Browsable(false),
		 DefaultValue(null),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Localizable(false)]
		public double EndTime
		{
			get
			{
				return _ProgressBar.MaxSliderValue * _SliderRangeFactor;
			}
			set
			{
				_ProgressBar.MaxSliderValue = (int) (value / _SliderRangeFactor);
			}
		}

		// ---------- Public Members

		public void Close()
		{
			// Only the playback session is closed. Extraction sessions are opened and closed
			// inside the extraction methods themselves.
			_HPDebug.CallStack(0);
			
			if (_Player != null)
			{
				_Player.Close(OpMode.VideoPlayback);
			}
		}

		// Video Playback Controls
        public void Play()
        {
			if (_Player == null)
				throw new PlaybackControlException("player not instansiated.");

			try
			{
				// Playing from at or past the end mark first rewinds to the start mark, so Play
				// never begins outside the trimmed range.
				if (_CurrentPlayerState._PlayingPosition >= EndTime)
				{
					Stop();
				}
				
				_Player.Play();
			}
			catch(Exception e)
			{
				throw new PlaybackControlException("player not instansiated.", e);
			}
			// The state is set only after the player call returns. If it throws, the state and
			// buttons keep their earlier values.
			_CurrentPlayerState._VideoState = VideoState.Playing;
			// Resets the stall counter, so an earlier stall does not cut the new playback short.
			_NumTries = 0;
			UpdateVideoControls();
         }

        public void Pause()
        {
			if (_Player == null)
				throw new PlaybackControlException("player not instansiated.");

			try
			{
				_Player.Pause();
			}
			catch(Exception e)
			{
				throw new PlaybackControlException("player not instansiated.", e);
			}
			// As with Play, the Paused state is recorded only after the player call succeeds.
			_CurrentPlayerState._VideoState = VideoState.Paused;
			UpdateVideoControls();
		}

        public void Stop()
        {
			if (_Player == null)
				throw new PlaybackControlException("player not instansiated.");

			try
			{
				// Every step here is inside the try, so a failure while seeking or refreshing
				// controls also comes out as PlaybackControlException.
				_Player.Stop();
				// The slider goes back to the start mark, not to zero, so Stop in trim mode
				// rewinds to the trimmed start.
				_ProgressBar.Value = _ProgressBar.MinSliderValue;

				// Turns the start mark back into player time with the inverse of the slider
				// scaling: slider 25 of 100 on a 120 clip gives 30.
				double playPosition = (_ProgressBar.MinSliderValue) * _Player.DurationTotalTime * (1.0/_MaxProgressBar);
				_Player.SetPlayPosition(playPosition);
				// The state and position are both set before UpdateVideoControls, so the Stopped
				// branch sees them and disables the stop button.
				_CurrentPlayerState._VideoState = VideoState.Stopped;
				_CurrentPlayerState._PlayingPosition = playPosition;
				UpdateVideoControls();
			}
			catch(Exception e)
			{
				throw new PlaybackControlException("player not instansiated.", e);
			}
		}

		// Audio Controls
		public void MuteAudio()
		{
			if (_Player == null)
				throw new PlaybackControlException("player not instansiated.");

			// Mute sets the player level but leaves the slider alone, so unmuting brings back the
			// level the slider still shows.
			_Player.SetVolume(_MuteValue);
			_CurrentPlayerState._AudioState = AudioState.Mute;
			_CurrentPlayerState._VolumeLevel = _MuteValue;
			UpdateAudioControls();
		}

		public void UnMuteAudio()
		{
			if (_Player == null)
				throw new PlaybackControlException("player not instansiated.");

			// Restores the level shown on the volume slider, including any change the user made to
			// the slider while muted.
			_Player.SetVolume(_VolumeControl.Value);
			_CurrentPlayerState._AudioState = AudioState.Unmute;
			_CurrentPlayerState._VolumeLevel = _VolumeControl.Value;
			UpdateAudioControls();
		}
		
		// Extraction Service
		public System.Drawing.Bitmap GetCurrentFrame(EnhancementType eEnhancementType)
		{
			System.Drawing.Bitmap currentFrame = null;
			
			// Opens a second, extraction-mode session on the same file, then reads the frame at
			// the current play position with the current rotation. The finally closes that session
			// on success and on every exception.
			try
			{
				// Open file
				
					_Player.Open(_CurrentPlayerState._PlayingFile, OpMode.VideoExtraction);

				// Get bitmap
				currentFrame = _Player.GetBitmapAtTime(_CurrentPlayerState._PlayingPosition, eEnhancementType, _CurrentPlayerState._RotateType);
			}
			catch (VideoUtilityException e)
			{
				// Only VideoUtilityException is wrapped. Other exceptions pass through unchanged
				// after the extraction session closes.
				throw new PlaybackControlException("Failed GetCurrentFrame", e);
			}
			finally
			{
				_Player.Close(OpMode.VideoExtraction);
			}

			return currentFrame;
		}

		public void SaveCurrentFrameToFile(string saveLocation, EnhancementType eEnhancementType, ImageFormat outFormat)
		{
			try
			{
				// Open file				
					_Player.Open(_CurrentPlayerState._PlayingFile, OpMode.VideoExtraction);

				// Setup Save request
				ExtractionInfo info = new ExtractionInfo();
				// The request uses the stored play position and rotation, so the saved image
				// matches the frame that GetCurrentFrame would return.
				info.FrameTime = _CurrentPlayerState._PlayingPosition;
				info.ImageSaveLocation = saveLocation;
				info.EnhancementType = eEnhancementType;
				info.FormatType = outFormat;
				info.RotateType = _CurrentPlayerState._RotateType;
				
				_Player.SaveBitmapAtTime(info);
			}
			catch (VideoUtilityException e)
			{
				throw new PlaybackControlException("Failed SaveCurrentFrameToFile", e);
			}
			finally
			{
				_Player.Close(OpMode.VideoExtraction);
			}
		}

		public void Rotate(RotateFlipType eRotateType)
		{
			if (_Player == null)
				throw new PlaybackControlException("player not instansiated.");

			// The player is rotated first, then the state is updated, then the zoom is refreshed
			// so the actual and maximum factors are recomputed for the rotated picture.
			_Player.Rotate(eRotateType);
			_CurrentPlayerState._RotateType = eRotateType;
			RefreshPlaybackWindow();
		}

		public virtual void Preload()
		{
			// Lets a caller load resources before the control is shown. OnLoad calls LoadResources
			// again, and _ResourcesLoaded makes that second call do nothing.
			LoadResources();
		}
		
		public void SetPlayerState(PlayerState newState)
		{
			// Opening a different file comes first, so the rotate and trim steps below apply to
			// the new file.
			if (newState._PlayingFile != _CurrentPlayerState._PlayingFile)
			{
				OpenVideo(newState._PlayingFile);
			}
			
			// Each step runs only when the new value differs from the current one, so applying the
			// current state again changes nothing except the Stop and progress refresh below.
			if (_CurrentPlayerState._RotateType != newState._RotateType)
			{
				Rotate(newState._RotateType);
			}

			if (_CurrentPlayerState._TrimPositions._Left != newState._TrimPositions._Left)
			{
				StartTime = newState._TrimPositions._Left;
			}

			if (_CurrentPlayerState._TrimPositions._Right != newState._TrimPositions._Right)
			{
				EndTime = newState._TrimPositions._Right;
			}

			// Stop rewinds to the new start mark and refreshes the buttons after the new trim is
			// applied.
			Stop();

			// Reads the player position after Stop and moves the slider to match. It also counts
			// toward the stall check and can trigger Stop or loop playback again.
			UpdateProgressBar();
		}
		
		public PlayerState GetPlayerState()
		{
			// Save passes a value obtained the same way back to SetPlayerState to restore rotation
			// and trim after reopening.
			return _CurrentPlayerState;
		}

		/// <summary>
		/// Returns true only for SaveResult.OK, throws VideoUtilityException for an abort or an
		/// internal error, and returns false for any other result. The player is reopened in every
		/// case before the method returns or throws.
		/// </summary>
		public bool Save(string outFilename, SaveType eOutFileType, bool openNewVideoOnSuccess)
		{
			// Save the current global player state
			PlayerState tempState = _CurrentPlayerState;
			
			// Save off the playing file
			string playingFile = _CurrentPlayerState._PlayingFile;

			// Close all players (player status goes to none state)
			Close();

			// Stays Unknown when SaveVideo throws, which sends the finally down the branch that
			// reopens the source file.
			SaveResult saveResult = SaveResult.Unknown;
			try
			{
				// Save From Source Location to Destination Location
				saveResult = Player.SaveVideo(playingFile,
					outFilename,
					eOutFileType,
					_CurrentPlayerState._RotateType,
					_CurrentPlayerState._TrimPositions._Left,
					_CurrentPlayerState._TrimPositions._Right,
					_Player.DurationTotalTime,
					true);
			}
			catch (Exception e)
			{
				// Any failure from SaveVideo is wrapped here. The finally block still reopens the
				// player before this exception leaves the method.
				throw new VideoUtilityException("Failed - internal error", e);
			}
			finally
			{
				// Opens the saved file only when the save succeeded and the caller asked for it.
				// Every other result reopens the source and brings back the trim, rotation and
				// file from before.
				if (openNewVideoOnSuccess && saveResult == SaveResult.OK )
				{
					Open(outFilename, true, true);
				}
				else
				{
										// Reopen playing file
					Open(playingFile, true, true);

										// Global State - Update to match file player after reopen
					SetPlayerState(tempState);
				}
			}

			// An abort surfaces as an exception only after the player has been reopened. Other
			// failures return false.
			if (saveResult == SaveResult.Aborted)
			{
				throw new VideoUtilityException("Failed - save aborted");
			}
				
			return (saveResult == SaveResult.OK);
		}

		public SaveFormat[] GetSupportedSaveFormats()
		{
			// Called on the Player type rather than on _Player, so it works before any file is
			// open.
			return Player.GetSupportedSaveFormats();
		}

		public VideoProperties GetVideoProperties()
		{
			// Reads the properties of the stored file path through the Player type, not through
			// the open playback session.
			return Player.GetVideoProperties(_CurrentPlayerState._PlayingFile);
		}

		// ---------- Private Members

		private void LoadResources()
		{
			if(!_ResourcesLoaded)
			{
				// Resources are fetched before anything else because the TrimMode setter, the
				// tooltips and the menu texts below all read _Resources.
				_Resources = IXVEVO.CUE.Video.Res.ResourceFactory.Resources;

				_StartPositionStatusString = _Resources.StringResourceManager.GetString("StatusLabelStartPosition");
				_EndPositionStatusString = _Resources.StringResourceManager.GetString("StatusLabelEndPosition");

                // Assigning the property to itself reruns its setter now that _Resources is
                // loaded, so the tooltips and panel texts are filled in.
                TrimMode = TrimMode;

				// Set Menu checkboxes based on internal flags not on resource strings
				_LoopMenuItem.Checked = _Loop;

				// Bitmaps come from the skin, and the texts and tooltips come from the string
				// resources. Update methods called before this point would find the bitmaps still
				// null.
				LoadAllButtonBitmaps();
				LoadToolTips();
				LoadMenuItems();

				// Set last, so a failure partway through lets a later call retry the whole load.
				_ResourcesLoaded = true;
			}
		}

		private void LoadMenuItems()
		{
			// Control Specific Items
			_PlayPauseMenuItem.Text = _Resources.StringResourceManager.GetString("PlayPauseMenuItem");
			_StopMenuItem.Text = _Resources.StringResourceManager.GetString("StopMenuItem");
			_LoopMenuItem.Text = _Resources.StringResourceManager.GetString("LoopMenuItem");
			_VolumeUpMenuItem.Text = _Resources.StringResourceManager.GetString("VolumeUpMenuItem");
			_VolumeDownMenuItem.Text = _Resources.StringResourceManager.GetString("VolumeDownMenuItem");
			_MuteMenuItem.Text = _Resources.StringResourceManager.GetString("MuteMenuItem");
		}

		private void LoadAllButtonBitmaps()
		{
			// Skin ids are relative paths under the skin. Exactly five bitmaps are loaded, one for
			// each button image used by the Update methods.
			_PlayBitmap = Skin.GetBitmapByID("vt\\vt-Play.png");
			_StopBitmap = Skin.GetBitmapByID("vt\\vt-Stop.png");
			_PauseBitmap = Skin.GetBitmapByID("vt\\vt-Pause.png");
			_MuteBitmap = Skin.GetBitmapByID("vt\\vt-Mute.png");
			_UnmuteBitmap = Skin.GetBitmapByID("vt\\vt-Unmute.png");
		}

		private void LoadToolTips()
		{
			// Replaces the designer tooltips. The play button starts with the Play tooltip, and
			// UpdateVideoControls later swaps it to Pause while playing.
			_ToolTip.SetToolTip(_VolumeControl, _Resources.StringResourceManager.GetString("VolumeSliderToolTip"));
			_ToolTip.SetToolTip(_PlayPauseButton, _Resources.StringResourceManager.GetString("PlayButtonToolTip"));
			_ToolTip.SetToolTip(_StopButton, _Resources.StringResourceManager.GetString("StopButtonPlaybackToolTip"));
			_ProgressBar.DecreaseNudgerToolTipText = _Resources.StringResourceManager.GetString("DecreaseNudgerToolTip");
			_ProgressBar.IncreaseNudgerToolTipText = _Resources.StringResourceManager.GetString("IncreaseNudgerToolTip");
			_ProgressBar.KnobToolTipText = _Resources.StringResourceManager.GetString("KnobToolTip");
			_ProgressBar.MinLimitToolTipText = _Resources.StringResourceManager.GetString("MinLimitToolTip");
			_ProgressBar.MaxLimitToolTipText = _Resources.StringResourceManager.GetString("MaxLimitToolTip");
			_PositionStatusBarPanel.ToolTipText = _Resources.StringResourceManager.GetString("StatusPositionToolTip");
		}

		protected void UpdateAudioControls()
		{
			// Empty unless a Mute or Unmute branch sets it. The None branch raises its event with
			// this empty label.
			string statusLabel = "";

			// The Mute and Unmute branches read _Resources, so they need LoadResources to have run
			// first. The None branch does not read it.
			switch (_CurrentPlayerState._AudioState)
			{
				case AudioState.Mute:
					_MuteButton.Image = _MuteBitmap;
					_MuteButton.Enabled = true;
					_MuteMenuItem.Enabled = true;
					_MuteMenuItem.Checked = true;
					// While muted, the volume up and down items are disabled but the slider stays
					// enabled, so the user can set the level that UnMuteAudio will apply.
					_VolumeUpMenuItem.Enabled = false;
					_VolumeDownMenuItem.Enabled = false;
					_VolumeControl.Enabled = true;
					statusLabel = _Resources.StringResourceManager.GetString("StatusLabelMute");
					OnAudioStateChanged(AudioState.Mute, statusLabel);
					_ToolTip.SetToolTip(_MuteButton, _Resources.StringResourceManager.GetString("UnmuteButtonToolTip"));
					break;

				case AudioState.Unmute:
					_MuteButton.Image = _UnmuteBitmap;
					_MuteButton.Enabled = true;
					_MuteMenuItem.Enabled = true;
					_MuteMenuItem.Checked = false;
					_VolumeUpMenuItem.Enabled = true;
					_VolumeDownMenuItem.Enabled = true;
					_VolumeControl.Enabled = true;
					statusLabel = _Resources.StringResourceManager.GetString("StatusLabelSound");
					OnAudioStateChanged(AudioState.Unmute, statusLabel);
					_ToolTip.SetToolTip(_MuteButton, _Resources.StringResourceManager.GetString("MuteButtonToolTip"));
					break;

				case AudioState.None:
					_MuteButton.Image = _UnmuteBitmap;
					_MuteButton.Enabled = false;
					_MuteMenuItem.Enabled = false;
					_VolumeUpMenuItem.Enabled = false;
					_VolumeDownMenuItem.Enabled = false;
					// With no audio, every audio control is disabled, and the button shows the
					// unmute image.
					_VolumeControl.Enabled = false;
					OnAudioStateChanged(AudioState.None, statusLabel);
					break;
			}
		}

		protected void UpdateVideoControls()
		{
			// Set Video Control Buttons
			string statusLabel = "";
			
			// The Playing, Paused and Stopped branches each read _Resources. Only Playing shows
			// the pause image, and only Stopped disables the stop button and stop menu item.
			switch (_CurrentPlayerState._VideoState)
			{
				case VideoState.Playing: 
					statusLabel = _Resources.StringResourceManager.GetString("StatusLabelPlaying");
					_StateStatusBarPanel.Text = statusLabel;
					_PlayPauseButton.Image = _PauseBitmap;
					_StopButton.Image = _StopBitmap;
					_PlayPauseButton.Enabled = true;
					_StopButton.Enabled = true;
					_StopMenuItem.Enabled = true;
					_StateStatusBarPanel.ToolTipText = _Resources.StringResourceManager.GetString("StatusPlayingToolTip");
					OnVideoStateChanged(VideoState.Playing, statusLabel);
					_ToolTip.SetToolTip(_PlayPauseButton, _Resources.StringResourceManager.GetString("PauseButtonToolTip"));
					break;

				case VideoState.Paused:
					statusLabel = _Resources.StringResourceManager.GetString("StatusLabelPaused");
					_StateStatusBarPanel.Text = statusLabel;
					_PlayPauseButton.Image = _PlayBitmap;
					_StopButton.Image = _StopBitmap;
					_PlayPauseButton.Enabled = true;
					_StopButton.Enabled = true;
					_StopMenuItem.Enabled = true;
					_StateStatusBarPanel.ToolTipText = _Resources.StringResourceManager.GetString("StatusPausedToolTip");
					OnVideoStateChanged(VideoState.Paused, statusLabel);
					_ToolTip.SetToolTip(_PlayPauseButton, _Resources.StringResourceManager.GetString("PlayButtonToolTip"));
					break;

				case VideoState.Stopped:
					statusLabel = _Resources.StringResourceManager.GetString("StatusLabelStopped");
					_StateStatusBarPanel.Text = statusLabel;
					_PlayPauseButton.Image = _PlayBitmap;
					_StopButton.Image = _StopBitmap;
					_PlayPauseButton.Enabled = true;					
					_StopButton.Enabled = false;
					_StopMenuItem.Enabled = false;
					_StateStatusBarPanel.ToolTipText = _Resources.StringResourceManager.GetString("StatusStoppedToolTip");
					OnVideoStateChanged(VideoState.Stopped, statusLabel);
					_ToolTip.SetToolTip(_PlayPauseButton, _Resources.StringResourceManager.GetString("PlayButtonToolTip"));
					break;

				// None leaves the status text empty and disables play and stop, since there is
				// nothing to act on.
				case VideoState.None:
					_StateStatusBarPanel.Text = statusLabel;
					_PlayPauseButton.Image = _PlayBitmap;
					_StopButton.Image = _StopBitmap;
					_PlayPauseButton.Enabled = false;
					_StopButton.Enabled = false;
					_StopMenuItem.Enabled = false;
					OnVideoStateChanged(VideoState.None, statusLabel);
					break;
			}
		}

		protected void UpdateProgressBar()
		{
			// Integer truncation drops fractions. For example, a position of 30 in a 120-long clip
			// with _MaxProgressBar at 100 gives slider value 25.
			_CurrentPlayerState._PlayingPosition = _Player.GetPlayPosition();
			int progressValue = (int) ((_CurrentPlayerState._PlayingPosition / _Player.DurationTotalTime)*_MaxProgressBar);

			_ProgressBar.Value = progressValue;
			
			// A value that does not change between ticks counts toward _MaxTries, so a player that
			// stops reporting progress still ends playback.
			if (_PreviousProgressValue == _ProgressBar.Value)
			{
				// This logic is used only to OpMode.VideoPlayback,
				// In some instance, the Player did not return value for PlayPosition, however the ProgressBar is not reaching max value.
				// by using this logic it will stopped the PlayBack. Never mind that the slider will not reach max value.

				_NumTries++;
			}
			else
			{
				_PreviousProgressValue = _ProgressBar.Value;
				_NumTries = 0;
			}

			// Ends at the end trim mark, not the slider maximum, or after more than _MaxTries
			// stalled ticks. With _Loop set it stops and then plays again, so each loop starts
			// from the start mark.
			if (_ProgressBar.Value >= _ProgressBar.MaxSliderValue || _NumTries > _MaxTries)
			{
				// Stop moves back to the start mark, so looping with Play restarts from the start
				// of the trimmed range, not from zero.
				Stop();
				if (_Loop)
				{
					Play();
				}
			}
			
			// Pumps pending window messages while the timer drives playback, so clicks and
			// repaints are handled between ticks.
			Application.DoEvents();
		}
		
		protected void RefreshPlaybackWindow()
		{
			// Nothing to zoom with no player or no open file. Zoom failures are ignored, and the
			// actual and max factors keep their old values.
			if (_Player == null || _CurrentPlayerState._PlayingFile == "")
			{
				return;
			}
			
			// Zoom is asked for only when the open file is a video, so audio files keep the old
			// zoom factors.
			if (_CurrentPlayerState._IsVideoFile)
			{
				try
				{
					_Player.SetPlaybackZoomFactor(
						_CurrentPlayerState._DesiredVideoDisplayZoomFactor,
						out _CurrentPlayerState._ActualVideoDisplayZoomFactor,
						out _CurrentPlayerState._MaxVideoDisplayZoomFactor);
				}
				catch
				{
				}
			}
		}

		protected void SaveSettingToRegistry()
		{
			try
			{
				// Stores the slider value, not the mute level, so a control disposed while muted
				// still saves the last audible level.
				RegistryKey reg = Microsoft.Win32.Registry.CurrentUser;
				// CreateSubKey makes the per-user key when it is missing. Failures are ignored, so
				// a lost volume setting never blocks closing.
				RegistryKey skRegKeyApplicationInfo = reg.CreateSubKey(_RegKey);
				skRegKeyApplicationInfo.SetValue(_RegKeyNameVolumeLevel, _VolumeControl.Value);
			}
			catch
			{
				/* ignore errors */
			}
		}

		protected void RetrieveSettingFromRegistry()
		{
			try
			{
				RegistryKey reg = Microsoft.Win32.Registry.CurrentUser;
				RegistryKey skRegKeyApplicationInfo = reg.OpenSubKey(_RegKey);
				// OpenSubKey returns null when the key is missing, and the next call then throws
				// into the empty catch. A value that is not an int fails the cast below and is
				// also ignored.
				object skRegKeyObject = skRegKeyApplicationInfo.GetValue(_RegKeyNameVolumeLevel);

				// Only a stored value inside the slider range is applied. A missing key or value
				// keeps the designer default, and any error is swallowed.
				if (skRegKeyObject != null &&
					_VolumeControl.Maximum >= (int)skRegKeyObject && 
					_VolumeControl.Minimum <= (int)skRegKeyObject)
				{
					_VolumeControl.Value = (int)skRegKeyObject;
				}
			}
			catch
			{
				/* ignore errors */
			}
		}

		protected override void Dispose( bool disposing )
		{
			// Volume is written only when a player exists, and before the player is closed.
			if (_Player != null)
			{
				// Saving the volume and closing the player happen for both disposing values, while
				// only the component container depends on disposing.
				SaveSettingToRegistry();
				_Player.Close(OpMode.VideoPlayback);
			}

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		// Event helper functions *****************
		public event PlayErrorEventHandler PlayErrorEvent
		{
			// Handlers are stored in the inherited Events list under the static key, and
			// OnPlayError fetches them by the same key.
			add
			{
				this.Events.AddHandler(_PlayErrorEvent, value);
			}
			remove
			{
				this.Events.RemoveHandler(_PlayErrorEvent, value);
			}
		}

		public event VideoStateChangedEventHandler VideoStateChangedEvent
		{
			add
			{
				this.Events.AddHandler(_VideoStateChangedEvent, value);
			}
			remove
			{
				this.Events.RemoveHandler(_VideoStateChangedEvent, value);
			}
		}

		public event AudioStateChangedEventHandler AudioStateChangedEvent
		{
			add
			{
				this.Events.AddHandler(_AudioStateChangedEvent, value);
			}
			remove
			{
				this.Events.RemoveHandler(_AudioStateChangedEvent, value);
			}
		}

		// Control Helper functions ******************
		private void PlayPauseClicked()
		{
			// Stopped and Paused both lead to Play, and Playing leads to Pause. A state of None
			// does nothing. Exceptions are turned into PlayError events instead of escaping the
			// click handler.
			switch (_CurrentPlayerState._VideoState)
			{
				case VideoState.Stopped:
					try
					{
						Play();
					}
					catch (Exception ex)
					{
						OnPlayError(PlayError.PlayErr, ex.ToString());
					}
					break;

				case VideoState.Playing:
					try
					{
						Pause();
					}
					catch (Exception ex)
					{
						OnPlayError(PlayError.PauseErr, ex.ToString());
					}
					break;

				case VideoState.Paused:
					try
					{
						Play();
					}
					catch (Exception ex)
					{
						OnPlayError(PlayError.PlayErr, ex.ToString());
					}
					break;
			}
		}
		
		private void StopClicked()
		{
			// Like PlayPauseClicked, this reports a failure through the PlayError event rather
			// than throwing to the caller.
			try
			{
				Stop();
			}
			catch(Exception ex)
			{
				OnPlayError(PlayError.StopErr, ex.ToString());
			}
		}

		private void SetPositionStatusBarPanelText()
		{
			// Divides by 1000 and shows two decimals, so with factor 1 a value of 1500 reads
			// "1.50". The separator follows the current culture.
			_PositionStatusBarPanel.Text = string.Format(CultureInfo.CurrentCulture, "{0} / {1}",
				(_ProgressBar.Value * _SliderRangeFactor / 1000).ToString("0.00", CultureInfo.CurrentCulture), (_ProgressBar.Maximum * _SliderRangeFactor / 1000).ToString("0.00", CultureInfo.CurrentCulture));
		}
		
		private void RefreshStartStatus()
		{
			// Before LoadResources has read the format strings the panel stays empty;
			// LoadResources reapplies TrimMode once they are read.
			if (_TrimMode && _StartPositionStatusString != null)
			{
				// _StartPositionStatusString is a format string from resources. Its {0} receives
				// the time text.
				string value = (_ProgressBar.MinSliderValue * _SliderRangeFactor/1000).ToString("0.00", CultureInfo.CurrentCulture);
				_StartStatusBarPanel.Text = string.Format(CultureInfo.CurrentCulture, _StartPositionStatusString, value);
			}
			else
			{
				_StartStatusBarPanel.Text = string.Empty;
			}
		}
		
		private void RefreshEndStatus()
		{
			// Mirrors RefreshStartStatus for the end mark, reading MaxSliderValue.
			if (_TrimMode && _EndPositionStatusString != null)
			{
				string value = (_ProgressBar.MaxSliderValue * _SliderRangeFactor/1000).ToString("0.00", CultureInfo.CurrentCulture);
				_EndStatusBarPanel.Text = string.Format(CultureInfo.CurrentCulture, _EndPositionStatusString, value);
			}
			else
			{
				_EndStatusBarPanel.Text = string.Empty;
			}
		}
		
		// VF Designer support
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PlaybackControl));
            this._VolumeControl = new Slider();
            this._PlayPauseButton = new IXVEVO.CUE.Windows.Controls.OneVoice.OVButton();
            this._StopButton = new IXVEVO.CUE.Windows.Controls.OneVoice.OVButton();
            this._MuteButton = new IXVEVO.CUE.Windows.Controls.OneVoice.OVButton();
            this._ProgressBar = new IXVEVO.CUE.Video.SliderWithMarks();
            this._ControlPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
            this._StatusBar = new IXVEVO.CUE.Windows.Controls.LimitedL10N.StatusBar();
            this._StateStatusBarPanel = new System.Windows.Forms.StatusBarPanel();
            this._StartStatusBarPanel = new System.Windows.Forms.StatusBarPanel();
            this._EndStatusBarPanel = new System.Windows.Forms.StatusBarPanel();
            this._PositionStatusBarPanel = new System.Windows.Forms.StatusBarPanel();
            this._ProgressTimer = new System.Windows.Forms.Timer(this.components);
            this._ContextMenu = new IXVEVO.CUE.Windows.Controls.OneVoice.OVContextMenu();
            this._PlayPauseMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._StopMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._LoopMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._Divider1MenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._VolumeUpMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._VolumeDownMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._MuteMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this._ControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._StateStatusBarPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._StartStatusBarPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._EndStatusBarPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._PositionStatusBarPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // _VolumeControl
            // 
            this._VolumeControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._VolumeControl.Cursor = System.Windows.Forms.Cursors.Hand;
            this._VolumeControl.Font = ((System.Drawing.Font)(resources.GetObject("_VolumeControl.Font")));
            this._VolumeControl.LargeChange = 10;
            this._VolumeControl.Location = ((System.Drawing.Point)(resources.GetObject("_VolumeControl.Location")));
            this._VolumeControl.Maximum = 0;
            this._VolumeControl.Minimum = -5000;
            this._VolumeControl.Name = "_VolumeControl";
            this._VolumeControl.Size = ((System.Drawing.Size)(resources.GetObject("_VolumeControl.Size")));
            this._VolumeControl.SmallChange = 1;
            this._VolumeControl.TabIndex = 4;
            this._VolumeControl.TabStop = false;
            this._VolumeControl.TickFrequency = 200;
            this._ToolTip.SetToolTip(this._VolumeControl, resources.GetString("_VolumeControl.ToolTip"));
            this._VolumeControl.Value = -2500;
            this._VolumeControl.Enter += new System.EventHandler(this.GeneralControls_Enter);
            this._VolumeControl.Scroll += new System.EventHandler(this.OnVolumeControlValueChanged);
            // 
            // _PlayPauseButton
            // 
            this._PlayPauseButton.Font = ((System.Drawing.Font)(resources.GetObject("_PlayPauseButton.Font")));
            this._PlayPauseButton.Image = null;
            this._PlayPauseButton.Location = ((System.Drawing.Point)(resources.GetObject("_PlayPauseButton.Location")));
            this._PlayPauseButton.Name = "_PlayPauseButton";
            this._PlayPauseButton.Size = ((System.Drawing.Size)(resources.GetObject("_PlayPauseButton.Size")));
            this._PlayPauseButton.TabIndex = 0;
            this._PlayPauseButton.TabStop = false;
            this._PlayPauseButton.Text = resources.GetString("_PlayPauseButton.Text");
            this._ToolTip.SetToolTip(this._PlayPauseButton, resources.GetString("_PlayPauseButton.ToolTip"));
            this._PlayPauseButton.Click += new System.EventHandler(this._PlayPauseButton_Click);
            this._PlayPauseButton.Enter += new System.EventHandler(this.GeneralControls_Enter);
            // 
            // _StopButton
            // 
            this._StopButton.Font = ((System.Drawing.Font)(resources.GetObject("_StopButton.Font")));
            this._StopButton.Image = null;
            this._StopButton.Location = ((System.Drawing.Point)(resources.GetObject("_StopButton.Location")));
            this._StopButton.Name = "_StopButton";
            this._StopButton.Size = ((System.Drawing.Size)(resources.GetObject("_StopButton.Size")));
            this._StopButton.TabIndex = 1;
            this._StopButton.TabStop = false;
            this._StopButton.Text = resources.GetString("_StopButton.Text");
            this._ToolTip.SetToolTip(this._StopButton, resources.GetString("_StopButton.ToolTip"));
            this._StopButton.Click += new System.EventHandler(this._StopButton_Click);
            this._StopButton.Enter += new System.EventHandler(this.GeneralControls_Enter);
            // 
            // _MuteButton
            // 
            this._MuteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._MuteButton.Font = ((System.Drawing.Font)(resources.GetObject("_MuteButton.Font")));
            this._MuteButton.Image = null;
            this._MuteButton.Location = ((System.Drawing.Point)(resources.GetObject("_MuteButton.Location")));
            this._MuteButton.Name = "_MuteButton";
            this._MuteButton.Size = ((System.Drawing.Size)(resources.GetObject("_MuteButton.Size")));
            this._MuteButton.TabIndex = 3;
            this._MuteButton.TabStop = false;
            this._MuteButton.Text = resources.GetString("_MuteButton.Text");
            this._ToolTip.SetToolTip(this._MuteButton, resources.GetString("_MuteButton.ToolTip"));
            this._MuteButton.Click += new System.EventHandler(this._MuteButton_Click);
            this._MuteButton.Enter += new System.EventHandler(this.GeneralControls_Enter);
            // 
            // _ProgressBar
            // 
            this._ProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._ProgressBar.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this._ProgressBar.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this._ProgressBar.BackColor = System.Drawing.SystemColors.ControlDark;
            this._ProgressBar.Cursor = System.Windows.Forms.Cursors.Hand;
            this._ProgressBar.Font = ((System.Drawing.Font)(resources.GetObject("_ProgressBar.Font")));
            this._ProgressBar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._ProgressBar.LargeChange = 10;
            this._ProgressBar.Location = ((System.Drawing.Point)(resources.GetObject("_ProgressBar.Location")));
            this._ProgressBar.Maximum = 100;
            this._ProgressBar.MaxSliderValue = 100;
            this._ProgressBar.Minimum = -100;
            this._ProgressBar.MinSliderValue = -100;
            this._ProgressBar.Name = "_ProgressBar";
            this._ProgressBar.NudgerButtonsVisible = true;
            this._ProgressBar.Size = ((System.Drawing.Size)(resources.GetObject("_ProgressBar.Size")));
            this._ProgressBar.SmallChange = 1;
            this._ProgressBar.TabIndex = 2;
            this._ProgressBar.TickFrequency = 20;
            this._ProgressBar.TickStyle = IXVEVO.CUE.Windows.Controls.OneVoice.TickStyles.None;
            this._ToolTip.SetToolTip(this._ProgressBar, resources.GetString("_ProgressBar.ToolTip"));
            this._ProgressBar.UseLimitMarks = false;
            this._ProgressBar.Value = 0;
            this._ProgressBar.MaxValueChanged += new System.EventHandler(this._ProgressBar_MaxValueChanged);
            this._ProgressBar.ValueChanged += new System.EventHandler(this._ProgressBar_ValueChanged);
            this._ProgressBar.MinValueChanged += new System.EventHandler(this._ProgressBar_MinValueChanged);
            this._ProgressBar.Scroll += new System.EventHandler(this._ProgressBar_Scroll);
            // 
            // _ControlPanel
            // 
            this._ControlPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this._ControlPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this._ControlPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._ControlPanel.Controls.Add(this._StatusBar);
            this._ControlPanel.Controls.Add(this._ProgressBar);
            this._ControlPanel.Controls.Add(this._PlayPauseButton);
            this._ControlPanel.Controls.Add(this._StopButton);
            this._ControlPanel.Controls.Add(this._VolumeControl);
            this._ControlPanel.Controls.Add(this._MuteButton);
            this._ControlPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._ControlPanel.Font = ((System.Drawing.Font)(resources.GetObject("_ControlPanel.Font")));
            this._ControlPanel.ForeColor = System.Drawing.SystemColors.Control;
            this._ControlPanel.Location = ((System.Drawing.Point)(resources.GetObject("_ControlPanel.Location")));
            this._ControlPanel.Name = "_ControlPanel";
            this._ControlPanel.Size = ((System.Drawing.Size)(resources.GetObject("_ControlPanel.Size")));
            this._ControlPanel.TabIndex = 5;
            this._ToolTip.SetToolTip(this._ControlPanel, resources.GetString("_ControlPanel.ToolTip"));
            this._ControlPanel.Enter += new System.EventHandler(this.GeneralControls_Enter);
            this._ControlPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this._ControlPanel_MouseDown);
            // 
            // _StatusBar
            // 
            this._StatusBar.Font = ((System.Drawing.Font)(resources.GetObject("_StatusBar.Font")));
            this._StatusBar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._StatusBar.Location = ((System.Drawing.Point)(resources.GetObject("_StatusBar.Location")));
            this._StatusBar.Name = "_StatusBar";
            this._StatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this._StateStatusBarPanel,
            this._StartStatusBarPanel,
            this._EndStatusBarPanel,
            this._PositionStatusBarPanel});
            this._StatusBar.ShowPanels = true;
            this._StatusBar.Size = ((System.Drawing.Size)(resources.GetObject("_StatusBar.Size")));
            this._StatusBar.SizingGrip = false;
            this._StatusBar.TabIndex = 6;
            this._StatusBar.Text = resources.GetString("_StatusBar.Text");
            this._ToolTip.SetToolTip(this._StatusBar, resources.GetString("_StatusBar.ToolTip"));
            this._StatusBar.Enter += new System.EventHandler(this.GeneralControls_Enter);
            this._StatusBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this._StatusBar_MouseDown);
            // 
            // _StateStatusBarPanel
            // 
            this._StateStatusBarPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("_StateStatusBarPanel.Alignment")));
            this._StateStatusBarPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this._StateStatusBarPanel.Icon = ((System.Drawing.Icon)(resources.GetObject("_StateStatusBarPanel.Icon")));
            this._StateStatusBarPanel.MinWidth = ((int)(resources.GetObject("_StateStatusBarPanel.MinWidth")));
            this._StateStatusBarPanel.Text = resources.GetString("_StateStatusBarPanel.Text");
            this._StateStatusBarPanel.ToolTipText = resources.GetString("_StateStatusBarPanel.ToolTipText");
            this._StateStatusBarPanel.Width = ((int)(resources.GetObject("_StateStatusBarPanel.Width")));
            // 
            // _StartStatusBarPanel
            // 
            this._StartStatusBarPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("_StartStatusBarPanel.Alignment")));
            this._StartStatusBarPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this._StartStatusBarPanel.Icon = ((System.Drawing.Icon)(resources.GetObject("_StartStatusBarPanel.Icon")));
            this._StartStatusBarPanel.MinWidth = ((int)(resources.GetObject("_StartStatusBarPanel.MinWidth")));
            this._StartStatusBarPanel.Text = resources.GetString("_StartStatusBarPanel.Text");
            this._StartStatusBarPanel.ToolTipText = resources.GetString("_StartStatusBarPanel.ToolTipText");
            this._StartStatusBarPanel.Width = ((int)(resources.GetObject("_StartStatusBarPanel.Width")));
            // 
            // _EndStatusBarPanel
            // 
            this._EndStatusBarPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("_EndStatusBarPanel.Alignment")));
            this._EndStatusBarPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this._EndStatusBarPanel.Icon = ((System.Drawing.Icon)(resources.GetObject("_EndStatusBarPanel.Icon")));
            this._EndStatusBarPanel.MinWidth = ((int)(resources.GetObject("_EndStatusBarPanel.MinWidth")));
            this._EndStatusBarPanel.Text = resources.GetString("_EndStatusBarPanel.Text");
            this._EndStatusBarPanel.ToolTipText = resources.GetString("_EndStatusBarPanel.ToolTipText");
            this._EndStatusBarPanel.Width = ((int)(resources.GetObject("_EndStatusBarPanel.Width")));
            // 
            // _PositionStatusBarPanel
            // 
            this._PositionStatusBarPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("_PositionStatusBarPanel.Alignment")));
            this._PositionStatusBarPanel.Icon = ((System.Drawing.Icon)(resources.GetObject("_PositionStatusBarPanel.Icon")));
            this._PositionStatusBarPanel.MinWidth = ((int)(resources.GetObject("_PositionStatusBarPanel.MinWidth")));
            this._PositionStatusBarPanel.Text = resources.GetString("_PositionStatusBarPanel.Text");
            this._PositionStatusBarPanel.ToolTipText = resources.GetString("_PositionStatusBarPanel.ToolTipText");
            this._PositionStatusBarPanel.Width = ((int)(resources.GetObject("_PositionStatusBarPanel.Width")));
            // 
            // _ProgressTimer
            // 
            this._ProgressTimer.Enabled = true;
            this._ProgressTimer.Tick += new System.EventHandler(this._ProgressTimer_Tick);
            // 
            // _ContextMenu
            // 
            this._ContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._PlayPauseMenuItem,
            this._StopMenuItem,
            this._LoopMenuItem,
            this._Divider1MenuItem,
            this._VolumeUpMenuItem,
            this._VolumeDownMenuItem,
            this._MuteMenuItem});
            this._ContextMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_ContextMenu.RightToLeft")));
            this._PlayPauseMenuItem.Index = 0;
            this._PlayPauseMenuItem.Text = resources.GetString("_PlayPauseMenuItem.Text");
            this._PlayPauseMenuItem.Click += new System.EventHandler(this._PlayPauseMenuItem_Click);
            this._StopMenuItem.Index = 1;
            this._StopMenuItem.Text = resources.GetString("_StopMenuItem.Text");
            this._StopMenuItem.Click += new System.EventHandler(this._StopMenuItem_Click);
            this._LoopMenuItem.Index = 2;
            this._LoopMenuItem.Text = resources.GetString("_LoopMenuItem.Text");
            this._LoopMenuItem.Click += new System.EventHandler(this._LoopMenuItem_Click);
            this._Divider1MenuItem.Index = 3;
            this._Divider1MenuItem.Text = resources.GetString("_Divider1MenuItem.Text");
            this._VolumeUpMenuItem.Index = 4;
            this._VolumeUpMenuItem.Text = resources.GetString("_VolumeUpMenuItem.Text");
            this._VolumeUpMenuItem.Click += new System.EventHandler(this._VolumeUpMenuItem_Click);
            this._VolumeDownMenuItem.Index = 5;
            this._VolumeDownMenuItem.Text = resources.GetString("_VolumeDownMenuItem.Text");
            this._VolumeDownMenuItem.Click += new System.EventHandler(this._VolumeDownMenuItem_Click);
            this._MuteMenuItem.Index = 6;
            this._MuteMenuItem.Text = resources.GetString("_MuteMenuItem.Text");
            this._MuteMenuItem.Click += new System.EventHandler(this._VolumeMuteMenuItem_Click);
            // 
            // PlaybackControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ContextMenu = this._ContextMenu;
            this.Controls.Add(this._ControlPanel);
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "PlaybackControl";
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this._ToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Enter += new System.EventHandler(this.GeneralControls_Enter);
            this._ControlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._StateStatusBarPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._StartStatusBarPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._EndStatusBarPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._PositionStatusBarPanel)).EndInit();
            this.ResumeLayout(false);

		}

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Clicks on the control's own surface move focus to the slider, the same as the status
            // bar and panel handlers below.
            _ProgressBar.Focus();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // Focus always goes to the progress slider, so keyboard input reaches the slider from
            // any part of the control.
            _ProgressBar.Focus();
        }

		// Load Handler
	    protected override void OnLoad(EventArgs e)
		{
			
			// Skin colors are read only at run time, because the skin and resources are loaded
			// only outside the designer.
			if (!DesignMode)
			{
				LoadResources();

				_BackgroundColor = Skin.GetColor("Grey5");

				_PlayPauseButton.MouseOverBackColor = Skin.GetColor("Grey1");
				_PlayPauseButton.MouseDownBackColor = Skin.GetColor("Grey4");
				
				_StopButton.MouseOverBackColor = Skin.GetColor("Grey1");
				_StopButton.MouseDownBackColor = Skin.GetColor("Grey4");

				_MuteButton.MouseOverBackColor = Skin.GetColor("Grey1");
				_MuteButton.MouseDownBackColor = Skin.GetColor("Grey4");
			}
		
			// In design mode _BackgroundColor is never set, so the default Color is applied.
			BackColor = _BackgroundColor;

			base.OnLoad (e);
		}

		// Events
		protected virtual void OnPlayError(PlayError err, string errMsg)
		{
			// A null handler means nobody subscribed, and the event is then skipped. The message
			// is passed to handlers as ErrorMessage.
			PlayErrorEventHandler handler = (PlayErrorEventHandler)(this.Events[_PlayErrorEvent]);
			PlayErrorEventArgs args = new PlayErrorEventArgs();
			args.PlayError = err;
			args.ErrorMessage = errMsg;

			if (handler != null)
				handler(this, args);
		}

		protected virtual void OnVideoStateChanged(VideoState state, string msg)
		{
			VideoStateChangedEventArgs args = new VideoStateChangedEventArgs();
			// Only the state goes into the event args. Subscribers read the state, not the status
			// label.
			args.VideoState = state;

			VideoStateChangedEventHandler handler = (VideoStateChangedEventHandler)(this.Events[_VideoStateChangedEvent]);

			if (handler != null)
				handler(this, args);
		}

		protected virtual void OnAudioStateChanged(AudioState state, string msg)
		{
			AudioStateChangedEventArgs args = new AudioStateChangedEventArgs();
			// Same pattern as OnVideoStateChanged, carrying only the audio state.
			args.AudioState = state;

			AudioStateChangedEventHandler handler = (AudioStateChangedEventHandler)(this.Events[_AudioStateChangedEvent]);

			if (handler != null)
				handler(this, args);
		}

		/// <summary>
		/// Wired to the volume slider's Scroll event in InitializeComponent. Failures from the
		/// player are swallowed, and the stored level is updated only after SetVolume succeeds.
		/// </summary>
		private void OnVolumeControlValueChanged(object sender, EventArgs e)
		{
			// Moving the slider while muted changes only the slider, and unmute applies it later.
			if (_CurrentPlayerState._AudioState == AudioState.Unmute)
			{
				try
				{
					_Player.SetVolume(_VolumeControl.Value);
					_CurrentPlayerState._VolumeLevel = _VolumeControl.Value;
				}
				catch
				{
				}
			}
		}

		private void _StatusBar_MouseDown(object sender, MouseEventArgs e)
		{
			_ProgressBar.Focus();
		}

		private void _StopMenuItem_Click(object sender, EventArgs e)
		{
			StopClicked();		
		}

		private void _LoopMenuItem_Click(object sender, EventArgs e)
		{
			// Flips the same field that the Loop property sets and keeps the check mark in step
			// with it.
			_Loop = !_Loop;
			_LoopMenuItem.Checked = _Loop;
		}

		private void _PlayPauseButton_Click(object sender, EventArgs e)
		{
			PlayPauseClicked();
		}

		private void _StopButton_Click(object sender, EventArgs e)
		{
			StopClicked();		
		}

		private void _MuteButton_Click(object sender, EventArgs e)
		{
			// Anything other than Mute, including None, leads to MuteAudio.
			if (_CurrentPlayerState._AudioState == AudioState.Mute)
			{
				try
				{
					UnMuteAudio();
				}
				catch (Exception ex)
				{
					OnPlayError(PlayError.UnMuteErr, ex.ToString());
				}
			}
			else
			{
				try
				{
					MuteAudio();
				}
				catch (Exception ex)
				{
					OnPlayError(PlayError.MuteErr, ex.ToString());
				}
			}
		}

		private void _VolumeUpMenuItem_Click(object sender, EventArgs e)
		{
			// Increase Volume only when AudioState is UnMute
			if (_CurrentPlayerState._AudioState == AudioState.Unmute)
			{
				try
				{
					// One step is an eighth of the slider range: (0 - -5000) / 8 = 625. Setting
					// Value past the range can throw, and the empty catch then leaves volume
					// unchanged.
					int newPos = _VolumeControl.Value + ((_VolumeControl.Maximum - _VolumeControl.Minimum) / _VolumeSliderMenuFactor);
					_VolumeControl.Value = newPos;

					_Player.SetVolume(newPos);
					_CurrentPlayerState._VolumeLevel = newPos;
				}
				catch
				{
				}
			}
		}
		
		/// <summary>
		/// Toggles mute the same way as the mute button, then refreshes the audio controls once
		/// more.
		/// </summary>
		private void _VolumeMuteMenuItem_Click(object sender, EventArgs e)
		{
			if (_CurrentPlayerState._AudioState == AudioState.Mute)
			{
				try
				{
					UnMuteAudio();
				}
				catch (Exception ex)
				{
					OnPlayError(PlayError.UnMuteErr, ex.ToString());
				}
			}
			else
			{
				try
				{
					MuteAudio();
				}
				catch (Exception ex)
				{
					OnPlayError(PlayError.MuteErr, ex.ToString());
				}
			}

			// The mute and unmute methods already refresh the controls. This second refresh also
			// runs when they threw.
			UpdateAudioControls();
		}
		
		private void _VolumeDownMenuItem_Click(object sender, EventArgs e)
		{
			// Decrease Volume only when AudioState is UnMute
			if (_CurrentPlayerState._AudioState == AudioState.Unmute)
			{
				try
				{
					// With the slider range from -5000 to 0 this lowers the level by 625, so -2500
					// becomes -3125. From -4800 the result is -5425, which lies outside the range.
					int newPos = _VolumeControl.Value - ((_VolumeControl.Maximum - _VolumeControl.Minimum) / _VolumeSliderMenuFactor);
					_VolumeControl.Value = newPos;

					_Player.SetVolume(newPos);
					_CurrentPlayerState._VolumeLevel = newPos;
				}
				catch
				{
				}
			}
		}

		private void _ProgressBar_ValueChanged(object sender, EventArgs e)
		{
			// Keeps the position panel in step with every value change, whether it comes from the
			// timer, Stop or a drag.
			SetPositionStatusBarPanelText();		
		}

		private void _PlayPauseMenuItem_Click(object sender, EventArgs e)
		{
			PlayPauseClicked();		
		}

		private void _ProgressBar_MinValueChanged(object sender, EventArgs e)
		{
			// Copies the start mark, converted to time, into the trim positions that Save and
			// SetPlayerState read, then refreshes the start panel.
			_CurrentPlayerState._TrimPositions._Left = StartTime;
			RefreshStartStatus();
		}

		private void _ProgressBar_MaxValueChanged(object sender, EventArgs e)
		{
			// Copies the end mark into the trim positions for Save and SetPlayerState, then
			// refreshes the end panel.
			_CurrentPlayerState._TrimPositions._Right = EndTime;
			RefreshEndStatus();
		}

		// Events	
		private void _ProgressTimer_Tick(object sender, EventArgs e)
		{
			// The timer always runs. Progress is only polled while the state is Playing.
			if (_CurrentPlayerState._VideoState == VideoState.Playing)
			{
				// Only Playing is polled, so a paused or stopped player does not advance the stall
				// counter.
				UpdateProgressBar();
			}
		}

		private void _ProgressBar_Scroll(object sender, EventArgs e)
		{
			if (_CurrentPlayerState._VideoState == VideoState.Playing)
			{
				Pause();
			}

			// Same slider-to-time scaling as in Stop. Pausing first makes a drag move a still
			// frame instead of fighting the timer.
			double playPos = _ProgressBar.Value * _Player.DurationTotalTime * (1.0/_MaxProgressBar);
			_Player.SetPlayPosition(playPos);
			_CurrentPlayerState._PlayingPosition = playPos;
		}

		private void GeneralControls_Enter(object sender, EventArgs e)
		{
			// Every focusable part sends focus to the progress slider, so keyboard input always
			// goes to the slider.
			_ProgressBar.Focus();
		}

		private void _ControlPanel_MouseDown(object sender, MouseEventArgs e)
		{
			_ProgressBar.Focus();
		}
    }
}
