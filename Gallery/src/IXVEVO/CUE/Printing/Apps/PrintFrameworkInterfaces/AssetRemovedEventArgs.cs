/*
 * Bundles an asset and an integer index for AssetRemoved handlers; the pair is fixed at
 * construction because the properties have no setters.
 */
using System;
using IXVEVO.CUE.Gallery.Asset;

namespace IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces 
{
    // Event structure used for the AssetRemoved event
    public class AssetRemovedEventArgs : EventArgs
    {
        private AssetBase _AssetRemoved;
        private int _Index;

        public AssetBase AssetRemoved
        {
            get { return _AssetRemoved; }
        }
        public int Index {
            get { return _Index; }
        }
        /// <summary>
        /// Takes the arguments as they come, with no null or range check on either.
        /// </summary>
        public AssetRemovedEventArgs(AssetBase asset, int index)
        {
            _AssetRemoved = asset;
            _Index = index;
        }
    }
}
