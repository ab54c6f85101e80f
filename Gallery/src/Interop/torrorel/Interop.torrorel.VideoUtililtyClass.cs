/*
 * Wraps a COM video object and the types it needs: a creatable class, the interfaces it
 * implements, an outgoing event interface, the event delegates and several enums. Every call on
 * the class goes to native code through the runtime's COM interop. A file is opened with
 * OpenVideoFile, and its properties and frames are then read through the other methods. SaveVideo
 * writes a file, and its progress can come back through the SaveProgress and SaveComplete events.
 */
namespace Interop.torrorel {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// A COM import class with no managed bodies: each extern member is routed by the runtime to
    /// the native object named by the Guid. The ComSourceInterfaces string lists source interfaces
    /// separated by nulls and ends with a double null, so the trailing "\0\0" must stay.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("47B13B21-60C0-44BE-8D15-54AA8E2AAFCC")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Interop.torrorel._IVideoUtilityEvent\0\0")]
    [ComImport()]
    public class VideoUtililtyClass : IVideoUtility2, VideoUtililty, _IVideoUtilityEvent_Event, IVideoUtililty {
        
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OpenVideoFile([In, MarshalAs(UnmanagedType.BStr)] string bstrFilename);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CleanUp();
        
        /// <summary>
        /// All nine values are out parameters, so the caller must provide a variable for each one,
        /// even when it needs only one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetVideoProperties(out long pDurationNanoseconds, out double pFrameRate, out int pBitrate, out long pTotalFrames, out int pHeight, out int pWidth, out bool pIsSeekable, out bool pIsFrameSeekable, out bool pIsTimeSeekable);
        
        /// <summary>
        /// The frame's size, bit depth, frame number and start and stop times come back through out
        /// parameters. The int return value is passed on from native code exactly as it arrives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetFrameData([In, ComAliasName("Interop.torrorel.TIME_FORMAT_TYPE")] TIME_FORMAT_TYPE eTimeFormatType, [In] long llExtractionPoint, [In] int lEnhancementFactor, out int pWidth, out int pHeight, out int pBitCount, out int plFrameNumberRetrieved, out long pllFrameStartTime, out long pllFrameStopTime);
        
        /// <summary>
        /// The bitmap buffer is passed as a reference to its first byte, so the caller must pass
        /// the buffer's first element and keep the buffer alive for the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Close([In] ref byte pBitmapData);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetSupportedFormats();
        
        /// <summary>
        /// The rotation is a plain int in degrees, not tagROTATE_TYPE. The trim bounds are long
        /// values, in the same width as the times that GetFrameData returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveVideo([In, MarshalAs(UnmanagedType.BStr)] string sInFilename, [In, MarshalAs(UnmanagedType.BStr)] string sOutFilename, [In, ComAliasName("Interop.torrorel.SAVE_TYPE")] SAVE_TYPE eSaveType, [In] bool bRunAsync, [In] int lDegreeToRotate, [In] long llTrimStartTime, [In] long llTrimStopTime);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SaveVideoCancel();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SaveVideoDone();

        /// <summary>
        /// Adding a handler goes through the event provider named on _IVideoUtilityEvent_Event,
        /// which connects to the native object's source interface.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IVideoUtilityEvent_SaveProgressEventHandler SaveProgress;

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IVideoUtilityEvent_SaveCompleteEventHandler SaveComplete;

        /// <summary>
        /// These are the same calls as the public members above, with matching signatures. They are
        /// bound separately so that calls made through IVideoUtililty reach that interface's own
        /// slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IVideoUtililty.OpenVideoFile([In, MarshalAs(UnmanagedType.BStr)] string bstrFilename);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IVideoUtililty.CleanUp();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IVideoUtililty.GetVideoProperties(out long pDurationNanoseconds, out double pFrameRate, out int pBitrate, out long pTotalFrames, out int pHeight, out int pWidth, out bool pIsSeekable, out bool pIsFrameSeekable, out bool pIsTimeSeekable);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern int IVideoUtililty.GetFrameData([In, ComAliasName("Interop.torrorel.TIME_FORMAT_TYPE")] TIME_FORMAT_TYPE eTimeFormatType, [In] long llExtractionPoint, [In] int lEnhancementFactor, out int pWidth, out int pHeight, out int pBitCount, out int plFrameNumberRetrieved, out long pllFrameStartTime, out long pllFrameStopTime);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IVideoUtililty.Close([In] ref byte pBitmapData);
    }

    /// <summary>
    /// A dispatch-only interface: the native object calls its members through IDispatch, using the
    /// DispIds below.
    /// </summary>
    [Guid("98148CAF-301B-4270-85A4-BFF17358565D")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface _IVideoUtilityEvent {
        /// <summary>
        /// Events are delivered by DispId and not by name, so the numbers 1 and 2 must match the
        /// native side. PreserveSig stops the runtime from translating HRESULTs for these
        /// callbacks.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SaveProgress([In] double dPercentComplete, [In] int lFrameCount);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SaveComplete();
    }

    /// <summary>
    /// These delegates are not visible to COM. Only managed handlers use them, after the provider
    /// has turned the native callbacks into delegate calls.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IVideoUtilityEvent_SaveCompleteEventHandler();

    [ComVisible(false)]
    public delegate void _IVideoUtilityEvent_SaveProgressEventHandler([In] double dPercentComplete, [In] int lFrameCount);

    /// <summary>
    /// The .NET side of the event source: its events are wired to _IVideoUtilityEvent through
    /// the event provider. Mono does not use the provider: it calls these accessors on the object
    /// as an interface of its own, which the Guid names.
    /// </summary>
    [ComEventInterface(typeof(_IVideoUtilityEvent), typeof(_IVideoUtilityEvent_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [Guid("0A4E5484-9DA1-4883-B140-38515DCB9DEC")]
    [ComVisible(false)]
    public interface _IVideoUtilityEvent_Event {
        event _IVideoUtilityEvent_SaveProgressEventHandler SaveProgress;

        event _IVideoUtilityEvent_SaveCompleteEventHandler SaveComplete;
    }

    /// <summary>
    /// The coclass interface: it carries the default interface's IID, and "new" on it creates
    /// VideoUtililtyClass.
    /// </summary>
    [ComImport()]
    [Guid("C27DEB0F-D17F-4EBB-A5D2-F2C63A1A5DDB")]
    [CoClass(typeof(VideoUtililtyClass))]
    public interface VideoUtililty : IVideoUtility2, _IVideoUtilityEvent_Event {
    }

    public enum tagPLAYBACK_SIZE {
        PLAYBACK_SIZE_ORIGINAL = 1,
        PLAYBACK_SIZE_MAX = 2,
    }

    public enum tagPLAYER_STATE {
        PLAYER_STATE_PLAYING = 1,
        PLAYER_STATE_STOPPED = 2,
        PLAYER_STATE_PAUSED = 3,
        PLAYER_STATE_UNKNOWN = 4,
    }

    /// <summary>
    /// The values run from 0 to 3 in steps of 90 degrees, so a member's value times 90 gives its
    /// angle. For example, Rotate270FlipNone is 3.
    /// </summary>
    public enum tagROTATE_TYPE {
        RotateNoneFlipNone = 0,
        Rotate90FlipNone = 1,
        Rotate180FlipNone = 2,
        Rotate270FlipNone = 3,
    }

    /// <summary>
    /// The values are not contiguous (1, 2, 3, 16, 48, 0), so a member cannot be found from a list
    /// position. Any new value must match the native numbering exactly.
    /// </summary>
    public enum tagSAVE_TYPE {
        SAVE_TYPE_MPEG1 = 1,
        SAVE_TYPE_MPEG1VCD_PAL = 2,
        SAVE_TYPE_MPEG1VCD_NTSC = 3,
        SAVE_TYPE_WMV = 16,
        SAVE_TYPE_AVI = 48,
        SAVE_TYPE_UNKNOWN = 0,
    }

    public enum tagTIME_FORMAT_TYPE {
        TIME_FORMAT_TYPE_FRAMESEEKABLE = 1,
        TIME_FORMAT_TYPE_TIMESEEKABLE = 2,
        TIME_FORMAT_TYPE_UNKNOWN = 3,
    }

}
