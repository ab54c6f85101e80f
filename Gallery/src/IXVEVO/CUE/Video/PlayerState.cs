using System;
using System.Drawing;

namespace IXVEVO.CUE.Video
{
    /// <summary>
    /// The start and end trim marks of a clip, in milliseconds.
    /// </summary>
    public struct TrimPositions
    {
        public double _Left;
        public double _Right;
    }

    /// <summary>
    /// What the playback control shows: the open file, its position (ms), rotation, trim marks,
    /// playing and sound state, volume and zoom. A value type, so a copy keeps the state of the
    /// moment it was taken (Save restores it after reopening the file).
    /// </summary>
    public struct PlayerState
    {
        public string _PlayingFile;
        public bool _IsVideoFile;
        public double _PlayingPosition;
        public RotateFlipType _RotateType;
        public TrimPositions _TrimPositions;
        public VideoState _VideoState;
        public AudioState _AudioState;
        public int _VolumeLevel;
        public double _DesiredVideoDisplayZoomFactor;
        public double _ActualVideoDisplayZoomFactor;
        public double _MaxVideoDisplayZoomFactor;
    }
}
