/*
 * Provides one shared tracing object whose output is switched on or off once, from the local
 * machine registry, when the static Instance is created. When on, Begin, End, Error and Exception
 * all funnel into Log. Log writes each line of the message, prefixed with the caller's key, to the
 * System.Diagnostics Trace listeners, including a log file if the registry names one. When off,
 * these calls do nothing.
 */
using System;
using System.Web;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

using Microsoft.Win32;

namespace IXVEVO.InstantShare
{
    public class HPISTrace
    {
        private const string _REG_PATH_ISHARE = "Software\\Velvito-Calmelix\\DigitalImaging\\InstantShare";
        private string strLogFile = null;
        private bool bDebug = false;


        // private constructor to enforce singleton instance
        private HPISTrace()
        {
            try
            {
                // If the key is missing, OpenSubKey returns null and the next line throws into the
                // outer catch, which turns tracing on; a value of the wrong type fails the same
                // way.
                RegistryKey hpishKey = Registry.LocalMachine.OpenSubKey(_REG_PATH_ISHARE);
                string debugOutput = (string)hpishKey.GetValue("DebugOutput");
                // "rue" must sit after index 0, so "True" or "true" enable tracing while a value
                // starting with "rue" does not.
                if (debugOutput != null && debugOutput.IndexOf("rue") > 0)
                {
                    this.bDebug = true;
                }

                this.strLogFile = (string)hpishKey.GetValue("LogFile");
                if (this.strLogFile != null)
                {
                    try
                    {
                        // File.Create truncates an existing log, so each process starts a fresh
                        // file. A failure here is reported to the listeners already registered,
                        // and tracing continues without the file.
                        Trace.Listeners.Add(new TextWriterTraceListener(File.Create(this.strLogFile)));
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLineIf(this.bDebug, "HPISTrace.HPISTrace: error creating log file: " + this.strLogFile);
                        Trace.WriteLineIf(this.bDebug, "HPISTrace.HPISTrace: exception message: " + e.Message);
                    }
                }
            }
            catch
            {
                this.bDebug = true;
            }
        }

        public void Begin(string key)
        {
            if (this.bDebug)
            {
                Log(key, "[BEGIN]");
            }
        }

        public void End(string key)
        {
            if (this.bDebug)
            {
                Log(key, "[END]");
            }
        }

        public void Error(string key, string err)
        {
            if (this.bDebug)
            {
                Log(key, "[NON-FATAL ERROR] " + err);
            }
        }

        public void Exception(string key, Exception e)
        {
            if (this.bDebug)
            {
                string message = "[EXCEPTION] Message = " + e.Message;
                Log(key, message);

                message = "[EXCEPTION] Type = " + e.GetType();
                Log(key, message);

                if (e.InnerException != null)
                {
                    message = "[EXCEPTION] InnerException Message = " + e.InnerException.Message;
                    Log(key, message);

                    message = "[EXCEPTION] InnerException Type = " + e.InnerException.GetType();
                    Log(key, message);
                }

                message = "[EXCEPTION] Source = " + e.Source;
                Log(key, message);

                message = "[EXCEPTION] StackTrace =\n" + e.StackTrace;
                Log(key, message);
            }
        }

        /// <summary>
        /// Synchronized locks on the instance, so lines from one call are not interleaved with
        /// another thread's; multi-line text such as stack traces is split so every line carries
        /// the key.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void Log(string key, string msg)
        {
            if (this.bDebug)
            {
                foreach (string l in msg.Split('\n'))
                {
                    Trace.WriteLine(key + ": " + l);
                }
            }
        }


        /// <summary>
        /// Built during the type's static initialisation, so the registry is read once per process.
        /// </summary>
        public static readonly HPISTrace Instance = new HPISTrace();
    }
}
