/*
 * Gives a photo a date stamp and draws it on the photo. The date is worked out lazily from the
 * image file: first a static per-path cache, then the EXIF date tags in the listed order, then the
 * file's last write time; the result is cached as text. Setting a different Filename clears the
 * calculated flag, so the next DateTime read recomputes. Setting DateTime directly keeps that
 * value until the path changes. Draw renders the short date at a fractional location inside the
 * photo rectangle, turned in quarter steps.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using System.Xml.Serialization;

using IXVEVO.CUE.Utilities.Layout;
using IXVEVO.CUE.Utilities.InteropServices.CUE;

namespace IXVEVO.CUE.Utilities.DateStamp
{
	public partial class DateStamp : ICloneable
	{
		private bool _Enabled;
		private DateTime _DateTime;
		private string _Filename;
		private bool _DateTimeCalculated;
		/// <summary>
		/// Fractions of the parent's width and height; for example, (0.5, 0.25) in a 200x100
		/// rectangle gives (100, 25) through ComputePointRelativeToRect.
		/// </summary>
		private PointF _Location;
		private int _Rotation;

		[XmlIgnore]
		public DateTime DateTime { 
			set { _DateTime = value; _DateTimeCalculated = true; }
			// Reading the date can open the image file the first time after the path changes.
			get { SetFromURL(); return _DateTime; }
		}

		public string Filename 
		{ 
			set { if (value != _Filename) { _Filename = value; _DateTimeCalculated = false; } }
			get { return _Filename; }
		}

		public bool Enabled { set { _Enabled = value; } get { return _Enabled; } }

		public static bool DefaultEnabled() { return false; }

		public int Rotation 
		{
			// Wraps the value into 0..359, then rounds down to a quarter turn; for example, 450
			// becomes 90, -30 becomes 330 and then 270, and 100 becomes 90.
			set { _Rotation = value;
				while (_Rotation >= 360) _Rotation -= 360;
				while (_Rotation < 0) _Rotation += 360;
				if (_Rotation >= 270) _Rotation = 270;
				else if (_Rotation >= 180) _Rotation = 180;
				else if (_Rotation >= 90) _Rotation = 90;
				else _Rotation = 0;
			}
			get { return _Rotation; }
		}
	
		public override string ToString()
		{
			DateTimeFormatInfo dfi = DateTimeFormatInfo.CurrentInfo;
			// Uses the current culture's short date pattern, so the drawn text varies by machine
			// locale.
			return DateTime.ToString(dfi.ShortDatePattern, CultureInfo.CurrentCulture);
		}
		
		public bool SetFromURL()
		{
			if (!_DateTimeCalculated)
			{
				// Assigning through the DateTime setter already marks the value as calculated.
				DateTime = GetDateTimeFromURL(_Filename);
				_DateTimeCalculated = true;
			}
			return true;
		}

		public bool SetFromURL(string URL)
		{
			// Goes through the Filename setter, so a new path clears the calculated flag.
			Filename = URL;
			return true;
		}

		public bool Draw(Graphics g, Rectangle PhotoRect)
		{
			// A disabled stamp draws nothing but still reports success.
			if (!_Enabled)
				return true;
			GraphicsContainer gc = null;
			bool bFPIgnore = false;
			GraphicsUnit guUnits = g.PageUnit;
			FontFamily ff = null;
			Font font = null;
			Brush br = null;

			try
			{
				// The container holds the transforms added below, so the caller's graphics state
				// comes back at EndContainer.
				gc = g.BeginContainer();		// not that much error checking but this should be safe

				g.PageUnit = guUnits;

				// ok go ahead and update the graphics coordinates
				Point p = ComputePointRelativeToPage(PhotoRect, Rotation);
				// Translating before rotating makes the rotation pivot on the stamp's point
				// instead of the page origin.
				g.TranslateTransform(p.X, p.Y);

				CRTWrapper.SetFPUExceptionControlWord(0xffffffff);	// disable exceptions
				ff = new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif);
				font = new Font(ff, 16, GraphicsUnit.Point);
				br = new SolidBrush(Color.Yellow);
				
				// Text is drawn only for the four quarter-turn values that the Rotation setter
				// produces.
				bFPIgnore = true;
				if (Rotation == 90)
					g.RotateTransform(-90);
				else if (Rotation == 180)
					g.RotateTransform(180);
				else if (Rotation == 270)
					g.RotateTransform(-270);
				else if (Rotation != 0)
					bFPIgnore = false;
				
				if (bFPIgnore)
					g.DrawString(ToString(), font, br, 0, 0);
			}
			finally
			{
				// Resources are released in finally, so they are freed and the container is closed
				// even if a drawing call throws.
				if (ff != null) ff.Dispose();
				if (font != null) font.Dispose();
				if (br != null) br.Dispose();
				if (gc != null) g.EndContainer(gc);
			}

			return true;
		}

		public Point ComputePointRelativeToPage(Rectangle ParentRect, int Rotation)
		{
			return Layout.Layout.RelativePercentPointToPagePoint(_Location, ParentRect, Rotation);
		}

		public Point ComputePointRelativeToRect(Rectangle ParentRect)
		{
			return new Point((int)(ParentRect.Width*_Location.X), (int)(ParentRect.Height*_Location.Y));
		}

		public static DateTime GetDateTimeFromURL(string ImagePath)
		{
			// An empty or null path yields 1 January 2001, which is not cached.
			DateTime dt = new DateTime();
			if (ImagePath != null && ImagePath.Length > 0) 
			{
				bool bRetrieved = false;
				string strProperty = string.Empty;

				// check to see if we already have this in the filecache
				bool bWasInCache = false;
				if (!bRetrieved)
				{
					bWasInCache = _FileCache.Contains(ImagePath);
					if (bWasInCache)
					{
						string dateStamp = (string)_FileCache[ImagePath];
						dt = DateTimeFromString(dateStamp);
						bRetrieved = true;
					}
				}

				if (!bRetrieved) 
				{
					try
					{
						PropertyItem pi = null;
						using (Bitmap photoBitmap = new Bitmap(ImagePath))
						{
							int i = 0;
							// Tags are tried in this order; the first one that parses wins.
							int[] arrAddPropID = {306, 36867, 36868}; // PropertyTagDateTime, PropertyTagExifDTOrig, PropertyTagExifDTDigitized
							while (i<3 && !bRetrieved)
							{
								if (ValueFromPropertyItemExists(photoBitmap, arrAddPropID[i]))
								{
									try
									{
										pi = photoBitmap.GetPropertyItem(arrAddPropID[i]);
										byte[] Value = pi.Value;
										StringBuilder sb = new StringBuilder();
										// Only the first ten bytes are read. A value shorter than
										// that, or one that does not parse, throws, and the loop
										// moves on to the next tag.
										for (int n = 0; n < 10; n++)
											sb.Append(Convert.ToChar(Value[n]));
										strProperty = sb.ToString();
										dt = DateTimeFromString(strProperty);
										bRetrieved = true;
									}
									catch
									{
										bRetrieved = false;
									}	
								}
								i++;
							}
						}
					}
					catch (Exception) {}
				}

				if (!bRetrieved) 
				{
					// Reached when no tag gave a date or the file could not be loaded as a bitmap.
					// Here the time of day is kept, but later cached reads return midnight.
					dt = File.GetLastWriteTime(ImagePath);
					bRetrieved = true;
				}

				// if we did not retrieve it from the file cache then put it in there
				if (bRetrieved && !bWasInCache)
				{
					// Stored in the same layout that DateTimeFromString reads back.
					string dateStamp = StringFromDateTime(dt);
					_FileCache[ImagePath] = dateStamp;
				}
			}
			else
			{
				dt = new DateTime(2001,1,1);
			}
			return dt;
		}

		private static DateTime DateTimeFromString(string st)
		{
			DateTime dt = new DateTime();
			// Reads fixed offsets without checking the separators; for example, "2004:07:15" gives
			// 2004, 7, 15.
			int year = Convert.ToInt32(st.Substring(0, 4), CultureInfo.InvariantCulture);
			int month = Convert.ToInt32(st.Substring(5, 2), CultureInfo.InvariantCulture);
			int day = Convert.ToInt32(st.Substring(8, 2), CultureInfo.InvariantCulture);
			dt = new DateTime(year, month, day);
			return dt;
		}

		private static string StringFromDateTime(DateTime dt)
		{
			string st = "";
			st = String.Format(CultureInfo.InvariantCulture,  "{0:d4}:{1:d2}:{2:d2} 00:00:00", dt.Year, dt.Month, dt.Day);
			return st;
		}


		private static bool ValueFromPropertyItemExists(Bitmap bm, int Index)
		{
			bool boolret = false;
			try
			{
				// A missing tag is detected by the exception GetPropertyItem throws.
				PropertyItem pi = bm.GetPropertyItem(Index);
				boolret = true;
			}
			catch (System.Exception )
			{
			}
			return boolret;
		}

		
		/// <summary>
		/// Shared by every instance and keyed by the path string; no code here removes entries.
		/// </summary>
		private static Hashtable _FileCache = new Hashtable();
	}
}
