/*
 * Managed declarations of COM interfaces for a device's I/O objects: a channel collection, a list
 * of CSID entries, photo card uploads, photo file enumeration, scan destinations with their
 * collection, and speed dial entries. None of these types has a body; the runtime binds each one
 * by its Guid to an existing COM object. Collection interfaces derive from IEnumerable, so foreach
 * enumerates them through the COM enumerator. Methods that return objects hand back a bare
 * IDispatch as object, which the caller casts to the matching interface from this namespace.
 */
namespace Interop.DeviceIOImp {
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System;
    
    
    /// <summary>
    /// No InterfaceType attribute is given, so the CLR treats this interface as dual and binds
    /// calls through vtable slots in declaration order. Reordering, inserting or removing members
    /// here would call the wrong slot on the COM object.
    /// </summary>
    [ComImport]
    [TypeLibType(((short)(4160)))]
    [Guid("697F5106-0494-11D6-A2B0-0060B0FBD872")]
    public interface DIHPAiOIOSockets : System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard COM id for _NewEnum. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, and `new` hides IEnumerable.GetEnumerator so that
        /// foreach reaches this COM slot.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The name and the channel enum value are both passed to the lookup; the match comes back
        /// as an untyped IDispatch.
        /// </summary>
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Find([In] [MarshalAs(UnmanagedType.BStr)] string bstrName, [In] [ComAliasName("Interop.DeviceIOImp.ObmeLia_IOChannelEnum")] ObmeLia_IOChannelEnum eID);
        
        /// <summary>
        /// The three buffer sizes are 32-bit ints passed through unchanged. Each string is
        /// marshaled as a BSTR, which lives only for the duration of the call.
        /// </summary>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Add([In] [MarshalAs(UnmanagedType.BStr)] string bstrName, [In] [ComAliasName("Interop.DeviceIOImp.ObmeLia_IOChannelEnum")] ObmeLia_IOChannelEnum eID, [In] int lHostToPeriphBuffer, [In] int lPeriphToHostBuffer, [In] int lSuggestedBuffer, [In] [ComAliasName("Interop.DeviceIOImp.ObmeLia_IOAccessMethodEnum")] ObmeLia_IOAccessMethodEnum eAccessMethod, [In] [ComAliasName("Interop.DeviceIOImp.ObmeLia_IOChannelTypeEnum")] ObmeLia_IOChannelTypeEnum eType);
    }
    
    /// <summary>
    /// Follows the same collection pattern as DIHPAiOIOSockets, with an added pair of parameterless
    /// transfer methods.
    /// </summary>
    [ComImport]
    [Guid("697F5116-0494-11D6-A2B0-0060B0FBD872")]
    [TypeLibType(((short)(4160)))]
    public interface DIHPAiOJunkFaxes : System.Collections.IEnumerable {
        
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// PreserveSig is not set, so a failing HRESULT from this call is raised as an exception,
        /// typically COMException, rather than returned.
        /// </summary>
        [DispId(5)]
        void UploadFromDevice();
        
        [DispId(6)]
        void DownloadToDevice();
        
        /// <summary>
        /// Entries are added by a single CSID string; the new entry comes back as IDispatch.
        /// </summary>
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Add([In] [MarshalAs(UnmanagedType.BStr)] string bstrCSID);
    }
    
    [ComImport]
    [TypeLibType(((short)(4160)))]
    [Guid("697F5123-0494-11D6-A2B0-0060B0FBD872")]
    public interface DIHPAiOPhotoCard {
        
        /// <summary>
        /// Because the HRESULT is turned into an exception, the int returned here is the COM
        /// method's retval. lFlags is forwarded as given.
        /// </summary>
        [DispId(9)]
        int UploadFilesToDirectory([In] [MarshalAs(UnmanagedType.BStr)] string bstrDirectory, [In] int lFlags);
        
        [DispId(10)]
        int UploadFiles([In] int lFlags);
    }
    
    /// <summary>
    /// Exposes only enumeration; items come back from the enumerator as object and need casting.
    /// </summary>
    [ComImport]
    [TypeLibType(((short)(4160)))]
    [Guid("697F5125-0494-11D6-A2B0-0060B0FBD872")]
    public interface DIHPAiOPhotoFiles : System.Collections.IEnumerable {
        
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Each property declares the same DispId on both accessors, which maps them to the propget and
    /// propput halves of one COM property.
    /// </summary>
    [ComImport]
    [Guid("697F510C-0494-11D6-A2B0-0060B0FBD872")]
    [TypeLibType(((short)(4160)))]
    public interface DIHPAiOScanToDest {
        
        [DispId(1)]
        string Name {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(2)]
        string DataString {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(3)]
        string DisplayName {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(3)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(4)]
        string Application {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(4)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(5)]
        string NetAddress {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(5)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(6)]
        string NetPortID {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(6)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(7)]
        string Destination {
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(7)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(8)]
        int ApplicationID {
            [DispId(8)]
            get;
            [DispId(8)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Typed as int rather than bool, so callers compare against the device's integer values
        /// instead of true or false.
        /// </summary>
        [DispId(9)]
        int IsDefault {
            [DispId(9)]
            get;
            [DispId(9)]
            [param: In()]
            set;
        }
        /// <summary>
        /// IndexerName gives this indexer the COM-visible name MaxDataFieldSize. From C# it is read
        /// as dest[field] and has no setter.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("MaxDataFieldSize")]
        [DispId(10)]
        int this[[In()] [ComAliasName("Interop.DeviceIOImp.ObmeLia_IODataFieldEnum")] ObmeLia_IODataFieldEnum eDataField] {
            [DispId(10)]
            get;
        }
        [DispId(11)]
        int KickSequence {
            [DispId(11)]
            get;
            [DispId(11)]
            [param: In()]
            set;
        }
        [DispId(12)]
        int JetDirectPort {
            [DispId(12)]
            get;
            [DispId(12)]
            [param: In()]
            set;
        }
        [DispId(13)]
        string Host {
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(13)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(14)]
        string Source {
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(14)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(15)]
        string Chroma {
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(15)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(16)]
        int IOPort {
            [DispId(16)]
            get;
            [DispId(16)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Holds another COM object as IDispatch. Assigning it passes the reference to the COM
        /// side.
        /// </summary>
        [DispId(17)]
        object DeviceIO {
            [DispId(17)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [DispId(17)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(18)]
        int NetScanToEnabled {
            [DispId(18)]
            get;
            [DispId(18)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A parameterized property that C# cannot declare directly, so SpecialName get_ and set_
        /// methods share DispId 19 and callers invoke them by name.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NetApplicationName([In()] [MarshalAs(UnmanagedType.BStr)] string bstrSource);
        
        /// <summary>
        /// The first argument selects which entry to write, matching the key used by
        /// get_NetApplicationName; pVal is the new value.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [DispId(19)]
        void set_NetApplicationName([In()] [MarshalAs(UnmanagedType.BStr)] string bstrSource, [In()] [MarshalAs(UnmanagedType.BStr)] string pVal);
    }
    
    [ComImport]
    [Guid("697F510E-0494-11D6-A2B0-0060B0FBD872")]
    [TypeLibType(((short)(4160)))]
    public interface DIHPAiOScanToDests : System.Collections.IEnumerable {
        
        /// <summary>
        /// Same _NewEnum binding as the other collections; enumerated items are scan destination
        /// objects exposed as object.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        [DispId(5)]
        void UploadFromDevice();
        
        [DispId(6)]
        void DownloadToDevice();
        
        /// <summary>
        /// Takes a name and a data string, the same pair exposed as Name and DataString on
        /// DIHPAiOScanToDest.
        /// </summary>
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Add([In] [MarshalAs(UnmanagedType.BStr)] string bstrName, [In] [MarshalAs(UnmanagedType.BStr)] string bstrDataString);
    }
    
    [ComImport]
    [TypeLibType(((short)(4160)))]
    [Guid("697F5110-0494-11D6-A2B0-0060B0FBD872")]
    public interface DIHPAiOSpeedDial {
        
        /// <summary>
        /// All three values are out parameters. pvData arrives as a VARIANT converted to object, so
        /// its managed type depends on what the COM object returns, alongside peType.
        /// </summary>
        [DispId(1)]
        void GetInfo([MarshalAs(UnmanagedType.BStr)] out string pbstrName, [ComAliasName("Interop.DeviceIOImp.ObmeLia_SpeedDialTypeEnum")] out ObmeLia_SpeedDialTypeEnum peType, [MarshalAs(UnmanagedType.Struct)] out object pvData);
        
        /// <summary>
        /// vData is marshaled back as a VARIANT, so the object's runtime type decides which VARIANT
        /// type the COM side receives.
        /// </summary>
        [DispId(2)]
        void SetInfo([In()] [MarshalAs(UnmanagedType.BStr)] string bstrName, [In()] [ComAliasName("Interop.DeviceIOImp.ObmeLia_SpeedDialTypeEnum")] ObmeLia_SpeedDialTypeEnum eType, [In()] [MarshalAs(UnmanagedType.Struct)] object vData);
        
        /// <summary>
        /// The same limit that DIHPAiOScanToDest exposes as an indexer appears here as a plain
        /// method under DispId 9, not 10; the ids differ per interface and must not be copied
        /// between them.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [DispId(9)]
        int get_MaxDataFieldSize([In()] [ComAliasName("Interop.DeviceIOImp.ObmeLia_IODataFieldEnum")] ObmeLia_IODataFieldEnum eDataField);
    }
}
