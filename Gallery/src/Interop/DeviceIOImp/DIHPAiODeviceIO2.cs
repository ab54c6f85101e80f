/*
 * Declares the managed view of a COM dual interface for a device I/O object, so .NET code can call
 * it through a runtime-callable wrapper, either through the vtable or through IDispatch by the
 * listed DispIds. The members fall into groups: connection settings, an open/read/write/close
 * channel, typed accessors keyed by ObmeLia_OIDEnum values and optional array indices, a
 * strm-prefixed buffer queue with begin and end calls, and error and shutdown helpers. No member
 * here uses PreserveSig, so a failing HRESULT from the object reaches the caller as an exception
 * rather than a return code. The interface holds no state of its own; any call order the calls
 * need is kept by the COM object behind it.
 */
namespace Interop.DeviceIOImp
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this Guid makes the runtime look up an existing COM interface rather than
    /// expect a managed implementation, so changing the Guid makes the cast or QueryInterface on
    /// the object fail. FDual and FDispatchable mark it as callable both through its vtable and
    /// through IDispatch, so both the member order and every DispId value must stay as declared.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("7FCB5311-D7B9-4BDB-A7DF-D989E1FCDF9E")]
    public interface DIHPAiODeviceIO2 : Interop.DeviceIOImp.DIHPAiODeviceIO
    {
        /// <summary>
        /// The getter and setter below share DispId 1, which is how one COM property maps to a
        /// propget and propput pair; the string crosses as a BSTR in both directions.
        /// </summary>
        [DispId(1)]
        string ContextID
        {
            // InternalCall with MethodCodeType.Runtime tells the CLR to supply the body as a COM
            // call stub, so there is no managed code to step into and behaviour comes entirely
            // from the object.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // In() on the setter value means the string is only sent to the object and nothing is
            // copied back into the caller's variable.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(2)]
        string PortID
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(2)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ParmFileName and ParmBaseName are separate properties with their own DispIds; the
        /// interface itself does not tie one to the other.
        /// </summary>
        [DispId(3)]
        string ParmFileName
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(3)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(4)]
        string ParmBaseName
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(4)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(5)]
        string Dot4LibName
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(5)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(6)]
        string OIDLibName
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(6)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ComAliasName keeps the type library's enum name on the property for tools; the value
        /// itself crosses as the enum's underlying integer.
        /// </summary>
        [DispId(7)]
        [ComAliasName("Interop.DeviceIOImp.BRILEREX_ConnectionTypeEnum")]
        BRILEREX_ConnectionTypeEnum ConnectionType
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(7)]
            [return: ComAliasName("Interop.DeviceIOImp.BRILEREX_ConnectionTypeEnum")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(7)]
            [param: In()]
            [param: ComAliasName("Interop.DeviceIOImp.BRILEREX_ConnectionTypeEnum")]
            set;
        }
        
        /// <summary>
        /// Read-only and returned as an IDispatch pointer wrapped in a runtime-callable wrapper, so
        /// callers get a plain object and must use late binding or cast to an interface the object
        /// supports.
        /// </summary>
        [DispId(8)]
        object Poll
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(9)]
        object IEEE1284ID
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Read-only BSTR; there is no setter, so assigning it from C# does not compile.
        /// </summary>
        [DispId(10)]
        string ioDeviceIDStr
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Returned as a plain int rather than bool, and the interface does not say which values
        /// the object uses for open and closed.
        /// </summary>
        [DispId(11)]
        int ioIsOpen
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(11)]
            get;
        }
        
        /// <summary>
        /// The channel is an ObmeLia_IOChannelEnum, the same type that keys ioCommand and
        /// get_IOChannelAccessMethod, so one channel value can be used across these calls; the two
        /// ints are passed by value only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(12)]
        void ioOpen([In()] [ComAliasName("Interop.DeviceIOImp.ObmeLia_IOChannelEnum")] ObmeLia_IOChannelEnum eIOChannel, [In()] int lBufferSize, [In()] int lParam);
        
        /// <summary>
        /// The result is a VARIANT that the runtime converts to object, so its managed type depends
        /// on what the object puts in it and callers must check or cast before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ioRead([In()] int lMaxBytes, [In()] int lTimeout);
        
        /// <summary>
        /// vSafeArray is marshaled as a VARIANT, so a managed array passed here becomes a VARIANT
        /// holding a SAFEARRAY; lBytes is passed separately from the array, so the two values are
        /// not checked against each other on this side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(14)]
        int ioWrite([In()] [MarshalAs(UnmanagedType.Struct)] object vSafeArray, [In()] int lBytes, [In()] int lTimeout);
        
        /// <summary>
        /// Takes and returns nothing, so the only sign of failure is the exception raised from a
        /// failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(15)]
        void ioClose();
        
        /// <summary>
        /// Sends a BSTR command on the given channel and returns a BSTR; the third argument is a
        /// plain int passed straight through.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ioCommand([In()] [ComAliasName("Interop.DeviceIOImp.ObmeLia_IOChannelEnum")] ObmeLia_IOChannelEnum eIOChannel, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrCommand, [In()] int bReadReply);
        
        /// <summary>
        /// IndexerName gives this C# indexer the metadata name oidString, so C# callers write
        /// device[eOID] while the COM side sees the parameterized property with DispId 17.
        /// </summary>
        [DispId(17)]
        [IndexerName("oidString")]
        string this[[In()] [ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID]
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(17)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(17)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// C# cannot declare named properties that take parameters, so DispId 18 appears as a
        /// SpecialName get_ and set_ method pair; both must keep the same DispId to map to one COM
        /// property, and the same pattern holds for DispIds 19 to 22 and 52 to 54.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(18)]
        [SpecialName()]
        int get_oidInteger([In()] [ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(18)]
        [SpecialName()]
        void set_oidInteger([In()] [ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [In()] int pVal);
        
        /// <summary>
        /// System.DateTime crosses COM as an OLE Automation DATE, a double, so a value read here
        /// and written back through set_oidDate may not match the original to the tick.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(19)]
        [SpecialName()]
        System.DateTime get_oidDate([In()] [ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(19)]
        [SpecialName()]
        void set_oidDate([In()] [ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [In()] System.DateTime pVal);
        
        /// <summary>
        /// Returns a VARIANT as object, so the managed type depends on what the object stores for
        /// this eOID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(20)]
        [SpecialName()]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_oidBinary([In()] [ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID);
        
        /// <summary>
        /// pVal is marshaled as a VARIANT, so whatever managed object is passed must be one the
        /// runtime can convert, such as a primitive, string or array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(20)]
        [SpecialName()]
        void set_oidBinary([In()] [ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Read and written as int per eOID, like get_oidInteger, but under its own DispId 21.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(21)]
        [SpecialName()]
        int get_oidTrapEnabled([In()] [ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(21)]
        [SpecialName()]
        void set_oidTrapEnabled([In()] [ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [In()] int pVal);
        
        /// <summary>
        /// Keyed by a plain int index rather than an enum, so no range for lIndex is visible on
        /// this side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(22)]
        [SpecialName()]
        int get_cfgInteger([In()] int lIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(22)]
        [SpecialName()]
        void set_cfgInteger([In()] int lIndex, [In()] int pVal);
        
        /// <summary>
        /// This and the next five strm properties are read-only ints that take no arguments.
        /// </summary>
        [DispId(23)]
        int strmIsActive
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(23)]
            get;
        }
        
        [DispId(24)]
        int strmBuffersQueued
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(24)]
            get;
        }
        
        [DispId(25)]
        int strmBytes
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(25)]
            get;
        }
        
        [DispId(26)]
        int strmBytesPerSec
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(26)]
            get;
        }
        
        [DispId(27)]
        int strmEndOfData
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(27)]
            get;
        }
        
        [DispId(28)]
        int strmError
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(28)]
            get;
        }
        
        /// <summary>
        /// Both arguments are plain ints passed by value, and the call returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(29)]
        void strmReadBegin([In()] int lMaxQueuedBuffers, [In()] int bPauseAtPageBoundaries);
        
        /// <summary>
        /// plBuffersRemaining is out-only: the runtime passes a pointer, the object fills it, and
        /// no value from the caller goes in; the buffer itself comes back as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object strmGetNextBuffer([Out()] out int plBuffersRemaining);
        
        /// <summary>
        /// Has the same out count as strmGetNextBuffer under its own DispId 31, but it returns the
        /// data as a BSTR instead of a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(31)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string strmGetNextBufferStr([Out()] out int plBuffersRemaining);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(32)]
        void strmReadResume();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(33)]
        void strmReadEnd();
        
        /// <summary>
        /// Takes only a queue size, with no page flag as strmReadBegin has.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(34)]
        void strmWriteBegin([In()] int lMaxQueuedBuffers);
        
        /// <summary>
        /// vBuffer crosses as a VARIANT like ioWrite's array, together with a timeout, and the int
        /// result is returned as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(35)]
        int strmPutNextBuffer([In()] [MarshalAs(UnmanagedType.Struct)] object vBuffer, [In()] int lTimeout);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(36)]
        void strmWriteDone();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(37)]
        void strmWriteEnd();
        
        /// <summary>
        /// Both the file name and the skip count are input only; strmSaveQueueToFile below takes
        /// just the name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(38)]
        void strmLoadQueueFromFile([In()] [MarshalAs(UnmanagedType.BStr)] string bstrFileName, [In()] int lRecsSkip);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(39)]
        void strmSaveQueueToFile([In()] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(40)]
        void strmLoadQueueWithCSID([In()] [MarshalAs(UnmanagedType.BStr)] string bstrCSID);
        
        /// <summary>
        /// dateSend is marshaled as an OLE Automation DATE, as with the oidDate accessors.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(41)]
        void strmLoadQueueWithFaxHeader([In()] System.DateTime dateSend, [In()] int lPages);
        
        /// <summary>
        /// Takes an int and returns nothing, so any effect can only be seen through later calls or
        /// an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(42)]
        void MapFirmwareError([In()] int lFWError);
        
        /// <summary>
        /// MarshalAs(UnmanagedType.Error) passes hr as an HRESULT, so the int HResult of a caught
        /// COMException can be handed straight back here to ask the object for its text.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(43)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetErrorString([In()] [MarshalAs(UnmanagedType.Error)] int hr);
        
        /// <summary>
        /// Takes and returns nothing; its effect on later calls to this object is not stated by the
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(44)]
        void Shutdown();
        
        /// <summary>
        /// Read-only IDispatch result, handled like Poll.
        /// </summary>
        [DispId(45)]
        object DevParms
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(45)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(46)]
        object IOSockets
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(46)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Only a getter is declared for DispId 47, so the access method per channel can be read
        /// but not set through this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(47)]
        [SpecialName()]
        [return: ComAliasName("Interop.DeviceIOImp.ObmeLia_IOAccessMethodEnum")]
        ObmeLia_IOAccessMethodEnum get_IOChannelAccessMethod([In()] [ComAliasName("Interop.DeviceIOImp.ObmeLia_IOChannelEnum")] ObmeLia_IOChannelEnum eIOChannel);
        
        /// <summary>
        /// Integer get and put pair under DispId 49, passed by value with no marshaling attribute
        /// needed.
        /// </summary>
        [DispId(49)]
        int PortNum
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(49)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(49)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-only enum value; oidCharConversion below is the settable int beside it.
        /// </summary>
        [DispId(50)]
        [ComAliasName("Interop.DeviceIOImp.ObmeLia_FWCharSetIDEnum")]
        ObmeLia_FWCharSetIDEnum oidCharSet
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(50)]
            [return: ComAliasName("Interop.DeviceIOImp.ObmeLia_FWCharSetIDEnum")]
            get;
        }
        
        [DispId(51)]
        int oidCharConversion
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(51)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(51)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Keyed by both an eOID and an int index, giving a two-argument parameterized property;
        /// lIndex is passed through without any range check on this side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(52)]
        [SpecialName()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_oidArrayString([In()] [ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [In()] int lIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(52)]
        [SpecialName()]
        void set_oidArrayString([In()] [ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [In()] int lIndex, [In()] [MarshalAs(UnmanagedType.BStr)] string pVal);
        
        /// <summary>
        /// Same two-key form as get_oidArrayString, returning an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(53)]
        [SpecialName()]
        int get_oidArrayInteger([In()] [ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [In()] int lIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(53)]
        [SpecialName()]
        void set_oidArrayInteger([In()] [ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [In()] int lIndex, [In()] int pVal);
        
        /// <summary>
        /// Same two-key form, with the value carried as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(54)]
        [SpecialName()]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_oidArrayBinary([In()] [ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [In()] int lIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(54)]
        [SpecialName()]
        void set_oidArrayBinary([In()] [ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [In()] int lIndex, [In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Read-only IDispatch result, handled like Poll.
        /// </summary>
        [DispId(55)]
        object VCDStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(55)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Read-only BSTR with no setter.
        /// </summary>
        [DispId(56)]
        string DrivePrefix
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(56)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Read-only IDispatch result, handled like Poll.
        /// </summary>
        [DispId(57)]
        object DevCharSet
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(57)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
}
