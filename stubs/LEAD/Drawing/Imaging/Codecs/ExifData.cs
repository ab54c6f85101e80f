// Part of the stand-in for the LEAD imaging toolkit's codecs: reading and writing the TIFF-structured
// EXIF metadata (IFD0, EXIF, GPS and thumbnail directories) and the segments of a JPEG file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LEAD.Drawing.Imaging.Codecs
{
	/// <summary>One tag of a TIFF directory; Value holds the value bytes in little-endian order.</summary>
	internal sealed class ExifEntry
	{
		internal ushort Tag;
		internal ushort Type;
		internal int Count;
		internal byte[] Value;

		internal ExifEntry(ushort tag, ushort type, int count, byte[] value)
		{
			Tag = tag;
			Type = type;
			Count = count;
			Value = value;
		}
	}

	/// <summary>The metadata directories of a TIFF structure (a TIFF file, or the body of a JPEG
	/// APP1 "Exif" segment).</summary>
	internal sealed class ExifData
	{
		private const ushort ExifPointer = 0x8769, GpsPointer = 0x8825, InteropPointer = 0xa005;
		private const ushort ThumbOffset = 0x0201, ThumbLength = 0x0202;

		internal readonly List<ExifEntry>[] Directories = new List<ExifEntry>[] { new List<ExifEntry>(), new List<ExifEntry>(), new List<ExifEntry>() };
		internal byte[] Thumbnail;
		/// <summary>Number of image directories chained from IFD0 (the pages of a TIFF file).</summary>
		internal int ImageDirectoryCount = 1;

		internal static int ElementSize(ushort type)
		{
			switch (type)
			{
				case 3: case 8: return 2;
				case 4: case 9: case 11: case 13: return 4;
				case 5: case 10: return 4; // two 4-byte halves
				case 12: return 8;
				default: return 1;
			}
		}

		internal static int TypeSize(ushort type)
		{
			return (type == 5 || type == 10) ? 8 : ElementSize(type);
		}

		#region Parsing

		internal static ExifData Parse(byte[] buffer, int start, int length)
		{
			ExifData data = new ExifData();
			if (length < 8)
				return data;
			bool little = buffer[start] == (byte) 'I';
			Reader r = new Reader(buffer, start, length, little);
			if (r.U16(2) != 42)
				throw new LEAD.Exception(LEAD.Exception.InvalidFormat, "Invalid TIFF header.");
			uint ifd0 = r.U32(4);
			uint next;
			List<ExifEntry> entries = data.ReadDirectory(r, ifd0, out next);
			foreach (ExifEntry e in entries)
			{
				if (e.Tag == ExifPointer)
					data.Directories[ExifTag.ExifIfd].AddRange(data.ReadDirectory(r, BitConverter.ToUInt32(e.Value, 0), out uint unused1));
				else if (e.Tag == GpsPointer)
					data.Directories[ExifTag.GpsIfd].AddRange(data.ReadDirectory(r, BitConverter.ToUInt32(e.Value, 0), out uint unused2));
				else
					data.Directories[ExifTag.Ifd0].Add(e);
			}
			data.Directories[ExifTag.ExifIfd].RemoveAll(e => e.Tag == InteropPointer);
			int guard = 0;
			uint ifd = next;
			bool first = true;
			while (ifd != 0 && guard++ < 10000)
			{
				List<ExifEntry> more = data.ReadDirectory(r, ifd, out ifd);
				if (more.Count == 0)
					break;
				data.ImageDirectoryCount++;
				if (first)
				{
					ExifEntry offset = more.Find(e => e.Tag == ThumbOffset);
					ExifEntry size = more.Find(e => e.Tag == ThumbLength);
					if (offset != null && size != null)
					{
						uint o = BitConverter.ToUInt32(Pad4(offset.Value), 0);
						uint n = BitConverter.ToUInt32(Pad4(size.Value), 0);
						if (o + n <= (uint) length && n > 0)
						{
							data.Thumbnail = new byte[n];
							Buffer.BlockCopy(buffer, start + (int) o, data.Thumbnail, 0, (int) n);
						}
					}
					first = false;
				}
			}
			return data;
		}

		private static byte[] Pad4(byte[] value)
		{
			byte[] v = new byte[Math.Max(4, value.Length)];
			Buffer.BlockCopy(value, 0, v, 0, value.Length);
			return v;
		}

		private List<ExifEntry> ReadDirectory(Reader r, uint offset, out uint next)
		{
			List<ExifEntry> list = new List<ExifEntry>();
			next = 0;
			if (offset < 8 || offset + 2 > r.Length)
				return list;
			int count = r.U16((int) offset);
			for (int i = 0; i < count; i++)
			{
				int p = (int) offset + 2 + i * 12;
				if (p + 12 > r.Length)
					return list;
				ushort tag = r.U16(p);
				ushort type = r.U16(p + 2);
				uint n = r.U32(p + 4);
				long size = (long) TypeSize(type) * n;
				if (size < 0 || size > r.Length)
					continue;
				int valueAt = size <= 4 ? p + 8 : (int) r.U32(p + 8);
				if (valueAt < 0 || valueAt + size > r.Length)
					continue;
				list.Add(new ExifEntry(tag, type, (int) n, r.Bytes(valueAt, (int) size, ElementSize(type))));
			}
			int nextAt = (int) offset + 2 + count * 12;
			if (nextAt + 4 <= r.Length)
				next = r.U32(nextAt);
			return list;
		}

		private sealed class Reader
		{
			private readonly byte[] _Buffer;
			private readonly int _Start;
			internal readonly int Length;
			private readonly bool _Little;

			internal Reader(byte[] buffer, int start, int length, bool little)
			{
				_Buffer = buffer;
				_Start = start;
				Length = length;
				_Little = little;
			}

			internal ushort U16(int at)
			{
				int a = _Buffer[_Start + at], b = _Buffer[_Start + at + 1];
				return (ushort) (_Little ? (a | (b << 8)) : ((a << 8) | b));
			}

			internal uint U32(int at)
			{
				uint a = _Buffer[_Start + at], b = _Buffer[_Start + at + 1], c = _Buffer[_Start + at + 2], d = _Buffer[_Start + at + 3];
				return _Little ? (a | (b << 8) | (c << 16) | (d << 24)) : ((a << 24) | (b << 16) | (c << 8) | d);
			}

			/// <summary>Copies value bytes, turning each element into little-endian order.</summary>
			internal byte[] Bytes(int at, int size, int elementSize)
			{
				byte[] value = new byte[size];
				Buffer.BlockCopy(_Buffer, _Start + at, value, 0, size);
				if (!_Little && elementSize > 1)
				{
					for (int i = 0; i + elementSize <= size; i += elementSize)
						Array.Reverse(value, i, elementSize);
				}
				return value;
			}
		}

		#endregion

		#region Writing

		/// <summary>The directories as a little-endian TIFF structure (as held in a JPEG APP1 segment).</summary>
		internal byte[] ToTiffBytes()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			w.Write((byte) 'I');
			w.Write((byte) 'I');
			w.Write((ushort) 42);
			w.Write((uint) 8);

			List<ExifEntry> ifd0 = new List<ExifEntry>(Directories[ExifTag.Ifd0]);
			bool hasExif = Directories[ExifTag.ExifIfd].Count > 0;
			bool hasGps = Directories[ExifTag.GpsIfd].Count > 0;
			if (hasExif)
				ifd0.Add(new ExifEntry(ExifPointer, ExifTag.LONG, 1, new byte[4]));
			if (hasGps)
				ifd0.Add(new ExifEntry(GpsPointer, ExifTag.LONG, 1, new byte[4]));

			Dictionary<ushort, long> slots;
			long next0 = WriteDirectory(w, ifd0, out slots);
			if (hasExif)
			{
				Patch(w, slots[ExifPointer], ms.Position);
				WriteDirectory(w, Directories[ExifTag.ExifIfd], out Dictionary<ushort, long> unused1);
			}
			if (hasGps)
			{
				Patch(w, slots[GpsPointer], ms.Position);
				WriteDirectory(w, Directories[ExifTag.GpsIfd], out Dictionary<ushort, long> unused2);
			}
			if (Thumbnail != null)
			{
				Patch(w, next0, ms.Position);
				List<ExifEntry> ifd1 = new List<ExifEntry>();
				ifd1.Add(new ExifEntry(0x0103, ExifTag.SHORT, 1, BitConverter.GetBytes((ushort) 6)));
				ifd1.Add(new ExifEntry(ThumbOffset, ExifTag.LONG, 1, new byte[4]));
				ifd1.Add(new ExifEntry(ThumbLength, ExifTag.LONG, 1, BitConverter.GetBytes((uint) Thumbnail.Length)));
				Dictionary<ushort, long> thumbSlots;
				WriteDirectory(w, ifd1, out thumbSlots);
				Patch(w, thumbSlots[ThumbOffset], ms.Position);
				w.Write(Thumbnail);
			}
			w.Flush();
			return ms.ToArray();
		}

		private static void Patch(BinaryWriter w, long at, long value)
		{
			long here = w.BaseStream.Position;
			w.BaseStream.Position = at;
			w.Write((uint) value);
			w.BaseStream.Position = here;
		}

		/// <summary>Writes one directory and its value area; returns where its next-directory link is.</summary>
		private static long WriteDirectory(BinaryWriter w, List<ExifEntry> entries, out Dictionary<ushort, long> valueSlots)
		{
			List<ExifEntry> sorted = new List<ExifEntry>(entries);
			sorted.Sort((a, b) => a.Tag.CompareTo(b.Tag));
			valueSlots = new Dictionary<ushort, long>();
			long start = w.BaseStream.Position;
			long dataAt = start + 2 + 12 * sorted.Count + 4;
			List<byte[]> data = new List<byte[]>();
			w.Write((ushort) sorted.Count);
			foreach (ExifEntry e in sorted)
			{
				w.Write(e.Tag);
				w.Write(e.Type);
				w.Write((uint) e.Count);
				valueSlots[e.Tag] = w.BaseStream.Position;
				if (e.Value.Length <= 4)
				{
					w.Write(e.Value);
					for (int i = e.Value.Length; i < 4; i++)
						w.Write((byte) 0);
				}
				else
				{
					w.Write((uint) dataAt);
					data.Add(e.Value);
					dataAt += e.Value.Length + (e.Value.Length & 1);
				}
			}
			long next = w.BaseStream.Position;
			w.Write((uint) 0);
			foreach (byte[] d in data)
			{
				w.Write(d);
				if ((d.Length & 1) == 1)
					w.Write((byte) 0);
			}
			return next;
		}

		#endregion

		#region Comments

		internal ExifEntry Find(int directory, ushort tag)
		{
			return Directories[directory].Find(e => e.Tag == tag);
		}

		internal bool IsEmpty
		{
			get { return Directories[0].Count == 0 && Directories[1].Count == 0 && Directories[2].Count == 0 && Thumbnail == null; }
		}

		/// <summary>The orientation (TIFF numbering, 1 = top-left) or 0 when the file names none.</summary>
		internal int Orientation
		{
			get
			{
				ExifEntry e = Find(ExifTag.Ifd0, 0x0112);
				return (e == null || e.Value.Length < 2) ? 0 : BitConverter.ToUInt16(e.Value, 0);
			}
		}

		/// <summary>The value of a comment type, or null when the file does not hold it.</summary>
		internal Comment GetComment(Comment.TypeConstants type)
		{
			ExifTag tag = ExifTag.For(type);
			if (tag == null)
				return null;
			ExifEntry e = Find(tag.Directory, tag.Tag);
			if (e == null)
				return null;
			Comment c = new Comment();
			c.Type = type;
			switch (tag.DataType)
			{
				case Comment.DataTypeConstants.String:
					c.String = Encoding.ASCII.GetString(e.Value).TrimEnd('\0');
					break;
				case Comment.DataTypeConstants.ShortArray:
					{
						long[] numbers = Numbers(e);
						short[] s = new short[numbers.Length];
						for (int i = 0; i < s.Length; i++)
							s[i] = (short) numbers[i];
						c.ShortArray = s;
					}
					break;
				case Comment.DataTypeConstants.IntArray:
				case Comment.DataTypeConstants.UIntArray:
					if (e.Type == ExifTag.RATIONAL || e.Type == ExifTag.SRATIONAL)
					{
						int[] ints = new int[e.Value.Length / 4];
						for (int i = 0; i < ints.Length; i++)
							ints[i] = BitConverter.ToInt32(e.Value, i * 4);
						c.IntArray = ints;
					}
					else
					{
						long[] numbers = Numbers(e);
						int[] ints = new int[numbers.Length * 2];
						for (int i = 0; i < numbers.Length; i++)
						{
							ints[2 * i] = (int) numbers[i];
							ints[2 * i + 1] = 1;
						}
						c.IntArray = ints;
					}
					break;
				default:
					c.ByteArray = (byte[]) e.Value.Clone();
					break;
			}
			return c;
		}

		private static long[] Numbers(ExifEntry e)
		{
			int size = ElementSize(e.Type);
			long[] numbers = new long[e.Value.Length / size];
			for (int i = 0; i < numbers.Length; i++)
			{
				switch (e.Type)
				{
					case 3: numbers[i] = BitConverter.ToUInt16(e.Value, i * 2); break;
					case 8: numbers[i] = BitConverter.ToInt16(e.Value, i * 2); break;
					case 4: numbers[i] = BitConverter.ToUInt32(e.Value, i * 4); break;
					case 9: numbers[i] = BitConverter.ToInt32(e.Value, i * 4); break;
					default: numbers[i] = size == 1 ? e.Value[i] : 0; break;
				}
			}
			return numbers;
		}

		/// <summary>Stores a comment in its tag (a comment with no value removes the tag). A comment type
		/// with no EXIF tag is not stored.</summary>
		internal void SetComment(Comment comment)
		{
			ExifTag tag = ExifTag.For(comment.Type);
			if (tag == null)
				return;
			List<ExifEntry> directory = Directories[tag.Directory];
			directory.RemoveAll(e => e.Tag == tag.Tag);
			byte[] value = null;
			int count = 0;
			switch (tag.DataType)
			{
				case Comment.DataTypeConstants.String:
					if (comment.String != null)
					{
						value = Encoding.ASCII.GetBytes(comment.String + "\0");
						count = value.Length;
					}
					break;
				case Comment.DataTypeConstants.ShortArray:
					if (comment.ShortArray != null)
					{
						value = new byte[comment.ShortArray.Length * 2];
						for (int i = 0; i < comment.ShortArray.Length; i++)
							BitConverter.GetBytes(comment.ShortArray[i]).CopyTo(value, i * 2);
						count = comment.ShortArray.Length;
					}
					break;
				case Comment.DataTypeConstants.IntArray:
				case Comment.DataTypeConstants.UIntArray:
					if (comment.IntArray != null)
					{
						int n = comment.IntArray.Length / 2 * 2;
						value = new byte[n * 4];
						for (int i = 0; i < n; i++)
							BitConverter.GetBytes(comment.IntArray[i]).CopyTo(value, i * 4);
						count = n / 2;
					}
					break;
				default:
					if (comment.ByteArray != null)
					{
						value = (byte[]) comment.ByteArray.Clone();
						count = value.Length;
					}
					break;
			}
			if (value != null && count > 0)
				directory.Add(new ExifEntry(tag.Tag, tag.FieldType, count, value));
		}

		#endregion
	}

	/// <summary>The segments of a JPEG file up to its scan, and the rest of the file.</summary>
	internal sealed class JpegFile
	{
		internal sealed class Segment
		{
			internal byte Marker;
			internal byte[] Data;

			internal Segment(byte marker, byte[] data)
			{
				Marker = marker;
				Data = data;
			}
		}

		private static readonly byte[] ExifHeader = new byte[] { (byte) 'E', (byte) 'x', (byte) 'i', (byte) 'f', 0, 0 };

		internal List<Segment> Segments = new List<Segment>();
		internal byte[] Rest = new byte[0];

		internal static bool IsJpeg(byte[] bytes)
		{
			return bytes.Length > 3 && bytes[0] == 0xff && bytes[1] == 0xd8;
		}

		internal static JpegFile Parse(byte[] bytes)
		{
			if (!IsJpeg(bytes))
				throw new LEAD.Exception(LEAD.Exception.InvalidFormat, "Not a JPEG file.");
			JpegFile file = new JpegFile();
			int p = 2;
			while (p + 1 < bytes.Length)
			{
				if (bytes[p] != 0xff)
					throw new LEAD.Exception(LEAD.Exception.InvalidFormat, "Corrupt JPEG file.");
				while (p + 1 < bytes.Length && bytes[p + 1] == 0xff)
					p++;
				byte marker = bytes[p + 1];
				if (marker == 0xda || marker == 0xd9)
				{
					file.Rest = new byte[bytes.Length - p];
					Buffer.BlockCopy(bytes, p, file.Rest, 0, file.Rest.Length);
					return file;
				}
				if ((marker >= 0xd0 && marker <= 0xd7) || marker == 0x01)
				{
					file.Segments.Add(new Segment(marker, new byte[0]));
					p += 2;
					continue;
				}
				if (p + 3 >= bytes.Length)
					break;
				int length = (bytes[p + 2] << 8) | bytes[p + 3];
				if (length < 2 || p + 2 + length > bytes.Length)
					throw new LEAD.Exception(LEAD.Exception.InvalidFormat, "Corrupt JPEG file.");
				byte[] data = new byte[length - 2];
				Buffer.BlockCopy(bytes, p + 4, data, 0, data.Length);
				file.Segments.Add(new Segment(marker, data));
				p += 2 + length;
			}
			throw new LEAD.Exception(LEAD.Exception.InvalidFormat, "Corrupt JPEG file: no image data.");
		}

		internal byte[] ToBytes()
		{
			MemoryStream ms = new MemoryStream();
			ms.WriteByte(0xff);
			ms.WriteByte(0xd8);
			foreach (Segment s in Segments)
			{
				ms.WriteByte(0xff);
				ms.WriteByte(s.Marker);
				if ((s.Marker >= 0xd0 && s.Marker <= 0xd7) || s.Marker == 0x01)
					continue;
				int length = s.Data.Length + 2;
				ms.WriteByte((byte) (length >> 8));
				ms.WriteByte((byte) length);
				ms.Write(s.Data, 0, s.Data.Length);
			}
			ms.Write(Rest, 0, Rest.Length);
			return ms.ToArray();
		}

		internal static bool IsExifSegment(byte marker, byte[] data)
		{
			if (marker != 0xe1 || data.Length < ExifHeader.Length)
				return false;
			for (int i = 0; i < ExifHeader.Length; i++)
			{
				if (data[i] != ExifHeader[i])
					return false;
			}
			return true;
		}

		internal Segment ExifSegment
		{
			get { return Segments.Find(s => IsExifSegment(s.Marker, s.Data)); }
		}

		/// <summary>The EXIF metadata of the file, or null when it has none.</summary>
		internal ExifData ReadExif()
		{
			Segment s = ExifSegment;
			if (s == null)
				return null;
			return ExifData.Parse(s.Data, ExifHeader.Length, s.Data.Length - ExifHeader.Length);
		}

		/// <summary>Puts EXIF metadata into the file's APP1 segment (after any APP0), dropping the
		/// thumbnail if the segment would not fit.</summary>
		internal void WriteExif(ExifData exif)
		{
			byte[] tiff = exif.ToTiffBytes();
			if (tiff.Length + ExifHeader.Length > 65533 && exif.Thumbnail != null)
			{
				exif.Thumbnail = null;
				tiff = exif.ToTiffBytes();
			}
			if (tiff.Length + ExifHeader.Length > 65533)
				throw new LEAD.Exception(LEAD.Exception.InvalidParameter, "The metadata is too large for a JPEG file.");
			byte[] data = new byte[ExifHeader.Length + tiff.Length];
			ExifHeader.CopyTo(data, 0);
			tiff.CopyTo(data, ExifHeader.Length);
			Segment existing = ExifSegment;
			if (existing != null)
			{
				existing.Data = data;
				return;
			}
			int at = 0;
			while (at < Segments.Count && Segments[at].Marker == 0xe0)
				at++;
			Segments.Insert(at, new Segment(0xe1, data));
		}

		/// <summary>Width, height, component count and the first component's sampling from the frame header.</summary>
		internal bool ReadFrame(out int width, out int height, out int components, out int hSampling, out int vSampling)
		{
			width = height = components = hSampling = vSampling = 0;
			foreach (Segment s in Segments)
			{
				byte m = s.Marker;
				if (m >= 0xc0 && m <= 0xcf && m != 0xc4 && m != 0xc8 && m != 0xcc && s.Data.Length >= 6)
				{
					height = (s.Data[1] << 8) | s.Data[2];
					width = (s.Data[3] << 8) | s.Data[4];
					components = s.Data[5];
					if (s.Data.Length >= 9)
					{
						hSampling = s.Data[7] >> 4;
						vSampling = s.Data[7] & 0x0f;
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>Resolution in dots per inch from the JFIF header, or 0 when it names none.</summary>
		internal void ReadJfifResolution(out int x, out int y)
		{
			x = y = 0;
			Segment s = Segments.Find(seg => seg.Marker == 0xe0 && seg.Data.Length >= 12 && seg.Data[0] == (byte) 'J' && seg.Data[1] == (byte) 'F');
			if (s == null)
				return;
			int units = s.Data[7];
			int dx = (s.Data[8] << 8) | s.Data[9];
			int dy = (s.Data[10] << 8) | s.Data[11];
			if (units == 1)
			{
				x = dx;
				y = dy;
			}
			else if (units == 2)
			{
				x = (int) Math.Round(dx * 2.54);
				y = (int) Math.Round(dy * 2.54);
			}
		}
	}
}
