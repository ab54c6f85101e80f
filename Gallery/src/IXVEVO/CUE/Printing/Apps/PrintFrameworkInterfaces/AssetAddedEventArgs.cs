/*
 * Carries an asset and an integer index to AssetAdded handlers; both are set once in the
 * constructor and exposed only through getters.
 */
using System;
using IXVEVO.CUE.Gallery.Asset;

namespace IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces 
{
    // Event structure used for the AssetAdded event
    public class AssetAddedEventArgs : EventArgs
    {
        private AssetBase _AssetAdded;
        private int _Index;

        public AssetBase AssetAdded
        {
            get { return _AssetAdded; }
        }
        public int Index {
            get { return _Index; }
        }
        /// <summary>
        /// Stores both arguments as given, with no null or range check on either.
        /// </summary>
        public AssetAddedEventArgs(AssetBase asset, int index)
        {
            _AssetAdded = asset;
            _Index = index;
        }
    }
}
