using IXVEVO.CUE.Utilities.WorldPhoto;

namespace IXVEVO.CUE.Printing.Apps.BasePrintComponent
{
    /// <summary>
    /// ImagesPrintedData
    /// </summary>
    public class ImagesPrintedData
    {
        /// <summary>
        /// Only the ComponentID and this array are read by the counting code shown. The array is
        /// stored by reference, not copied.
        /// </summary>
        private CountImageSizeData[] _ArrayCountImageSize;
        private PrintComponentID _ComponentID;
        private int _NumCopies;

        /// <summary>
        /// ArrayCountImageSize
        /// </summary>
        public CountImageSizeData[] ArrayCountImageSize
        {
            get { return _ArrayCountImageSize; }
        }

        /// <summary>
        /// ComponentID
        /// </summary>
        public PrintComponentID ComponentID
        {
            get { return _ComponentID; }
        }

        /// <summary>
        /// NumCopies
        /// </summary>
        public int NumCopies
        {
            get { return _NumCopies; }
        }

        /// <summary>
        /// ImagesPrintedData
        /// </summary>
        /// <param name="componentID"></param>
        /// <param name="numCopies"></param>
        /// <param name="countImageSizeArray"></param>
        public ImagesPrintedData(PrintComponentID componentID, int numCopies, CountImageSizeData[] countImageSizeArray)
        {
            _ArrayCountImageSize = countImageSizeArray;
            _ComponentID = componentID;
            _NumCopies = numCopies;
        } // end of -- ImagesPrintedData(PrintComponentID componentID, int numCopies, CountImageSizeData[] countImageSizeArray)
    } // end of -- class ImagesPrintedData
} // end of -- namespace IXVEVO.CUE.Printing.Apps.BasePrintComponent
