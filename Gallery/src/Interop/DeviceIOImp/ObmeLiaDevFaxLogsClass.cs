/*
 * Declares a runtime-callable wrapper for a COM class that code can create with new. The runtime
 * forwards each extern member to the underlying COM object, so the wrapper has no logic of its
 * own. Callers can walk it with foreach or call UploadFromDevice.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.DeviceIOImp
{
    /// <summary>
    /// The CoClass ObmeLiaDevFaxLogsClass.
    /// </summary>
    [ComImport()]
    [ComSourceInterfaces(typeof(_DIHPAiODevFaxLogsEvents))]
    [Guid("697F520F-0494-11D6-A2B0-0060B0FBD872")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ObmeLiaDevFaxLogsClass : DIHPAiODevFaxLogs, ObmeLiaDevFaxLogs, _DIHPAiODevFaxLogsEvents_Event, System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 marks the COM enumeration member, and the custom marshaler turns the returned
        /// COM enumerator into a .NET IEnumerator so foreach works.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler,
                    MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void UploadFromDevice();
    }
}
