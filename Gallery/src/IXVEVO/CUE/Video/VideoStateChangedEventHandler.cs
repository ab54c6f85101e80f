using System;

namespace IXVEVO.CUE.Video
{
    /// <summary>
    /// Delegate VideoStateChanged
    /// </summary>
    public delegate void VideoStateChangedEventHandler(Object sender, VideoStateChangedEventArgs e);
	
}
