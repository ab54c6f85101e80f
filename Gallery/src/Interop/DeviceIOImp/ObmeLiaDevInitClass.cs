/*
 * Wraps a creatable COM object that runs an initialization. StartInitialization takes a context
 * string, flags and a delay, and AbortInitialization takes no arguments. Results come back only
 * through the Started, Completed and Aborted events of the COM source interface, so callers must
 * subscribe before starting.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.DeviceIOImp
{
    /// <summary>
    /// The CoClass ObmeLiaDevInitClass.
    /// </summary>
    [ComImport()]
    [Guid("AE18E2F4-381F-4E01-8381-D476349255FC")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces(typeof(_DIHPAiODevInitEvents))]
    public class ObmeLiaDevInitClass : DIHPAiODevInit, ObmeLiaDevInit, _DIHPAiODevInitEvents_Event
    {
        /// <summary>
        /// The context ID goes over as a BSTR, and the flags and delay go as plain 32-bit ints that
        /// nothing here range-checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void StartInitialization([MarshalAs(UnmanagedType.BStr), In()] string bstrContextID, [In()] int dwFlags, [In()] int dwDelayTime);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void AbortInitialization();

        /// <summary>
        /// The events of _DIHPAiODevInitEvents; the runtime connects a handler added here through
        /// _DIHPAiODevInitEvents_EventProvider.
        /// </summary>
        public virtual extern event _DIHPAiODevInitEvents_InitializationAbortedEventHandler InitializationAborted;
        /// <summary>
        /// Like InitializationAborted, this event is wired through the event provider of the source
        /// interface rather than a COM dispatch member.
        /// </summary>
        public virtual extern event _DIHPAiODevInitEvents_InitializationCompletedEventHandler InitializationCompleted;
        public virtual extern event _DIHPAiODevInitEvents_InitializationStartedEventHandler InitializationStarted;
    }
}
