// Stand-in for the native video engine's player (Interop.torrorel.PlayerClass, a COM server
// that renders into a window). Plain: it draws nothing. It keeps the open file, the window, the
// state, the position (100-ns units), the volume and the rotation, and "plays" by moving the
// position on a timer in real time up to the stop position (the end of the file).
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using Interop.torrorel;

namespace ComServers.VideoEngine
{
    [Guid("61987B86-87B8-4222-88DC-B0EA2BDB6CAF")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class PlayerClass : IPlayer2
    {
        const int TimerPeriod = 40;                 // ms between position moves
        const double MaxZoomFactor = 4.0;
        const int SilentVolume = -10000;            // volume is in hundredths of a decibel, 0 is full

        private readonly object _Lock = new object();
        private VideoFile _File;
        private int _Window;
        private int _NotifyingWindow;
        private PLAYBACK_SIZE _WindowSize = PLAYBACK_SIZE.PLAYBACK_SIZE_ORIGINAL;
        private PLAYER_STATE _State = PLAYER_STATE.PLAYER_STATE_UNKNOWN;
        private long _Position;
        private long _StartPosition;
        private long _StopPosition;
        private int _Volume;
        private ROTATE_TYPE _Rotation = ROTATE_TYPE.RotateNoneFlipNone;
        private double _ZoomFactor;
        private Timer _Timer;
        private Stopwatch _Clock = new Stopwatch();

        public void OpenVideoFile(string bstrFilename)
        {
            Open(bstrFilename);
        }

        public void OpenAudioFile(string bstrFilename)
        {
            Open(bstrFilename);
        }

        private void Open(string fileName)
        {
            VideoFile file = VideoFile.Open(fileName);
            lock (_Lock)
            {
                StopTimer();
                _File = file;
                _State = PLAYER_STATE.PLAYER_STATE_STOPPED;
                _Position = 0;
                _StartPosition = 0;
                _StopPosition = file.Duration;
            }
        }

        public void Play()
        {
            lock (_Lock)
            {
                RequireFile();
                if (_Position >= _StopPosition)
                {
                    _Position = _StartPosition;
                }
                _State = PLAYER_STATE.PLAYER_STATE_PLAYING;
                _Clock.Restart();
                if (_Timer == null)
                {
                    _Timer = new Timer(Tick, null, TimerPeriod, TimerPeriod);
                }
            }
        }

        public void Pause()
        {
            lock (_Lock)
            {
                RequireFile();
                Advance();
                StopTimer();
                _State = PLAYER_STATE.PLAYER_STATE_PAUSED;
            }
        }

        public void Stop()
        {
            lock (_Lock)
            {
                RequireFile();
                Advance();
                StopTimer();
                _State = PLAYER_STATE.PLAYER_STATE_STOPPED;
            }
        }

        public void CleanUp()
        {
            lock (_Lock)
            {
                StopTimer();
                _File = null;
                _Window = 0;
                _State = PLAYER_STATE.PLAYER_STATE_UNKNOWN;
                _Position = _StartPosition = _StopPosition = 0;
                _Rotation = ROTATE_TYPE.RotateNoneFlipNone;
            }
        }

        public PLAYER_STATE GetPlayerState()
        {
            lock (_Lock)
            {
                return _State;
            }
        }

        public void IsSeekable(out bool vbByPosition, out bool vbByFrame, out bool vbByTime)
        {
            lock (_Lock)
            {
                RequireFile();
                vbByPosition = vbByFrame = vbByTime = true;
            }
        }

        public void GetDuration(out long llFrames, out long llTime)
        {
            lock (_Lock)
            {
                RequireFile();
                llFrames = _File.TotalFrames;
                llTime = _File.Duration;
            }
        }

        public int PlaybackWindow
        {
            set { lock (_Lock) { _Window = value; } }
        }

        public PLAYBACK_SIZE PlaybackWindowSize
        {
            set { lock (_Lock) { _WindowSize = value; } }
        }

        public long CurrentPosition
        {
            get
            {
                lock (_Lock)
                {
                    Advance();
                    return _Position;
                }
            }
            set
            {
                lock (_Lock)
                {
                    RequireFile();
                    _Position = Math.Max(0, Math.Min(value, _File.Duration));
                    _Clock.Restart();
                }
            }
        }

        public int NotifyingWindow
        {
            set { lock (_Lock) { _NotifyingWindow = value; } }
        }

        // A file without a sound stream has no volume to set, as with the engine.
        public int Volume
        {
            get
            {
                lock (_Lock)
                {
                    RequireAudio();
                    return _Volume;
                }
            }
            set
            {
                lock (_Lock)
                {
                    RequireAudio();
                    if (value < SilentVolume || value > 0)
                    {
                        throw new ArgumentOutOfRangeException("Volume", value, "The volume runs from -10000 to 0.");
                    }
                    _Volume = value;
                }
            }
        }

        public void SetPlayPositions(long llStartPosition, long llStopPosition)
        {
            lock (_Lock)
            {
                RequireFile();
                _StartPosition = Math.Max(0, llStartPosition);
                _StopPosition = Math.Min(llStopPosition, _File.Duration);
                _Position = Math.Max(_StartPosition, Math.Min(_Position, _StopPosition));
            }
        }

        // 0 asks to fit the window; other factors are kept within the largest this player allows.
        public double SetPlaybackZoomFactor(double lDesireDisplayZoomFactor, out double plActualDisplayZoomFactor)
        {
            lock (_Lock)
            {
                RequireFile();
                _ZoomFactor = Math.Max(0.0, Math.Min(lDesireDisplayZoomFactor, MaxZoomFactor));
                plActualDisplayZoomFactor = _ZoomFactor;
                return MaxZoomFactor;
            }
        }

        public ROTATE_TYPE Rotate
        {
            set { lock (_Lock) { _Rotation = value; } }
        }

        private void Tick(object state)
        {
            lock (_Lock)
            {
                Advance();
            }
        }

        // Moves a playing position on by the time since the last move; at the stop position the
        // playback ends there.
        private void Advance()
        {
            if (_State != PLAYER_STATE.PLAYER_STATE_PLAYING)
            {
                return;
            }
            _Position += _Clock.ElapsedTicks * 10000000L / Stopwatch.Frequency;
            _Clock.Restart();
            if (_Position >= _StopPosition)
            {
                _Position = _StopPosition;
                _State = PLAYER_STATE.PLAYER_STATE_STOPPED;
                StopTimer();
            }
        }

        private void StopTimer()
        {
            if (_Timer != null)
            {
                _Timer.Dispose();
                _Timer = null;
            }
            _Clock.Reset();
        }

        private void RequireFile()
        {
            if (_File == null)
            {
                throw new InvalidOperationException("No media file is open.");
            }
        }

        private void RequireAudio()
        {
            RequireFile();
            if (!_File.HasAudio)
            {
                throw new NotSupportedException("The file has no sound.");
            }
        }
    }
}
