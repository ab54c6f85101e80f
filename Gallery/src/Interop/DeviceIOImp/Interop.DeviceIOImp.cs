/*
 * Declares managed views of existing COM dual interfaces for a device object: a fax log entry,
 * collections of fax log entries, file names and parameters, an initialization control and a text
 * transfer object. No member has a managed body, so each call goes through the runtime's COM
 * wrapper to the native object behind the interface GUID. The collections can be used with foreach
 * because their enumerator is marshaled from the COM enumerator, and they sit beside
 * UploadFromDevice and lookup methods. Several methods return IDispatch objects typed only as
 * object.
 */
namespace Interop.DeviceIOImp
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A read-only fax log entry. Because the interface is ComImport and dual, member order must
    /// match the native vtable and each DispId must match the type library, so reordering or
    /// renumbering members breaks calls.
    /// </summary>
    [Guid("697F5118-0494-11D6-A2B0-0060B0FBD872"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface DIHPAiODevFaxLog
    {
        [DispId(1)]
        int EntryNum { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2)]
        System.DateTime Start { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        int Duration { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(4)]
        int PageCount { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(5)]
        int TotalPages { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(6)]
        string CSID { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(7)]
        int SequenceID { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(8)]
        int IsColorFax { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }
        [ComAliasName("Interop.DeviceIOImp.ObmeLia_FaxResultEnum"), DispId(9)]
        ObmeLia_FaxResultEnum SessionResult { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: ComAliasName("Interop.DeviceIOImp.ObmeLia_FaxResultEnum")] get; }
        [ComAliasName("Interop.DeviceIOImp.ObmeLia_FaxTypeEnum"), DispId(10)]
        ObmeLia_FaxTypeEnum SessionType { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("Interop.DeviceIOImp.ObmeLia_FaxTypeEnum")] get; }
    }

    [Guid("697F511A-0494-11D6-A2B0-0060B0FBD872"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport]
    public interface DIHPAiODevFaxLogs : System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard enumerator id. The custom marshaler wraps the returned COM
        /// enumerator as an IEnumerator, which lets foreach walk the collection. The new modifier
        /// hides IEnumerable.GetEnumerator so that this declaration carries the dispatch id and the
        /// marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void UploadFromDevice();
    }

    [Guid("7469447A-552A-4F52-A6D7-32D7D4C082AC"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface DIHPAiODevFileNames : System.Collections.IEnumerable
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void UploadFromDevice();
        /// <summary>
        /// The new item comes back as an IDispatch object, so callers must cast it to the interface
        /// they need.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Add([MarshalAs(UnmanagedType.BStr), In] string bstrName, [MarshalAs(UnmanagedType.BStr), In] string bstrDataString);
        /// <summary>
        /// lFormat is a plain int with no enum type here, so the marshaler passes any value through
        /// unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void Save([MarshalAs(UnmanagedType.BStr), In] string bstrFileName, [In] int lFormat);
    }

    [Guid("D42E8141-B517-4128-AC8A-F37855A4A7BA"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport]
    public interface DIHPAiODevInit
    {
        /// <summary>
        /// The context id is sent as a BSTR, and the two int arguments go in by value.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void StartInitialization([MarshalAs(UnmanagedType.BStr), In] string bstrContextID, [In] int dwFlags, [In] int dwDelayTime);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void AbortInitialization();
    }

    [Guid("697F5104-0494-11D6-A2B0-0060B0FBD872"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface DIHPAiODevParms : System.Collections.IEnumerable
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Find, Delete and Add identify a parameter by its ObmeLia_OIDEnum value, while FindByName
        /// searches by the bstrName string. Both lookups return IDispatch objects typed as object.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Find([ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum"), In] ObmeLia_OIDEnum eOID);
        /// <summary>
        /// Both the display name and the OID name travel as separate BSTRs. fUseFlags and lDataSize
        /// have no In attribute, but as ints they are still passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Add([MarshalAs(UnmanagedType.BStr), In] string bstrName, [ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum"), In] ObmeLia_OIDEnum eOID, int fUseFlags, int lDataSize, [ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDTypeEnum"), In] ObmeLia_OIDTypeEnum eDataType, [MarshalAs(UnmanagedType.BStr), In] string bstrOIDName);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void Delete([ComAliasName("Interop.DeviceIOImp.ObmeLia_OIDEnum"), In] ObmeLia_OIDEnum eOID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object FindByName([MarshalAs(UnmanagedType.BStr), In] string bstrName);
    }

    [Guid("F48FEBA0-B623-4DA8-8ACA-BA9000FD7BCD"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport]
    public interface DIHPAiODevText
    {
        /// <summary>
        /// Both transfer directions take the headers flag as an int rather than a bool, so the
        /// number reaches the native object unchanged.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        void UploadFromDevice([In] int bIncludeHeaders);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        void DownloadToDevice([In] int bHeadersIncluded);
    }
}
