/*
 * Event arguments that carry a PhotoPrintData object to handlers. The constructor stores the given
 * object, and the settable property lets a handler read it or replace it with another instance,
 * including null.
 */
namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
    public class GetPhotoPrintDataEventArgs : System.EventArgs
    {
        private PhotoPrintData _PhotoPrintData = null;

        // Class Constructors
        public GetPhotoPrintDataEventArgs(PhotoPrintData printData)
        {
            _PhotoPrintData = printData;
        }

        // Class Accessors (i.e., Properties)
        public PhotoPrintData PhotoPrintData
        {
            get { return _PhotoPrintData; }
            set { _PhotoPrintData = value; }
        }
    } // GetPhotoPrintDataEventArgs class
} // IXVEVO.CUE.Printing.Apps.PhotoPrint namespace
