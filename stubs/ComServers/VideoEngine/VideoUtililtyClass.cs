// Stand-in for the native video engine's processing utility
// (Interop.torrorel.VideoUtililtyClass, a COM server). It answers the properties of the opened file
// (VideoFile: from an AVI file's header, else the stated defaults), hands back a frame for a time
// or a frame number as a 32-bit top-down bitmap drawn with that frame's number and time (the
// enhancement factor changes nothing here), reports the formats it saves, and "saves" a video by
// copying the input file unchanged (no trimming, rotation or conversion), raising SaveProgress and
// SaveComplete as it goes.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Interop.torrorel;

namespace ComServers.VideoEngine
{
    [Guid("47B13B21-60C0-44BE-8D15-54AA8E2AAFCC")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class VideoUtililtyClass : IVideoUtility2, _IVideoUtilityEvent_Event
    {
        // The save runs in this many steps, one every StepDelay ms, so a save takes about a second
        // and can be followed and cancelled.
        const int SaveSteps = 20;
        const int StepDelay = 50;

        // The frame memory is handed back as a 32-bit int: it comes from the ole32 stand-in's
        // CoTaskMemAlloc, which keeps it below 2 GB, and the caller frees it with FreeCoTaskMem.
        [DllImport("ole32")]
        static extern IntPtr CoTaskMemAlloc(UIntPtr cb);

        private VideoFile _File;
        private Thread _SaveThread;
        private Control _CallerWindow;
        private volatile bool _SaveCancelled;

        public event _IVideoUtilityEvent_SaveProgressEventHandler SaveProgress;
        public event _IVideoUtilityEvent_SaveCompleteEventHandler SaveComplete;

        public void OpenVideoFile(string bstrFilename)
        {
            _File = VideoFile.Open(bstrFilename);
        }

        public void CleanUp()
        {
            _File = null;
        }

        public void GetVideoProperties(out long pDurationNanoseconds, out double pFrameRate, out int pBitrate, out long pTotalFrames, out int pHeight, out int pWidth, out bool pIsSeekable, out bool pIsFrameSeekable, out bool pIsTimeSeekable)
        {
            VideoFile file = RequireFile();
            pDurationNanoseconds = file.Duration;   // 100-ns units, as the callers read it
            pFrameRate = file.FrameRate;
            pBitrate = file.Bitrate;
            pTotalFrames = file.TotalFrames;
            pHeight = file.Height;
            pWidth = file.Width;
            pIsSeekable = pIsFrameSeekable = pIsTimeSeekable = true;
        }

        public int GetFrameData(TIME_FORMAT_TYPE eTimeFormatType, long llExtractionPoint, int lEnhancementFactor, out int pWidth, out int pHeight, out int pBitCount, out int plFrameNumberRetrieved, out long pllFrameStartTime, out long pllFrameStopTime)
        {
            VideoFile file = RequireFile();
            long frame;
            switch (eTimeFormatType)
            {
                case TIME_FORMAT_TYPE.TIME_FORMAT_TYPE_FRAMESEEKABLE:
                    frame = llExtractionPoint;
                    break;
                case TIME_FORMAT_TYPE.TIME_FORMAT_TYPE_TIMESEEKABLE:
                    frame = llExtractionPoint / file.FrameLength;
                    break;
                default:
                    throw new ArgumentException("Unknown time format.", "eTimeFormatType");
            }
            // The last frame answers for any point past the end.
            frame = Math.Max(0, Math.Min(frame, Math.Max(0, file.TotalFrames - 1)));

            pWidth = file.Width;
            pHeight = -file.Height;            // rows top-down, as a negative DIB height says
            pBitCount = 32;
            plFrameNumberRetrieved = (int)frame;
            pllFrameStartTime = frame * file.FrameLength;
            pllFrameStopTime = pllFrameStartTime + file.FrameLength;
            return (int)DrawFrame(file, frame, pllFrameStartTime);
        }

        // Draws the frame and copies it, rows top-down, into memory an int can hold. 32 bits a pixel
        // and top-down: Mono's System.Drawing reads 24-bit memory bitmaps wrongly, and its
        // RotateFlip(RotateNoneFlipY), which turns bottom-up rows, may leave a bitmap unchanged.
        private static IntPtr DrawFrame(VideoFile file, long frame, long startTime)
        {
            using (Bitmap bitmap = new Bitmap(file.Width, file.Height, PixelFormat.Format32bppArgb))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(8, file.Height / 12), GraphicsUnit.Pixel))
                using (StringFormat format = new StringFormat())
                {
                    graphics.Clear(Color.FromArgb(32, 32, 48));
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;
                    TimeSpan time = TimeSpan.FromTicks(startTime);
                    string text = string.Format("Frame {0}\n{1:hh\\:mm\\:ss\\.fff}", frame, time);
                    graphics.DrawString(text, font, Brushes.White, new RectangleF(0, 0, file.Width, file.Height), format);
                }
                int stride = file.Width * 4;
                IntPtr memory = CoTaskMemAlloc(new UIntPtr((uint)(stride * file.Height)));
                if (memory == IntPtr.Zero || memory.ToInt64() > int.MaxValue)
                {
                    throw new OutOfMemoryException("No frame memory below 2 GB.");
                }
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, file.Width, file.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                try
                {
                    byte[] row = new byte[stride];
                    for (int y = 0; y < file.Height; y++)
                    {
                        Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row, 0, Math.Min(stride, Math.Abs(data.Stride)));
                        Marshal.Copy(row, 0, new IntPtr(memory.ToInt64() + (long)y * stride), stride);
                    }
                }
                finally
                {
                    bitmap.UnlockBits(data);
                }
                return memory;
            }
        }

        // Releases frame memory handed out by GetFrameData.
        public unsafe void Close(ref byte pBitmapData)
        {
            fixed (byte* data = &pBitmapData)
            {
                Marshal.FreeCoTaskMem(new IntPtr(data));
            }
        }

        // The copy keeps the input's own format, so the formats offered are the two the callers
        // list, MPEG-1 and AVI.
        public int GetSupportedFormats()
        {
            return (int)SAVE_TYPE.SAVE_TYPE_MPEG1 | (int)SAVE_TYPE.SAVE_TYPE_AVI;
        }

        public void SaveVideo(string sInFilename, string sOutFilename, SAVE_TYPE eSaveType, bool bRunAsync, int lDegreeToRotate, long llTrimStartTime, long llTrimStopTime)
        {
            if (_SaveThread != null)
            {
                throw new InvalidOperationException("A save is already running.");
            }
            VideoFile file = VideoFile.Open(sInFilename);
            // Like a component living in the caller's apartment, the events reach the caller on
            // its own thread when it has a message loop: through a window of that thread, as COM
            // marshals them. (Mono's WindowsFormsSynchronizationContext posts to the thread that
            // made the process's first control, whose loop may not be running.)
            if (SynchronizationContext.Current != null)
            {
                _CallerWindow = new Control();
                _CallerWindow.CreateControl();
            }
            Control context = _CallerWindow;
            _SaveCancelled = false;
            if (bRunAsync)
            {
                _SaveThread = new Thread(() => Save(file, sOutFilename, context));
                _SaveThread.IsBackground = true;
                _SaveThread.Start();
            }
            else
            {
                Save(file, sOutFilename, context);
            }
        }

        private void Save(VideoFile file, string outFileName, Control context)
        {
            using (FileStream input = File.OpenRead(file.Path))
            using (FileStream output = File.Create(outFileName))
            {
                long length = input.Length;
                byte[] buffer = new byte[Math.Max(1, (length + SaveSteps - 1) / SaveSteps)];
                for (int step = 1; step <= SaveSteps && !_SaveCancelled; step++)
                {
                    int read = input.Read(buffer, 0, buffer.Length);
                    output.Write(buffer, 0, read);
                    double percent = 100.0 * step / SaveSteps;
                    int frames = (int)(file.TotalFrames * step / SaveSteps);
                    Raise(context, () => { _IVideoUtilityEvent_SaveProgressEventHandler handler = SaveProgress; if (handler != null) handler(percent, frames); });
                    Thread.Sleep(StepDelay);
                }
            }
            if (!_SaveCancelled)
            {
                Raise(context, () => { _IVideoUtilityEvent_SaveCompleteEventHandler handler = SaveComplete; if (handler != null) handler(); });
            }
        }

        private static void Raise(Control context, Action raise)
        {
            if (context != null)
            {
                context.BeginInvoke(raise);
            }
            else
            {
                raise();
            }
        }

        // Stops a running save; true when there was one to stop.
        public bool SaveVideoCancel()
        {
            Thread thread = _SaveThread;
            if (thread == null || !thread.IsAlive)
            {
                return false;
            }
            _SaveCancelled = true;
            thread.Join();
            return true;
        }

        // Ends the save: waits for it to finish and frees the utility for the next one.
        public bool SaveVideoDone()
        {
            Thread thread = _SaveThread;
            if (thread != null)
            {
                thread.Join();
                _SaveThread = null;
            }
            if (_CallerWindow != null)
            {
                _CallerWindow.Dispose();
                _CallerWindow = null;
            }
            return true;
        }

        private VideoFile RequireFile()
        {
            if (_File == null)
            {
                throw new InvalidOperationException("No video file is open.");
            }
            return _File;
        }
    }
}
