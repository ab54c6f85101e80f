/*
 * Wraps a WorldSize so it can be shown and compared by its localized name. ToString looks up the
 * size's resource key in the string table, and Equals and GetHashCode both build on that text,
 * which keeps the two consistent.
 */
using System;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using IXVEVO.CUE.Utilities.WorldPhoto;
using System.Globalization;

namespace IXVEVO.CUE.Printing.Apps.QuickPrint
{
	public class PhotoSizeWrapper
	{
        private WorldSize _PhotoSize;
        private Resources _StringTable = ResourcesFactory.Resources;

		public PhotoSizeWrapper(WorldSize photoSize)
		{
			_PhotoSize = photoSize;
		}

        public WorldSize WorldSize
        {
            get {return _PhotoSize;}
            set {_PhotoSize = value;}
        }

        public override string ToString()
        {
            // local declarations
            string photoSize = string.Empty;

			try
			{
                // Any exception, such as one from a null size, yields an empty string instead of
                // propagating.
                photoSize = _StringTable.StringResourceManager.GetString(_PhotoSize.ResourceKeyName);
            }
			catch
			{
                photoSize = String.Empty;
			}

            return photoSize;
        } // ToString()

        public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			
            // local declarations
            bool bEquals = false;

			try
			{
                // Matches display names case-sensitively; an argument that is not a
                // PhotoSizeWrapper fails the cast and returns false.
                bEquals = (String.Compare(this.ToString(), ((PhotoSizeWrapper) obj).ToString(), false, CultureInfo.CurrentCulture) == 0);
			}
			catch
			{
				bEquals = false;
			}

			return bEquals;
		} // Equals()

		public override int GetHashCode() 
		{
			return this.ToString().GetHashCode();
		}

	}
}
