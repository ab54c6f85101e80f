/*
 * Hands AssetSelected handlers an asset and an integer index, both assigned once by the
 * constructor and readable afterwards only through getters.
 */
using System;
using IXVEVO.CUE.Gallery.Asset;

namespace IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces 
{
    // Event structure used for the AssetSelected event
    public class AssetSelectedEventArgs : EventArgs
    {
        private AssetBase _AssetSelected;
        private int _Index;

        public AssetBase AssetSelected
        {
            get { return _AssetSelected; }
        }
        public int Index {
            get { return _Index; }
        }
        /// <summary>
        /// Keeps both values exactly as passed, with no null or range check on either.
        /// </summary>
        public AssetSelectedEventArgs(AssetBase asset, int index)
        {
            _AssetSelected = asset;
            _Index = index;
        }
    }
}
