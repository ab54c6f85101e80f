/*
 * Declares a managed class whose instances stand for a native COM object. Creating one with new
 * makes the runtime instantiate the COM class named by the Guid attribute. Every member is an
 * extern InternalCall stub that the runtime forwards to that object. The class holds no fields, so
 * any state lives on the native side and is seen only through members such as ioIsOpen and
 * strmIsActive. Values cross the boundary as VARIANTs (object with UnmanagedType.Struct), BSTRs,
 * DATEs and 32-bit ints, and native notifications come back through the event members at the end.
 */
namespace Interop.DeviceIOImp
{
    /// <summary>
    /// ClassInterfaceType.None means the runtime exposes no class interface. The object is reached
    /// only through the interfaces listed in the declaration, each obtained by QueryInterface when
    /// first used. TypeLibTypeFlags.FCanCreate marks the class as creatable, which is what lets new
    /// work. If the CLSID is not registered on the machine, construction throws a COMException.
    /// ComSourceInterfaces names _DIHPAiODeviceIOEvents as the source of the events declared at the
    /// bottom; the trailing "\0\0" ends that name list.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("697F5201-0494-11D6-A2B0-0060B0FBD872")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComSourceInterfaces("Interop.DeviceIOImp._DIHPAiODeviceIOEvents\0\0")]
    public class ObmeLiaDeviceIOClass : DIHPAiODeviceIO3, ObmeLiaDeviceIO, _DIHPAiODeviceIOEvents_Event, DIHPAiODeviceIO2, DIHPAiODeviceIO, IHPCUENamedObject, IHPCUEPropStorage, IHPAiODevArrayBlockData
    {
        /// <summary>
        /// No extern member in this class has a managed body. MethodImplOptions.InternalCall hands
        /// the call to the runtime, which forwards it to the native object. Because PreserveSig is
        /// not set, a failing HRESULT becomes an exception, typically COMException, instead of a
        /// return value. DispId 12 is the dispatch ID a late-bound caller would use. eIOChannel
        /// crosses as the enum's underlying integer, and lBufferSize and lParam go through
        /// unchanged, with any range check left to native code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern void ioOpen([System.Runtime.InteropServices.In][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_IOChannelEnum")] ObmeLia_IOChannelEnum eIOChannel, [System.Runtime.InteropServices.In()] int lBufferSize, [System.Runtime.InteropServices.In()] int lParam);

        /// <summary>
        /// The result is a VARIANT turned into object, so its runtime type depends on what the
        /// native side places in it. A VARIANT holding a SAFEARRAY of bytes arrives as byte[], and
        /// an empty VARIANT arrives as null, so test the type before casting. lMaxBytes and
        /// lTimeout are only passed on; no unit or limit is applied in managed code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object ioRead([System.Runtime.InteropServices.In()] int lMaxBytes, [System.Runtime.InteropServices.In()] int lTimeout);

        /// <summary>
        /// vSafeArray is marshaled as a VARIANT, so a byte[] argument becomes a VARIANT wrapping a
        /// SAFEARRAY of unsigned bytes. lBytes travels separately from the array, and nothing here
        /// checks it against the array's length. The returned int is the native method's return
        /// value; failures arrive as exceptions, not through this int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern int ioWrite([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vSafeArray, [System.Runtime.InteropServices.In()] int lBytes, [System.Runtime.InteropServices.In()] int lTimeout);

        /// <summary>
        /// Takes no arguments and reports failure only by throwing. A caller that must reach it on
        /// every path should call it from a finally block and be prepared for that call itself to
        /// throw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        public virtual extern void ioClose();

        /// <summary>
        /// bstrCommand crosses as a BSTR and the reply comes back as a BSTR converted to string. A
        /// null BSTR from the native side arrives as null, so don't assume a non-null reply.
        /// bReadReply is an int, not bool: the caller passes 0 or a non-zero value, and native code
        /// decides what that means.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string ioCommand([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_IOChannelEnum")] ObmeLia_IOChannelEnum eIOChannel, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCommand, [System.Runtime.InteropServices.In()] int bReadReply);

        /// <summary>
        /// SpecialName, the get_ prefix and DispId 18, shared with set_oidInteger, make these two
        /// the accessors of one indexed COM property keyed by eOID. C# has no syntax for named
        /// indexed properties, so they surface as plain method calls. To read, call this getter
        /// with the OID; to write, call set_oidInteger with the OID and the new value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(18)]
        public virtual extern int get_oidInteger([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID);

        /// <summary>
        /// pVal is the value to store for eOID. Despite its pointer-style name it is an [In] int
        /// passed by value, so nothing is written back to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(18)]
        public virtual extern void set_oidInteger([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [System.Runtime.InteropServices.In()] int pVal);

        /// <summary>
        /// System.DateTime is marshaled to the OLE Automation DATE type by default, a double of
        /// days and fractional days. The result therefore carries no DateTime.Kind information from
        /// the native side, and its precision is that of a DATE.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(19)]
        public virtual extern System.DateTime get_oidDate([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID);

        /// <summary>
        /// Write half of the DispId 19 pair. The DateTime is converted to a DATE on the way in,
        /// under the same rules as the getter's result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(19)]
        public virtual extern void set_oidDate([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [System.Runtime.InteropServices.In()] System.DateTime pVal);

        /// <summary>
        /// Returns a VARIANT as object, and the VARIANT type chosen by the native side decides the
        /// managed type: a byte SAFEARRAY shows up as byte[], an empty VARIANT as null. DispId 20
        /// is shared with set_oidBinary.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(20)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_oidBinary([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID);

        /// <summary>
        /// pVal is wrapped in a VARIANT whose type follows the managed object: a byte[] becomes a
        /// byte SAFEARRAY, an int a 4-byte integer VARIANT, and null an empty VARIANT. Passing a
        /// different managed type therefore changes what native code receives, with no compile-time
        /// error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(20)]
        public virtual extern void set_oidBinary([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// Per-OID int value read through the DispId 21 property pair. Being int rather than bool,
        /// it can carry any 32-bit value the native side stores, so compare against 0 instead of
        /// against 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(21)]
        public virtual extern int get_oidTrapEnabled([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID);

        /// <summary>
        /// Write half of the DispId 21 pair; pVal is passed by value and managed code does not
        /// validate it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(21)]
        public virtual extern void set_oidTrapEnabled([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [System.Runtime.InteropServices.In()] int pVal);

        /// <summary>
        /// Indexed by a plain int rather than by ObmeLia_OIDEnum, so any 32-bit index compiles. Any
        /// range check happens on the native side and surfaces here as an exception from a failing
        /// HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(22)]
        public virtual extern int get_cfgInteger([System.Runtime.InteropServices.In()] int lIndex);

        /// <summary>
        /// Write half of DispId 22; the index and the value are passed by value, in that order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(22)]
        public virtual extern void set_cfgInteger([System.Runtime.InteropServices.In()] int lIndex, [System.Runtime.InteropServices.In()] int pVal);

        /// <summary>
        /// lMaxQueuedBuffers is forwarded unchanged. bPauseAtPageBoundaries is an int used as a
        /// flag, so callers pass 0 or non-zero. The wrapper keeps no record that this was called,
        /// so nothing in managed code stops strmGetNextBuffer, strmReadResume or strmReadEnd from
        /// being called without it. Any such check lives in native code and shows up as an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern void strmReadBegin([System.Runtime.InteropServices.In()] int lMaxQueuedBuffers, [System.Runtime.InteropServices.In()] int bPauseAtPageBoundaries);

        /// <summary>
        /// Returns two results. The buffer comes back as a VARIANT-backed object, and the native
        /// side writes an int into plBuffersRemaining. An empty VARIANT arrives as null, so handle
        /// a null result before casting to byte[]. If the call throws, the out value should not be
        /// relied on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(30)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object strmGetNextBuffer(out int plBuffersRemaining);

        /// <summary>
        /// Same out-parameter shape as strmGetNextBuffer, but the buffer crosses as a BSTR and
        /// arrives as a .NET string of UTF-16 characters, not as a byte array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(31)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string strmGetNextBufferStr(out int plBuffersRemaining);

        /// <summary>
        /// Takes and returns nothing. Its name pairs with the bPauseAtPageBoundaries flag of
        /// strmReadBegin, but the wrapper tracks no paused state; any failure arrives as an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(32)]
        public virtual extern void strmReadResume();

        /// <summary>
        /// No managed state is cleared here because the class holds none. After this call, the
        /// native stream can be observed only through strmIsActive, strmBuffersQueued and the other
        /// strm* properties, which are reachable through a DIHPAiODeviceIO2 or DIHPAiODeviceIO
        /// reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(33)]
        public virtual extern void strmReadEnd();

        /// <summary>
        /// Write-side counterpart of strmReadBegin, taking only lMaxQueuedBuffers, which it
        /// forwards unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(34)]
        public virtual extern void strmWriteBegin([System.Runtime.InteropServices.In()] int lMaxQueuedBuffers);

        /// <summary>
        /// vBuffer is marshaled to a VARIANT in the same way as ioWrite's argument, and lTimeout is
        /// forwarded unchanged. The int result is the native method's return value; errors arrive
        /// separately, as exceptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(35)]
        public virtual extern int strmPutNextBuffer([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vBuffer, [System.Runtime.InteropServices.In()] int lTimeout);

        /// <summary>
        /// strmWriteDone and strmWriteEnd are distinct calls with DispIds 36 and 37 and no
        /// arguments. The wrapper does not relate them, so the order between them is whatever the
        /// native object requires.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(36)]
        public virtual extern void strmWriteDone();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(37)]
        public virtual extern void strmWriteEnd();

        /// <summary>
        /// bstrFileName is handed to native code as a BSTR, so opening and resolving the path
        /// happens there, not in managed code. lRecsSkip is an int forwarded unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(38)]
        public virtual extern void strmLoadQueueFromFile([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.In()] int lRecsSkip);

        /// <summary>
        /// Counterpart of strmLoadQueueFromFile. Only the file name is passed, and it crosses as a
        /// BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(39)]
        public virtual extern void strmSaveQueueToFile([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName);

        /// <summary>
        /// bstrCSID crosses as a BSTR; a null string is passed as a null BSTR rather than as an
        /// empty one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(40)]
        public virtual extern void strmLoadQueueWithCSID([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCSID);

        /// <summary>
        /// dateSend is converted to a DATE the same way as the oidDate values, and lPages is
        /// forwarded as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(41)]
        public virtual extern void strmLoadQueueWithFaxHeader([System.Runtime.InteropServices.In()] System.DateTime dateSend, [System.Runtime.InteropServices.In()] int lPages);

        /// <summary>
        /// Takes an int code and returns nothing, so any effect of the call is visible only as
        /// later native state or as an exception thrown from a failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(42)]
        public virtual extern void MapFirmwareError([System.Runtime.InteropServices.In()] int lFWError);

        /// <summary>
        /// UnmanagedType.Error marshals hr as an HRESULT. An HRESULT caught from an exception, such
        /// as COMException.ErrorCode or Exception.HResult, can therefore be passed straight in, and
        /// the text comes back as a BSTR turned into a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(43)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetErrorString([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Error)] int hr);

        /// <summary>
        /// Takes no arguments. The managed object stays usable as a reference after this call: its
        /// lifetime follows the runtime callable wrapper's reference count, which is released by
        /// Marshal.ReleaseComObject or by garbage collection, not by this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(44)]
        public virtual extern void Shutdown();

        /// <summary>
        /// A getter only. SpecialName and the get_ prefix make it the read accessor of an indexed
        /// property keyed by eIOChannel, and no setter is declared. A returned value that matches
        /// no named member of ObmeLia_IOAccessMethodEnum still converts, because C# enums accept
        /// any value of their underlying type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(47)]
        [return: System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_IOAccessMethodEnum")]
        public virtual extern ObmeLia_IOAccessMethodEnum get_IOChannelAccessMethod([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_IOChannelEnum")] ObmeLia_IOChannelEnum eIOChannel);

        /// <summary>
        /// The oidArray* accessors add an int lIndex after eOID, so each OID can address several
        /// values. DispId 52 covers this getter and set_oidArrayString. The string is read from a
        /// BSTR, and managed code does not range-check the index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(52)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_oidArrayString([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [System.Runtime.InteropServices.In()] int lIndex);

        /// <summary>
        /// Arguments go in the order OID, index, value, mirroring the getter with the value
        /// appended last.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(52)]
        public virtual extern void set_oidArrayString([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [System.Runtime.InteropServices.In()] int lIndex, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pVal);

        /// <summary>
        /// Integer form of the array accessors, with DispId 53, keyed by eOID and lIndex like the
        /// string form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(53)]
        public virtual extern int get_oidArrayInteger([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [System.Runtime.InteropServices.In()] int lIndex);

        /// <summary>
        /// Stores pVal at lIndex for eOID; all three arguments are passed by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(53)]
        public virtual extern void set_oidArrayInteger([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [System.Runtime.InteropServices.In()] int lIndex, [System.Runtime.InteropServices.In()] int pVal);

        /// <summary>
        /// VARIANT form of the array accessors, with DispId 54. As with get_oidBinary, the managed
        /// type of the result follows the VARIANT type that native code fills in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(54)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_oidArrayBinary([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [System.Runtime.InteropServices.In()] int lIndex);

        /// <summary>
        /// pVal is wrapped in a VARIANT according to its managed type, as in set_oidBinary.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(54)]
        public virtual extern void set_oidArrayBinary([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID, [System.Runtime.InteropServices.In()] int lIndex, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// From here on, members are explicit implementations of DIHPAiODeviceIO2 and then of
        /// DIHPAiODeviceIO. C# reaches them only through a reference of that interface type, for
        /// example ((DIHPAiODeviceIO2)obj).ContextID. The cast makes the runtime QueryInterface the
        /// native object for that interface. If the native object does not support it, the cast
        /// throws InvalidCastException.
        /// </summary>
        extern string DIHPAiODeviceIO2.ContextID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// Read-write string property marshaled as a BSTR in both directions; assigning null passes
        /// a null BSTR.
        /// </summary>
        extern string DIHPAiODeviceIO2.PortID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// ParmFileName and ParmBaseName are two separate string properties with get and set, both
        /// marshaled as BSTRs like ContextID.
        /// </summary>
        extern string DIHPAiODeviceIO2.ParmFileName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        extern string DIHPAiODeviceIO2.ParmBaseName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// Dot4LibName and OIDLibName follow the same BSTR get/set shape as the properties above.
        /// </summary>
        extern string DIHPAiODeviceIO2.Dot4LibName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        extern string DIHPAiODeviceIO2.OIDLibName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// ComAliasName only records the type library's name for the enum and has no effect on
        /// marshaling. The value travels as the enum's underlying integer in both directions.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.BRILEREX_ConnectionTypeEnum")]
        extern BRILEREX_ConnectionTypeEnum DIHPAiODeviceIO2.ConnectionType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.BRILEREX_ConnectionTypeEnum")] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.BRILEREX_ConnectionTypeEnum")] set; }

        /// <summary>
        /// Returned as IDispatch, so the value is a late-bound COM object typed only as object,
        /// usable through dynamic or reflection. Each read hands back a runtime callable wrapper
        /// that holds a reference on the native object until it is released or collected.
        /// </summary>
        extern object DIHPAiODeviceIO2.Poll { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Read-only late-bound object with the same IDispatch shape as Poll.
        /// </summary>
        extern object DIHPAiODeviceIO2.IEEE1284ID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Read-only string read from a BSTR; it is null if the native side returns a null BSTR.
        /// </summary>
        extern string DIHPAiODeviceIO2.ioDeviceIDStr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        /// <summary>
        /// Read-only int rather than bool. The type promises only a 32-bit value, so test it
        /// against 0 rather than against a particular true value.
        /// </summary>
        extern int DIHPAiODeviceIO2.ioIsOpen { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Same signature as the public ioOpen. As an explicit DIHPAiODeviceIO2 member, it is what
        /// a call through a DIHPAiODeviceIO2 reference binds to. The runtime makes that call
        /// through the DIHPAiODeviceIO2 interface pointer, not through the interface the public
        /// ioOpen implements.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO2.ioOpen([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_IOChannelEnum")] ObmeLia_IOChannelEnum eIOChannel, [System.Runtime.InteropServices.In()] int lBufferSize, [System.Runtime.InteropServices.In()] int lParam);

        /// <summary>
        /// Result handling is the same as for the public ioRead: check for null and for the managed
        /// type before casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        extern object DIHPAiODeviceIO2.ioRead([System.Runtime.InteropServices.In()] int lMaxBytes, [System.Runtime.InteropServices.In()] int lTimeout);

        /// <summary>
        /// Like the public ioWrite, lBytes is not checked against the array's length in managed
        /// code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern int DIHPAiODeviceIO2.ioWrite([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vSafeArray, [System.Runtime.InteropServices.In()] int lBytes, [System.Runtime.InteropServices.In()] int lTimeout);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO2.ioClose();

        /// <summary>
        /// Same BSTR marshaling as the public ioCommand, including a possible null reply.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        extern string DIHPAiODeviceIO2.ioCommand([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_IOChannelEnum")] ObmeLia_IOChannelEnum eIOChannel, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCommand, [System.Runtime.InteropServices.In()] int bReadReply);

        /// <summary>
        /// Explicit string indexer keyed by ObmeLia_OIDEnum: ((DIHPAiODeviceIO2)obj)[oid] reads a
        /// value and assignment writes one, both as BSTRs. It is the string counterpart of the
        /// typed oid accessors on the class. Being explicit, it cannot be used as obj[oid] on a
        /// class reference.
        /// </summary>
        extern string DIHPAiODeviceIO2.this[[System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID] { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// strmIsActive and the strm* properties after it are read-only ints. Each read is a
        /// separate native call, and nothing in the wrapper reads them together, so a sequence such
        /// as strmBytes followed by strmBytesPerSec is not a combined snapshot.
        /// </summary>
        extern int DIHPAiODeviceIO2.strmIsActive { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        extern int DIHPAiODeviceIO2.strmBuffersQueued { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        extern int DIHPAiODeviceIO2.strmBytes { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        extern int DIHPAiODeviceIO2.strmBytesPerSec { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        extern int DIHPAiODeviceIO2.strmEndOfData { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        extern int DIHPAiODeviceIO2.strmError { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The explicit stream members forward exactly as their public counterparts do; they differ
        /// only in going through the DIHPAiODeviceIO2 interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO2.strmReadBegin([System.Runtime.InteropServices.In()] int lMaxQueuedBuffers, [System.Runtime.InteropServices.In()] int bPauseAtPageBoundaries);

        /// <summary>
        /// plBuffersRemaining is written back only on a normal return, as in the public
        /// strmGetNextBuffer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        extern object DIHPAiODeviceIO2.strmGetNextBuffer(out int plBuffersRemaining);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        extern string DIHPAiODeviceIO2.strmGetNextBufferStr(out int plBuffersRemaining);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO2.strmReadResume();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO2.strmReadEnd();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO2.strmWriteBegin([System.Runtime.InteropServices.In()] int lMaxQueuedBuffers);

        /// <summary>
        /// The buffer is wrapped in a VARIANT according to its managed type; the int result is
        /// separate from failures, which throw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern int DIHPAiODeviceIO2.strmPutNextBuffer([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vBuffer, [System.Runtime.InteropServices.In()] int lTimeout);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO2.strmWriteDone();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO2.strmWriteEnd();

        /// <summary>
        /// The file name is handed to native code as a BSTR; lRecsSkip is an int forwarded
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO2.strmLoadQueueFromFile([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.In()] int lRecsSkip);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO2.strmSaveQueueToFile([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO2.strmLoadQueueWithCSID([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCSID);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO2.strmLoadQueueWithFaxHeader([System.Runtime.InteropServices.In()] System.DateTime dateSend, [System.Runtime.InteropServices.In()] int lPages);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO2.MapFirmwareError([System.Runtime.InteropServices.In()] int lFWError);

        /// <summary>
        /// hr is marshaled as an HRESULT, so a value taken from a caught exception's HResult can be
        /// passed directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        extern string DIHPAiODeviceIO2.GetErrorString([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Error)] int hr);

        /// <summary>
        /// As with the public Shutdown, this does not release the runtime callable wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO2.Shutdown();

        /// <summary>
        /// DevParms and IOSockets return IDispatch objects like Poll, so their members are reached
        /// only by late binding.
        /// </summary>
        extern object DIHPAiODeviceIO2.DevParms { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        extern object DIHPAiODeviceIO2.IOSockets { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Read-write int property; the setter's value is passed by value with no managed
        /// validation.
        /// </summary>
        extern int DIHPAiODeviceIO2.PortNum { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In()] set; }

        /// <summary>
        /// Read-only enum with no set accessor here. A returned value without a named member still
        /// converts to ObmeLia_FWCharSetIDEnum.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_FWCharSetIDEnum")]
        extern ObmeLia_FWCharSetIDEnum DIHPAiODeviceIO2.oidCharSet { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_FWCharSetIDEnum")] get; }

        /// <summary>
        /// Read-write int used through get and set; like the other int flags, compare it against 0.
        /// </summary>
        extern int DIHPAiODeviceIO2.oidCharConversion { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In()] set; }

        /// <summary>
        /// Another late-bound IDispatch result, handled the same way as Poll.
        /// </summary>
        extern object DIHPAiODeviceIO2.VCDStatus { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// DrivePrefix and DevCharSet appear only in the DIHPAiODeviceIO2 block; the
        /// DIHPAiODeviceIO block below has no counterpart for either.
        /// </summary>
        extern string DIHPAiODeviceIO2.DrivePrefix { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        extern object DIHPAiODeviceIO2.DevCharSet { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The explicit DIHPAiODeviceIO members match the DIHPAiODeviceIO2 ones above one for one,
        /// except for DrivePrefix and DevCharSet. They are separate explicit implementations, so a
        /// call through a DIHPAiODeviceIO reference goes to the native DIHPAiODeviceIO interface.
        /// </summary>
        extern string DIHPAiODeviceIO.ContextID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        extern string DIHPAiODeviceIO.PortID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        extern string DIHPAiODeviceIO.ParmFileName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        extern string DIHPAiODeviceIO.ParmBaseName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        extern string DIHPAiODeviceIO.Dot4LibName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        extern string DIHPAiODeviceIO.OIDLibName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// As in the DIHPAiODeviceIO2 block, ComAliasName does not change marshaling; the enum
        /// travels as its integer value.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.BRILEREX_ConnectionTypeEnum")]
        extern BRILEREX_ConnectionTypeEnum DIHPAiODeviceIO.ConnectionType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.BRILEREX_ConnectionTypeEnum")] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.BRILEREX_ConnectionTypeEnum")] set; }

        /// <summary>
        /// Late-bound IDispatch object, as with the DIHPAiODeviceIO2 Poll.
        /// </summary>
        extern object DIHPAiODeviceIO.Poll { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        extern object DIHPAiODeviceIO.IEEE1284ID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        extern string DIHPAiODeviceIO.ioDeviceIDStr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        /// <summary>
        /// An int, not bool; test it against 0.
        /// </summary>
        extern int DIHPAiODeviceIO.ioIsOpen { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Binds calls made through a DIHPAiODeviceIO reference; the arguments are marshaled as in
        /// the public ioOpen.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO.ioOpen([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_IOChannelEnum")] ObmeLia_IOChannelEnum eIOChannel, [System.Runtime.InteropServices.In()] int lBufferSize, [System.Runtime.InteropServices.In()] int lParam);

        /// <summary>
        /// VARIANT result; an empty VARIANT arrives as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        extern object DIHPAiODeviceIO.ioRead([System.Runtime.InteropServices.In()] int lMaxBytes, [System.Runtime.InteropServices.In()] int lTimeout);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern int DIHPAiODeviceIO.ioWrite([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vSafeArray, [System.Runtime.InteropServices.In()] int lBytes, [System.Runtime.InteropServices.In()] int lTimeout);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO.ioClose();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        extern string DIHPAiODeviceIO.ioCommand([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_IOChannelEnum")] ObmeLia_IOChannelEnum eIOChannel, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCommand, [System.Runtime.InteropServices.In()] int bReadReply);

        /// <summary>
        /// String indexer reachable only through a DIHPAiODeviceIO reference, with BSTR values in
        /// both directions.
        /// </summary>
        extern string DIHPAiODeviceIO.this[[System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum")] ObmeLia_OIDEnum eOID] { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        extern int DIHPAiODeviceIO.strmIsActive { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        extern int DIHPAiODeviceIO.strmBuffersQueued { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        extern int DIHPAiODeviceIO.strmBytes { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        extern int DIHPAiODeviceIO.strmBytesPerSec { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        extern int DIHPAiODeviceIO.strmEndOfData { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        extern int DIHPAiODeviceIO.strmError { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Forwards to the DIHPAiODeviceIO interface; bPauseAtPageBoundaries is again an int flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO.strmReadBegin([System.Runtime.InteropServices.In()] int lMaxQueuedBuffers, [System.Runtime.InteropServices.In()] int bPauseAtPageBoundaries);

        /// <summary>
        /// The out count is written back only when the call returns normally.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        extern object DIHPAiODeviceIO.strmGetNextBuffer(out int plBuffersRemaining);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        extern string DIHPAiODeviceIO.strmGetNextBufferStr(out int plBuffersRemaining);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO.strmReadResume();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO.strmReadEnd();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO.strmWriteBegin([System.Runtime.InteropServices.In()] int lMaxQueuedBuffers);

        /// <summary>
        /// vBuffer is converted to a VARIANT according to its managed type before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern int DIHPAiODeviceIO.strmPutNextBuffer([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vBuffer, [System.Runtime.InteropServices.In()] int lTimeout);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO.strmWriteDone();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO.strmWriteEnd();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO.strmLoadQueueFromFile([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.In()] int lRecsSkip);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO.strmSaveQueueToFile([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO.strmLoadQueueWithCSID([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCSID);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO.strmLoadQueueWithFaxHeader([System.Runtime.InteropServices.In()] System.DateTime dateSend, [System.Runtime.InteropServices.In()] int lPages);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO.MapFirmwareError([System.Runtime.InteropServices.In()] int lFWError);

        /// <summary>
        /// hr is marshaled as an HRESULT, the same as in the other two GetErrorString declarations.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        extern string DIHPAiODeviceIO.GetErrorString([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Error)] int hr);

        /// <summary>
        /// Does not release the runtime callable wrapper; that still needs Marshal.ReleaseComObject
        /// or garbage collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiODeviceIO.Shutdown();

        /// <summary>
        /// Late-bound IDispatch results, like the DIHPAiODeviceIO2 versions.
        /// </summary>
        extern object DIHPAiODeviceIO.DevParms { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        extern object DIHPAiODeviceIO.IOSockets { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        extern int DIHPAiODeviceIO.PortNum { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In()] set; }

        [System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_FWCharSetIDEnum")]
        extern ObmeLia_FWCharSetIDEnum DIHPAiODeviceIO.oidCharSet { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_FWCharSetIDEnum")] get; }

        extern int DIHPAiODeviceIO.oidCharConversion { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In()] set; }

        /// <summary>
        /// The last DIHPAiODeviceIO member; from here on, members are public again and serve
        /// whichever listed interfaces declare them without explicit implementations.
        /// </summary>
        extern object DIHPAiODeviceIO.VCDStatus { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// GetName and PutName are a pair of plain methods rather than a property, so the name is
        /// read and written with two separate calls. The value crosses as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetName();

        /// <summary>
        /// newVal is passed as a BSTR; a null string becomes a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutName([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Takes a file name, a section name and an int index, all forwarded to native code, which
        /// does the file access. No path or section handling happens in managed code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IniSave([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSection, [System.Runtime.InteropServices.In()] int lIndex);

        /// <summary>
        /// Same argument order as IniSave: file name, section, index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IniLoad([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSection, [System.Runtime.InteropServices.In()] int lIndex);

        /// <summary>
        /// pRec is a ref byte, so native code receives the address of that single byte. To pass a
        /// buffer, callers pass ref buffer[0] with lBytes set to the number of bytes. The array
        /// must hold at least lBytes, because nothing here checks it. With an empty array,
        /// buffer[0] throws IndexOutOfRangeException before the call is made.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutBinaryRecord([System.Runtime.InteropServices.In()] int lBytes, [System.Runtime.InteropServices.In()] ref byte pRec);

        /// <summary>
        /// plBytes is an out int written back when the call returns normally.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetBinaryRecord(out int plBytes, [System.Runtime.InteropServices.Out()] System.IntPtr ppRec);

        /// <summary>
        /// The events of _DIHPAiODeviceIOEvents; the runtime connects a handler added here through
        /// _DIHPAiODeviceIOEvents_EventProvider.
        /// </summary>
        public virtual extern event _DIHPAiODeviceIOEvents_DebugStatusEventHandler DebugStatus;
        /// <summary>
        /// Like DebugStatus, each event is extern, so add and remove are handled by the runtime
        /// rather than by managed code. Handlers run on the thread where the runtime delivers the
        /// native callback, which need not be the thread that subscribed.
        /// </summary>
        public virtual extern event _DIHPAiODeviceIOEvents_NetworkPortRediscoveredEventHandler NetworkPortRediscovered;
        /// <summary>
        /// The three trap events are named after the Bin, Str and Int value kinds of the oid
        /// accessors. Their argument lists come from their delegate types.
        /// </summary>
        public virtual extern event _DIHPAiODeviceIOEvents_oidBinObjectTrappedEventHandler oidBinObjectTrapped;
        public virtual extern event _DIHPAiODeviceIOEvents_oidStrObjectTrappedEventHandler oidStrObjectTrapped;
        public virtual extern event _DIHPAiODeviceIOEvents_oidIntObjectTrappedEventHandler oidIntObjectTrapped;
        /// <summary>
        /// ioMessageReceived, and each io* event below it, follows the same subscription rules as
        /// DebugStatus. What a handler receives is defined by its delegate type.
        /// </summary>
        public virtual extern event _DIHPAiODeviceIOEvents_ioMessageReceivedEventHandler ioMessageReceived;
        /// <summary>
        /// Subscribing has no effect on how ioWrite or strmPutNextBuffer behave; the event only
        /// adds a handler.
        /// </summary>
        public virtual extern event _DIHPAiODeviceIOEvents_ioWriteSpaceAvailableEventHandler ioWriteSpaceAvailable;
        /// <summary>
        /// Subscribing does not replace calling ioRead or strmGetNextBuffer; the event only adds a
        /// handler.
        /// </summary>
        public virtual extern event _DIHPAiODeviceIOEvents_ioReadDataAvailableEventHandler ioReadDataAvailable;
        /// <summary>
        /// ioDisconnect and ioConnect are independent events; the wrapper keeps no connected state
        /// between them.
        /// </summary>
        public virtual extern event _DIHPAiODeviceIOEvents_ioDisconnectEventHandler ioDisconnect;
        /// <summary>
        /// Subscribing here does not open a channel; ioOpen is still a separate call.
        /// </summary>
        public virtual extern event _DIHPAiODeviceIOEvents_ioConnectEventHandler ioConnect;
    }
}
