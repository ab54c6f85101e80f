/*
 * Connects .NET event handlers to COM connection points for several device interfaces. Each
 * _EventProvider keeps the connection point container passed to its constructor and connects
 * lazily: the first handler added calls Init, which finds one connection point by a fixed
 * interface GUID and creates an empty list of sink helpers. Every add creates a new sink helper,
 * advises it on that connection point, stores the returned cookie and the handler in it, and
 * appends it to the list. Remove finds the first helper holding an equal handler, unadvises it by
 * cookie, and, when it was the last one, releases the connection point and nulls both fields so a
 * later add starts over. The _SinkHelper classes are the objects COM calls back, and each shown
 * callback forwards its arguments to its stored delegate when one is set.
 */
namespace Interop.DeviceIOImp {
    
    
    internal sealed partial class _DIHPAiODeviceIOEvents_EventProvider : _DIHPAiODeviceIOEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Set once by the constructor and never replaced; Init queries it again each time the
        /// provider reconnects after its last handler was removed.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// One sink helper per successful add, shared by every event of this provider. It is null
        /// before the first add and after the last remove, and the remove accessors treat null as
        /// nothing to remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// The connection point used for every Advise and Unadvise in this class. Null means Init
        /// must run before the next add; it is non-null together with the helper list after a
        /// successful Init.
        /// </summary>
        private  System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Runs only from an add accessor, under the lock, while m_ConnectionPoint is null. If
        /// FindConnectionPoint throws, neither field is assigned, so the next add calls Init again.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.UCOMIConnectionPoint tmp = null;
            System.Guid[] tmp2 = 
                new System.Guid[1];
            byte[] p0 = new byte[16] {3, 81, 127, 105, 148, 4, 214, 17, 162, 176, 0, 96, 176, 251, 216, 114};
            // The Guid(byte[]) constructor requires exactly 16 bytes; this GUID selects which of
            // the container's connection points is returned.
            tmp2[0] = new System.Guid(p0);
            System.Guid[] guids = tmp2;
            // The GUID is passed by reference as the method signature requires, and tmp receives
            // the connection point.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guids[0], out tmp);
            this.m_ConnectionPoint = tmp;
            // Creating the list here, in step with the connection point, makes both fields
            // non-null together, which the add and remove accessors rely on.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Every event in this class follows the same add and remove scheme. Each event differs
        /// only in which delegate field of the helper it sets and matches.
        /// </summary>
        public event _DIHPAiODeviceIOEvents_DebugStatusEventHandler DebugStatus {
        add {
            // Locking on the provider serializes add and remove across all its events, so the null
            // checks, Init and list changes cannot interleave.
            lock(this) {
                // No COM connection exists until the first handler is added. After the last
                // handler is removed this is null again, and this check reconnects.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // A new helper is made for every add, even for a delegate already added, so the
                // same handler added twice gets two sinks and two cookies and needs two removes.
                _DIHPAiODeviceIOEvents_SinkHelper helper = new _DIHPAiODeviceIOEvents_SinkHelper();
                int cookie = 0;
                // Advise registers the helper as a sink and returns a cookie identifying it. If
                // Advise throws, the helper never reaches the list, so remove will not try to
                // unadvise it.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is the only handle remove has to detach this particular sink.
                helper.m_dwCookie = cookie;
                helper.m_DebugStatusDelegate = value;
                // Only the delegate field for DebugStatus is set on this helper; its other event
                // fields stay as its constructor left them.
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove {
            lock(this) {
                // A null list means either no add ever ran or the last handler was already
                // removed, so there is nothing to detach.
                if ((this.m_aEventSinkHelpers == null)) {
                    return;
                }
                // The count is taken before any removal. Both the loop bound and the last-helper
                // test below use this value, not the list's current size.
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < count)) {
                    do {
                        _DIHPAiODeviceIOEvents_SinkHelper helper = ((_DIHPAiODeviceIOEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Helpers added for other events have this field unset and are skipped.
                        // Matching uses delegate equality, so an equal delegate instance matches
                        // too, and a null value never matches. The trailing "&& true" does not
                        // change the result.
                        if (((helper.m_DebugStatusDelegate != null) 
                                    && ((helper.m_DebugStatusDelegate.Equals(value) != false) 
                                    && true))) {
                            // The helper leaves the list before Unadvise runs. If Unadvise throws,
                            // the list no longer holds it.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: count is 3 and the match is at index 1. The list drops to 2
                            // entries, the loop ends, and the connection point stays open for the
                            // remaining handlers.
                            if ((1 < count)) {
                                break;
                            }
                            // With count 1 the list is now empty. The connection point's wrapper
                            // is released and both fields are nulled, returning the provider to
                            // its initial state, so the next add of any event runs Init.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        // Only the first matching helper is removed per call. If none matches, the
                        // loop ends after count steps and nothing changes.
                        index = (index + 1);
                    }
                    while ((index < count));
                }
            }
        }
        }
        
        
        /// <summary>
        /// Same scheme as DebugStatus, keyed on m_NetworkPortRediscoveredDelegate. Adding here also
        /// connects the shared connection point when no handler of any event is attached.
        /// </summary>
        public event _DIHPAiODeviceIOEvents_NetworkPortRediscoveredEventHandler NetworkPortRediscovered {
        add {
            lock(this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _DIHPAiODeviceIOEvents_SinkHelper helper = new _DIHPAiODeviceIOEvents_SinkHelper();
                int cookie = 0;
                // The sink advised here is the whole helper object, so it receives every callback
                // of the source interface, but only this event's delegate is set on it.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_NetworkPortRediscoveredDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove {
            lock(this) {
                if ((this.m_aEventSinkHelpers == null)) {
                    return;
                }
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < count)) {
                    do {
                        _DIHPAiODeviceIOEvents_SinkHelper helper = ((_DIHPAiODeviceIOEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Example: the same handler was added twice, giving helpers at indexes 0
                        // and 2 of a 3-entry list. One remove drops index 0 and stops, and a
                        // second remove is needed for the other.
                        if (((helper.m_NetworkPortRediscoveredDelegate != null) 
                                    && ((helper.m_NetworkPortRediscoveredDelegate.Equals(value) != false) 
                                    && true))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Releasing only when count was 1 keeps the connection alive while
                            // helpers for any event remain in the shared list.
                            if ((1 < count)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < count));
                }
            }
        }
        }
        
        
        /// <summary>
        /// Same scheme as DebugStatus, keyed on m_oidBinObjectTrappedDelegate.
        /// </summary>
        public event _DIHPAiODeviceIOEvents_oidBinObjectTrappedEventHandler oidBinObjectTrapped {
        add {
            lock(this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _DIHPAiODeviceIOEvents_SinkHelper helper = new _DIHPAiODeviceIOEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_oidBinObjectTrappedDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove {
            lock(this) {
                if ((this.m_aEventSinkHelpers == null)) {
                    return;
                }
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < count)) {
                    do {
                        _DIHPAiODeviceIOEvents_SinkHelper helper = ((_DIHPAiODeviceIOEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // An unmatched handler, including one already removed, leaves the list and
                        // the connection untouched.
                        if (((helper.m_oidBinObjectTrappedDelegate != null) 
                                    && ((helper.m_oidBinObjectTrappedDelegate.Equals(value) != false) 
                                    && true))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((1 < count)) {
                                break;
                            }
                            // After this release, m_ConnectionPoint is null, and any later remove
                            // returns at the null-list check until an add reconnects.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < count));
                }
            }
        }
        }
        
        
        /// <summary>
        /// Same scheme as DebugStatus, keyed on m_oidStrObjectTrappedDelegate.
        /// </summary>
        public event _DIHPAiODeviceIOEvents_oidStrObjectTrappedEventHandler oidStrObjectTrapped {
        add {
            lock(this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _DIHPAiODeviceIOEvents_SinkHelper helper = new _DIHPAiODeviceIOEvents_SinkHelper();
                int cookie = 0;
                // Each Advise yields its own cookie, so the cookies stored in the list identify
                // individual sinks.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_oidStrObjectTrappedDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove {
            lock(this) {
                if ((this.m_aEventSinkHelpers == null)) {
                    return;
                }
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < count)) {
                    do {
                        _DIHPAiODeviceIOEvents_SinkHelper helper = ((_DIHPAiODeviceIOEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((helper.m_oidStrObjectTrappedDelegate != null) 
                                    && ((helper.m_oidStrObjectTrappedDelegate.Equals(value) != false) 
                                    && true))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((1 < count)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < count));
                }
            }
        }
        }
        
        
        /// <summary>
        /// Same scheme as DebugStatus, keyed on m_oidIntObjectTrappedDelegate.
        /// </summary>
        public event _DIHPAiODeviceIOEvents_oidIntObjectTrappedEventHandler oidIntObjectTrapped {
        add {
            lock(this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _DIHPAiODeviceIOEvents_SinkHelper helper = new _DIHPAiODeviceIOEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_oidIntObjectTrappedDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove {
            lock(this) {
                if ((this.m_aEventSinkHelpers == null)) {
                    return;
                }
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < count)) {
                    do {
                        _DIHPAiODeviceIOEvents_SinkHelper helper = ((_DIHPAiODeviceIOEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Helpers are tested in list order, which is the order of their adds, so
                        // the earliest equal subscription is the one removed.
                        if (((helper.m_oidIntObjectTrappedDelegate != null) 
                                    && ((helper.m_oidIntObjectTrappedDelegate.Equals(value) != false) 
                                    && true))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((1 < count)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < count));
                }
            }
        }
        }
        
        
        /// <summary>
        /// Same scheme as DebugStatus, keyed on m_ioMessageReceivedDelegate.
        /// </summary>
        public event _DIHPAiODeviceIOEvents_ioMessageReceivedEventHandler ioMessageReceived {
        add {
            lock(this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _DIHPAiODeviceIOEvents_SinkHelper helper = new _DIHPAiODeviceIOEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ioMessageReceivedDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove {
            lock(this) {
                if ((this.m_aEventSinkHelpers == null)) {
                    return;
                }
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < count)) {
                    do {
                        _DIHPAiODeviceIOEvents_SinkHelper helper = ((_DIHPAiODeviceIOEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((helper.m_ioMessageReceivedDelegate != null) 
                                    && ((helper.m_ioMessageReceivedDelegate.Equals(value) != false) 
                                    && true))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // Unadvise uses the cookie stored at add time to detach exactly this
                            // sink from the connection point.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((1 < count)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < count));
                }
            }
        }
        }
        
        
        /// <summary>
        /// Same scheme as DebugStatus, keyed on m_ioWriteSpaceAvailableDelegate.
        /// </summary>
        public event _DIHPAiODeviceIOEvents_ioWriteSpaceAvailableEventHandler ioWriteSpaceAvailable {
        add {
            lock(this) {
                if ((this.m_ConnectionPoint == null)) {
                    // Init also replaces the helper list, which is safe here because this branch
                    // runs only when the list was nulled or never created.
                    this.Init();
                }
                _DIHPAiODeviceIOEvents_SinkHelper helper = new _DIHPAiODeviceIOEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ioWriteSpaceAvailableDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove {
            lock(this) {
                if ((this.m_aEventSinkHelpers == null)) {
                    return;
                }
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < count)) {
                    do {
                        _DIHPAiODeviceIOEvents_SinkHelper helper = ((_DIHPAiODeviceIOEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((helper.m_ioWriteSpaceAvailableDelegate != null) 
                                    && ((helper.m_ioWriteSpaceAvailableDelegate.Equals(value) != false) 
                                    && true))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((1 < count)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < count));
                }
            }
        }
        }
        
        
        /// <summary>
        /// Same scheme as DebugStatus, keyed on m_ioReadDataAvailableDelegate.
        /// </summary>
        public event _DIHPAiODeviceIOEvents_ioReadDataAvailableEventHandler ioReadDataAvailable {
        add {
            lock(this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _DIHPAiODeviceIOEvents_SinkHelper helper = new _DIHPAiODeviceIOEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ioReadDataAvailableDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove {
            lock(this) {
                if ((this.m_aEventSinkHelpers == null)) {
                    return;
                }
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < count)) {
                    do {
                        _DIHPAiODeviceIOEvents_SinkHelper helper = ((_DIHPAiODeviceIOEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((helper.m_ioReadDataAvailableDelegate != null) 
                                    && ((helper.m_ioReadDataAvailableDelegate.Equals(value) != false) 
                                    && true))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((1 < count)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < count));
                }
            }
        }
        }
        
        
        /// <summary>
        /// Same scheme as DebugStatus, keyed on m_ioDisconnectDelegate.
        /// </summary>
        public event _DIHPAiODeviceIOEvents_ioDisconnectEventHandler ioDisconnect {
        add {
            lock(this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _DIHPAiODeviceIOEvents_SinkHelper helper = new _DIHPAiODeviceIOEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ioDisconnectDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove {
            lock(this) {
                if ((this.m_aEventSinkHelpers == null)) {
                    return;
                }
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < count)) {
                    do {
                        _DIHPAiODeviceIOEvents_SinkHelper helper = ((_DIHPAiODeviceIOEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((helper.m_ioDisconnectDelegate != null) 
                                    && ((helper.m_ioDisconnectDelegate.Equals(value) != false) 
                                    && true))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((1 < count)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < count));
                }
            }
        }
        }
        
        
        /// <summary>
        /// Same scheme as DebugStatus, keyed on m_ioConnectDelegate.
        /// </summary>
        public event _DIHPAiODeviceIOEvents_ioConnectEventHandler ioConnect {
        add {
            lock(this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _DIHPAiODeviceIOEvents_SinkHelper helper = new _DIHPAiODeviceIOEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ioConnectDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove {
            lock(this) {
                if ((this.m_aEventSinkHelpers == null)) {
                    return;
                }
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < count)) {
                    do {
                        _DIHPAiODeviceIOEvents_SinkHelper helper = ((_DIHPAiODeviceIOEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((helper.m_ioConnectDelegate != null) 
                                    && ((helper.m_ioConnectDelegate.Equals(value) != false) 
                                    && true))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((1 < count)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < count));
                }
            }
        }
        }
        
        
        /// <summary>
        /// Casting a COM object to UCOMIConnectionPointContainer queries that interface and throws
        /// InvalidCastException if the object does not support it. No connection is made here; that
        /// waits for the first add.
        /// </summary>
        public _DIHPAiODeviceIOEvents_EventProvider(object ConnectionPointContainer_Renamed) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(ConnectionPointContainer_Renamed));

        }
        

        /// <summary>
        /// Calls DisconnectSinks first and then tells the runtime not to finalize this object.
        /// Unlike the accessors, Dispose takes no lock itself.
        /// </summary>
        public void Dispose() {
            this.DisconnectSinks();
            System.GC.SuppressFinalize(this);
        }
    }
    
    
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM sees this object only
    /// through the interfaces it implements, here _DIHPAiOJunkFaxesEvents.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DIHPAiOJunkFaxesEvents_SinkHelper : _DIHPAiOJunkFaxesEvents {
        
        /// <summary>
        /// Holds the cookie from Advise. It is zero until the provider stores the real value.
        /// </summary>
        public int m_dwCookie;
        

        /// <summary>
        /// Being internal, helpers can only be created from within this assembly.
        /// </summary>
        internal  _DIHPAiOJunkFaxesEvents_SinkHelper() {
            this.m_dwCookie = 0;
        }

    }

    

    internal sealed partial class _DIHPAiOJunkFaxesEvents_EventProvider : _DIHPAiOJunkFaxesEvents_Event, System.IDisposable {
        
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        private System.Collections.ArrayList m_aEventSinkHelpers;

        private  System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Same lazy connection as the first provider. Its GUID bytes differ, so it finds a
        /// different connection point of the container.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.UCOMIConnectionPoint tmp = null;
            System.Guid[] tmp2 = 
                new System.Guid[1];
            byte[] p0 = new byte[16] {23, 81, 127, 105, 148, 4, 214, 17, 162, 176, 0, 96, 176, 251, 216, 114};
            tmp2[0] = new System.Guid(p0);
            System.Guid[] guids = tmp2;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guids[0], out tmp);
            this.m_ConnectionPoint = tmp;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Like the other providers, this only stores the cast container and defers connecting to
        /// the first add.
        /// </summary>
        public _DIHPAiOJunkFaxesEvents_EventProvider(object ConnectionPointContainer_Renamed) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(ConnectionPointContainer_Renamed));

        }
        

        /// <summary>
        /// Same order as the first provider: DisconnectSinks, then finalization is suppressed.
        /// </summary>
        public void Dispose() {
            this.DisconnectSinks();
            System.GC.SuppressFinalize(this);
        }
    }
    
    
    /// <summary>
    /// COM sees this helper only through _DIHPAiODevFaxLogEvents. The cookie is its only shown
    /// state.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DIHPAiODevFaxLogEvents_SinkHelper : _DIHPAiODevFaxLogEvents {
        
        public int m_dwCookie;
        

        internal  _DIHPAiODevFaxLogEvents_SinkHelper() {
            this.m_dwCookie = 0;
        }

    }

    

    internal sealed partial class _DIHPAiODevFaxLogEvents_EventProvider : _DIHPAiODevFaxLogEvents_Event, System.IDisposable {
        
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        private System.Collections.ArrayList m_aEventSinkHelpers;

        private  System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Same lazy connection pattern, with its own GUID selecting this provider's connection
        /// point.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.UCOMIConnectionPoint tmp = null;
            System.Guid[] tmp2 = 
                new System.Guid[1];
            byte[] p0 = new byte[16] {25, 81, 127, 105, 148, 4, 214, 17, 162, 176, 0, 96, 176, 251, 216, 114};
            tmp2[0] = new System.Guid(p0);
            System.Guid[] guids = tmp2;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guids[0], out tmp);
            this.m_ConnectionPoint = tmp;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// The cast queries the COM object for the container interface and throws if it is not
        /// supported.
        /// </summary>
        public _DIHPAiODevFaxLogEvents_EventProvider(object ConnectionPointContainer_Renamed) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(ConnectionPointContainer_Renamed));

        }
        

        public void Dispose() {
            this.DisconnectSinks();
            System.GC.SuppressFinalize(this);
        }
    }
    
    
    /// <summary>
    /// Sink for the scan-to-destinations source. It carries a single delegate, so every helper in
    /// its provider's list belongs to TransferProgress.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DIHPAiOScanToDestsEvents_SinkHelper : _DIHPAiOScanToDestsEvents {
        
        /// <summary>
        /// Assigned by the provider's add accessor after Advise returns, and compared by its remove
        /// accessor.
        /// </summary>
        public _DIHPAiOScanToDestsEvents_TransferProgressEventHandler m_TransferProgressDelegate;

        public int m_dwCookie;

        /// <summary>
        /// The upload flag and the byte counts are passed through unchanged. If no delegate is set, the
        /// call is ignored.
        /// </summary>
        public void TransferProgress(int bUpload, int lBytesTransfered, int lBytesTotal, int lBytesPerSecond) {
            if ((this.m_TransferProgressDelegate != null)) {
                this.m_TransferProgressDelegate(bUpload, lBytesTransfered, lBytesTotal, lBytesPerSecond);
                return;
            }
        }

        /// <summary>
        /// Both fields start cleared. A callback that arrives before the provider assigns the
        /// delegate is therefore ignored.
        /// </summary>
        internal  _DIHPAiOScanToDestsEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_TransferProgressDelegate = null;
        }

    }

    

    internal sealed partial class _DIHPAiOScanToDestsEvents_EventProvider : _DIHPAiOScanToDestsEvents_Event, System.IDisposable {
        
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        private System.Collections.ArrayList m_aEventSinkHelpers;

        private  System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Same lazy connection pattern, with the GUID for this source's connection point.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.UCOMIConnectionPoint tmp = null;
            System.Guid[] tmp2 = 
                new System.Guid[1];
            byte[] p0 = new byte[16] {15, 81, 127, 105, 148, 4, 214, 17, 162, 176, 0, 96, 176, 251, 216, 114};
            tmp2[0] = new System.Guid(p0);
            System.Guid[] guids = tmp2;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guids[0], out tmp);
            this.m_ConnectionPoint = tmp;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Add and remove work as in the first provider. Because this helper type has only one
        /// delegate, every helper in the list is a candidate for matching.
        /// </summary>
        public event _DIHPAiOScanToDestsEvents_TransferProgressEventHandler TransferProgress {
        add {
            lock(this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _DIHPAiOScanToDestsEvents_SinkHelper helper = new _DIHPAiOScanToDestsEvents_SinkHelper();
                int cookie = 0;
                // The helper is advised before its delegate is set, as in the other accessors.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_TransferProgressDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove {
            lock(this) {
                if ((this.m_aEventSinkHelpers == null)) {
                    return;
                }
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < count)) {
                    do {
                        _DIHPAiOScanToDestsEvents_SinkHelper helper = ((_DIHPAiOScanToDestsEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((helper.m_TransferProgressDelegate != null) 
                                    && ((helper.m_TransferProgressDelegate.Equals(value) != false) 
                                    && true))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Other TransferProgress handlers remain attached, so the connection
                            // stays open.
                            if ((1 < count)) {
                                break;
                            }
                            // The last handler is gone, so the connection point is released and
                            // the next add reconnects.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < count));
                }
            }
        }
        }

        /// <summary>
        /// Stores the container only; no Advise happens until a handler is added.
        /// </summary>
        public _DIHPAiOScanToDestsEvents_EventProvider(object ConnectionPointContainer_Renamed) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(ConnectionPointContainer_Renamed));
        }
        

        /// <summary>
        /// DisconnectSinks runs before finalization is suppressed, the same order as the other
        /// providers.
        /// </summary>
        public void Dispose() {
            this.DisconnectSinks();
            System.GC.SuppressFinalize(this);
        }
    }
    
    
    /// <summary>
    /// Sink for the polling source, with one delegate per callback. Each callback checks only its
    /// own field, so a helper forwards only the events whose delegates were assigned.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DIHPAiOIOPollEvents_SinkHelper : _DIHPAiOIOPollEvents {
        
        /// <summary>
        /// Target of DeviceStatusByteChanged, null until assigned.
        /// </summary>
        public _DIHPAiOIOPollEvents_DeviceStatusByteChangedEventHandler m_DeviceStatusByteChangedDelegate;

        /// <summary>
        /// Target of DeviceStateChange, null until assigned.
        /// </summary>
        public _DIHPAiOIOPollEvents_DeviceStateChangeEventHandler m_DeviceStateChangeDelegate;

        
        /// <summary>
        /// Cookie from Advise, zero until set, used to unadvise this sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Passes the context ID and the from and to values to the delegate unchanged. With no
        /// delegate the call does nothing.
        /// </summary>
        public void DeviceStatusByteChanged(string bstrContextID, int lFromValue, int lToValue) {
            if ((this.m_DeviceStatusByteChangedDelegate != null)) {
                this.m_DeviceStatusByteChangedDelegate(bstrContextID, lFromValue, lToValue);
                return;
            }
        }
        
        /// <summary>
        /// The from state comes before the to state, matching the order of the status byte
        /// callback.
        /// </summary>
        public void DeviceStateChange(string bstrContextID, ObmeLia_DeviceStateEnum eFromState, ObmeLia_DeviceStateEnum eToState) {
            if ((this.m_DeviceStateChangeDelegate != null)) {
                this.m_DeviceStateChangeDelegate(bstrContextID, eFromState, eToState);
                return;
            }
        }

        /// <summary>
        /// Both delegates start null, so neither callback forwards anything until its delegate is
        /// assigned.
        /// </summary>
        internal  _DIHPAiOIOPollEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_DeviceStatusByteChangedDelegate = null;
            this.m_DeviceStateChangeDelegate = null;
        }

    }

}
