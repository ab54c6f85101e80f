/*
 * Carries a Sorted value to SortOrderChange handlers through a read-only property. OVTreeView
 * creates it only when sorting is turned off, so the value it passes is false.
 */
using System;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
        {
        public class SortOrderChangeEventArgs:System.EventArgs
                {
                private bool _SortOrderChange = false;
                public SortOrderChangeEventArgs(bool sortOrderChange)
                        {
                        this._SortOrderChange = sortOrderChange;
                        }

                public bool SortOrderChange
                        {
                        get
                                {
                                return _SortOrderChange;
                                }
                        }
                }
        }
