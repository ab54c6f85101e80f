/*
 * Declares managed views of COM objects: interfaces for a speed-dial collection and a status
 * object, and creatable classes for an ID record, caller-ID entries and collections, a
 * character-set converter, an event collection and a fax log. No member has a managed body. Every
 * member is marked InternalCall, so the runtime sends each call to the COM object, carries strings
 * across as BSTRs and raises a failing HRESULT as an exception. Calling new on one of the classes
 * activates the COM object registered under its Guid, and its interfaces are reached by casting.
 * Collections expose DISPID -4 enumerators so foreach can walk them, and classes with
 * ComSourceInterfaces raise COM events as .NET events.
 */
namespace Interop.DeviceIOImp
{


    /// <summary>
    /// Keep the members in this order. With no InterfaceType attribute the interface is treated as
    /// dual, so early-bound calls go through vtable slots in declaration order, and DispIds matter
    /// only for late-bound IDispatch calls. Casting a wrapped object to this type makes the runtime
    /// query for this Guid, and the cast throws InvalidCastException if the object lacks it.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibType(((System.Runtime.InteropServices.TypeLibTypeFlags)(4160))), System.Runtime.InteropServices.Guid("697F5112-0494-11D6-A2B0-0060B0FBD872")]
    public interface DIHPAiOSpeedDials : System.Collections.IEnumerable
    {

        /// <summary>
        /// DispId -4 is the standard new-enum dispatch ID. The custom marshaler wraps the returned
        /// IEnumVARIANT in an IEnumerator, so foreach yields each element as object. The new
        /// modifier redeclares IEnumerable.GetEnumerator so that calls through this interface bind
        /// to this attributed declaration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Takes no arguments and returns nothing. The only sign of failure is the exception raised
        /// for a failing HRESULT, so callers that need to know whether the call worked must catch
        /// it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)]
        void UploadFromDevice();

        /// <summary>
        /// Has the same shape as UploadFromDevice: no arguments, no result, and failure only as an
        /// exception. Nothing in these declarations fixes an order between the two calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)]
        void DownloadToDevice();

        /// <summary>
        /// Both strings go over as BSTRs and the type goes over as the enum's integer value. A null
        /// string reaches the object as a null BSTR and is not rejected on the managed side. The
        /// result arrives as an IDispatch pointer wrapped in an object, so callers cast it to the
        /// interface they need, and a failed cast throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object Add(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_SpeedDialTypeEnum")] ObmeLia_SpeedDialTypeEnum eType, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrDialString);
    }


    /// <summary>
    /// Member order is binding here too, because early-bound calls use vtable slots in declaration
    /// order. Each of the eight members is a getter that takes one enum argument, so values are
    /// read one color or feature at a time, for example level = status.get_InkSupplyLevel(color).
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibType(((System.Runtime.InteropServices.TypeLibTypeFlags)(4160))), System.Runtime.InteropServices.Guid("697F5127-0494-11D6-A2B0-0060B0FBD872")]
    public interface DIHPAiOVCDStatus
    {
        /// <summary>
        /// SpecialName with a get_ prefix is how a COM property that takes an argument appears,
        /// since C# cannot declare such a property. It is therefore called as an ordinary method.
        /// The result is an enum value carried as its integer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName, System.Runtime.InteropServices.DispId(4)]
        [return: System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDISHEnum")]
        ObmeLia_VCDISHEnum get_InkSupplyHealth(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPSColorEnum")] ObmeLia_VCDPSColorEnum eInkSupplyColor);

        /// <summary>
        /// Returns a raw int. This declaration states no range, so any bounds check on the value is
        /// left to callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName, System.Runtime.InteropServices.DispId(5)]
        int get_InkSupplyLevel(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPSColorEnum")] ObmeLia_VCDPSColorEnum eInkSupplyColor);

        /// <summary>
        /// Takes the same color enum as the ink-supply getters but returns a different health enum.
        /// Results of get_PenHealth and get_InkSupplyHealth are not interchangeable, even when
        /// their integer values match.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName, System.Runtime.InteropServices.DispId(6)]
        [return: System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPHEnum")]
        ObmeLia_VCDPHEnum get_PenHealth(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPSColorEnum")] ObmeLia_VCDPSColorEnum ePenColor);

        /// <summary>
        /// Pen counterpart of get_InkSupplyLevel: same color argument, and a raw int result with no
        /// range fixed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName, System.Runtime.InteropServices.DispId(7)]
        int get_PenLevel(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPSColorEnum")] ObmeLia_VCDPSColorEnum ePenColor);

        /// <summary>
        /// This is the only getter here keyed by a feature enum rather than a color. Its int result
        /// is a raw number, and the declaration attaches no enum to it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName, System.Runtime.InteropServices.DispId(8)]
        int get_FeatureState(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDFeatureEnum")] ObmeLia_VCDFeatureEnum eFeature);

        /// <summary>
        /// Returns the same enum type as get_InkID below and takes the same argument type, so
        /// results from the two can be compared directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName, System.Runtime.InteropServices.DispId(14)]
        [return: System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPFTypeEnum")]
        ObmeLia_VCDPFTypeEnum get_PenID(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPSColorEnum")] ObmeLia_VCDPSColorEnum ePenColor);

        /// <summary>
        /// Same signature as get_PenID but a distinct dispatch ID and vtable slot. Swapping the two
        /// calls compiles and reads a different value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName, System.Runtime.InteropServices.DispId(15)]
        [return: System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPFTypeEnum")]
        ObmeLia_VCDPFTypeEnum get_InkID(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPSColorEnum")] ObmeLia_VCDPSColorEnum ePenColor);

        /// <summary>
        /// As the last member it holds the final vtable slot, so any member added to this interface
        /// must go after it. It takes the same color argument as get_InkSupplyLevel and returns an
        /// int whose range is not fixed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName, System.Runtime.InteropServices.DispId(16)]
        int get_InkSupplyTriggerLevel(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_VCDPSColorEnum")] ObmeLia_VCDPSColorEnum eInkSupplyColor);
    }


    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated. new ObmeLia1284IDClass()
    /// creates the COM object under this Guid, and its members are reached through the three listed
    /// interfaces. Most of those members are explicit DIHPAiO1284ID implementations, so they need a
    /// cast to that interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate), System.Runtime.InteropServices.Guid("697F5213-0494-11D6-A2B0-0060B0FBD872")]
    public class ObmeLia1284IDClass : DIHPAiO1284ID2, ObmeLia1284ID, DIHPAiO1284ID
    {

        /// <summary>
        /// This public Clear carries DispId 15 and is what a call on the class itself binds to. The
        /// explicit DIHPAiO1284ID.Clear further down is a separate declaration, used only when the
        /// object is typed as that interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(15)]
        public virtual extern void Clear();

        /// <summary>
        /// Takes a counter ID and a format code, and returns three outs: a device counter ID, an
        /// int value and a BSTR value turned into a managed string. When the call throws on a
        /// failing HRESULT, the out variables hold no result from this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(20)]
        public virtual extern void ExtractCounterData([System.Runtime.InteropServices.In] int lExpCntrID, [System.Runtime.InteropServices.In] int lFormat, out int plDevCntrID, out int plValue, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrValue);

        /// <summary>
        /// DataString is the only property on this class with a setter. Both directions are
        /// reachable only through a DIHPAiO1284ID reference, for example
        /// ((DIHPAiO1284ID)id).DataString = s.
        /// </summary>
        extern string DIHPAiO1284ID.DataString
        {
            // The marshaler copies the returned BSTR into a managed string and releases the native
            // one, so callers have nothing to free.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // In marks the assigned string as input only: it goes to the object as a BSTR, and
            // nothing is copied back into the managed value.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// This getter and the other string getters below follow one pattern: explicit
        /// implementation, BSTR return and no setter. Assigning to them does not compile, and
        /// reading them needs a cast to DIHPAiO1284ID.
        /// </summary>
        extern string DIHPAiO1284ID.Manufacturer
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        extern string DIHPAiO1284ID.Model
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        extern string DIHPAiO1284ID.CommandSet
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        extern string DIHPAiO1284ID.Class
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        extern string DIHPAiO1284ID.Description
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        extern string DIHPAiO1284ID.FirmwareRevsion
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        extern string DIHPAiO1284ID.SerialNumber
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        extern string DIHPAiO1284ID.Status
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Unlike the string getters around it, this returns a plain int, so it needs no marshaling
        /// attribute and the value arrives as a 32-bit integer.
        /// </summary>
        extern int DIHPAiO1284ID.StatusByte
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        extern string DIHPAiO1284ID.Dot3Info
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        extern string DIHPAiO1284ID.Dot4Info
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Another int getter like StatusByte. No enum is attached in the declaration, so callers
        /// get the raw number.
        /// </summary>
        extern int DIHPAiO1284ID.AiO
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        extern string DIHPAiO1284ID.PnPID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Explicit twin of the public Clear above. A call through a DIHPAiO1284ID reference binds
        /// here, through that interface's own slot, while a call on the class binds to the public
        /// method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void DIHPAiO1284ID.Clear();

        extern string DIHPAiO1284ID.SKU
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Returns a string, not the DIHPAiOVCDStatus interface declared above, so none of that
        /// interface's typed getters can be reached through this property.
        /// </summary>
        extern string DIHPAiO1284ID.VCDStatus
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }


    /// <summary>
    /// Creatable class implementing five interfaces, covering naming, INI storage and binary
    /// records. ComConversionLoss marks that some native signatures have no full managed
    /// equivalent; the IntPtr parameter of GetBinaryRecord is one place where this shows.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.ComConversionLoss, System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate), System.Runtime.InteropServices.Guid("8E95651A-0A50-4CDC-995B-A6ADE10B912B")]
    public class ObmeLiaCallerIDClass : DIHPAiOCallerID, ObmeLiaCallerID, IHPCUENamedObject, IHPCUEPropStorage, IHPAiODevArrayBlockData
    {

        /// <summary>
        /// Getter half of a name pair with PutName, written as methods rather than as a property.
        /// The BSTR result becomes a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetName();

        /// <summary>
        /// Sends the new name in as a BSTR. A null string reaches the object as a null BSTR, and
        /// whether that is accepted is up to the object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Takes a file name, a section name and an int index, all input only. It returns nothing;
        /// only an exception signals failure. IniLoad below takes the same three arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IniSave(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSection,
            [System.Runtime.InteropServices.In] int lIndex);

        /// <summary>
        /// Returns nothing, so any effect of the load shows only through the object's other members
        /// after the call. A failing HRESULT throws like every other call here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IniLoad(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSection,
            [System.Runtime.InteropServices.In] int lIndex);

        /// <summary>
        /// ref byte passes the address of a single byte. To hand over a block, pass the first
        /// element of an array, for example PutBinaryRecord(buf.Length, ref buf[0]), and keep
        /// lBytes no larger than the array. An empty array has no element 0, so ref buf[0] throws
        /// IndexOutOfRangeException before the COM call is made.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutBinaryRecord(
            [System.Runtime.InteropServices.In] int lBytes,
            [System.Runtime.InteropServices.In] ref byte pRec);

        /// <summary>
        /// plBytes is a real out int that is assigned on return. ppRec is an IntPtr passed by
        /// value, so the object receives whatever pointer the caller supplies, and no new pointer
        /// value is written back to the caller's variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetBinaryRecord(out int plBytes, [System.Runtime.InteropServices.Out] System.IntPtr ppRec);
    }


    /// <summary>
    /// Creatable collection class. Its ComSourceInterfaces string names _DIHPAiOCallerIDsEvents,
    /// ending in the null characters that the attribute's list format uses. Through
    /// _DIHPAiOCallerIDsEvents_Event, adding a handler subscribes to the COM object's events and
    /// removing it unsubscribes.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate), System.Runtime.InteropServices.Guid("675907D2-2431-47BE-866B-253AF0ED1649"), System.Runtime.InteropServices.ComSourceInterfaces("Interop.DeviceIOImp._DIHPAiOCallerIDsEvents\0\0")]
    public class ObmeLiaCallerIDsClass : DIHPAiOCallerIDs, ObmeLiaCallerIDs, _DIHPAiOCallerIDsEvents_Event, IHPCUENamedObject, IHPCUEPropStorage, System.Collections.IEnumerable
    {

        /// <summary>
        /// Same DISPID -4 enumerator contract as on DIHPAiOSpeedDials: foreach over an instance
        /// calls this and receives each element as object, which callers cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Takes no arguments and reports failure only by exception. This class declares no
        /// download member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)]
        public virtual extern void UploadFromDevice();

        /// <summary>
        /// Same name pair as on ObmeLiaCallerIDClass, declared here on the collection class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetName();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Same three input arguments as the IniSave on ObmeLiaCallerIDClass, all marshaled in
        /// only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IniSave(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSection,
            [System.Runtime.InteropServices.In] int lIndex);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IniLoad(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSection,
            [System.Runtime.InteropServices.In] int lIndex);
    }


    /// <summary>
    /// Creatable class for converting text, with a validating method and byte-level conversions in
    /// both directions. ComConversionLoss again goes with the IntPtr parameters of
    /// UnicodeToFirmware.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.ComConversionLoss, System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate), System.Runtime.InteropServices.Guid("8EA32FE8-B6AD-4207-A5F8-84451A5BBD37")]
    public class ObmeLiaDevCharSetClass : DIHPAiODevCharSet, ObmeLiaDevCharSet, IHPAiODevCharConvert
    {

        /// <summary>
        /// wcIllegalChar is an int, so a character must be passed by its code, for example
        /// (int)'?', which is 63. The result comes back as a string, with a separate length in
        /// plDevByteLen. That length counts bytes, not the chars of the returned string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string ValidateString(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrInput,
            [System.Runtime.InteropServices.In] int wcIllegalChar,
            out int plDevByteLen);

        /// <summary>
        /// Takes only a file name and a section, with no index, unlike IniSave and IniLoad. It
        /// returns nothing, and failure surfaces as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)]
        public virtual extern void TestConversion(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSection);

        /// <summary>
        /// Both byte pointers use the ref-first-element pattern, for example ref dev[0] and ref
        /// err[0]. lBytes is the only length passed for the two pointers, so with lBytes = 8 both
        /// arrays should hold at least 8 bytes. The text comes back as a BSTR in pbstrUnicode, and
        /// wcIllecalChar is again a character code passed as int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FirmwareToUnicode(
            [System.Runtime.InteropServices.In] int lBytes,
            [System.Runtime.InteropServices.In] ref byte pDeviceBytes,
            [System.Runtime.InteropServices.In] ref byte pErrorBytes,
            [System.Runtime.InteropServices.In] int wcIllecalChar,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrUnicode);

        /// <summary>
        /// Opposite direction to FirmwareToUnicode: a BSTR goes in and a byte count comes out in
        /// plBytes. The two IntPtr parameters are passed by value, so, as with GetBinaryRecord, the
        /// caller supplies the pointers and no pointer value comes back through them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UnicodeToFirmware(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrUnicode,
            [System.Runtime.InteropServices.In] int wcIllecalChar,
            out int plBytes,
            [System.Runtime.InteropServices.Out] System.IntPtr ppDeviceBytes,
            [System.Runtime.InteropServices.Out] System.IntPtr ppErrorBytes);
    }


    /// <summary>
    /// Event-collection class. Like the caller-ID collection it is enumerable and is an event
    /// source through _DIHPAiODevEventsEvents_Event, but it does not implement the naming or INI
    /// interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate), System.Runtime.InteropServices.Guid("5AC2BEEA-4BAE-4ECE-924B-3C2F899A396C"), System.Runtime.InteropServices.ComSourceInterfaces("Interop.DeviceIOImp._DIHPAiODevEventsEvents\0\0")]
    public class ObmeLiaDevEventsClass : DIHPAiODevEvents, ObmeLiaDevEvents, _DIHPAiODevEventsEvents_Event, System.Collections.IEnumerable
    {

        /// <summary>
        /// Same enumerator contract as the other collections: elements come out as object and need
        /// casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// This reuses DispId 5. Dispatch IDs are scoped to each interface, so the same number on
        /// different classes names different members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)]
        public virtual extern void UploadFromDevice();
    }


    /// <summary>
    /// Fax-log class implementing both DIHPAiODevFaxLog2 and DIHPAiODevFaxLog, plus event, naming,
    /// INI and binary-record interfaces. Each read-only log property below is an explicit
    /// DIHPAiODevFaxLog implementation, so reading one needs a cast to that interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate), System.Runtime.InteropServices.Guid("697F520E-0494-11D6-A2B0-0060B0FBD872"), System.Runtime.InteropServices.ComSourceInterfaces("Interop.DeviceIOImp._DIHPAiODevFaxLogEvents\0\0")]
    public class ObmeLiaDevFaxLogClass : DIHPAiODevFaxLog2, ObmeLiaDevFaxLog, _DIHPAiODevFaxLogEvents_Event, DIHPAiODevFaxLog, IHPCUENamedObject, IHPCUEPropStorage, IHPAiODevArrayBlockData
    {

        /// <summary>
        /// The property is getter-only and extern, so every read calls into the COM object, and
        /// nothing is cached on the managed side between reads.
        /// </summary>
        extern int DIHPAiODevFaxLog.EntryNum { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The marshaler converts the COM DATE value to System.DateTime. The result has Kind
        /// Unspecified, so no time zone is attached.
        /// </summary>
        extern System.DateTime DIHPAiODevFaxLog.Start { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// An int whose unit this declaration does not state.
        /// </summary>
        extern int DIHPAiODevFaxLog.Duration { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Declared separately from TotalPages below; the declaration sets no relation between the
        /// two counts.
        /// </summary>
        extern int DIHPAiODevFaxLog.PageCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        extern int DIHPAiODevFaxLog.TotalPages { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The BSTR comes back as a managed string, and the marshaler releases the native copy.
        /// </summary>
        extern string DIHPAiODevFaxLog.CSID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        extern int DIHPAiODevFaxLog.SequenceID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Typed int, not bool, so it cannot be used directly as a condition; callers compare it
        /// with a number.
        /// </summary>
        extern int DIHPAiODevFaxLog.IsColorFax { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// ComAliasName keeps the type-library name of the enum for tools. It does not change
        /// marshaling, which sends the enum's integer value.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_FaxResultEnum")]
        extern ObmeLia_FaxResultEnum DIHPAiODevFaxLog.SessionResult { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_FaxResultEnum")] get; }

        /// <summary>
        /// Same alias pattern as SessionResult, carried on both the property and its getter's
        /// return.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_FaxTypeEnum")]
        extern ObmeLia_FaxTypeEnum DIHPAiODevFaxLog.SessionType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.ComAliasName("Interop.DeviceIOImp.ObmeLia_FaxTypeEnum")] get; }

        /// <summary>
        /// Same name pair as on the caller-ID classes; the result arrives as a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetName();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Same file, section and index inputs as on the caller-ID classes; only an exception
        /// signals failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IniSave(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSection,
            [System.Runtime.InteropServices.In] int lIndex);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IniLoad(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSection,
            [System.Runtime.InteropServices.In] int lIndex);

        /// <summary>
        /// Same ref-first-element rule as the caller-ID version: pass ref buf[0] with lBytes not
        /// above buf.Length. An empty array throws before the call is made.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutBinaryRecord(
            [System.Runtime.InteropServices.In] int lBytes,
            [System.Runtime.InteropServices.In] ref byte pRec);

        /// <summary>
        /// Same raw IntPtr contract as on ObmeLiaCallerIDClass: the marshaler neither fills nor frees
        /// the buffer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetBinaryRecord(out int plBytes, [System.Runtime.InteropServices.Out] System.IntPtr ppRec);
    }
}
