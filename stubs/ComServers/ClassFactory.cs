// Stand-in for the COM class registry behind CoCreateInstance: stubs/ole32 (the ole32.dll stand-in)
// calls CreateInstance for every "new" of a [ComImport] coclass; it creates the stand-in class in
// this assembly whose [Guid] is the requested CLSID and answers the requested interface.
using System;
using System.Runtime.InteropServices;

namespace ComServers
{
    public static class ClassFactory
    {
        const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

        public static int CreateInstance(Guid clsid, Guid iid, out IntPtr ppv)
        {
            ppv = IntPtr.Zero;
            foreach (Type type in typeof(ClassFactory).Assembly.GetTypes())
            {
                if (type.IsClass && !type.IsAbstract && type.IsDefined(typeof(GuidAttribute), false) && type.GUID == clsid)
                {
                    IntPtr unknown = Marshal.GetIUnknownForObject(Activator.CreateInstance(type));
                    try
                    {
                        return Marshal.QueryInterface(unknown, ref iid, out ppv);
                    }
                    finally
                    {
                        Marshal.Release(unknown);
                    }
                }
            }
            return REGDB_E_CLASSNOTREG;
        }
    }
}
