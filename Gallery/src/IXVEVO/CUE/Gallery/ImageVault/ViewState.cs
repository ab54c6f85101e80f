/*
 * Serializable value type holding two view settings; fields default to false and null.
 */
using System;

namespace IXVEVO.CUE.Gallery.ImageVault
{
    [Serializable]
    public struct ViewState
    {
        public bool _ShowSeparators;
        public string _HeaderLabel;
    }
}
