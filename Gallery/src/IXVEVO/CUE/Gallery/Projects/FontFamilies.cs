/*
 * Keeps an ordered, growable list of System.Drawing.FontFamily objects under an optional name, and
 * exposes it through ICollection so callers can count, enumerate and copy it. Items enter only
 * through Add and are read back by position through the indexer.
 */
using System;
using System.Collections;
using System.Drawing;

namespace IXVEVO.CUE.Gallery.Projects
{
    /// <summary>
    /// Summary description for FontFamilies.
    /// </summary>
    public class FontFamilies : ICollection
    {
        # region Methods and Properties
        
        public string CollectionName
        {
            get
            { 
                return _CollectionName; 
                }
            set
            {
                _CollectionName = value; 
            }
        }

        public System.Drawing.FontFamily this[int index] 
		{
			get 
			{
				// The cast holds because Add accepts only FontFamily; an index below zero or not
				// below Count makes ArrayList throw ArgumentOutOfRangeException.
				return (FontFamily)_Items[index];
			}
		}

        public void CopyTo(Array a, int index) 
		{
			_Items.CopyTo(a, index);
		}

        public int Count 
		{
			get 
			{ return _Items.Count; }
		}

        public object SyncRoot 
		{
			// Locking goes through the collection object itself, and IsSynchronized reports false,
			// so shared use needs a lock on SyncRoot.
			get { return this; }
		}

        public bool IsSynchronized
		{
			get { return false; }
		}

        public IEnumerator GetEnumerator() 
		{
			return _Items.GetEnumerator();
		}

        public void Add(System.Drawing.FontFamily newFontFamily) 
		{
			_Items.Add(newFontFamily);
		}

        #endregion

        # region Constructors, Destructor, Finalizer, and Members
        
        private string _CollectionName;
        /// <summary>
        /// This is created along with the instance, so a new collection is empty rather than null.
        /// </summary>
        private ArrayList _Items = new ArrayList();

        #endregion

    } // end of FontFamilies

} // end of namespace IXVEVO.CUE.Gallery.Projects
