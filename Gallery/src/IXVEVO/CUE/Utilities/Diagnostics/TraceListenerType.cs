/*
 * Describes one trace listener as a serializable pair of a kind and an initialization string, and
 * builds a live TraceListener from it on request. TraceListenerTypeCollection keeps an ordered
 * list of these descriptions. CreateInstance switches on the stored kind. A DefaultTraceListener
 * is returned for the default kind and for any unrecognized value. A TextWriterTraceListener is
 * built from InitializeData, and null is returned when that data is null or construction throws.
 * The kind is also exposed as an int Type property, which the XML writer stores as a number.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;

namespace IXVEVO.CUE.Utilities.Diagnostics
{
  ///<summary>
  /// Input type of a trace listener type.  Defaults to DefaultTraceListener.
  /// Other listeners can be added based on additional needs
  ///</summary>
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class TraceListenerType
    {
        #region Member Variables

        private TraceListenerTypeEnum _ListenerType;

        private String _InitializeData = null;

        #endregion

        #region Constructor/Destructor

            /// <summary>
            /// Leaves InitializeData null and the kind at the enum's zero value, so both are
            /// normally set afterwards through the properties.
            /// </summary>
            public TraceListenerType()
            {
            }

        public override string ToString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(Enum.GetName(typeof(TraceListenerTypeEnum), TraceListenerTypeEnum.TextWriterTraceListener));

            // The separator is passed as the first format argument, so InitializeData "trace.log"
            // gives "TextWriterTraceListener - , trace.log".
            builder.AppendFormat("{0}, {1}", " - ", _InitializeData);

            return builder.ToString();
        }

         /// <summary>
         /// The kind is fixed to DefaultTraceListener, so CreateInstance does not use the stored
         /// string for this kind.
         /// </summary>
         public TraceListenerType(String initializeData)
         {
            _InitializeData = initializeData;
            _ListenerType = TraceListenerTypeEnum.DefaultTraceListener;
         }

         public TraceListenerType(String initializeData, TraceListenerTypeEnum type)
         {
            _InitializeData = initializeData;
            _ListenerType = type;
         }

        #endregion
         
        #region Methods

           /// <summary>
           /// Each call builds a new listener instance. Callers that register it, such as
           /// TraceOptionSwitch, get a separate object every time.
           /// </summary>
           public TraceListener CreateInstance()
           {
              switch ( _ListenerType )
              {
                 case TraceListenerTypeEnum.DefaultTraceListener:
                    return new DefaultTraceListener();
                 case TraceListenerTypeEnum.TextWriterTraceListener:
                    // Returning null instead of throwing lets callers skip an unusable entry or
                    // reject it on their own terms.
                    if ( this._InitializeData == null ) return null;
                    TextWriterTraceListener listener = null;
                    try 
                    {
                       // Any exception from the TextWriterTraceListener constructor is swallowed,
                       // and the caller sees only a null result.
                       listener = new TextWriterTraceListener(this._InitializeData);
                    }
                    catch ( Exception )
                    {
                       listener = null;
                    }
                    return listener;    
                 // Any kind without its own case falls back to a DefaultTraceListener, including
                 // integers outside the enum that were assigned through Type.
                 default :
                    return new DefaultTraceListener();
              }

           }

        #endregion

        #region Properties

           public String InitializeData
           {
              get
              {
                 return _InitializeData;
              }
              set
              {
                 _InitializeData = value;
              }
           }

           /// <summary>
           /// The setter casts any int without checking it. Unknown values are kept and later
           /// produce a DefaultTraceListener.
           /// </summary>
           public int Type
           {
              get
              {
                 return (int)_ListenerType;
              }
              set
              {
                 _ListenerType = (TraceListenerTypeEnum)value;
              }
           }

        #endregion
    }

    /// <summary>
    /// Ordered list of listener descriptions. Add accepts duplicates, and Remove checks the index
    /// itself before removing.
    /// </summary>
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class TraceListenerTypeCollection : System.Collections.CollectionBase
    {
        public void Add(TraceListenerType traceListenerToAdd)
        {
            List.Add(traceListenerToAdd);
        }

        // Removes the specified traceListener from the collection. 
        public void Remove(int index)
        {
            // Check to see if there is a TraceListenerType at the supplied index. 
            if (index > Count - 1 || index < 0)
                throw new System.ArgumentException("Argument out of range", "index");
            else
                List.RemoveAt(index);
        }

        // Returns the TraceListenerType at the specified index.
        public TraceListenerType this[int index]
        {
            // An out-of-range index here throws from the underlying list, not the
            // ArgumentException that Remove raises.
            get
            {
                return (TraceListenerType)List[index];
            }
            set
            {
                List[index] = value;
            }
        }
    }
}
