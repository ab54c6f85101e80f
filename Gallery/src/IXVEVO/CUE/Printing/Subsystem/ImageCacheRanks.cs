using System;

namespace IXVEVO.CUE.Printing.Subsystem
{
    internal partial class ImageCache
    {
        /// <summary>
        /// marks the slot at index as the most recently used (rank 0) and ages every other slot by
        /// one, up to the oldest rank, so the slot used longest ago has the highest rank and is
        /// replaced next.
        /// </summary>
        /// <param name="index">Int32 - the slot just used</param>
        private static void IncreaseOtherRanks(int index)
        {
            for (int i = 0; i < _ImgLRURank.Length; i++)
            {
                if (i != index && _ImgLRURank[i] < _ImgLRURank.Length - 1)
                {
                    _ImgLRURank[i]++;
                }
            }
            _ImgLRURank[index] = 0;
        }
    }
}
