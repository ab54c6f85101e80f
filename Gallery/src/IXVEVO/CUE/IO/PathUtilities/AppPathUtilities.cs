/*
 * Extends the running process's PATH with directories registered for its own executable under the
 * App Paths registry key. AddAppPathToEnvironment builds the key from the main module's file name.
 * It reads the Path value under HKEY_LOCAL_MACHINE, then under HKEY_CURRENT_USER, and passes each
 * non-empty value to AppendToEnvironmentPathIfNecessary. That method appends the expanded
 * directory after a semicolon, unless it is already present. Both methods lock on the class type.
 * Monitor locks are re-entrant, so the nested call made while AddAppPathToEnvironment holds the
 * lock does not deadlock.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using IXVEVO.CUE.Utilities.Win32;

namespace IXVEVO.CUE.IO.PathUtilities
{
    public sealed class AppPathUtilities
    {
        private AppPathUtilities()
        {
        }

        /// <summary>
        /// Returns true when there is nothing to do (empty input or already present) or when the
        /// set call reports success. Any exception, including a null argument or an unset PATH,
        /// yields false.
        /// </summary>
        public static bool AppendToEnvironmentPathIfNecessary( string pathToBeAppended )
        {
            bool    status;

            status = true;
            try
            {
                if( pathToBeAppended.Length != 0 )
                {
                    lock( typeof( AppPathUtilities ))
                    {
                        string  path;
                        string  expandedAppString;
                        string  environmentPath;

                        expandedAppString = System.Environment.ExpandEnvironmentVariables( pathToBeAppended );

                        environmentPath = System.Environment.GetEnvironmentVariable( "PATH" );

                        // Tests both the expanded and the raw form, so an entry stored as %VAR% is
                        // not added twice. The test is a plain substring match, so C:\App counts
                        // as present when PATH already contains C:\App\bin.
                        if( environmentPath.IndexOf( expandedAppString ) == -1 && environmentPath.IndexOf( pathToBeAppended ) == -1 )
                        {
                            path = environmentPath + ";" + expandedAppString;
                            status = IXVEVO.CUE.Utilities.Win32.NativeKernel32.SetEnvironmentVariable( "PATH", path );

                        }
                    }
                }
            }
            catch
            {
                status = false;
            }

            return( status );
        }


        public static bool AddAppPathToEnvironment()
        {
            bool    result = true;

            lock( typeof( AppPathUtilities ))
            {
                Process             currentProcess;
                string              moduleName;
                string              regKey;

                currentProcess = Process.GetCurrentProcess();
                // Only the file name is used, e.g. App.exe gives the key ...\App Paths\App.exe.
                moduleName = Path.GetFileName( currentProcess.MainModule.FileName );
                regKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\" + moduleName;

                using( RegistryKey localMachineKey = Registry.LocalMachine.OpenSubKey( regKey ))
                {
                    if( localMachineKey != null )
                    {
                        string   pathFromRegistry;
                        // A missing Path value defaults to the empty string, which the length
                        // check below skips.
                        pathFromRegistry = (string)localMachineKey.GetValue( "Path", string.Empty );

                        if( pathFromRegistry.Length != 0 )
                        {
                            result = AppendToEnvironmentPathIfNecessary( pathFromRegistry );
                        }
                    }
                }

                // Now do it for HKEY_CURRENT_USER
                using( RegistryKey currentUserKey = Registry.CurrentUser.OpenSubKey( regKey ))
                {
                    if( currentUserKey != null )
                    {
                        string   pathFromRegistry;
                        pathFromRegistry = (string)currentUserKey.GetValue( "Path", string.Empty );

                        if( pathFromRegistry.Length != 0 )
                        {
                            // result ends up as the outcome of the last append attempted, so a
                            // current-user value overwrites the local-machine outcome.
                            result = AppendToEnvironmentPathIfNecessary( pathFromRegistry );
                        }
                    }
                }
            }

            return( result );
        }
    }
}
