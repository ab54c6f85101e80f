using System;

namespace IXVEVO.CUE.Video
{
    /// <summary>
    /// Delegate PlayerError
    /// </summary>
    public delegate void PlayErrorEventHandler(Object sender, PlayErrorEventArgs e);
	
}
