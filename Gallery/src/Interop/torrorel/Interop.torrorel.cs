/*
 * Wraps a native video component reached through COM. It declares interfaces for a player and a
 * video utility, the enums they take, and a bridge that turns the utility's save notifications
 * into .NET events. Each subscription to SaveComplete or SaveProgress gets its own sink helper,
 * which is advised on a connection point looked up lazily from the container and kept in a list
 * with its cookie. Removing a handler unadvises the matching helper, and when the last one goes
 * the connection point is released so the next subscription looks it up again. Dispose or the
 * finalizer unadvises whatever is still registered.
 */
namespace Interop.torrorel
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;

    /// <summary>
    /// Sink object handed to the native connection point: native callbacks arrive on its two
    /// methods and are forwarded to whichever delegate is set. The provider fills in exactly one of
    /// the two delegates per instance, so each helper stands for one subscription and its other
    /// callback does nothing.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IVideoUtilityEvent_SinkHelper : _IVideoUtilityEvent
    {
        /// <summary>
        /// Set by the SaveComplete add accessor; while null, this helper ignores completion
        /// callbacks.
        /// </summary>
        public _IVideoUtilityEvent_SaveCompleteEventHandler m_SaveCompleteDelegate;
        /// <summary>
        /// Set by the SaveProgress add accessor; while null, this helper ignores progress
        /// callbacks.
        /// </summary>
        public _IVideoUtilityEvent_SaveProgressEventHandler m_SaveProgressDelegate;
        /// <summary>
        /// Cookie returned by Advise for this helper; Unadvise needs this exact value to detach it.
        /// It stays zero until Advise has returned.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Only code in this assembly creates helpers; the provider sets the cookie and one
        /// delegate after construction.
        /// </summary>
        internal _IVideoUtilityEvent_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_SaveCompleteDelegate = null;
            this.m_SaveProgressDelegate = null;
        }

        /// <summary>
        /// Native completion callback; with no completion delegate set, the call returns without
        /// effect.
        /// </summary>
        public void SaveComplete()
        {
            if (this.m_SaveCompleteDelegate != null)
            {
                this.m_SaveCompleteDelegate();
            }
        }

        /// <summary>
        /// The percent value and the frame count come from the native saver unchanged. No
        /// range is checked here.
        /// </summary>
        public void SaveProgress(double dPercentComplete, int lFrameCount)
        {
            // Tested on every call, so a helper registered for completion only ignores progress
            // reports.
            if (this.m_SaveProgressDelegate != null)
            {
                this.m_SaveProgressDelegate(dPercentComplete, lFrameCount);
            }
        }
    }

    internal sealed partial class _IVideoUtilityEvent_EventProvider : _IVideoUtilityEvent_Event, IDisposable
    {
        /// <summary>
        /// The native object viewed as a connection-point container. The cast in the constructor
        /// queries the object for this interface and throws InvalidCastException if the object
        /// lacks it.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Helpers currently advised, one per add call across both events. It is null before the
        /// first add and again after the last remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point for the event interface. It is null until the first add runs Init and
        /// again after the last remove, and add tests it to decide between first-time setup and
        /// reuse.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Only stores the container; no connection point is looked up until the first handler is
        /// added.
        /// </summary>
        public _IVideoUtilityEvent_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }

        /// <summary>
        /// Runs Cleanup, then suppresses the finalizer so Cleanup does not run a second time for
        /// this object.
        /// </summary>
        public void Dispose()
        {
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Fallback for providers that are never disposed; Cleanup then runs on the finalizer
        /// thread.
        /// </summary>
        ~_IVideoUtilityEvent_EventProvider()
        {
            this.Cleanup();
        }

        /// <summary>
        /// Unadvises every helper still registered and releases the connection point. Nothing may
        /// escape from here, since it also runs on the finalizer thread.
        /// </summary>
        private void Cleanup()
        {
            // Takes the same lock on the provider object as the event accessors, so cleanup cannot
            // interleave with an add or a remove.
            Monitor.Enter(this);
            try
            {
                // With no connection point held, nothing is advised. The list is then not touched,
                // which also covers the case where it is null.
                if (this.m_ConnectionPoint != null)
                {
                    // Each helper's cookie is unadvised in list order, covering subscriptions to
                    // both events.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IVideoUtilityEvent_SinkHelper helper = (_IVideoUtilityEvent_SinkHelper) this.m_aEventSinkHelpers[i];
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // Released only after every helper has been unadvised, because Unadvise needs
                    // the live connection point.
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Exit sits in finally so the lock is released on both the normal path and the
                // swallowed-exception path.
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Called under the lock from either add accessor, and only while no connection point is
        /// held. If FindConnectionPoint throws, the exception leaves through the add accessor
        /// before either field is assigned.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint ppCP = null;
            // The event interface's IID, built from the sixteen bytes that the Guid(byte[])
            // constructor takes.
            Guid guid = new Guid(new byte[] { 0xaf, 140, 20, 0x98, 0x1b, 0x30, 0x70, 0x42, 0x85, 0xa4, 0xbf, 0xf1, 0x73, 0x58, 0x56, 0x5d });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            // Init runs only when no connection point is held, and the remove path clears the list
            // at the same moment it clears the connection point, so no advised helper is dropped
            // by replacing the list here.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Custom accessors replace the usual delegate field. Each add creates a separate helper
        /// and Advise call, so adding the same handler twice makes it run twice per completion.
        /// </summary>
        public event _IVideoUtilityEvent_SaveCompleteEventHandler SaveComplete
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    // Lazy setup on the first subscription, or the first one after the last remove
                    // released the connection point.
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _IVideoUtilityEvent_SinkHelper helper = new _IVideoUtilityEvent_SinkHelper();
                    int pdwCookie = 0;
                    // If Advise throws, the helper never reaches the list and the finally block
                    // still releases the lock.
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // The delegate is set after Advise returns, so a callback arriving in that gap
                    // finds no delegate and does nothing.
                    helper.m_SaveCompleteDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    // A null list means nothing is subscribed, either never or since the last
                    // remove; removing then does nothing, as with an unknown handler on an
                    // ordinary event.
                    if (this.m_aEventSinkHelpers == null)
                    {
                        return;
                    }
                    // The count is taken before the scan. Because of this, the count check below tells
                    // whether this was the only subscription left.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IVideoUtilityEvent_SinkHelper helper = (_IVideoUtilityEvent_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Delegate Equals compares target and method. Only the first match is
                        // removed: if handler h was added twice, one remove detaches the first
                        // helper and h still fires through the second.
                        if ((helper.m_SaveCompleteDelegate != null) && helper.m_SaveCompleteDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The count was 1 before this removal, so no subscriptions remain. The
                            // connection point is then released and cleared, and the next add calls
                            // Init again.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Stops after one match, which also matters because the list may have
                            // just been set to null.
                            break;
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Shares the helper list and connection point with SaveComplete, so counts span both
        /// events. With one completion and one progress subscription the count is 2, and removing
        /// the progress handler keeps the connection point for the other.
        /// </summary>
        public event _IVideoUtilityEvent_SaveProgressEventHandler SaveProgress
        {
            add
            {
                // This accessor follows the same locking and lazy-init rules as the SaveComplete add.
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _IVideoUtilityEvent_SinkHelper helper = new _IVideoUtilityEvent_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Only the progress delegate is set, so this helper's completion callback
                    // stays inert.
                    helper.m_SaveProgressDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers == null)
                    {
                        return;
                    }
                    // This accessor follows the same matching and release rules as the SaveComplete
                    // remove, but compares only the progress delegates.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IVideoUtilityEvent_SinkHelper helper = (_IVideoUtilityEvent_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_SaveProgressDelegate != null) && helper.m_SaveProgressDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Count here includes completion helpers: with a single progress
                            // handler and nothing else, count is 1 and the connection point is
                            // released.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }
    }

    /// <summary>
    /// Player control interface. As an IUnknown-based ComImport interface, its calls go through
    /// vtable slots in declaration order, so member order and signatures have to match the native
    /// interface.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("B4A9F4B9-9B92-48BE-AA48-32585C6B2E31")]
    public interface IPlayer
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenVideoFile([In, MarshalAs(UnmanagedType.BStr)] string bstrFilename);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenAudioFile([In, MarshalAs(UnmanagedType.BStr)] string bstrFilename);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Play();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Pause();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Stop();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CleanUp();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: ComAliasName("Interop.torrorel.PLAYER_STATE")]
        Interop.torrorel.PLAYER_STATE GetPlayerState();
        /// <summary>
        /// Three independent flags telling whether seeking works by position, by frame and by time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IsSeekable([Out] out bool vbByPosition, [Out] out bool vbByFrame, [Out] out bool vbByTime);
        /// <summary>
        /// Returns the length both as a frame count and as a time value in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetDuration([Out] out long llFrames, [Out] out long llTime);
        /// <summary>
        /// Window handle marshalled as an int through OLE_HANDLE; the property can only be set.
        /// </summary>
        [ComAliasName("stdole.OLE_HANDLE"), DispId(0x60010009)]
        int PlaybackWindow { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, ComAliasName("stdole.OLE_HANDLE")] set; }
        [DispId(0x6001000a), ComAliasName("Interop.torrorel.PLAYBACK_SIZE")]
        Interop.torrorel.PLAYBACK_SIZE PlaybackWindowSize { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, ComAliasName("Interop.torrorel.PLAYBACK_SIZE")] set; }
        /// <summary>
        /// The only player property besides Volume that can be both read and written.
        /// </summary>
        [DispId(0x6001000b)]
        long CurrentPosition { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x6001000d), ComAliasName("stdole.OLE_HANDLE")]
        int NotifyingWindow { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, ComAliasName("stdole.OLE_HANDLE")] set; }
        [DispId(0x6001000e)]
        int Volume { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
    }

    /// <summary>
    /// Repeats every IPlayer member with "new" before its own. The vtable of a ComImport interface
    /// is laid out from the members it declares itself, so the inherited slots must come first and
    /// in the same order.
    /// </summary>
    [ComImport, Guid("E046F787-7870-41BC-96DB-B1F733D1359E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
    public interface IPlayer2 : IPlayer
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void OpenVideoFile([In, MarshalAs(UnmanagedType.BStr)] string bstrFilename);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void OpenAudioFile([In, MarshalAs(UnmanagedType.BStr)] string bstrFilename);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Play();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Pause();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Stop();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void CleanUp();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: ComAliasName("Interop.torrorel.PLAYER_STATE")]
        new Interop.torrorel.PLAYER_STATE GetPlayerState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void IsSeekable([Out] out bool vbByPosition, [Out] out bool vbByFrame, [Out] out bool vbByTime);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void GetDuration([Out] out long llFrames, [Out] out long llTime);
        [ComAliasName("stdole.OLE_HANDLE"), DispId(0x60010009)]
        new int PlaybackWindow { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, ComAliasName("stdole.OLE_HANDLE")] set; }
        [DispId(0x6001000a), ComAliasName("Interop.torrorel.PLAYBACK_SIZE")]
        new Interop.torrorel.PLAYBACK_SIZE PlaybackWindowSize { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, ComAliasName("Interop.torrorel.PLAYBACK_SIZE")] set; }
        [DispId(0x6001000b)]
        new long CurrentPosition { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x6001000d), ComAliasName("stdole.OLE_HANDLE")]
        new int NotifyingWindow { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, ComAliasName("stdole.OLE_HANDLE")] set; }
        [DispId(0x6001000e)]
        new int Volume { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// Sets where playback starts and stops, as two long values passed in together.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetPlayPositions([In] long llStartPosition, [In] long llStopPosition);
        /// <summary>
        /// Returns a double and also gives the factor actually applied through an out parameter,
        /// which can differ from the one requested.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double SetPlaybackZoomFactor([In] double lDesireDisplayZoomFactor, out double plActualDisplayZoomFactor);
        /// <summary>
        /// Turns the displayed video by the given quarter turns.
        /// </summary>
        [ComAliasName("Interop.torrorel.ROTATE_TYPE")]
        Interop.torrorel.ROTATE_TYPE Rotate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, ComAliasName("Interop.torrorel.ROTATE_TYPE")] set; }
    }

    /// <summary>
    /// The coclass interface: it carries the default interface's IID, and "new" on it creates
    /// PlayerClass.
    /// </summary>
    [ComImport, Guid("E046F787-7870-41BC-96DB-B1F733D1359E"), CoClass(typeof(PlayerClass))]
    public interface Player : IPlayer2
    {
    }

    /// <summary>
    /// Utility interface for opening a file, reading its properties, pulling single frames and
    /// closing. Slot order matters here as for IPlayer.
    /// </summary>
    [ComImport, Guid("9C8B6E2C-5430-40F6-998B-CCFC891AFDB5"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVideoUtililty
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenVideoFile([In, MarshalAs(UnmanagedType.BStr)] string bstrFilename);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CleanUp();
        /// <summary>
        /// Gathers duration, frame rate, bitrate, frame count, size and the three seekability flags
        /// in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetVideoProperties([Out] out long pDurationNanoseconds, [Out] out double pFrameRate, [Out] out int pBitrate, [Out] out long pTotalFrames, [Out] out int pHeight, [Out] out int pWidth, [Out] out bool pIsSeekable, [Out] out bool pIsFrameSeekable, [Out] out bool pIsTimeSeekable);
        /// <summary>
        /// eTimeFormatType chooses how llExtractionPoint is read. The outputs describe the frame
        /// retrieved: its size, bit depth, number and start and stop times.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetFrameData([In, ComAliasName("Interop.torrorel.TIME_FORMAT_TYPE")] Interop.torrorel.TIME_FORMAT_TYPE eTimeFormatType, [In] long llExtractionPoint, [In] int lEnhancementFactor, [Out] out int pWidth, [Out] out int pHeight, [Out] out int pBitCount, [Out] out int plFrameNumberRetrieved, [Out] out long pllFrameStartTime, [Out] out long pllFrameStopTime);
        /// <summary>
        /// A ref byte parameter marshals as a pointer to that byte, so the native side receives an
        /// address and no length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Close([In] ref byte pBitmapData);
    }

    /// <summary>
    /// Extends the utility with format listing and video saving, again repeating the inherited
    /// slots first so the vtable lines up.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("C27DEB0F-D17F-4EBB-A5D2-F2C63A1A5DDB"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
    public interface IVideoUtility2 : IVideoUtililty
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void OpenVideoFile([In, MarshalAs(UnmanagedType.BStr)] string bstrFilename);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void CleanUp();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void GetVideoProperties([Out] out long pDurationNanoseconds, [Out] out double pFrameRate, [Out] out int pBitrate, [Out] out long pTotalFrames, [Out] out int pHeight, [Out] out int pWidth, [Out] out bool pIsSeekable, [Out] out bool pIsFrameSeekable, [Out] out bool pIsTimeSeekable);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new int GetFrameData([In, ComAliasName("Interop.torrorel.TIME_FORMAT_TYPE")] Interop.torrorel.TIME_FORMAT_TYPE eTimeFormatType, [In] long llExtractionPoint, [In] int lEnhancementFactor, [Out] out int pWidth, [Out] out int pHeight, [Out] out int pBitCount, [Out] out int plFrameNumberRetrieved, [Out] out long pllFrameStartTime, [Out] out long pllFrameStopTime);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Close([In] ref byte pBitmapData);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetSupportedFormats();
        /// <summary>
        /// Takes input and output names, the target format, whether to run asynchronously, a
        /// rotation in degrees as a plain int, and trim start and stop times.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveVideo([In, MarshalAs(UnmanagedType.BStr)] string sInFilename, [In, MarshalAs(UnmanagedType.BStr)] string sOutFilename, [In, ComAliasName("Interop.torrorel.SAVE_TYPE")] Interop.torrorel.SAVE_TYPE eSaveType, [In] bool bRunAsync, [In] int lDegreeToRotate, [In] long llTrimStartTime, [In] long llTrimStopTime);
        /// <summary>
        /// Both save-control calls return a bool from the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SaveVideoCancel();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SaveVideoDone();
    }

    /// <summary>
    /// Creatable COM class, found through its CLSID when Player or PlayerClass is instantiated. Its
    /// public virtual members serve IPlayer2 and Player, while the explicit IPlayer members serve
    /// the base interface; all of them call into the same native object.
    /// </summary>
    [Guid("61987B86-87B8-4222-88DC-B0EA2BDB6CAF"), ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class PlayerClass : IPlayer2, Player, IPlayer
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenVideoFile([In, MarshalAs(UnmanagedType.BStr)] string bstrFilename);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenAudioFile([In, MarshalAs(UnmanagedType.BStr)] string bstrFilename);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Play();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Pause();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Stop();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CleanUp();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: ComAliasName("Interop.torrorel.PLAYER_STATE")]
        public virtual extern Interop.torrorel.PLAYER_STATE GetPlayerState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void IsSeekable([Out] out bool vbByPosition, [Out] out bool vbByFrame, [Out] out bool vbByTime);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetDuration([Out] out long llFrames, [Out] out long llTime);
        [ComAliasName("stdole.OLE_HANDLE")]
        public virtual extern int PlaybackWindow { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, ComAliasName("stdole.OLE_HANDLE")] set; }
        [ComAliasName("Interop.torrorel.PLAYBACK_SIZE")]
        public virtual extern Interop.torrorel.PLAYBACK_SIZE PlaybackWindowSize { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, ComAliasName("Interop.torrorel.PLAYBACK_SIZE")] set; }
        public virtual extern long CurrentPosition { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [ComAliasName("stdole.OLE_HANDLE")]
        public virtual extern int NotifyingWindow { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, ComAliasName("stdole.OLE_HANDLE")] set; }
        public virtual extern int Volume { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetPlayPositions([In] long llStartPosition, [In] long llStopPosition);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double SetPlaybackZoomFactor([In] double lDesireDisplayZoomFactor, out double plActualDisplayZoomFactor);
        [ComAliasName("Interop.torrorel.ROTATE_TYPE")]
        public virtual extern Interop.torrorel.ROTATE_TYPE Rotate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, ComAliasName("Interop.torrorel.ROTATE_TYPE")] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPlayer.OpenVideoFile([In, MarshalAs(UnmanagedType.BStr)] string bstrFilename);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPlayer.OpenAudioFile([In, MarshalAs(UnmanagedType.BStr)] string bstrFilename);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPlayer.Play();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPlayer.Pause();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPlayer.Stop();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPlayer.CleanUp();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: ComAliasName("Interop.torrorel.PLAYER_STATE")]
        extern Interop.torrorel.PLAYER_STATE IPlayer.GetPlayerState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPlayer.IsSeekable([Out] out bool vbByPosition, [Out] out bool vbByFrame, [Out] out bool vbByTime);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPlayer.GetDuration([Out] out long llFrames, [Out] out long llTime);
        [ComAliasName("stdole.OLE_HANDLE")]
        extern int IPlayer.PlaybackWindow { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, ComAliasName("stdole.OLE_HANDLE")] set; }
        [ComAliasName("Interop.torrorel.PLAYBACK_SIZE")]
        extern Interop.torrorel.PLAYBACK_SIZE IPlayer.PlaybackWindowSize { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, ComAliasName("Interop.torrorel.PLAYBACK_SIZE")] set; }
        extern long IPlayer.CurrentPosition { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [ComAliasName("stdole.OLE_HANDLE")]
        extern int IPlayer.NotifyingWindow { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, ComAliasName("stdole.OLE_HANDLE")] set; }
        extern int IPlayer.Volume { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
    }

    /// <summary>
    /// Values start at 1; zero has no name here.
    /// </summary>
    [Guid("18C95226-40E1-44A0-9D49-CD06B9BD1AA5")]
    public enum PLAYBACK_SIZE
    {
        PLAYBACK_SIZE_ORIGINAL = 1,
        PLAYBACK_SIZE_MAX = 2
    }

    /// <summary>
    /// PLAYER_STATE_UNKNOWN is 4, not 0, so a default-initialized value of this enum matches no
    /// named state.
    /// </summary>
    [Guid("71145CF4-5FD7-4D98-BBFC-7885B8AE7C02")]
    public enum PLAYER_STATE
    {
        PLAYER_STATE_PLAYING = 1,
        PLAYER_STATE_STOPPED = 2,
        PLAYER_STATE_PAUSED = 3,
        PLAYER_STATE_UNKNOWN = 4
    }

    /// <summary>
    /// Each value counts quarter turns, matching the angle in its name: Rotate270FlipNone is 3, and
    /// 3 × 90 gives 270 degrees.
    /// </summary>
    [Guid("4228F302-78DC-455E-8E85-AD7A0E0077F9")]
    public enum ROTATE_TYPE
    {
        RotateNoneFlipNone = 0,
        Rotate90FlipNone = 1,
        Rotate180FlipNone = 2,
        Rotate270FlipNone = 3
    }

    /// <summary>
    /// Values are not contiguous: the MPEG-1 variants are 1 to 3, WMV is 0x10 (16) and AVI is 0x30
    /// (48), while unknown is 0.
    /// </summary>
    [Guid("1B7A1932-130F-4231-B719-E4931282B4B6")]
    public enum SAVE_TYPE
    {
        SAVE_TYPE_MPEG1 = 1,
        SAVE_TYPE_MPEG1VCD_PAL = 2,
        SAVE_TYPE_MPEG1VCD_NTSC = 3,
        SAVE_TYPE_WMV = 0x10,
        SAVE_TYPE_AVI = 0x30,
        SAVE_TYPE_UNKNOWN = 0
    }

    /// <summary>
    /// Passed to GetFrameData to choose whether the extraction point is read as a frame number or a
    /// time, in line with the frame and time flags that IsSeekable reports.
    /// </summary>
    [Guid("32441B0A-EEA1-4186-9FC0-171F8DF4BEB9")]
    public enum TIME_FORMAT_TYPE
    {
        TIME_FORMAT_TYPE_FRAMESEEKABLE = 1,
        TIME_FORMAT_TYPE_TIMESEEKABLE = 2,
        TIME_FORMAT_TYPE_UNKNOWN = 3
    }
}
