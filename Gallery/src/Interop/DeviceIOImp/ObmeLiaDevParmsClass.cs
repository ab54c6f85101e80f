/*
 * Wraps a creatable COM collection that implements several interfaces at once, and the runtime
 * forwards each extern call to the COM object. Entries are found, added and deleted by an
 * ObmeLia_OIDEnum value, or found by name. Found and added entries come back as IDispatch objects.
 * The same object can also be enumerated with foreach, saved to and loaded from a file section,
 * named, and sent window messages. Unlike the other wrappers, it declares no event source.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.DeviceIOImp
{
    /// <summary>
    /// The CoClass ObmeLiaDevParmsClass.
    /// </summary>
    [ComImport()]
    [Guid("697F5202-0494-11D6-A2B0-0060B0FBD872")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ObmeLiaDevParmsClass : DIHPAiODevParms, ObmeLiaDevParms, IHPCUEPropStorage, IHPCUENamedObject, IHPCUEWndProc, System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 is the COM enumeration member, and the custom marshaler converts the COM
        /// enumerator to a .NET IEnumerator so foreach works.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler,
                    MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// The match is returned as an IDispatch pointer typed as object, which callers cast before
        /// use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Find([ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum"), In()] ObmeLia_OIDEnum eOID);

        /// <summary>
        /// The two strings go over as BSTRs, the enums as their integer values, and fUseFlags and
        /// lDataSize as 32-bit ints, so no check happens on this side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Add([MarshalAs(UnmanagedType.BStr), In()] string bstrName, [ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum"), In()] ObmeLia_OIDEnum eOID, int fUseFlags, int lDataSize, [ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDTypeEnum"), In()] ObmeLia_OIDTypeEnum eDataType, [MarshalAs(UnmanagedType.BStr), In()] string bstrOIDName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Delete([ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum"), In()] ObmeLia_OIDEnum eOID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(7)]
        public virtual extern object FindByName([MarshalAs(UnmanagedType.BStr), In()] string bstrName);

        /// <summary>
        /// This member and every one after it carry no DispId, unlike the collection members above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IniSave([MarshalAs(UnmanagedType.BStr), In()] string bstrFileName, [MarshalAs(UnmanagedType.BStr), In()] string bstrSection, [In()] int lIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IniLoad([MarshalAs(UnmanagedType.BStr), In()] string bstrFileName, [MarshalAs(UnmanagedType.BStr), In()] string bstrSection, [In()] int lIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PutName([MarshalAs(UnmanagedType.BStr), In()] string newVal);

        /// <summary>
        /// Msg and wParam are unsigned while lWnd and lParam are signed 32-bit ints, and the result
        /// comes back through the out parameter lRetVal instead of a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CUEComWndProc([In()] int lWnd, [In()] uint Msg, [In()] uint wParam, [In()] int lParam, out int lRetVal);
    }
}
