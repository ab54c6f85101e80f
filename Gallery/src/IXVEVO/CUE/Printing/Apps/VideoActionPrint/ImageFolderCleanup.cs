namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
    /// <summary>
    /// determine how to manage the image folder contents
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum ImageFolderCleanup
    {
        /// <summary>
        /// doesn't cleanup the image folder
        /// </summary>
        None   = 0,
        /// <summary>
        /// cleanup the image folder once when create the object
        /// </summary>
        OnInit = 1,
        /// <summary>
        /// cleanup the image folder once when destroy the object
        /// </summary>
        OnExit = 2,
        /// <summary>
        /// cleanup the image folder once when create and destroy the object
        /// </summary>
        OnInitAndExit = 3
    }
}
