/*
 * Declares the managed side of a COM type library: a status interface, a creatable
 * context-description class, an event interface and four enums. None of the calls has a managed
 * body. The runtime forwards each one to the native COM object and converts strings to and from
 * BSTR on the way. A client creates the class, passes strings and per-function data through it,
 * and reads or sets its status, dirty and stale values. Two pairs of enums have the same members
 * and numbers, so values can be cast between them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.CtxMgrImp {
    /// <summary>
    /// Interface IHPCUEObjStatus.
    ///
    /// IDL definition type : Interface
    /// </summary>
    [ComImport]
    [Guid("544F2669-6F5D-4FA6-B335-A913527A4261")]
    [TypeLibType(TypeLibTypeFlags.FDual)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHPCUEObjStatus {
        /// <summary>
        /// The interface is bound as IUnknown, so callers reach each method by its slot in the
        /// vtable and the six members must stay in this order; the DispIds serve only late-bound
        /// callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610678272)]
        int GetStatus();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610678273)]
        void SetStatus([In] int fStatus);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610678274)]
        int IsDirty();

        /// <summary>
        /// The flag crosses as a plain int, so no bool conversion happens on either side of the
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610678275)]
        void SetDirty([In] int bDirty);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610678276)]
        int IsStale();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610678277)]
        void SetStale([In] int bStale);
    }

    /// <summary>
    /// CoClass BRILEREXCtxDescClass.
    /// </summary>
    [ComImport]
    [Guid("42C73969-3FA5-4D29-8985-C0F0B0BB231A")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class BRILEREXCtxDescClass : DIHPCUECtxDesc,
                        BRILEREXCtxDesc,
                        IHPCUEObjStatus {
        /// <summary>
        /// With ClassInterfaceType.None no class interface is generated, so clients reach these
        /// members through the interfaces listed above; ComImport with FCanCreate lets new activate
        /// the native object by this class's Guid.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ExpandString([MarshalAs(UnmanagedType.BStr), In] string bstrSource);

        /// <summary>
        /// eRegPath is marshaled as its underlying int and the alias ties it to the type library's
        /// name for the enum; for example BRILEREX_RegPathFunctions goes across as 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetRegistryPath([In, ComAliasName("Interop.CtxMgrImp.BRILEREX_RegPathEnum")] BRILEREX_RegPathEnum eRegPath, [In] int bAddSoftware);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFunctionData([MarshalAs(UnmanagedType.BStr), In] string bstrFunctionName, [MarshalAs(UnmanagedType.BStr), In] string bstrDataKeyword);

        /// <summary>
        /// All three strings go in as BSTRs and nothing comes back, so a failing HRESULT from the
        /// native side shows up only as an exception thrown by this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern void SetFunctionData([MarshalAs(UnmanagedType.BStr), In] string bstrFunctionName, [MarshalAs(UnmanagedType.BStr), In] string bstrDataKeyword, [MarshalAs(UnmanagedType.BStr), In] string bstrData);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern void Delete();

        /// <summary>
        /// These six members have no DispId and implement IHPCUEObjStatus by matching name and
        /// signature, so a change to the interface must be copied here as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetStatus();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStatus([In] int fStatus);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsDirty();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDirty([In] int bDirty);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsStale();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStale([In] int bStale);
    }

    /// <summary>
    /// Interface _DIHPCUECtxMgrEvents.
    ///
    /// IDL definition type : DispInterface
    /// </summary>
    [ComImport]
    [Guid("B8591D48-B2AD-4E00-A9A7-C2004EFE52D8")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DIHPCUECtxMgrEvents {
        /// <summary>
        /// This is an IDispatch interface, so each event is matched to the sink by DispId 1 or 2
        /// rather than by member order; renumbering them stops delivery.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void ContextAdded([MarshalAs(UnmanagedType.BStr), In] string bstrContextID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void ContextRemoved([MarshalAs(UnmanagedType.BStr), In] string bstrContextID);
    }

    /// <summary>
    /// Enum BRILEREX_ConnectionTypeEnum
    /// </summary>
    public enum BRILEREX_ConnectionTypeEnum {
        /// <summary>
        /// HighestIndex sits one above the last named type, so counting from 1 up to but not
        /// including 10 visits each of the nine connection types.
        /// </summary>
        BRILEREX_ConnectionTypeUndefined = 0,
        BRILEREX_ConnectionTypeParallelPort = 1,
        BRILEREX_ConnectionTypeUSB = 2,
        BRILEREX_ConnectionTypeJetDirectEx = 3,
        BRILEREX_ConnectionTypeNetwork = 4,
        BRILEREX_ConnectionTypeSharedPrintOnly = 5,
        BRILEREX_ConnectionTypeIEEE1394 = 6,
        BRILEREX_ConnectionTypeBluetoothWidcomm = 7,
        BRILEREX_ConnectionTypeWireless = 8,
        BRILEREX_ConnectionTypeBluetoothMS = 9,
        BRILEREX_ConnectionTypeHighestIndex = 10,
    }

    /// <summary>
    /// Enum __MIDL___MIDL_itf_CtxMgrImp_0209_0001
    /// </summary>
    public enum __MIDL___MIDL_itf_CtxMgrImp_0209_0001 {
        /// <summary>
        /// This enum mirrors BRILEREX_RegPathEnum value for value. Keep the two in step.
        /// </summary>
        BRILEREX_RegPathUndefined = 0,
        /// <summary>
        /// A cast between the two RegPath enums keeps the number, so BRILEREX_RegPathProdClass here
        /// becomes BRILEREX_RegPathProdClass there, both 2.
        /// </summary>
        BRILEREX_RegPathBase = 1,
        BRILEREX_RegPathProdClass = 2,
        BRILEREX_RegPathInstanceID = 3,
        BRILEREX_RegPathFunctions = 4,
        BRILEREX_RegPathHighestIndex = 5,
    }

    /// <summary>
    /// Enum __MIDL___MIDL_itf_CtxMgrImp_0209_0002
    /// </summary>
    public enum __MIDL___MIDL_itf_CtxMgrImp_0209_0002 {
        /// <summary>
        /// This enum has the same members and numbers as BRILEREX_ConnectionTypeEnum. Change both
        /// together, or values cast between them will stop lining up.
        /// </summary>
        BRILEREX_ConnectionTypeUndefined = 0,
        BRILEREX_ConnectionTypeParallelPort = 1,
        BRILEREX_ConnectionTypeUSB = 2,
        BRILEREX_ConnectionTypeJetDirectEx = 3,
        BRILEREX_ConnectionTypeNetwork = 4,
        BRILEREX_ConnectionTypeSharedPrintOnly = 5,
        BRILEREX_ConnectionTypeIEEE1394 = 6,
        BRILEREX_ConnectionTypeBluetoothWidcomm = 7,
        BRILEREX_ConnectionTypeWireless = 8,
        BRILEREX_ConnectionTypeBluetoothMS = 9,
        BRILEREX_ConnectionTypeHighestIndex = 10,
    }

    /// <summary>
    /// Enum BRILEREX_RegPathEnum
    /// </summary>
    public enum BRILEREX_RegPathEnum {
        /// <summary>
        /// GetRegistryPath takes this enum, not its mirror, so a value of the mirror has to be cast
        /// to this type before that call.
        /// </summary>
        BRILEREX_RegPathUndefined = 0,
        BRILEREX_RegPathBase = 1,
        BRILEREX_RegPathProdClass = 2,
        BRILEREX_RegPathInstanceID = 3,
        BRILEREX_RegPathFunctions = 4,
        BRILEREX_RegPathHighestIndex = 5,
    }
}
