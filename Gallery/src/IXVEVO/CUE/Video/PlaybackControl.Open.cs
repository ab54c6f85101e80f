using System;
using System.Drawing;

namespace IXVEVO.CUE.Video
{
	public partial class PlaybackControl
	{
		public PlaybackControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The volume level is kept per user between sessions.
			_RegKey = "Software\\Velvito-Calmelix\\DigitalImaging\\Video";
			_RegKeyNameVolumeLevel = "VolumeLevel";

			// Nothing is open yet: no file, no video or sound state, the video fitted to the window.
			_CurrentPlayerState._PlayingFile = "";
			_CurrentPlayerState._VideoState = VideoState.None;
			_CurrentPlayerState._AudioState = AudioState.None;
			_CurrentPlayerState._RotateType = RotateFlipType.RotateNoneFlipNone;
			_CurrentPlayerState._DesiredVideoDisplayZoomFactor = ZoomToFitFactor;

			_Player = new Player();

			RetrieveSettingFromRegistry();

			UpdateVideoControls();
			UpdateAudioControls();
		}

		/// <summary>
		/// Opens a file for playback and starts playing it, or with showFirstFrame shows its first
		/// frame paused. The slider runs over the whole clip, one step a frame (a millisecond for
		/// a file that counts no frames), with the trim marks at both ends; the sound keeps its
		/// mute state and the volume slider's level.
		/// </summary>
		private void Open(string location, bool isVideoFile, bool showFirstFrame)
		{
			_HPDebug.CallStack(0);

			LoadResources();

			Close();
			_CurrentPlayerState._VideoState = VideoState.None;

			_Player.Open(location, isVideoFile ? OpMode.VideoPlayback : OpMode.AudioPlayback);

			_CurrentPlayerState._PlayingFile = location;
			_CurrentPlayerState._IsVideoFile = isVideoFile;
			_CurrentPlayerState._PlayingPosition = 0;
			_CurrentPlayerState._RotateType = RotateFlipType.RotateNoneFlipNone;

			if (_Player.DurationTotalFrames > 0)
			{
				_MaxProgressBar = (int)_Player.DurationTotalFrames;
			}
			else
			{
				_MaxProgressBar = Math.Max(1, (int)Math.Ceiling(_Player.DurationTotalTime));
			}
			_SliderRangeFactor = _Player.DurationTotalTime / _MaxProgressBar;

			_ProgressBar.Minimum = 0;
			_ProgressBar.Maximum = _MaxProgressBar;
			_ProgressBar.MinSliderValue = 0;
			_ProgressBar.MaxSliderValue = _MaxProgressBar;
			_ProgressBar.Value = 0;
			_PreviousProgressValue = 0;
			_NumTries = 0;

			_CurrentPlayerState._TrimPositions._Left = StartTime;
			_CurrentPlayerState._TrimPositions._Right = EndTime;
			RefreshStartStatus();
			RefreshEndStatus();
			SetPositionStatusBarPanelText();

			if (!_Player.HasAudio())
			{
				_CurrentPlayerState._AudioState = AudioState.None;
				UpdateAudioControls();
			}
			else if (_CurrentPlayerState._AudioState == AudioState.Mute)
			{
				MuteAudio();
			}
			else
			{
				UnMuteAudio();
			}

			RefreshPlaybackWindow();

			if (showFirstFrame)
			{
				Pause();
			}
			else
			{
				Play();
			}
		}
	}
}
