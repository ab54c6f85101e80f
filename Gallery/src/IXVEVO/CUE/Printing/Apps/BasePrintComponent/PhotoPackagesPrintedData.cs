/*
 * Holds the copy count, page count, package ID and template region of one photo-package print. Two
 * constructors fill the same four fields. One takes the PhotoPackageID directly. The other works
 * it out from a plain package number. Every field is read-only after construction.
 */
using System.Drawing.Printing;
using IXVEVO.CUE.Printing;
using IXVEVO.CUE.Printing.Apps;
using IXVEVO.CUE.Printing.Apps.PhotoPrint;

namespace IXVEVO.CUE.Printing.Apps.BasePrintComponent
{
    public class PhotoPackagesPrintedData
    {
        private int _NumCopies;
        private int _NumPages;
        private TemplateRegion _PackageRegion;
        private PhotoPackageID _PhotoPackage;


        public int NumCopies
        {
            get { return _NumCopies; }
        }


        public int NumPages
        {
            get { return _NumPages; }
        }


        public TemplateRegion PackageRegion
        {
            get { return _PackageRegion; }
        }


        public PhotoPackageID PhotoPackage
        {
            get { return _PhotoPackage; }
        }


        /// <summary>
        /// The values are stored as given, with no range checks on the counts and no null check on
        /// the region.
        /// </summary>
        public PhotoPackagesPrintedData(int numCopies, int numPages, PhotoPackageID photoPackage,
            TemplateRegion packageRegion)
        {
            _NumCopies = numCopies;
            _NumPages = numPages;
            _PhotoPackage = photoPackage;
            _PackageRegion = packageRegion;
        }


        /// <summary>
        /// Numbers 1 to 4 map to PACKAGE_1 through PACKAGE_4. Any other value, such as 0, 5 or -1,
        /// becomes PACKAGE_CUSTOM, so the original number can't be read back from PhotoPackage. The
        /// counts and the region are stored unchecked.
        /// </summary>
        public PhotoPackagesPrintedData(int numCopies, int numPages, int packageNumber, TemplateRegion packageRegion)
        {
            _NumCopies = numCopies;
            _NumPages = numPages;
            _PackageRegion = packageRegion;
            switch (packageNumber)
            {
                case 1:
                    _PhotoPackage = PhotoPackageID.PACKAGE_1;
                    break;
                case 2:
                    _PhotoPackage = PhotoPackageID.PACKAGE_2;
                    break;
                case 3:
                    _PhotoPackage = PhotoPackageID.PACKAGE_3;
                    break;
                case 4:
                    _PhotoPackage = PhotoPackageID.PACKAGE_4;
                    break;
                default:
                    _PhotoPackage = PhotoPackageID.PACKAGE_CUSTOM;
                    break;
            }
        }
    } // class PhotoPackagesPrintedData
}
