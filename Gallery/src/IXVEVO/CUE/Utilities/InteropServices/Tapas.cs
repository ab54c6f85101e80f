using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;


namespace IXVEVO.CUE.Utilities.InteropServices
{
    /// <summary>
    /// Summary description for Tapas.
    /// </summary>
    public sealed class Tapas
    {
        #region Private Data Members
        /// <summary>
        /// This handle is shared by every caller in the process. Until it is set, it is zero, and
        /// the overloads without hwnd pass that zero on.
        /// </summary>
        static IntPtr _MainWindowHandle = (IntPtr)0;
        #endregion

        #region Accessor Methods
        /// <value>
        /// <p>Accessor to set the main window handle.  Pass a non-null value for the
        /// context sensitivty to work properly.</p>
        /// </value>
        public static IntPtr MainWindowHandle { set { _MainWindowHandle = value; } get { return _MainWindowHandle; } }
        #endregion

        #region DLL Imports
        /// <summary>
        /// Imports the native Windows call to config/help shim for Tapas.
        /// </summary>
        [DllImport("hpqtap08.dll", EntryPoint = "TapasHandleHelpButton", CharSet = CharSet.Auto)]
        public static extern void TapasHandleHelpButton(IntPtr hwnd, IntPtr cueCtxDesc, int ID);
        #endregion

        private Tapas()
        {
            // empty body constructor to block contstruction.
        }

        #region Public Methods
        /// <summary>
        /// <p>Launch a help screen with an externally defined parent window.</p>
        /// </summary>
        /// <param name="cueCtxDesc">Optional descriptive text dealing with the context of the customer.</param>
        public static bool LaunchHelp(IntPtr hwnd, IntPtr cueCtxDesc, TapasCode ID)
        {
            try
            {
                // The enum is passed to the native code as its underlying integer value.
                TapasHandleHelpButton(hwnd, cueCtxDesc, (int)ID);
                return true;
            }
            catch(Exception)
            {
                // Every exception, including a missing DLL, is reported only as false.
                return false;
            }
        }
        /// <summary>
        /// <p>Launch a help screen with an externally defined parent window.</p>
        /// </summary>
        /// <param name="cueCtxDesc">Optional descriptive text dealing with the context of the customer.</param>
        public static bool LaunchHelp(IntPtr cueCtxDesc, TapasCode ID)
        {
            // This overload uses whatever main window handle was last set.
            return LaunchHelp(_MainWindowHandle, cueCtxDesc, ID);
        } // End of LaunchHelp

        /// <summary>
        /// <p>Launch a help screen with an externally defined parent window.</p>
        /// </summary>
        public static bool LaunchHelp(TapasCode ID)
        {
            // No context description is sent, only a zero pointer.
            return LaunchHelp(_MainWindowHandle, IntPtr.Zero, ID);
        } // End of LaunchHelp

        #endregion
    }
}
