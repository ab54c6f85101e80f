using System;

namespace IXVEVO.CUE.Video
{
    /// <summary>
    /// Delegate AudioStateChanged
    /// </summary>
    public delegate void AudioStateChangedEventHandler(Object sender, AudioStateChangedEventArgs e);
	
}
