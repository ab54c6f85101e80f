using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace Interop.CtxMgrImp {
    /// <summary>
    /// Interface DIHPCUECtxDesc.
    ///
    /// IDL definition type : DispInterface
    /// </summary>
    /// <remarks>
    /// Declared from the members BRILEREXCtxDescClass carries; handlers are matched by DispId. The
    /// part does not carry this interface's IID, so the GUID here is the one this build gives it.
    /// </remarks>
    [ComImport]
    [Guid("1AEDDA1D-2326-4B98-89C6-47AF7062F3F1")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DIHPCUECtxDesc {
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExpandString([MarshalAs(UnmanagedType.BStr), In] string bstrSource);

        [DispId(19)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRegistryPath([In, ComAliasName("Interop.CtxMgrImp.BRILEREX_RegPathEnum")] BRILEREX_RegPathEnum eRegPath, [In] int bAddSoftware);

        [DispId(20)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFunctionData([MarshalAs(UnmanagedType.BStr), In] string bstrFunctionName, [MarshalAs(UnmanagedType.BStr), In] string bstrDataKeyword);

        [DispId(21)]
        void SetFunctionData([MarshalAs(UnmanagedType.BStr), In] string bstrFunctionName, [MarshalAs(UnmanagedType.BStr), In] string bstrDataKeyword, [MarshalAs(UnmanagedType.BStr), In] string bstrData);

        [DispId(22)]
        void Delete();
    }

    /// <summary>
    /// Interface BRILEREXCtxDesc: the descriptor as its coclass exposes it, so
    /// <c>new BRILEREXCtxDesc()</c> creates a BRILEREXCtxDescClass.
    /// </summary>
    [ComImport]
    [Guid("1AEDDA1D-2326-4B98-89C6-47AF7062F3F1")]
    [CoClass(typeof(BRILEREXCtxDescClass))]
    public interface BRILEREXCtxDesc : DIHPCUECtxDesc {
    }

    /// <summary>
    /// Interface _DIHPCUECtxInfoEvents.
    ///
    /// IDL definition type : DispInterface
    /// </summary>
    /// <remarks>
    /// The IID is the one _DIHPCUECtxInfoEvents_EventProvider looks up. Its sink handles no event.
    /// </remarks>
    [ComImport]
    [Guid("4C3D7DC1-2716-49B1-A22F-7CE8156F80E3")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DIHPCUECtxInfoEvents {
    }

    /// <summary>
    /// Interface _DIHPCUEDriveMapperEvents.
    ///
    /// IDL definition type : DispInterface
    /// </summary>
    /// <remarks>
    /// The IID is the one _DIHPCUEDriveMapperEvents_EventProvider looks up. Its sink handles no
    /// event.
    /// </remarks>
    [ComImport]
    [Guid("03A3FF0B-CD21-42AF-AEA4-0F2B67037F53")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DIHPCUEDriveMapperEvents {
    }

    /// <summary>
    /// Handler of _DIHPCUECtxMgrEvents.ContextAdded; receives the id of the added context.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DIHPCUECtxMgrEvents_ContextAddedEventHandler([MarshalAs(UnmanagedType.BStr), In] string bstrContextID);

    /// <summary>
    /// Handler of _DIHPCUECtxMgrEvents.ContextRemoved; receives the id of the removed context.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DIHPCUECtxMgrEvents_ContextRemovedEventHandler([MarshalAs(UnmanagedType.BStr), In] string bstrContextID);

    /// <summary>
    /// The events of _DIHPCUECtxMgrEvents as .NET events; subscribing connects a sink through
    /// _DIHPCUECtxMgrEvents_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(_DIHPCUECtxMgrEvents), typeof(_DIHPCUECtxMgrEvents_EventProvider))]
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DIHPCUECtxMgrEvents_Event {
        event _DIHPCUECtxMgrEvents_ContextAddedEventHandler ContextAdded;

        event _DIHPCUECtxMgrEvents_ContextRemovedEventHandler ContextRemoved;
    }

    /// <summary>
    /// The (empty) event set of _DIHPCUECtxInfoEvents.
    /// </summary>
    [ComEventInterface(typeof(_DIHPCUECtxInfoEvents), typeof(_DIHPCUECtxInfoEvents_EventProvider))]
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DIHPCUECtxInfoEvents_Event {
    }

    /// <summary>
    /// The (empty) event set of _DIHPCUEDriveMapperEvents.
    /// </summary>
    [ComEventInterface(typeof(_DIHPCUEDriveMapperEvents), typeof(_DIHPCUEDriveMapperEvents_EventProvider))]
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DIHPCUEDriveMapperEvents_Event {
    }

    // The finalizers of the event providers: each disconnects the sinks still advised and
    // releases the connection point; Dispose runs the same work and suppresses the finalizer.
    internal sealed partial class _DIHPCUECtxMgrEvents_EventProvider {
        ~_DIHPCUECtxMgrEvents_EventProvider() {
            this.DisconnectSinks();
        }

        private void DisconnectSinks() {
            Monitor.Enter(this);
            try {
                if (this.m_ConnectionPoint != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        _DIHPCUECtxMgrEvents_SinkHelper sinkHelper = (_DIHPCUECtxMgrEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            } catch (Exception) {
                // Runs on the finalizer thread too, where nothing may be thrown; a connection the
                // server has already dropped is left as it is.
            } finally {
                Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _DIHPCUECtxInfoEvents_EventProvider {
        ~_DIHPCUECtxInfoEvents_EventProvider() {
            this.DisconnectSinks();
        }

        private void DisconnectSinks() {
            Monitor.Enter(this);
            try {
                if (this.m_ConnectionPoint != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        _DIHPCUECtxInfoEvents_SinkHelper sinkHelper = (_DIHPCUECtxInfoEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            } catch (Exception) {
            } finally {
                Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _DIHPCUEDriveMapperEvents_EventProvider {
        ~_DIHPCUEDriveMapperEvents_EventProvider() {
            this.DisconnectSinks();
        }

        private void DisconnectSinks() {
            Monitor.Enter(this);
            try {
                if (this.m_ConnectionPoint != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        _DIHPCUEDriveMapperEvents_SinkHelper sinkHelper = (_DIHPCUEDriveMapperEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            } catch (Exception) {
            } finally {
                Monitor.Exit(this);
            }
        }
    }
}
