namespace Interop.DeviceIOImp
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Saving and loading an object's settings in an INI file, under a section and an index; a
    /// value is found again only with the file, section and index it was saved under. Declared
    /// from the members its coclasses carry. InterfaceType 1 is an IUnknown-only vtable, so the
    /// order of the methods must not change.
    /// </summary>
    /// <remarks>
    /// The part does not carry this interface's IID; the one here is the gap between its two
    /// neighbours, IHPCUENamedObject (697F8101) and IHPCUEWndProc (697F8103).
    /// </remarks>
    [ComImport, Guid("697F8102-0494-11D6-A2B0-0060B0FBD872"), InterfaceType((short) 1)]
    public interface IHPCUEPropStorage
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IniSave([In, MarshalAs(UnmanagedType.BStr)] string bstrFileName, [In, MarshalAs(UnmanagedType.BStr)] string bstrSection, [In] int lIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IniLoad([In, MarshalAs(UnmanagedType.BStr)] string bstrFileName, [In, MarshalAs(UnmanagedType.BStr)] string bstrSection, [In] int lIndex);
    }
}
