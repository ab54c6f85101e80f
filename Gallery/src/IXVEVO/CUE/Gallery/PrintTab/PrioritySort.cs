using System;
using System.Collections;
using System.Runtime.InteropServices;
using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;

namespace IXVEVO.CUE.Gallery.PrintTab
{
    // For manual incremental printing.
	[ComVisible(false)]
    public class PrioritySort: IComparer
    {
        public PrioritySort()
        {}

        /// <summary>
        /// Method to compare two IPrioritySortable objects passed to it
        /// </summary>
        /// <param name="x">The first item.</param>
        /// <param name="y">The second item.</param>
        /// <returns>0 if the priority of the items
        /// is the same, -1 if the priority of the first
        /// item is lesser than the second item and 1
        /// if the priority of the first item is higher
        /// than the second item.</returns>
        public int Compare(Object x, Object y)
        {
            // The casts throw InvalidCastException for any non-null object that is not
            // IPrioritySortable.
            IPrioritySortable a, b;
            a = (IPrioritySortable)x;
            b = (IPrioritySortable)y;

            // Guard against a null.
            if (a == null && b != null)
            {
                // Null sorts before any non-null item, and two nulls are equal, so the order stays
                // consistent.
                return -1;
            }
            else if (a != null && b == null)
            {
                return 1;
            }
            else if (a == null && b == null)
            {
                return 0;
            }

            // Ascending order: the lower priority comes first. CompareTo may return any
            // sign-valued number, not only -1 or 1.
            return (a.Priority).CompareTo(b.Priority);
        }
    }
}
