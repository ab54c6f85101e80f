using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Utilities.InteropServices.CUE
{
    /// <summary>
    /// Summary description for CRTWrapper.
    /// </summary>
    public sealed class CRTWrapper
    {
        #region Constants

        /// <summary>
        /// This is a decimal value: 128000000 bytes is about 122 MiB, not 128 MiB (134217728).
        /// </summary>
        private const ulong MINIMUM_RAM = 128000000; // bytes
        private const ulong MINIMUM_CPU = 300; // MHz

        #endregion

        #region Native Methods

        /// <summary>
        /// The FPU entry points are cdecl. The speed and RAM entry points below use the platform
        /// default convention, so the two groups must stay as declared.
        /// </summary>
        [DllImport("hpqcrtw.dll", EntryPoint = "GetFPUExceptionControlWord", ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint NativeGetFPUExceptionControlWord();

        [DllImport("hpqcrtw.dll", EntryPoint = "SetFPUExceptionControlWord", ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NativeSetFPUExceptionControlWord(uint newValue);

        [DllImport("hpqcrtw.dll", EntryPoint = "GetCurrentProcessorMHzSpeed", ExactSpelling = true, SetLastError = true)]
        public static extern ulong NativeGetCurrentProcessorMHzSpeed();

        /// <summary>
        /// UIntPtr matches the helper's pointer-sized return, so the value widens correctly on both
        /// 32-bit and 64-bit processes.
        /// </summary>
        [DllImport("hpqcrtw.dll", EntryPoint = "GetSystemRam", ExactSpelling = true, SetLastError = true)]
        public static extern UIntPtr NativeGetSystemRam();

        #endregion

        private CRTWrapper()
        {
            //Empty Body Constructor To Block Default Construction
        }

        /// <summary>
        /// Returns the FPU exception control word to the caller.  Returns a value
        /// of 0xFFFFFFFF if an exception occurs.
        /// </summary>
        public static uint GetFPUExceptionControlWord()
        {
            // A missing DLL or entry point surfaces here as an exception, and it is turned into
            // the sentinel value.
            try
            {
                return NativeGetFPUExceptionControlWord();
            }
            catch
            {
                Trace.WriteLine("Exception calling NativeGetFPUExceptionControlWord");
                // Callers must treat 0xFFFFFFFF as a failure and not pass it back to
                // SetFPUExceptionControlWord as a real control word.
                return 0xFFFFFFFF;
            }
        }

        /// <summary>
        /// Sets the FPU Exception Control Word to a new value.
        /// </summary>
        /// <param name="newValue">The new control value for the FPU</param>
        public static void SetFPUExceptionControlWord(uint newValue)
        {
            // Failures are only traced, so the caller cannot tell whether the control word
            // changed.
            try
            {
                NativeSetFPUExceptionControlWord(newValue);
            }
            catch
            {
                Trace.WriteLine("Exception calling NativeSetFPUExceptionControlWord");
            }
        }

        /// <summary>
        /// Returns the estimated amount of physical memory an the system.
        /// </summary>
        /// <remarks>This method assumes that the system will have at least
        /// 128MB (128000000 bytes) of RAM</remarks>
        /// <returns>The amount of phyiscal ram on the system</returns>
        public static ulong GetSystemRam()
        {
            // If the native call throws, the caller gets this floor instead of an error.
            ulong ram = MINIMUM_RAM;

            try
            {

                ram = NativeGetSystemRam().ToUInt64();
            }
            catch
            {
                Trace.WriteLine("Exception calling NativeGetSystemRam");

            }

            return ram;
        }

        /// <summary>
        /// Returns the estimated maximum MHz rating of the primary system processor.
        /// </summary>
        /// <returns>The rating of the primary processor in MHz.</returns>
        /// <remarks>This method assumes that the system will have at least
        /// a 300 MHz processor.</remarks>
        public static ulong GetCurrentProcessorMHzSpeed()
        {
            // If the native call throws, the caller gets 300 MHz instead of an error.
            ulong processor = MINIMUM_CPU;

            try
            {
                processor = NativeGetCurrentProcessorMHzSpeed();
            }
            catch
            {
                Trace.WriteLine("Exception calling NativeGetCurrentProcessorMHzSpeed");
            }

            return processor;
        }
    }
}
