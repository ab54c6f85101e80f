/*
 * Event data carrying the image URL of a selected tray item, set once by the constructor and
 * exposed read-only.
 */
namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
    using System;
    using System.Windows.Forms;
    
    public class TrayItemSelectEventArgs : EventArgs
    {
        #region Public properties
        public string ImageURL
        {
            get
            {
                return _ImageURL;
            }
        }
        #endregion

        #region Protected and Private members
        private string _ImageURL = string.Empty;
        #endregion

        #region Construction
        public TrayItemSelectEventArgs(String imageURL)
        {
            // The constructor always overwrites the empty-string default, so a null argument
            // leaves ImageURL null.
            _ImageURL = imageURL;
        }
        #endregion
    }
}
