/*
 * Wraps a creatable COM object for text transfers. UploadFromDevice and DownloadToDevice each take
 * an int header switch, and GetName and PutName read and set its name as a BSTR. TransferProgress
 * handlers are connected through the COM event source interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.DeviceIOImp
{
    /// <summary>
    /// The CoClass ObmeLiaDevTextClass.
    /// </summary>
    [ComImport()]
    [ComSourceInterfaces(typeof(_DIHPAiODevTextEvents))]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("AAFA9E62-3E36-4F50-A858-8FE791182E24")]
    public class ObmeLiaDevTextClass : DIHPAiODevText, ObmeLiaDevText, _DIHPAiODevTextEvents_Event, IHPCUENamedObject
    {
        /// <summary>
        /// bIncludeHeaders is an int rather than a bool, so no boolean marshalling applies and any
        /// int value reaches the COM object as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void UploadFromDevice([In()] int bIncludeHeaders);

        /// <summary>
        /// bHeadersIncluded is also a plain int, passed to the COM object without conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void DownloadToDevice([In()] int bHeadersIncluded);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PutName([MarshalAs(UnmanagedType.BStr), In()] string newVal);

        /// <summary>
        /// The events of _DIHPAiODevTextEvents; the runtime connects a handler added here through
        /// _DIHPAiODevTextEvents_EventProvider.
        /// </summary>
        public virtual extern event _DIHPAiODevTextEvents_TransferProgressEventHandler TransferProgress;
    }
}
