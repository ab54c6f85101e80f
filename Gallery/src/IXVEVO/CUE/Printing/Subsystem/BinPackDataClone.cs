using System;

namespace IXVEVO.CUE.Printing.Subsystem
{
	public partial class BinPackData
	{
        #region ICloneable Members
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance; the photo list is deep copied.
        /// </returns>
        public object Clone()
        {
            BinPackData that = (BinPackData)this.MemberwiseClone();
            that._PhotoList = (PhotoCollection)this._PhotoList.Clone();
            return that;
        }
        #endregion
	}
}
