/*
 * Holds the on/off state of twelve trace categories and a list of listener descriptions. This is
 * the object written to and read from the XML options file. Each category has its own bool
 * property. SwitchSetting packs those same twelve fields into one TraceOptionFlag value or unpacks
 * them from one, so a change made through either view shows in the other. All flags start false
 * and the listener list starts empty. SwitchSetting is marked XmlIgnore and stores nothing of its
 * own.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;

namespace IXVEVO.CUE.Utilities.Diagnostics
{
    /// <summary>
    /// Root element with no namespace. IsNullable false means a null root is not written as nil.
    /// </summary>
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class TraceOptions
    {
        public TraceOptions()
        {
        }

        #region Private Member Variables
        private bool _DoLogExceptions = false;
        private bool _DoLogEnters = false;
        private bool _DoLogExits = false;
        private bool _DoLogWarnings = false;
        private bool _DoLogErrors = false;
        private bool _DoLogInfo = false;
        private bool _DoLogData = false;
        private bool _DoLogInteropEnter = false;
        private bool _DoLogInteropExit = false;
        private bool _DoLogPerformance = false;
        private bool _DoLogDetailedInfo = false;
        private bool _DoLogDetailedData = false;
        /// <summary>
        /// Starts as an empty collection, so Count and Add work on a fresh object. The setter can
        /// still replace it with null, and TraceOptionSwitch.LoadTraceListeners would then throw
        /// when it reads Count.
        /// </summary>
        private TraceListenerTypeCollection _TraceListeners = new TraceListenerTypeCollection();
        #endregion Private Member Variables

        #region Accessors and Mutators
        /// <summary>
        /// Derived from the twelve fields on every get. It is excluded from XML, so the file holds
        /// only the individual bools.
        /// </summary>
        [XmlIgnoreAttribute]
        public TraceOptionFlag SwitchSetting
        {
            get
            {
                // Starts with no bits set and ORs in one flag for each enabled field. With only
                // Enter and Error true, the result is Enter | Error.
                TraceOptionFlag tempFlags = 0;

                if (_DoLogExceptions) tempFlags |= TraceOptionFlag.Exception;
                if (_DoLogEnters) tempFlags |= TraceOptionFlag.Enter;
                if (_DoLogExits) tempFlags |= TraceOptionFlag.Exit;
                if (_DoLogWarnings) tempFlags |= TraceOptionFlag.Warning;
                if (_DoLogErrors) tempFlags |= TraceOptionFlag.Error;
                if (_DoLogInfo) tempFlags |= TraceOptionFlag.Info;
                if (_DoLogData) tempFlags |= TraceOptionFlag.Data;
                if (_DoLogInteropEnter) tempFlags |= TraceOptionFlag.InteropEnter;
                if (_DoLogInteropExit) tempFlags |= TraceOptionFlag.InteropExit;
                if (_DoLogPerformance) tempFlags |= TraceOptionFlag.Performance;
                if (_DoLogDetailedInfo) tempFlags |= TraceOptionFlag.DetailedInfo;
                if (_DoLogDetailedData) tempFlags |= TraceOptionFlag.DetailedData;

                return tempFlags;
            }
            // Every field is overwritten, so any flag absent from value is switched off. Assigning
            // 0 disables all twelve. Setting Exit | Warning while Enter is on leaves only Exit and
            // Warning on. Bits other than the twelve named flags are dropped.
            set
            {
                if ((value & TraceOptionFlag.Exception) != 0)
                    _DoLogExceptions = true;
                else
                    _DoLogExceptions = false;

                if ((value & TraceOptionFlag.Enter) != 0)
                    _DoLogEnters = true;
                else
                    _DoLogEnters = false;

                if ((value & TraceOptionFlag.Exit) != 0)
                    _DoLogExits = true;
                else
                    _DoLogExits = false;

                if ((value & TraceOptionFlag.Warning) != 0)
                    _DoLogWarnings = true;
                else
                    _DoLogWarnings = false;

                if ((value & TraceOptionFlag.Error) != 0)
                    _DoLogErrors = true;
                else
                    _DoLogErrors = false;

                if ((value & TraceOptionFlag.Info) != 0)
                    _DoLogInfo = true;
                else
                    _DoLogInfo = false;

                if ((value & TraceOptionFlag.Data) != 0)
                    _DoLogData = true;
                else
                    _DoLogData = false;

                if ((value & TraceOptionFlag.InteropEnter) != 0)
                    _DoLogInteropEnter = true;
                else
                    _DoLogInteropEnter = false;

                if ((value & TraceOptionFlag.InteropExit) != 0)
                    _DoLogInteropExit = true;
                else
                    _DoLogInteropExit = false;

                if ((value & TraceOptionFlag.Performance) != 0)
                    _DoLogPerformance = true;
                else
                    _DoLogPerformance = false;

                if ((value & TraceOptionFlag.DetailedData) != 0)
                    _DoLogDetailedData = true;
                else
                    _DoLogDetailedData = false;

                if ((value & TraceOptionFlag.DetailedInfo) != 0)
                    _DoLogDetailedInfo = true;
                else
                    _DoLogDetailedInfo = false;
            }
        }

        /// <summary>
        /// Each bool property reads and writes the same field that SwitchSetting uses, and the XML
        /// writer serializes these properties one by one.
        /// </summary>
        public bool Exception
        {
            get
            {
                return _DoLogExceptions;
            }
            set
            {
                _DoLogExceptions = value;
            }
        }

        public bool Enter
        {
            get
            {
                return _DoLogEnters;
            }
            set
            {
                _DoLogEnters = value;
            }
        }

        public bool Exit
        {
            get
            {
                return _DoLogExits;
            }
            set
            {
                _DoLogExits = value;
            }
        }

        public bool Warning
        {
            get
            {
                return _DoLogWarnings;
            }
            set
            {
                _DoLogWarnings = value;
            }
        }

        public bool Error
        {
            get
            {
                return _DoLogErrors;
            }
            set
            {
                _DoLogErrors = value;
            }
        }

        public bool Info
        {
            get
            {
                return _DoLogInfo;
            }
            set
            {
                _DoLogInfo = value;
            }
        }

        public bool Data
        {
            get
            {
                return _DoLogData;
            }
            set
            {
                _DoLogData = value;
            }
        }

        public bool InteropEnter
        {
            get
            {
                return _DoLogInteropEnter;
            }
            set
            {
                _DoLogInteropEnter = value;
            }
        }

        public bool InteropExit
        {
            get
            {
                return _DoLogInteropExit;
            }
            set
            {
                _DoLogInteropExit = value;
            }
        }

        public bool Performance
        {
            get
            {
                return _DoLogPerformance;
            }
            set
            {
                _DoLogPerformance = value;
            }
        }

        public bool DetailedInfo
        {
            get
            {
                return _DoLogDetailedInfo;
            }
            set
            {
                _DoLogDetailedInfo = value;
            }
        }

        public bool DetailedData
        {
            get
            {
                return _DoLogDetailedData;
            }
            set
            {
                _DoLogDetailedData = value;
            }
        }

        /// <summary>
        /// The setter stores the given reference as is, so later changes to that collection show up
        /// here.
        /// </summary>
        public TraceListenerTypeCollection TraceListeners
        {
            get
            {
                return _TraceListeners;
            }
            set
            {
                _TraceListeners = value;
            }
        }
        #endregion  Accessors and Mutators
    }
}
