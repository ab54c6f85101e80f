#pragma warning disable 1591

namespace Interop.DeviceIOImp
{

    /// <summary>
    /// ComImport plus the GUID below makes the runtime treat this as an existing COM interface:
    /// casting a COM object to it issues a QueryInterface for that IID, and the cast throws
    /// InvalidCastException if the object lacks it. With no InterfaceType attribute the interface
    /// is treated as dual, so early-bound calls go through vtable slots in declaration order.
    /// Adding, removing or reordering members shifts every later slot and sends calls to the wrong
    /// native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("697F5101-0494-11D6-A2B0-0060B0FBD872")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface DIHPAiODeviceIO
    {
        
        /// <summary>
        /// DispId is what late-bound IDispatch callers use to reach a member. The getter and setter
        /// share ID 1, as every read-write property here shares one ID between its accessors.
        /// Changing an ID breaks late-bound callers while early-bound vtable calls keep working, so
        /// the two kinds of caller can diverge.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string ContextID
        {
            // The returned BSTR is turned into a System.String by the interop marshaler, so
            // callers work with an ordinary managed string.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The value goes one way into the object as a BSTR; a null string is passed as a null
            // BSTR, not as an empty one.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Same BSTR get/set shape as ContextID under DispId 2; being declared second fixes its
        /// vtable slot right after ContextID's accessors.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string PortID
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ParmFileName, ParmBaseName, Dot4LibName and OIDLibName repeat the string-property
        /// pattern with DispIds 3 to 6. Nothing on the managed side checks these strings, so any
        /// value, including null, reaches the object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        string ParmFileName
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        string ParmBaseName
        {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        string Dot4LibName
        {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        string OIDLibName
        {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ComAliasName only records the type-library alias for the enum. The value crosses as the
        /// enum's underlying integer, so the getter can return a number BRILEREX_ConnectionTypeEnum
        /// declares no member for, and callers switching on it need a default case.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.BRILEREX_ConnectionTypeEnum")]
        BRILEREX_ConnectionTypeEnum ConnectionType
        {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.BRILEREX_ConnectionTypeEnum")]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Casting any integer to BRILEREX_ConnectionTypeEnum compiles, and the setter passes
            // it through unchanged.
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.BRILEREX_ConnectionTypeEnum")]
            set;
        }
        
        /// <summary>
        /// Typed object but marshaled as an IDispatch pointer. The result is a COM wrapper whose
        /// members are reached by late binding (dynamic or reflection) or by casting to an
        /// interface it supports. There is no setter, so assigning Poll does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        object Poll
        {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Another IDispatch getter; each read is a fresh call into the object, so a caller that
        /// needs the returned object several times can keep the reference instead of reading again.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        object IEEE1284ID
        {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only string at DispId 10; unlike IEEE1284ID it returns a BSTR, so the value can be
        /// used directly without late binding.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        string ioDeviceIDStr
        {
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A 32-bit int with no MarshalAs, so whatever number the object returns reaches the caller
        /// unchanged; the interface defines no mapping to bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        int ioIsOpen
        {
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// All three arguments are in-only. eIOChannel travels as the integer of
        /// ObmeLia_IOChannelEnum, and lBufferSize and lParam are plain ints with no range check
        /// here, so zero or negative sizes reach the object as given. A failure comes back as an
        /// exception, not a return code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ioOpen([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.ObmeLia_IOChannelEnum")] ObmeLia_IOChannelEnum eIOChannel, [System.Runtime.InteropServices.In()] int lBufferSize, [System.Runtime.InteropServices.In()] int lParam);
        
        /// <summary>
        /// The VARIANT result arrives as object. A SAFEARRAY is turned into a managed array (a byte
        /// SAFEARRAY becomes byte[]), and an empty VARIANT becomes null. Callers must test for null
        /// and check the runtime type before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object ioRead([System.Runtime.InteropServices.In()] int lMaxBytes, [System.Runtime.InteropServices.In()] int lTimeout);
        
        /// <summary>
        /// vSafeArray is marshaled as a VARIANT chosen by the managed type passed. A byte[] goes as
        /// a SAFEARRAY of bytes, while a string would go as a BSTR variant, so the argument's type
        /// decides what the object receives. The int result is the method's return value, separate
        /// from the HRESULT, which becomes an exception on failure.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int ioWrite([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vSafeArray, [System.Runtime.InteropServices.In()] int lBytes, [System.Runtime.InteropServices.In()] int lTimeout);
        
        /// <summary>
        /// Takes no arguments and returns nothing, yet it can still throw when the object reports a
        /// failing HRESULT, as every void member here can.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ioClose();
        
        /// <summary>
        /// Takes a channel enum, a BSTR command and an int bReadReply passed through unchanged. The
        /// BSTR result is converted to string, and a null BSTR reply arrives as null, so callers
        /// should check before using it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string ioCommand([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.ObmeLia_IOChannelEnum")] ObmeLia_IOChannelEnum eIOChannel, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCommand, [System.Runtime.InteropServices.In()] int bReadReply);
        
        /// <summary>
        /// This keyed string property is exposed as a C# indexer. IndexerName keeps its metadata
        /// name oidString, so C# reads it as obj[eOID] while late-bound callers use oidString with
        /// DispId 17. C# allows one indexer per parameter list, and oidInteger, oidDate, oidBinary
        /// and oidTrapEnabled share this parameter list, so they appear below as get_/set_ methods
        /// instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.IndexerName("oidString")]
        string this[[System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID]
        {
            // The getter's BSTR becomes the value of obj[eOID]; in the setter the assigned value
            // is marshaled as a BSTR and sent after the eOID key.
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// SpecialName marks get_oidInteger and set_oidInteger as the accessors of the COM property
        /// oidInteger, sharing DispId 18. No C# property wraps them, so callers invoke these
        /// methods by name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_oidInteger([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID);
        
        /// <summary>
        /// The new value comes last, after the key, following COM's propput order where the value
        /// follows the index arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_oidInteger([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [System.Runtime.InteropServices.In()] int pVal);
        
        /// <summary>
        /// DateTime crosses as an OLE Automation DATE, a double counting whole days with the time
        /// of day as the fraction. DateTime.Kind is not carried, so whether a value is local or UTC
        /// is lost in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        System.DateTime get_oidDate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID);
        
        /// <summary>
        /// Same propput order as set_oidInteger, key first and DateTime last, sharing DispId 19
        /// with get_oidDate and using the same DATE conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_oidDate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [System.Runtime.InteropServices.In()] System.DateTime pVal);
        
        /// <summary>
        /// Returns a VARIANT as object, so the managed type depends on what the object stores; a
        /// byte SAFEARRAY arrives as byte[], but the signature does not fix the element type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.SpecialName]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object get_oidBinary([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID);
        
        /// <summary>
        /// pVal is wrapped in a VARIANT according to its runtime type, so the caller chooses the
        /// VARIANT type by the managed type it passes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_oidBinary([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Keyed int property at DispId 21; like ioIsOpen, the int crosses untranslated.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_oidTrapEnabled([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID);
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_oidTrapEnabled([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [System.Runtime.InteropServices.In()] int pVal);
        
        /// <summary>
        /// Unlike the oid accessors, this keyed property takes a plain int lIndex instead of an
        /// enum, so any int compiles and no range is enforced on this side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_cfgInteger([System.Runtime.InteropServices.In()] int lIndex);
        
        /// <summary>
        /// Index first, value last, sharing DispId 22 with get_cfgInteger.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_cfgInteger([System.Runtime.InteropServices.In()] int lIndex, [System.Runtime.InteropServices.In()] int pVal);
        
        /// <summary>
        /// strmIsActive through strmError are read-only ints at DispIds 23 to 28. Each read is a
        /// separate call into the object, so nothing here joins several of them into one consistent
        /// snapshot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        int strmIsActive
        {
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        int strmBuffersQueued
        {
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A signed 32-bit int, so a count above int.MaxValue (2,147,483,647) cannot be expressed
        /// by this signature.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        int strmBytes
        {
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        int strmBytesPerSec
        {
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        int strmEndOfData
        {
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        int strmError
        {
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Both arguments are plain ints; bPauseAtPageBoundaries is passed as a raw int like the
        /// other b-prefixed parameters, with no bool conversion here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void strmReadBegin([System.Runtime.InteropServices.In()] int lMaxQueuedBuffers, [System.Runtime.InteropServices.In()] int bPauseAtPageBoundaries);
        
        /// <summary>
        /// plBuffersRemaining is filled by the object and copied back to the caller's variable when
        /// the call returns. The buffer itself is a VARIANT that arrives as object and needs the
        /// same type checks as ioRead's result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object strmGetNextBuffer([System.Runtime.InteropServices.Out()] out int plBuffersRemaining);
        
        /// <summary>
        /// Same out-count shape as strmGetNextBuffer, but the buffer comes back as a BSTR converted
        /// to string, which avoids VARIANT type checks when text is wanted.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string strmGetNextBufferStr([System.Runtime.InteropServices.Out()] out int plBuffersRemaining);
        
        /// <summary>
        /// Parameterless call at DispId 32; like strmReadEnd below it returns nothing, so its
        /// effect is observable only through the strm properties or a thrown exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void strmReadResume();
        
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void strmReadEnd();
        
        /// <summary>
        /// lMaxQueuedBuffers has the same int shape as in strmReadBegin. Nothing in this interface
        /// ties a Begin call to the Done or End calls; any ordering rule is applied, if at all, by
        /// the object at call time.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void strmWriteBegin([System.Runtime.InteropServices.In()] int lMaxQueuedBuffers);
        
        /// <summary>
        /// vBuffer is marshaled as a VARIANT like ioWrite's data argument, so the managed type
        /// passed chooses the VARIANT type; the int result is a return value distinct from the
        /// HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int strmPutNextBuffer([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vBuffer, [System.Runtime.InteropServices.In()] int lTimeout);
        
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void strmWriteDone();
        
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void strmWriteEnd();
        
        /// <summary>
        /// The file name crosses as a BSTR and lRecsSkip as an unchecked int, so negative or
        /// oversized skip counts are not rejected on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void strmLoadQueueFromFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.In()] int lRecsSkip);
        
        /// <summary>
        /// Takes only a BSTR file name; a null string is passed as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void strmSaveQueueToFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName);
        
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void strmLoadQueueWithCSID([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCSID);
        
        /// <summary>
        /// dateSend goes through the same DateTime-to-DATE conversion as set_oidDate, so its Kind
        /// is dropped; lPages is a plain int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void strmLoadQueueWithFaxHeader([System.Runtime.InteropServices.In()] System.DateTime dateSend, [System.Runtime.InteropServices.In()] int lPages);
        
        /// <summary>
        /// Takes an int code and returns nothing, so any outcome the caller needs must come from a
        /// thrown exception or later reads.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MapFirmwareError([System.Runtime.InteropServices.In()] int lFWError);
        
        /// <summary>
        /// UnmanagedType.Error marks hr as an HRESULT. In C# an HRESULT with the high bit set, such
        /// as E_FAIL 0x80004005, does not fit int as a literal and needs
        /// unchecked((int)0x80004005). A caught COMException's HResult is already an int in that
        /// form and can be passed straight in.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetErrorString([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Error)] int hr);
        
        /// <summary>
        /// Parameterless void call at DispId 44.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Shutdown();
        
        /// <summary>
        /// DevParms and IOSockets are further IDispatch getters. Their results are runtime-callable
        /// wrappers whose COM references are released when the wrapper is collected, or earlier
        /// through Marshal.ReleaseComObject.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        object DevParms
        {
            [System.Runtime.InteropServices.DispIdAttribute(45)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        object IOSockets
        {
            [System.Runtime.InteropServices.DispIdAttribute(46)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only keyed property: only a get_ accessor with SpecialName exists at DispId 47. Key
        /// and result are both enums carried as integers, so the result may hold a value
        /// ObmeLia_IOAccessMethodEnum does not name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        [System.Runtime.CompilerServices.SpecialName]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.ObmeLia_IOAccessMethodEnum")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ObmeLia_IOAccessMethodEnum get_IOChannelAccessMethod([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.ObmeLia_IOChannelEnum")] ObmeLia_IOChannelEnum eIOChannel);
        
        /// <summary>
        /// DispIds jump from 47 to 49 here and no member uses 48, so late-bound code must not
        /// assume the IDs are contiguous; PortNum itself is a plain read-write int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        int PortNum
        {
            [System.Runtime.InteropServices.DispIdAttribute(49)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(49)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Read-only enum property at DispId 50; unlike oidCharConversion below it has no setter,
        /// and the same unnamed-value caveat as ConnectionType applies.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.ObmeLia_FWCharSetIDEnum")]
        ObmeLia_FWCharSetIDEnum oidCharSet
        {
            [System.Runtime.InteropServices.DispIdAttribute(50)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.ObmeLia_FWCharSetIDEnum")]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-write int at DispId 51, passed in both directions without conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        int oidCharConversion
        {
            [System.Runtime.InteropServices.DispIdAttribute(51)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(51)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The array accessors take two keys, the OID and an int lIndex. Each setter puts the new
        /// value after both keys, following COM's propput order, and no index bounds are checked on
        /// the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [System.Runtime.CompilerServices.SpecialName]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string get_oidArrayString([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [System.Runtime.InteropServices.In()] int lIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_oidArrayString([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [System.Runtime.InteropServices.In()] int lIndex, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pVal);
        
        /// <summary>
        /// Integer variant of the two-key accessors, sharing DispId 53 between get and set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_oidArrayInteger([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [System.Runtime.InteropServices.In()] int lIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_oidArrayInteger([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [System.Runtime.InteropServices.In()] int lIndex, [System.Runtime.InteropServices.In()] int pVal);
        
        /// <summary>
        /// VARIANT result as with get_oidBinary, now selected by both OID and index, so callers
        /// need the same type checks before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        [System.Runtime.CompilerServices.SpecialName]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object get_oidArrayBinary([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [System.Runtime.InteropServices.In()] int lIndex);
        
        /// <summary>
        /// pVal is wrapped in a VARIANT by its runtime type, as in set_oidBinary, and sent after
        /// the OID and index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_oidArrayBinary([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [System.Runtime.InteropServices.In()] int lIndex, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Declared last, so it holds the highest vtable slot; members can be appended after it
        /// without moving existing slots, but inserting one before it would shift this slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        object VCDStatus
        {
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}

#pragma warning restore 1591
