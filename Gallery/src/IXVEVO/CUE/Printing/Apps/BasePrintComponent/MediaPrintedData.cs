/*
 * Holds the component ID, copy count, page count and paper size of one print. The constructor sets
 * all four fields, and the class exposes them only through getters, so an instance keeps its
 * values once it is built.
 */
using System.Drawing.Printing;
using IXVEVO.CUE.Printing;
using IXVEVO.CUE.Printing.Apps;
using IXVEVO.CUE.Printing.Apps.PhotoPrint;

namespace IXVEVO.CUE.Printing.Apps.BasePrintComponent
{
    public class MediaPrintedData
    {
        private PrintComponentID _ComponentID;
        private int _NumCopies;
        private int _NumPages;
        private System.Drawing.Printing.PaperSize _PaperSize;


        public PrintComponentID ComponentID
        {
            get { return _ComponentID; }
        }


        public int NumCopies
        {
            get { return _NumCopies; }
        }


        public int NumPages
        {
            get { return _NumPages; }
        }


        public System.Drawing.Printing.PaperSize PaperSize
        {
            get { return _PaperSize; }
        }


        /// <summary>
        /// Nothing is checked here, so a count of zero or a negative count, or a null paper size,
        /// is stored exactly as passed.
        /// </summary>
        public MediaPrintedData(PrintComponentID componentID, int numCopies, int numPages,
            System.Drawing.Printing.PaperSize paperSize)
        {
            _ComponentID = componentID;
            _NumCopies = numCopies;
            _NumPages = numPages;
            _PaperSize = paperSize;
        }
    } // class MediaPrintedData
}
