// Stand-in for the native video engine behind interop (Interop.torrorel): what the engine
// learns about a media file. An AVI file's own header gives its size, frame rate, frame count and
// whether it has a sound stream; any other file gets the stated defaults below.
using System;
using System.IO;
using System.Text;

namespace ComServers.VideoEngine
{
    internal class VideoFile
    {
        // Used for files that are not AVI: a 640x480 clip of 10 seconds at 30 frames a second,
        // with sound.
        public const int DefaultWidth = 640;
        public const int DefaultHeight = 480;
        public const double DefaultFrameRate = 30.0;
        public const long DefaultDuration = 10L * 10000000L;   // 100-ns units

        public string Path;
        public int Width = DefaultWidth;
        public int Height = DefaultHeight;
        public double FrameRate = DefaultFrameRate;
        public long TotalFrames;
        public long Duration = DefaultDuration;                 // 100-ns units
        public int Bitrate;                                     // bits a second
        public bool HasAudio = true;

        public static VideoFile Open(string path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("No such media file.", path);
            }
            VideoFile file = new VideoFile();
            file.Path = path;
            file.TotalFrames = (long)Math.Round(file.Duration / 10000000.0 * file.FrameRate);
            using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
            {
                if (reader.BaseStream.Length >= 12 && Tag(reader) == "RIFF")
                {
                    reader.ReadUInt32();
                    if (Tag(reader) == "AVI ")
                    {
                        file.ReadAviHeader(reader);
                    }
                }
                double seconds = file.Duration / 10000000.0;
                file.Bitrate = seconds > 0 ? (int)Math.Min(int.MaxValue, reader.BaseStream.Length * 8 / seconds) : 0;
            }
            return file;
        }

        // 100-ns length of one frame.
        public long FrameLength
        {
            get { return (long)Math.Round(10000000.0 / FrameRate); }
        }

        private static string Tag(BinaryReader reader)
        {
            return Encoding.ASCII.GetString(reader.ReadBytes(4));
        }

        // Reads the chunks of the 'hdrl' list: the main header 'avih' and the stream headers
        // 'strh' inside each 'strl' list.
        private void ReadAviHeader(BinaryReader reader)
        {
            Stream stream = reader.BaseStream;
            while (stream.Position + 8 <= stream.Length)
            {
                string id = Tag(reader);
                long size = reader.ReadUInt32();
                long end = stream.Position + size + (size & 1);
                if (id == "LIST")
                {
                    string type = Tag(reader);
                    if (type == "hdrl")
                    {
                        bool audio = false;
                        ReadHeaderList(reader, stream.Position - 4 + size, ref audio);
                        HasAudio = audio;
                        return;
                    }
                }
                stream.Position = end;
            }
        }

        private void ReadHeaderList(BinaryReader reader, long listEnd, ref bool audio)
        {
            Stream stream = reader.BaseStream;
            while (stream.Position + 8 <= Math.Min(listEnd, stream.Length))
            {
                string id = Tag(reader);
                long size = reader.ReadUInt32();
                long end = stream.Position + size + (size & 1);
                if (id == "avih" && size >= 40)
                {
                    uint microSecondsPerFrame = reader.ReadUInt32();
                    reader.ReadBytes(12);   // max bytes a second, padding, flags
                    uint totalFrames = reader.ReadUInt32();
                    reader.ReadBytes(12);   // initial frames, streams, buffer size
                    int width = reader.ReadInt32();
                    int height = reader.ReadInt32();
                    if (microSecondsPerFrame > 0)
                    {
                        FrameRate = 1000000.0 / microSecondsPerFrame;
                    }
                    TotalFrames = totalFrames;
                    Duration = (long)totalFrames * microSecondsPerFrame * 10;
                    Width = width;
                    Height = Math.Abs(height);
                }
                else if (id == "LIST" && Tag(reader) == "strl")
                {
                    ReadHeaderList(reader, stream.Position - 4 + size, ref audio);
                }
                else if (id == "strh" && size >= 4)
                {
                    if (Tag(reader) == "auds")
                    {
                        audio = true;
                    }
                }
                stream.Position = end;
            }
        }
    }
}
