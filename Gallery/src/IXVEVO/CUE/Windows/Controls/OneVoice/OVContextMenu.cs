/*
 * A ContextMenu that owner-draws every item, submenus included, with skin colors and a check-mark
 * image. On the first popup it picks colors (skin colors at run time, fixed defaults in design
 * mode), builds the check bitmaps at run time, creates brushes and walks the menu tree to hook
 * MeasureItem and DrawItem; _EventsInitialized keeps this from repeating. Each popup then reads
 * the source control's extended window style into _MirroredWindow, which together with the
 * right-to-left UI culture decides where DrawMenuText puts text and image. MeasureItem and
 * DrawItem share MeasureMenuItemText, so the width used for layout is the one used for
 * right-aligned drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using IXVEVO.CUE.Utilities;
using IXVEVO.CUE.Utilities.Drawing;
using IXVEVO.CUE.Utilities.InteropServices.Win32;
using IXVEVO.CUE.Utilities.Win32;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.CUE.Skinning;


namespace IXVEVO.CUE.Windows.Controls.OneVoice {
    public class OVContextMenu : ContextMenu {
        private const string MenuSpaceCharacter = "W";
        /// <summary>
        /// Pixel height given to items whose text is "-".
        /// </summary>
        private const int SeparatorHeight = 4;
        private const string SeparatorChar = "-";
        /// <summary>
        /// Vertical text padding, added twice to an item's height; BorderHeight * 2 + 1 is also the
        /// horizontal inset of separator lines.
        /// </summary>
        private const int BorderHeight = 3;
        /// <summary>
        /// Gap in pixels between the item edge and the check image, and between the image and the
        /// text.
        /// </summary>
        private const int ImageBorder = 2;
        /// <summary>
        /// Extra width reserved in right-to-left layouts, added both when measuring and when
        /// placing mirrored text.
        /// </summary>
        private const int SubMenuArrowSpace = 8;
        /// <summary>
        /// Its measured width divided by its 52 characters gives the average character width used
        /// in MeasureItem.
        /// </summary>
        private const string AverageCharacters = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

        private Color _SaveForeColor;

        /// <summary>
        /// Colors start as Color.Empty: InitColors fills only the empty ones, while InitOVColors
        /// overwrites all of them.
        /// </summary>
        private Color _MenuBackColor = Color.Empty;
        private Color _MenuBorderColor = Color.Empty;
        private Color _MenuHiliteColor = Color.Empty;
        private Color _MenuForeColor = Color.Empty;
        private Color _MenuHiliteForeColor = Color.Empty;
        private Color _MenuDisabledForeColor = Color.Empty;
        private Color _MenuSeparatorColor = Color.Empty;

        /// <summary>
        /// CreateBrushes makes all four brushes together, which is why DisposeGraphics tests only
        /// the background brush before disposing the rest.
        /// </summary>
        private SolidBrush _MenuBackgroundBrush = null;
        private SolidBrush _MenuHiliteForeBrush = null;
        private SolidBrush _MenuHiliteBackBrush = null;
        private SolidBrush _MenuDisabledBrush = null;
        /// <summary>
        /// Normal, horizontally flipped for right-to-left, disabled and disabled-flipped check
        /// images; built only at run time and only when the skin supplies the tick image.
        /// </summary>
        private Bitmap _BitmapCheck = null;
        private Bitmap _BitmapCheckMirrored = null;
        private Bitmap _BitmapCheckDisabled = null;
        private Bitmap _BitmapCheckDisabledMirrored = null;

        /// <summary>
        /// Set on each popup from the WS_EX_LAYOUTRTL bit of the source control's window.
        /// </summary>
        private bool _MirroredWindow = false;

        private bool _EventsInitialized = false;
        /// <summary>
        /// Horizontal space reserved for the check image; replaced by the skin tick's width once it
        /// is loaded.
        /// </summary>
        private int _CheckedImageSize = 16;

        public OVContextMenu() {
            this._SaveForeColor = _MenuForeColor;
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if(this._BitmapCheck != null)
                    this._BitmapCheck.Dispose();
                if(this._BitmapCheckMirrored != null)
                    this._BitmapCheckMirrored.Dispose();
                if(this._BitmapCheckDisabled != null)
                    this._BitmapCheckDisabled.Dispose();
                if(this._BitmapCheckDisabledMirrored != null)
                    this._BitmapCheckDisabledMirrored.Dispose();
                DisposeGraphics();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fields are nulled after disposal so a second call does nothing.
        /// </summary>
        private void DisposeGraphics() {
            if (_MenuBackgroundBrush != null) {
                _MenuBackgroundBrush.Dispose();
                _MenuBackgroundBrush = null;
                _MenuHiliteForeBrush.Dispose();
                _MenuHiliteForeBrush = null;
                _MenuHiliteBackBrush.Dispose();
                _MenuHiliteBackBrush = null;
                _MenuDisabledBrush.Dispose();
                _MenuDisabledBrush = null;
            }
        }

        private void CreateBrushes()
        {
            // Disposes any previous set before replacement; on the first popup there is none.
            if (_MenuBackgroundBrush != null)
            {
                _MenuBackgroundBrush.Dispose();
                _MenuHiliteForeBrush.Dispose();
                _MenuHiliteBackBrush.Dispose();
                _MenuDisabledBrush.Dispose();
            }

            _MenuBackgroundBrush = new SolidBrush(_MenuBackColor);
            _MenuHiliteForeBrush = new SolidBrush(this._MenuHiliteForeColor);
            _MenuHiliteBackBrush = new SolidBrush(_MenuHiliteColor);
            _MenuDisabledBrush = new SolidBrush(_MenuDisabledForeColor);
        }

        /// <summary>
        /// Design-mode defaults; the separator falls back to the foreground color, so it must be
        /// set after the foreground line above it.
        /// </summary>
        private void InitColors() {
            if(_MenuBackColor == Color.Empty)
                _MenuBackColor = Color.White;
            if(_MenuBorderColor == Color.Empty)
                _MenuBorderColor = Color.Gray;
            if(_MenuHiliteColor == Color.Empty)
                _MenuHiliteColor = Color.SteelBlue;
            if(_MenuForeColor == Color.Empty)
                _MenuForeColor = Color.Black;
            if(_MenuHiliteForeColor == Color.Empty)
                _MenuHiliteForeColor = Color.Black;
            if(_MenuDisabledForeColor == Color.Empty)
                _MenuDisabledForeColor = Color.Gray;
            if(_MenuSeparatorColor == Color.Empty)
                _MenuSeparatorColor = _MenuForeColor;
        }

        private void InitOVColors() {
            _MenuBackColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("White");
            _MenuForeColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Black");
            _MenuBorderColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Grey3");
            _MenuHiliteColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Color8");
            _MenuHiliteForeColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Black");
            _MenuDisabledForeColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Grey9");
            _MenuSeparatorColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Grey10");
        }

        private void InitOVBitmaps() {
            // Runs once; if the skin returns no tick image, every check bitmap stays null,
            // _CheckedImageSize stays 16 and checked items are drawn as text only.
            if(this._BitmapCheck == null) {
                Bitmap bmpTick = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetBitmapByID("fw\\fw-check.png");
                if(bmpTick != null) {
                    // The tick is drawn onto a white canvas; DrawMenuText later uses the top-left
                    // pixel as the transparent key, so a background of that color drops out when
                    // painted.
                    _BitmapCheck = new Bitmap(bmpTick.Width, bmpTick.Height);
                    using(Graphics gBitmapCheck = Graphics.FromImage(this._BitmapCheck)) {
                        gBitmapCheck.FillRectangle(Brushes.White, 0, 0, this._BitmapCheck.Width, this._BitmapCheck.Height);
                        gBitmapCheck.DrawImage(bmpTick, 0, 0);
                    }
                    this._BitmapCheckMirrored = new Bitmap(this._BitmapCheck);
                    this._BitmapCheckMirrored.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    _CheckedImageSize = this._BitmapCheck.Width;

                    this._BitmapCheckDisabled = new Bitmap(_BitmapCheck.Width, _BitmapCheck.Height);
                    using(Graphics g = Graphics.FromImage(this._BitmapCheckDisabled)) {
                        // The greyed version is rendered from the finished normal bitmap over
                        // white.
                        ControlPaint.DrawImageDisabled(g, this._BitmapCheck, 0, 0, Color.White);
                    }
                    this._BitmapCheckDisabledMirrored = new Bitmap(this._BitmapCheckDisabled);
                    this._BitmapCheckDisabledMirrored.RotateFlip(RotateFlipType.RotateNoneFlipX);
                }
            }
        }

        /// <summary>
        /// Each call adds another pair of handlers, so it must run once per item; OnPopup
        /// guarantees this through _EventsInitialized.
        /// </summary>
        public void SetOwnerDrawHooks(MenuItem mi) {
            mi.OwnerDraw = true;
            mi.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(MeasureItem);
            mi.DrawItem += new System.Windows.Forms.DrawItemEventHandler(DrawItem);
        }

        /// <summary>
        /// Depth first: an item's children are hooked before the item itself, at every level.
        /// </summary>
        private void RecurseMenuStructure(MenuItem mip) {
            MenuItem mic;
            foreach(MenuItem _mic in mip.MenuItems) {
                mic = _mic;
                if(mic.IsParent)
                    RecurseMenuStructure(mic);
                SetOwnerDrawHooks(mic);
            }
        }

        /// <summary>
        /// Fills the whole item rectangle; the state and enabled arguments do not affect the
        /// result.
        /// </summary>
        public void DrawBackground(Graphics g, Rectangle bounds, Brush backBrush, DrawItemState state, bool enabled) {
            g.FillRectangle(backBrush, bounds.X, bounds.Y, bounds.Width, bounds.Height);
        }

        /// <summary>
        /// Left-to-right example: with bounds.Left 0 and a 16-pixel check, the image goes to x 2, y
        /// Top+2, and the text to x 18, y Top+3. A right-to-left UI culture in a mirrored window
        /// uses the same left-based positions plus SubMenuArrowSpace; otherwise the text is
        /// right-aligned from a point derived from the measured width and the system check size.
        /// </summary>
        public void DrawMenuText(Graphics g, Rectangle bounds, string text, SizeF textAndImageSize, Font font, Color foreColor, Bitmap bitmap) {
            Win32GDI.TextAlignment textAlign;

            if(!this.DesignMode && RTLHelpers.IsRTLUICulture) {
                textAlign = (this._MirroredWindow && !this.DesignMode) ? Win32GDI.TextAlignment.TA_LEFT : Win32GDI.TextAlignment.TA_RIGHT;
                GDIGraphics.DrawString(g, text, font, foreColor, this._MirroredWindow ? bounds.Left + this._CheckedImageSize + ImageBorder + SubMenuArrowSpace
                    : bounds.Right - (int)textAndImageSize.Width - ImageBorder + (System.Windows.Forms.SystemInformation.MenuCheckSize.Width - 2)
                    , bounds.Top + BorderHeight, textAlign);
                if(bitmap != null) {
                    // The top-left pixel of the bitmap is treated as the transparent color.
                    GDIGraphics.DrawImageWithTransparentKey(g, bitmap, this._MirroredWindow ? bounds.Left + ImageBorder : bounds.Right - this._CheckedImageSize - ImageBorder
                            , bounds.Top + ImageBorder, bitmap.Width, bitmap.Height, bitmap.GetPixel(0, 0));
                }
            } else {
                textAlign = Win32GDI.TextAlignment.TA_LEFT;
                GDIGraphics.DrawString(g, text, font, foreColor, bounds.Left + this._CheckedImageSize + ImageBorder, bounds.Top + BorderHeight, textAlign);
                if(bitmap != null) {
                    GDIGraphics.DrawImageWithTransparentKey(g, bitmap, bounds.Left + ImageBorder, bounds.Top + ImageBorder, bitmap.Width, bitmap.Height, bitmap.GetPixel(0, 0));
                }
            }
        }

        /// <summary>
        /// With BorderHeight 3, bounds X 0, width 100 and height 4, the line runs from x 7 to x 93
        /// at Y+2.
        /// </summary>
        private void DrawSeparator(Graphics g, Rectangle bounds) {
            // Draw in the middle of the separator
            int y = bounds.Y + bounds.Height / 2;
            using(Pen pen = new Pen(this._MenuSeparatorColor)) {
                g.DrawLine(pen, bounds.X + BorderHeight * 2 + 1, y, bounds.X + bounds.Width - (BorderHeight * 2 + 1), y);
            }
        }

        private void DrawItem(object sender, DrawItemEventArgs e) {
            MenuItem mi = (MenuItem)sender;
            string text = mi.Text;
            // Invisible items draw nothing, not even a background.
            if(!mi.Visible)
                return;

            Color textColor;
            SolidBrush backBrush = null;

            // A selected but disabled item keeps the normal background, so the highlight shows
            // only on enabled items.
            if((e.State & DrawItemState.Selected) == DrawItemState.Selected) {
                if(mi.Enabled) {
                    textColor = _MenuHiliteForeColor;
                    backBrush = _MenuHiliteBackBrush;
                } else {
                    textColor = _MenuDisabledForeColor;
                    backBrush = _MenuBackgroundBrush;
                }
            } else {
                if(mi.Enabled) {
                    textColor = _MenuForeColor;
                    backBrush = _MenuBackgroundBrush;
                } else {
                    textColor = _MenuDisabledForeColor;
                    backBrush = _MenuBackgroundBrush;
                }
            }

            DrawBackground(e.Graphics, e.Bounds, backBrush, DrawItemState.Default, true);

            // if this is a dash, draw a separator
            if(text == SeparatorChar)
                this.DrawSeparator(e.Graphics, e.Bounds);
            else {
                // Measured here because right-to-left placement depends on the width of text plus
                // image.
                SizeF textAndImageSize = this.MeasureMenuItemText(mi, e.Graphics);
                if(mi.Checked) {
                    // The image is chosen by enabled state and the right-to-left UI culture, not
                    // by _MirroredWindow; it is null when the skin supplied no tick.
                    this.DrawMenuText(e.Graphics, e.Bounds, text, textAndImageSize, e.Font, textColor, mi.Enabled ? RTLHelpers.IsRTLUICulture ? _BitmapCheckMirrored : _BitmapCheck : RTLHelpers.IsRTLUICulture ? _BitmapCheckDisabledMirrored : _BitmapCheckDisabled);
                } else {
                    this.DrawMenuText(e.Graphics, e.Bounds, text, textAndImageSize, e.Font, textColor, null);
                }
            }
            e.DrawFocusRectangle();
        }

        private void MeasureItem(object sender, MeasureItemEventArgs e) {
            MenuItem mi = (MenuItem)sender;
            SizeF textSize = MeasureMenuItemText(mi, e.Graphics);
            // Windows widens an owner-drawn item by twice the menu font's average character width, room the text
            // (drawn ImageBorder past the check image) ends in; Mono's menu gives the item the width measured here.
            float averageCharWidth = e.Graphics.MeasureString(AverageCharacters, System.Windows.Forms.SystemInformation.MenuFont).Width / AverageCharacters.Length;
            // Example: text 60 wide plus a 16-pixel check gives 76, and with an average character
            // width of 7 the item is 76 + 14 = 90 wide.
            e.ItemWidth = Convert.ToInt32(textSize.Width + 2 * averageCharWidth);

            // Ordinal comparison: only text exactly "-" gets the fixed separator height; other
            // items get text height plus 6.
            if(string.Compare(mi.Text, SeparatorChar, false, System.Globalization.CultureInfo.InvariantCulture) != 0) {
                e.ItemHeight = Convert.ToInt32(textSize.Height) + (BorderHeight * 2);
            } else {
                e.ItemHeight = SeparatorHeight;
            }
        }

        /// <summary>
        /// Always measures with the system menu font, not the font DrawItem later draws with, and
        /// removes every '&amp;' so mnemonic markers take no width.
        /// </summary>
        private SizeF MeasureMenuItemText(System.Windows.Forms.MenuItem mi, Graphics g) {
            Font font = System.Windows.Forms.SystemInformation.MenuFont;
            string mis = mi.Text.Replace("&", "");
            SizeF textWidth = g.MeasureString(mis, font);
            textWidth.Width += this._CheckedImageSize;

            if(!this.DesignMode && RTLHelpers.IsRTLUICulture) {
                textWidth.Width = textWidth.Width + SubMenuArrowSpace;
            }
            return textWidth;
        }

        protected override void OnPopup(System.EventArgs e) {
            // Colors, bitmaps, brushes and hooks are set up only on the first popup, so items
            // added later are not hooked.
            if(!this._EventsInitialized) {

                if(!this.DesignMode) {
                    InitOVColors();
                    InitOVBitmaps();
                } else {
                    InitColors();
                }

                CreateBrushes();
                foreach(MenuItem _mi in this.MenuItems) {
                    MenuItem mi = _mi;
                    if(mi.IsParent)
                        RecurseMenuStructure(mi);
                    SetOwnerDrawHooks(mi);
                }
                _EventsInitialized = true;
            }

            // Read on every popup so one menu shown from different controls follows each control's
            // layout direction.
            int winStyle = NativeUser32.GetWindowLong(this.SourceControl.Handle, Win32GDI.GWL_EXSTYLE);
            this._MirroredWindow = (winStyle & Win32GDI.WS_EX_LAYOUTRTL) > 0;
            base.OnPopup(e);
        }

        /// <summary>
        /// Derived from the UI culture outside design mode; assignments are ignored.
        /// </summary>
        public override RightToLeft RightToLeft {
            get {
                return (!this.DesignMode && RTLHelpers.IsRTLUICulture) ? RightToLeft.Yes : RightToLeft.No;
            }
            set { }
        }
    }
}
