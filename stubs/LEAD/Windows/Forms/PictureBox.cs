// Stand-in for the LEAD imaging toolkit's picture control (LEAD.Windows.Forms.PictureBox): a
// WinForms panel that shows the current page of a LEAD.Drawing.Image, sized by SizeMode, with
// optional margins, a source rectangle and panning by mouse.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LEAD.Windows.Forms
{
	public class PictureBox : Panel
	{
		public enum PictureBoxSizeMode
		{
			/// <summary>At the top-left corner, at Zoom times its size.</summary>
			Normal = 0,
			/// <summary>Stretched over the whole control.</summary>
			StretchImage = 1,
			/// <summary>Centred at its own size, or shrunk to fit (keeping its proportions) when larger.</summary>
			CenterImage = 2,
			/// <summary>As large as fits, keeping its proportions, centred.</summary>
			BestFit = 3,
			/// <summary>As large as fits, keeping its proportions, centred.</summary>
			Zoom = 4
		}

		public enum InteractiveMode
		{
			None = 0,
			/// <summary>Dragging with the button moves a picture larger than the control.</summary>
			Pan = 1
		}

		private LEAD.Drawing.Image _Image;
		private PictureBoxSizeMode _SizeMode = PictureBoxSizeMode.Normal;
		private double _Zoom = 1;
		private Rectangle _SourceRectangle = Rectangle.Empty;
		private Point _Offset = Point.Empty;
		private Point _DragStart;
		private bool _Dragging;
		private bool _DoubleBuffer;
		private int _BorderLeft, _BorderTop, _BorderRight, _BorderBottom;

		public PictureBox()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			AutoRepaint = true;
			BackErase = true;
		}

		#region Properties

		/// <summary>The picture shown (the control shows its current page).</summary>
		[DefaultValue(null)]
		public LEAD.Drawing.Image LEADImage
		{
			get { return _Image; }
			set
			{
				_Image = value;
				if (AutoResetRectangles)
					_SourceRectangle = Rectangle.Empty;
				if (AutoResetScrollPosition)
					_Offset = Point.Empty;
				if (AutoResetZoom)
					_Zoom = 1;
				Repaint();
			}
		}

		/// <summary>The picture as a System.Drawing image (a copy of the current page).</summary>
		[DefaultValue(null)]
		public System.Drawing.Image SystemImage
		{
			get { return _Image == null || _Image.FrameCount == 0 ? null : _Image.ToImage(); }
			set { LEADImage = value == null ? null : LEAD.Drawing.Image.FromImage(value); }
		}

		public PictureBoxSizeMode SizeMode
		{
			get { return _SizeMode; }
			set { _SizeMode = value; Repaint(); }
		}

		/// <summary>Scale factor of the Normal size mode (1 = actual size).</summary>
		public double Zoom
		{
			get { return _Zoom; }
			set
			{
				if (value <= 0)
					throw new ArgumentOutOfRangeException("value");
				_Zoom = value;
				Repaint();
			}
		}

		/// <summary>The part of the picture shown; empty means all of it.</summary>
		public Rectangle SourceRectangle
		{
			get { return _SourceRectangle; }
			set { _SourceRectangle = value; Repaint(); }
		}

		public InteractiveMode LeftButtonInteractiveMode { get; set; }
		public InteractiveMode RightButtonInteractiveMode { get; set; }

		/// <summary>Repaint whenever the picture or a display setting changes.</summary>
		public bool AutoRepaint { get; set; }
		/// <summary>Setting a picture empties SourceRectangle.</summary>
		public bool AutoResetRectangles { get; set; }
		/// <summary>Setting a picture moves it back to its start position.</summary>
		public bool AutoResetScrollPosition { get; set; }
		/// <summary>Setting a picture sets Zoom back to 1.</summary>
		public bool AutoResetZoom { get; set; }
		/// <summary>Fill the background with BackColor before drawing.</summary>
		public bool BackErase { get; set; }

		public bool DoubleBuffer
		{
			get { return _DoubleBuffer; }
			set
			{
				_DoubleBuffer = value;
				SetStyle(ControlStyles.OptimizedDoubleBuffer, value);
			}
		}

		/// <summary>Margins (pixels) kept free of the picture.</summary>
		public int BorderLeft { get { return _BorderLeft; } set { _BorderLeft = value; Repaint(); } }
		public int BorderTop { get { return _BorderTop; } set { _BorderTop = value; Repaint(); } }
		public int BorderRight { get { return _BorderRight; } set { _BorderRight = value; Repaint(); } }
		public int BorderBottom { get { return _BorderBottom; } set { _BorderBottom = value; Repaint(); } }

		#endregion

		private void Repaint()
		{
			if (AutoRepaint)
				Invalidate();
		}

		/// <summary>Where the picture is drawn in the control.</summary>
		private Rectangle DestinationRectangle(Size source)
		{
			Rectangle area = new Rectangle(_BorderLeft, _BorderTop,
				Math.Max(0, ClientSize.Width - _BorderLeft - _BorderRight),
				Math.Max(0, ClientSize.Height - _BorderTop - _BorderBottom));
			switch (_SizeMode)
			{
				case PictureBoxSizeMode.StretchImage:
					return area;
				case PictureBoxSizeMode.CenterImage:
					if (source.Width > area.Width || source.Height > area.Height)
						goto case PictureBoxSizeMode.BestFit;
					return new Rectangle(area.X + (area.Width - source.Width) / 2 + _Offset.X, area.Y + (area.Height - source.Height) / 2 + _Offset.Y, source.Width, source.Height);
				case PictureBoxSizeMode.BestFit:
				case PictureBoxSizeMode.Zoom:
					{
						if (source.Width == 0 || source.Height == 0)
							return Rectangle.Empty;
						double scale = Math.Min((double) area.Width / source.Width, (double) area.Height / source.Height);
						int w = (int) Math.Round(source.Width * scale), h = (int) Math.Round(source.Height * scale);
						return new Rectangle(area.X + (area.Width - w) / 2, area.Y + (area.Height - h) / 2, w, h);
					}
				default:
					return new Rectangle(area.X + _Offset.X, area.Y + _Offset.Y, (int) Math.Round(source.Width * _Zoom), (int) Math.Round(source.Height * _Zoom));
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (BackErase)
				base.OnPaintBackground(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_Image == null || _Image.FrameCount == 0)
				return;
			System.Drawing.Bitmap frame = _Image.ActiveFrame;
			Rectangle source = _SourceRectangle.IsEmpty ? new Rectangle(0, 0, frame.Width, frame.Height) : _SourceRectangle;
			Rectangle destination = DestinationRectangle(source.Size);
			if (destination.Width <= 0 || destination.Height <= 0)
				return;
			e.Graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
			e.Graphics.DrawImage(frame, destination, source, GraphicsUnit.Pixel);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (ModeFor(e.Button) == InteractiveMode.Pan)
			{
				_Dragging = true;
				_DragStart = new Point(e.X - _Offset.X, e.Y - _Offset.Y);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (_Dragging && _Image != null && _Image.FrameCount > 0)
			{
				Size image = new Size((int) (_Image.Width * (_SizeMode == PictureBoxSizeMode.Normal ? _Zoom : 1)), (int) (_Image.Height * (_SizeMode == PictureBoxSizeMode.Normal ? _Zoom : 1)));
				int spareX = Math.Max(0, image.Width - ClientSize.Width), spareY = Math.Max(0, image.Height - ClientSize.Height);
				int x = e.X - _DragStart.X, y = e.Y - _DragStart.Y;
				if (_SizeMode == PictureBoxSizeMode.CenterImage)
					_Offset = new Point(Math.Max(-spareX / 2, Math.Min(spareX / 2, x)), Math.Max(-spareY / 2, Math.Min(spareY / 2, y)));
				else
					_Offset = new Point(Math.Max(-spareX, Math.Min(0, x)), Math.Max(-spareY, Math.Min(0, y)));
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			_Dragging = false;
		}

		private InteractiveMode ModeFor(MouseButtons button)
		{
			if (button == MouseButtons.Left)
				return LeftButtonInteractiveMode;
			if (button == MouseButtons.Right)
				return RightButtonInteractiveMode;
			return InteractiveMode.None;
		}
	}
}
