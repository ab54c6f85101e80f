/*
 * Two IComparer implementations sort IImageDate items, one by DateToSortBy and one by file name,
 * and either can be reversed. An item that is null, is not an IImageDate, or has an empty
 * AccessPathName counts as invalid. Invalid items sort before valid ones and tie with each other.
 */
using System;
using System.IO;
using System.Drawing.Imaging;
using System.Collections;

namespace IXVEVO.CUE.Utilities.Imaging
{
    /// <summary>
    /// Compares two IImageDate objects according to their Date Given
    /// </summary>
    public class CompareByDateGiven : IComparer
    {
        /// <summary>
        /// When true, Compare negates its result, which flips both the order and the end of the
        /// list where invalid items land.
        /// </summary>
        bool _reverse = false;
        public CompareByDateGiven()
        {
            _reverse = false;
        }

        public CompareByDateGiven(bool reverse)
        {
            _reverse = reverse;
        }

        #region IComparer Members

        int IComparer.Compare(object x, object y)
        {

            int result = 0;

            IImageDate a, b;
            a = x as IImageDate;
            b = y as IImageDate;

            // If both items are invalid the result is 0; if only a is invalid it is -1; if only b
            // is invalid it is 1. E.g. sorting [valid, null] ascending puts null first, and
            // reversed puts it last.
            if ((a == null || a.AccessPathName.Length <= 0)
                &&
                (b == null || b.AccessPathName.Length <= 0))
            {
                result = 0;
            }
            else if (a == null || a.AccessPathName.Length <= 0)
            {
                result = -1;
            }
            else if (b == null || b.AccessPathName.Length <= 0)
            {
                result = 1;
            }
            else
            {
                DateTime adate = a.DateToSortBy;
                DateTime bdate = b.DateToSortBy;

                // A valid pair is ordered by DateToSortBy alone, so items with equal dates tie
                // regardless of their paths.
                result = adate.CompareTo(bdate);
            }

            // Negation also turns the -1 and 1 from the invalid-item cases around.
            if (_reverse) result = -result;

            return result;

        }

        #endregion
    }

    /// <summary>
    /// Compares two IImageDate objects according to their file names
    /// </summary>
    public class CompareByFilename : IComparer
    {
        bool _reverse = false;
        public CompareByFilename()
        {
            _reverse = false;
        }

        public CompareByFilename(bool reverse)
        {
            _reverse = reverse;
        }

        #region IComparer Members

        int IComparer.Compare(object x, object y)
        {

            int result = 0;

            IImageDate a, b;
            a = x as IImageDate;
            b = y as IImageDate;

            if ((a == null || a.AccessPathName.Length <= 0)
                &&
                (b == null || b.AccessPathName.Length <= 0))
            {
                result = 0;
            }
            else if (a == null || a.AccessPathName.Length <= 0)
            {
                result = -1;
            }
            else if (b == null || b.AccessPathName.Length <= 0)
            {
                result = 1;
            }
            else
            {
                // Only the name part is compared, so the directory is ignored. The comparison
                // ignores case under the current culture; e.g. C:\b\Apple.jpg and D:\a\apple.JPG
                // compare equal (0).
                string afile = Path.GetFileName(a.AccessPathName);
                string bfile = Path.GetFileName(b.AccessPathName);

                result = string.Compare(afile, bfile, true, System.Globalization.CultureInfo.CurrentCulture);
            }

            if (_reverse) result = -result;

            return result;

        }


        #endregion
    }
}
