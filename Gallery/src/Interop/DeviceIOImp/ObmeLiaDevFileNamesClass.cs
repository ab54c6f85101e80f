/*
 * Wraps a creatable COM collection, and the runtime forwards every extern call to the COM object.
 * Callers walk the collection with foreach through the enumerator member, and Add and Save take
 * their strings as BSTRs. TransferProgress handlers are connected through the COM event source
 * interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.DeviceIOImp
{
    /// <summary>
    /// The CoClass ObmeLiaDevFileNamesClass.
    /// </summary>
    [ComImport()]
    [ComSourceInterfaces(typeof(_DIHPAiODevFileNamesEvents))]
    [Guid("6FECCAFF-94DE-4E21-9CC1-F67EA3CFE328")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ObmeLiaDevFileNamesClass : DIHPAiODevFileNames, ObmeLiaDevFileNames, _DIHPAiODevFileNamesEvents_Event, System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 is the COM enumeration member, and the custom marshaler adapts the COM
        /// enumerator into a .NET IEnumerator for foreach.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler,
                    MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void UploadFromDevice();

        /// <summary>
        /// The result comes back as an IDispatch pointer typed as object, so callers must cast it
        /// to the interface they expect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(7)]
        public virtual extern object Add([MarshalAs(UnmanagedType.BStr), In()] string bstrName, [MarshalAs(UnmanagedType.BStr), In()] string bstrDataString);

        /// <summary>
        /// No enumeration limits lFormat here, so any int is passed to the COM object unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void Save([MarshalAs(UnmanagedType.BStr), In()] string bstrFileName, [In()] int lFormat);

        /// <summary>
        /// The events of _DIHPAiODevFileNamesEvents; the runtime connects a handler added here through
        /// _DIHPAiODevFileNamesEvents_EventProvider.
        /// </summary>
        public virtual extern event _DIHPAiODevFileNamesEvents_TransferProgressEventHandler TransferProgress;
    }
}
