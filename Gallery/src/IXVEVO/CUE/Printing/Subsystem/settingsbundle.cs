/*
 * Holds print-setting helper types: wrappers that give PaperSize and PaperSource objects display
 * text and name-based equality, a typed list of paper-size wrappers whose IndexOf relies on that
 * equality, a value type pairing a size with its PrinterUnit, and EventArgs classes carrying a
 * changed printer name, paper size, tray or orientation. Two static helpers handle diagnostics.
 * PrintServiceTrace formats timestamped messages relative to one shared reference time.
 * PrintServiceTracing creates a single TraceOptionSwitch on first request and returns that same
 * instance to every later caller.
 */
namespace IXVEVO.CUE.Printing.Subsystem
{
    using System;
    using System.Collections;
    using System.Drawing.Printing;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
    
    [ComVisibleAttribute(false)]
    public class BackupSettingsWrapper
    {        
        public BackupSettingsWrapper()
        {
        }
    }

	/// <summary>
	/// Class PrintServiceTrace - Class is used for Print Service WinTrace Debug Messages
	/// </summary>
	[ComVisible(false), ClassInterface(ClassInterfaceType.None)]
	public sealed class PrintServiceTrace
	{
		/// <summary>
		/// Shared baseline for every message timestamp; it is set during static initialisation of
		/// the class and can be replaced through SetPerfTimingReference.
		/// </summary>
		private static DateTime _RefTime = DateTime.Now;

		// 
		// This assembly's name, as it appears in log file
		// 
		private const string _StrAssemblyName = "hpqprtsv";

		///<summary>
		/// Constructor - Private since there is no need to instantiate this class.
		/// </summary>
		private PrintServiceTrace()
		{
		}


		/// <summary>
		/// GetPerfTimingReference
		/// </summary>
		/// <returns>DateTime</returns>
		public static DateTime GetPerfTimingReference()
		{
			return _RefTime;
		}

		/// <summary>
		/// SetPerfTimingReference
		/// </summary>
		/// <param name="refTime">DateTime</param>
		public static void SetPerfTimingReference(DateTime refTime)
		{
			// Later timestamps count from refTime, so setting it at the start of an operation
			// makes the printed times measure that operation.
			_RefTime = refTime;
		}

		/// <summary>
		/// DebugMsg
		/// </summary>
		/// <param name="bSwitchOn">bool</param>
		/// <param name="strClass">string</param>
		/// <param name="strMethod">string</param>
		/// <param name="msg">string</param>
		public static void DebugMsg(bool bSwitchOn, string strClass, string strMethod, string msg)
		{
			// When the switch is false, no time or text is computed.
			if (bSwitchOn)
			{
				// 
				// The timestamp is seconds elapsed since the reference time
				// 
				TimeSpan ts = DateTime.Now - _RefTime;
				// Only the Minutes, Seconds and Milliseconds components are combined; for an
				// elapsed span of 1 h 2 min 3.456 s this gives 2*60 + 3 + 0.456 = 123.456, with
				// the hours left out.
				double dblTime = (Convert.ToDouble(ts.Minutes * 60 + ts.Seconds) + (Convert.ToDouble(ts.Milliseconds, System.Globalization.CultureInfo.InvariantCulture) / 1000));
				// The text takes the form "(123.456) [assembly.class.method] message", with the
				// time fixed to three decimals under invariant culture so the separator is always
				// a dot.
				string strMsg = String.Format("({0}) [{1}.{2}.{3}] {4}", dblTime.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture), _StrAssemblyName, strClass, strMethod, msg);
			}
		}

		/// <summary>
		/// TraceMsg
		/// </summary>
		/// <param name="bSwitchOn">bool</param>
		/// <param name="strClass">string</param>
		/// <param name="strMethod">string</param>
		/// <param name="msg">string</param>
		public static void TraceMsg(bool bSwitchOn, string strClass, string strMethod, string msg)
		{
			// Same switch check as DebugMsg; both methods build their text identically.
			if (bSwitchOn)
			{
				// 
				// The timestamp is seconds elapsed since the reference time
				// 
				TimeSpan ts = DateTime.Now - _RefTime;
				// Same calculation as in DebugMsg: minutes and seconds plus milliseconds over
				// 1000, with hours not included.
				double dblTime = (Convert.ToDouble(ts.Minutes * 60 + ts.Seconds) + (Convert.ToDouble(ts.Milliseconds, System.Globalization.CultureInfo.InvariantCulture) / 1000));
				string strMsg = String.Format("({0}) [{1}.{2}.{3}] {4}", dblTime.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture), _StrAssemblyName, strClass, strMethod, msg);
			}
		}

		/// <summary>
		/// CloseAndFlushOutputBuffers - flushes out the Trace buffers and Closes the winTrace.
		/// </summary>
		public static void CloseAndFlushOutputBuffers()
		{
			// Trace.Close flushes and then closes the listeners registered with
			// System.Diagnostics.Trace.
			System.Diagnostics.Trace.Close();
		}
	}

	#region PaperSizeChangedEventArgs Class
	[ClassInterface(ClassInterfaceType.None), ComVisible(false)]
	public class PaperSizeChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Carries the paper size selected by a change; it is fixed at construction and exposed
		/// read-only.
		/// </summary>
		public PaperSizeChangedEventArgs(PaperSize newPaperSize)
		{
			_NewPaperSize = newPaperSize;
		}

		private PaperSize _NewPaperSize = null;
		
		public PaperSize PaperSize 
		{
			get
			{
				return _NewPaperSize;
			}
		}
	}
	#endregion // PaperSizeChangedEventArgs Class

	#region PrinterChangedEventArgs Class
	[ClassInterface(ClassInterfaceType.None), ComVisible(false)]
	public class PrinterChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Carries the name of the newly selected printer, fixed at construction.
		/// </summary>
		public PrinterChangedEventArgs(string newPrinterName)
		{
			_NewPrinterName = newPrinterName;
		}

		private string _NewPrinterName = null;
		
		public string PrinterName 
		{
			get
			{
				return _NewPrinterName;
			}
		}
	}
	#endregion // PrinterChangedEventArgs Class

    #region OrientationChangedEventArgs Class
    [ClassInterface(ClassInterfaceType.None), ComVisible(false)]
    public class OrientationChangedEventArgs : EventArgs
    {
        /// <summary>
        /// True means the new orientation is landscape, false means portrait.
        /// </summary>
        public OrientationChangedEventArgs(Boolean isLandscape)
        {
            _IsLandscape = isLandscape;
        }

        private Boolean _IsLandscape = false;

        public Boolean IsLandscape
        {
            get
            {
                return _IsLandscape;
            }
        }
    }

    #endregion // OrientationChangedEventArgs Class

    #region PaperTrayChangedEventArgs Class
    [ClassInterface(ClassInterfaceType.None), ComVisible(false)]
    public class PaperTrayChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the paper source that became the selected tray.
        /// </summary>
        public PaperTrayChangedEventArgs(PaperSource ps)
        {
            _PaperSource = ps;
        }

        private PaperSource _PaperSource = null;

        public PaperSource PaperTray
        {
            get
            {
                return _PaperSource;
            }
        }
    }
    #endregion // PaperTrayChangedEventArgs Class

    #region UnsupportedPaperSizeSelectedEventArgs Class
    [ClassInterface(ClassInterfaceType.None), ComVisible(false)]
    public class UnsupportedPaperSizeSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the paper size that was selected but is not supported.
        /// </summary>
        public UnsupportedPaperSizeSelectedEventArgs(PaperSize ps)
        {
            _PaperSize = ps;
        }

        public PaperSize _PaperSize = null;

        public PaperSize PaperSize
        {
            get
            {
                return _PaperSize;
            }
        }
    }
    #endregion // UnsupportedPaperSizeSelectedEventArgs Class

    #region AllowableSize Structure
    [ComVisible(false)]
    public struct AllowableSize
    {
        Size _PaperSize;
        PrinterUnit _Units;

        /// <summary>
        /// Settable properties over private fields; because this is a struct, changing a copy
        /// leaves the original untouched.
        /// </summary>
        public Size PaperSize { get { return _PaperSize; } set { _PaperSize = value; } }
        public PrinterUnit Units { get { return _Units; } set { _Units = value; } }

        public AllowableSize(Size paperSize, PrinterUnit units)
        {
            _PaperSize = paperSize;
            _Units = units;
        }

        public override bool Equals(Object obj)
        {
            // The GetType check turns away null and boxed values of any other type before the
            // unboxing cast, so the cast cannot throw.
            if (obj == null || this.GetType() != obj.GetType()) return false;
            AllowableSize m = (AllowableSize)obj;
            // Both the Size and the unit must match; the same numbers in different units count as
            // unequal.
            if (m.PaperSize != this.PaperSize) return false;
            if (m.Units != this.Units) return false;
            return true;
        }

        public override int GetHashCode()
        {
            // XOR of the two hashes, so values equal under Equals always hash alike.
            return PaperSize.GetHashCode() ^ Units.GetHashCode();
        }
                
        public static Boolean operator ==(AllowableSize x, AllowableSize y)
        {
            // Object.Equals boxes both operands and, since neither can be null, dispatches to the
            // Equals override above.
            return Object.Equals(x, y);
        }
                
        public static Boolean operator !=(AllowableSize x, AllowableSize y)
        {
            // Defined through == so the two operators always agree.
            return !(x == y);
        }
    }
    #endregion // AllowableSize Structure

    #region PaperSizeWrapper Class
    [ClassInterface(ClassInterfaceType.None), ComVisible(false)]
    public class PaperSizeWrapper
    {
        public PaperSizeWrapper(PaperSize paperSize)
        {
            _PaperSize = paperSize;
        }

        private PaperSize _PaperSize = null;

        public override string ToString()
        {
            // A wrapper holding no size shows as empty text instead of throwing.
            if (_PaperSize == null)
            {
                return string.Empty;
            }

            return _PaperSize.PaperName;
        }

        public PaperSize PaperSize
        {
            get
            {
                return _PaperSize;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            bool retValue = false;
            try
            {
                // Compares the PaperSize.ToString() text case-sensitively under the current
                // culture, not PaperName; an obj that is not a PaperSizeWrapper, or a null size on
                // either side, throws inside the try and yields false.
                retValue = (string.Compare(_PaperSize.ToString(), ((PaperSizeWrapper)obj).PaperSize.ToString(), false, System.Globalization.CultureInfo.CurrentCulture) == 0);
            }
            catch
            {
                retValue = false;
            }
            return retValue;
        }

        public override int GetHashCode()
        {
            return _PaperSize.GetHashCode();
        }
    }
    #endregion // PaperSizeWrapper Class

    #region PaperSizeWrapperCollection Class
    /// <summary>
    /// Collection to hold PaperSizeWrapper items.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(false)]
	public class PaperSizeWrapperCollection : CollectionBase
	{
		public void Add(PaperSizeWrapper paperSizeToAdd)
		{
			base.List.Add(paperSizeToAdd);
		}

		public void Remove(int index) 
        {
            // Valid indices run from 0 to Count-1; with Count 3, an index of 3 or -1 throws
            // ArgumentException here before the list is touched.
            if ((index > Count - 1) || (index < 0))
            {
                throw new ArgumentException("Argument out of range", "index");
            }
            base.List.RemoveAt(index);
        }
				
        public PaperSizeWrapper this[int index]
		{
			get
			{
				// The cast relies on the typed Add, Insert and setter, which only store
				// PaperSizeWrapper references or null.
				return (PaperSizeWrapper) base.List[index];
			}

			set
			{
				base.List[index] = value;
			}
		}

        public int IndexOf(PaperSizeWrapper psw)
        {
            // A null argument returns -1 without scanning.
            if (psw == null)
            {
                return -1;
            }
            // Linear scan using PaperSizeWrapper.Equals, so a different wrapper whose size has the
            // same ToString text still matches; the lowest matching index is returned.
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Equals(psw))
                {
                    return i;
                }
            }
            return -1;
        }

        #region IList Members
        public void CopyTo(PaperSizeWrapper[] array, int index)
		{
            // Copies the items into array starting at array[index]; the array must have room for
            // Count items from there.
            base.List.CopyTo(array, index);
		}

        public void Insert(int index, PaperSizeWrapper value)
		{
            // An index equal to Count appends; items at and after index move up by one.
            base.List.Insert(index, value);
		}
        #endregion IList Members
    }
    #endregion // PaperSizeWrapperCollection Class


    /// <summary>
    /// Class PaperTrayWrapper - Wrapper class for the PaperSource object
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(false)]
    public class PaperTrayWrapper
    {        
        private string              _PaperTrayName  = string.Empty;

        private PaperSource         _PaperSource  = null;

        public PaperTrayWrapper(PaperSource paperSource)
        {
            // The display name starts as the source's SourceName, so a null paperSource throws
            // here.
            _PaperSource = paperSource;
            _PaperTrayName = paperSource.SourceName;
        }
               
        /// <summary>
        /// Setting the name changes ToString and GetHashCode but leaves the wrapped PaperSource as
        /// it is.
        /// </summary>
        public string PaperTrayName 
        {
            get
            {
                return _PaperTrayName;
            }
            set
            {
                _PaperTrayName = value;
            }
        }

        public PaperSource PaperTray
        {
            get
            {
                return _PaperSource;
            }
            // Replacing the tray does not update PaperTrayName, so the display name can differ
            // from the new source's SourceName.
            set
            {
                _PaperSource = value;
            }
        }

        public override string ToString()
        {
            return _PaperTrayName;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            bool retValue = false;
            try
            {
                // Compares the wrapped trays' SourceName values case-sensitively under the current
                // culture, so a renamed wrapper still equals another wrapper for the same tray; a
                // non-wrapper obj or a null tray throws inside the try and yields false.
                retValue = (string.Compare(PaperTray.SourceName, ((PaperTrayWrapper)obj).PaperTray.SourceName, false, System.Globalization.CultureInfo.CurrentCulture) == 0);
            }
            catch
            {
                retValue = false;
            }
            return retValue;
        }

        public override int GetHashCode()
        {
            return _PaperTrayName.GetHashCode();
        }
    }
	
    internal class PrintServiceTracing
    {
        private PrintServiceTracing()
        {
        }

        private static string _filename = "hpqprtsv.trcf";
        private static string _displayName = "PrintService";
        private static string _description = "Print Service Component.";
        /// <summary>
        /// Cached switch; it stays null until the first GetTrace call.
        /// </summary>
        private static IXVEVO.CUE.Utilities.Diagnostics.TraceOptionSwitch   _traceOptionSwitch = null;
		
        public static IXVEVO.CUE.Utilities.Diagnostics.TraceOptionSwitch GetTrace()
        {
            // The first call builds the switch from the fixed file name, display name and
            // description; every later call returns that same object.
            if (_traceOptionSwitch == null)
            {
                _traceOptionSwitch = new IXVEVO.CUE.Utilities.Diagnostics.TraceOptionSwitch(_filename,_displayName,_description);
                return _traceOptionSwitch;
            }
            else
            {               
                return _traceOptionSwitch;
            }            
        }
    }
}
