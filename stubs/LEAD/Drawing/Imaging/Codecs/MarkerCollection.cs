// Stand-in for the LEAD imaging toolkit's JPEG marker list (LEAD.Drawing.Imaging.Codecs.MarkerCollection):
// the application (APPn) and comment segments of a JPEG file, which a save writes again when they
// are made current (Codecs.SetCurrentMarkers).
using System;
using System.Collections.Generic;
using System.IO;

namespace LEAD.Drawing.Imaging.Codecs
{
	public class MarkerCollection : IDisposable
	{
		internal List<JpegFile.Segment> Markers = new List<JpegFile.Segment>();

		public MarkerCollection()
		{
		}

		/// <summary>Reads the APPn and COM segments of a JPEG file (a file of another format has none).</summary>
		public void Load(string fileName)
		{
			byte[] bytes;
			try
			{
				bytes = File.ReadAllBytes(fileName);
			}
			catch (System.Exception ex)
			{
				throw new LEAD.Exception(LEAD.Exception.FileOpenError, "Cannot open " + fileName + ": " + ex.Message, ex);
			}
			Markers.Clear();
			if (!JpegFile.IsJpeg(bytes))
				return;
			foreach (JpegFile.Segment s in JpegFile.Parse(bytes).Segments)
			{
				if ((s.Marker >= 0xe0 && s.Marker <= 0xef) || s.Marker == 0xfe)
					Markers.Add(new JpegFile.Segment(s.Marker, (byte[]) s.Data.Clone()));
			}
		}

		public int Count
		{
			get { return Markers.Count; }
		}

		public void Dispose()
		{
			Markers.Clear();
		}
	}
}
