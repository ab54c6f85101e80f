/*
 * Carries a progress report for a named bitmap operation as event data: the operation name, a
 * progress percentage and a cancel flag. Handlers can read and change all three through the public
 * properties.
 */
using System;
using Microsoft.Win32;
using IXVEVO.CUE.Utilities.Diagnostics;

namespace IXVEVO.CUE.ImageLibrary.Drawing
{
    public class BitmapOperationProgressArgs: EventArgs
    {
        #region member variables
        private string _OperationName;
        private int _OperationProgressPercent;
        private bool _OperationCancel;
        private object _CallerContext;
        #endregion

        #region accessors
        public string OperationName
        {
            get { return _OperationName; }
            set { _OperationName = value; }
        }
        /// <summary>
        /// No range check is made, so any int given to the constructor or setter is stored as is.
        /// </summary>
        public int OperationProgressPercent
        {
            get { return _OperationProgressPercent; }
            set { _OperationProgressPercent = value; }
        }
        public bool OperationCancel
        {
            get { return _OperationCancel; }
            set { _OperationCancel = value; }
        }

        #endregion


        #region Constructor

        public BitmapOperationProgressArgs(string operationName,
                                                int operationProgressPercent,
                                                object callerContext)
        {
            _OperationName = operationName;
            _OperationProgressPercent = operationProgressPercent;
            // Each new report starts not cancelled, and a handler sets OperationCancel to true to
            // ask for a stop.
            _OperationCancel = false;
            _CallerContext = callerContext;
        }

        #endregion

    }
}
