/*
 * Draws label text in a rectangle using the font family, size, style and color held in a FontInfo,
 * and draws a border around it when a border style is set. Draw builds a fresh point-size Font
 * from the FontInfo on each call. It draws DefaultText instead of Text when UseDefault is true,
 * and aligns the text horizontally according to ObjectAlignment. FontInfo must be assigned before
 * Draw, Font or Color is used, because all three read through it. HitTest always returns false, so
 * a point search never picks the label. FontInfo itself is a mutable holder that compares equal
 * field by field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing.Drawing2D;

using IXVEVO.CUE.Utilities.InteropServices.CUE;


namespace IXVEVO.CUE.Printing.ActivePreview
{
    public class LabelTextGraphic : RectangularGraphicObject
	{
		/// <summary>
		/// Rebuilt on every Draw.
		/// </summary>
		private Font _Font;
		private SizeF _TextSize;
		/// <summary>
		/// Set from the FontInfo color on each Draw; the Color property reads and writes FontInfo
		/// directly, not this field.
		/// </summary>
		private Color _Color;
		private string _Text = string.Empty;
		private FontInfo _FontInfo = null;
		private bool _Multiline = false;
        private HorizontalAlignment _ObjectAlignment = HorizontalAlignment.Center;
		private string _DefaultText = string.Empty;
		private bool _UseDefault = false;

		public LabelTextGraphic()
		{
		}

        protected override void Dispose( bool disposing )
        {
            lock ( this )
            {
            }
        }

		public string DefaultText 
		{
			get { return _DefaultText; }
			set { _DefaultText = value; }
		}

		public bool UseDefault
		{
			get { return _UseDefault; }
			set { _UseDefault = value; }
		}

		public SizeF TextSize
		{
			get { return _TextSize; }
			set { _TextSize = value; }
		}

		public bool Multiline
		{
			get { return _Multiline; }
			set { _Multiline = value; }
		}

		public virtual Font Font
		{
			get 
            {
                // The same control-word call is made before every Font construction, here and in
                // Draw.
                IXVEVO.CUE.Utilities.InteropServices.CUE.CRTWrapper.SetFPUExceptionControlWord(0xFFFFFFFF);
                // Returns a new Font on each read, which the caller owns and must dispose. The
                // family is looked up by name, and the size uses Font's default unit.
                return new Font( _FontInfo.FontFamilyName, _FontInfo.FontSize, _FontInfo.FontStyleObj );
            }
		}

		public virtual string Text
		{
			get { return _Text; }
			set { _Text = value; }
		}

		public virtual Color Color 
		{
			get { return _FontInfo.TextColor; }
			set { _FontInfo.TextColor = value; }
		}

		public virtual FontInfo FontInfo 
		{
			get { return _FontInfo; }
			set { _FontInfo = value; }
		}

        public virtual HorizontalAlignment ObjectAlignment
        {
            get { return _ObjectAlignment; }
            set { _ObjectAlignment = value; }
        }

        /// <summary>
        /// Maps ObjectAlignment to a StringAlignment: Left gives Near, Right gives Far, and Center
        /// or any other value gives Center.
        /// </summary>
        public virtual StringAlignment TextAlignment
        {
            get
            {
                switch (_ObjectAlignment)
                {
                    case HorizontalAlignment.Center:
                        return StringAlignment.Center;
                    case HorizontalAlignment.Left:
                        return StringAlignment.Near;
                    case HorizontalAlignment.Right:
                        return StringAlignment.Far;
                    default:
                        return StringAlignment.Center;
                }
            }
        }

        protected internal override void Draw(Graphics g, bool doExportDrawing)
        {
            CRTWrapper.SetFPUExceptionControlWord(0xFFFFFFFF);
            GraphicsContainer oldContainer = g.BeginContainer();
            g.PageUnit = GraphicsUnit.Display;

            // Built from the FontFamily object in points, so a FontSize of 10 gives a 10-point
            // font whatever the page unit.
            _Font = new Font(_FontInfo.FontFamily, _FontInfo.FontSize, _FontInfo.FontStyleObj, GraphicsUnit.Point);

            // In device coordinates, as the Display unit asks (Mono's GDI+ places text in pixels
            // whatever the page unit).
            RectangleF rect = RectangleInDeviceCoordinates;
            _Color = _FontInfo.TextColor;
            // Only the horizontal alignment is set, so the text starts at the top of the rectangle
            // and wraps within its width.
            StringFormat drawFormat = new StringFormat();
            drawFormat.Alignment = TextAlignment;

			using ( SolidBrush b = new SolidBrush( _Color ) ) 
			{
				// UseDefault switches to DefaultText even when Text is not empty.
				if (_UseDefault == true)
				{
					g.DrawString(_DefaultText, _Font, b, rect, drawFormat);
				}
				else
				{
					g.DrawString(_Text, _Font, b, rect, drawFormat);
				}
			}

            if ((GraphicBorderStyle != System.Web.UI.WebControls.BorderStyle.None) && (GraphicBorderStyle != System.Web.UI.WebControls.BorderStyle.NotSet))
            {
                DrawBorder(g, _Location.X, _Location.Y, _Size.Width, _Size.Height);
            }

            g.EndContainer(oldContainer);
        }

        protected internal override bool HitTest( PointF pt )
        {
            return false;
        }
    }

		public class FontInfo
		{
			private FontFamily _FontFamily;
			private int _FontSize;
			private FontStyle _FontStyle;
			private Color _TextColor;

			public FontInfo(FontFamily fontFamily, int fontSize, 
				FontStyle style , Color txtColor )
			{
				_FontFamily = fontFamily;
				_FontSize = fontSize;
				_FontStyle = style;
				_TextColor = txtColor;
			}

			/// <summary>
			/// Defaults to no family, size 10, regular style and black; with no family,
			/// FontFamilyName reads as an empty string.
			/// </summary>
			public FontInfo()
			{
				_FontFamily = null;
				_FontSize = 10;
				_FontStyle = FontStyle.Regular;
				_TextColor = Color.Black;
			}

			public override int GetHashCode()
			{
				return base.GetHashCode ();
			}

			public override bool Equals(object obj) 
			{
				if (obj == null) 
				{
					return false;
				}
				// The exact runtime types must match, so a FontInfo never equals an instance of a
				// subclass.
				if (GetType() != obj.GetType()) 
				{
					return false;
				}
				FontInfo objFont = obj as FontInfo;
				// object.Equals handles a null family on either side, and two null families
				// compare equal.
				if (!object.Equals(_FontFamily, objFont.FontFamily)) 
				{
					return false;
				}
				if (!_FontSize.Equals(objFont.FontSize)) 
				{
					return false;
				}
				if (!_FontStyle.Equals(objFont.FontStyleObj)) 
				{
					return false;
				}
				if (!_TextColor.Equals(objFont.TextColor)) 
				{
					return false;
				}
				return true;
			}


			/// <summary>
			/// Round-trips through a 32-bit ARGB value. A color set this way carries no name, so
			/// Equals treats it as different from the named color with the same ARGB value.
			/// </summary>
			public int TextColorARGB
			{
				get { return _TextColor.ToArgb(); }
				set { _TextColor = Color.FromArgb(value); }
			}

			public string FontFamilyName 
			{
				get 
				{
					if (_FontFamily == null)
						return string.Empty;

					return _FontFamily.Name;
				}
				// Creates a new FontFamily from the name; FontFamily throws ArgumentException when
				// no installed family matches it.
				set { _FontFamily = new FontFamily(value); }
			}

			public FontFamily FontFamily
			{
				get { return _FontFamily; }
				set { _FontFamily = value; }
			}

			public int FontSize 
			{
				get { return _FontSize; }
				set { _FontSize = value; }
			}

			public FontStyle FontStyleObj 
			{
				get { return _FontStyle; }
				set { _FontStyle = value; }
			}

			public Color TextColor 
			{
				get { return _TextColor; }
				set { _TextColor = value; }
			}
		}


}
