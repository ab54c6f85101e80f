/*
 * Stand-in for the Windows graphics device interface gdi32.dll under Mono on Linux: the device
 * context calls of GDIGraphics (text and bitmaps drawn on a Graphics' HDC) and Win32Print
 * (device capabilities). A device context keeps the state GDI keeps (text colour, background
 * mode, text alignment, the selected object) and gives the previous value back, and the text
 * extent is worked out from the selected font's height.
 * Under Mono an HDC is the GDI+ graphics object (Graphics.GetHdc) and an HFONT is the Font's own
 * GDI+ font (Font.ToHfont), so drawing goes through GDI+ (libgdiplus): TextOut draws the string
 * with the selected font, text colour, background mode and alignment, and GdiTransparentBlt (the
 * work of msimg32's TransparentBlt) the bitmap selected into a memory DC, leaving out the key
 * colour. StretchBlt, which no code of the program reaches, draws nothing. DeleteObject frees
 * neither an HDC nor an HFONT, since their Graphics and Font own them (an HBITMAP from
 * Bitmap.GetHbitmap, a GDI+ copy, is left to the process).
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdlib.h>

#define EXPORT __attribute__((visibility("default")))

typedef int BOOL;
typedef struct { int32_t cx, cy; } SIZE;

#define CLR_INVALID 0xFFFFFFFFu
#define GDI_ERROR 0xFFFFFFFFu
#define TRANSPARENT 1
#define OPAQUE 2
#define TA_RIGHT 2
#define TA_CENTER 6
#define LOGPIXELSX 88
#define LOGPIXELSY 90
#define DEFAULT_FONT_HEIGHT 16.0f /* pixels: the height of the system font at 96 dots an inch */

/* What a new device context has selected: the stock font (or, in a memory DC, the stock bitmap). */
static char stock_object;

/* The state of the device contexts in use. A memory DC (CreateCompatibleDC) is this program's
 * own and stays until DeleteDC; a Graphics' HDC is kept until its slot is needed again. */
struct dc {
    void *handle;
    int memory;
    uint32_t text_color;
    int bk_mode;
    uint32_t text_align;
    void *object;
};
#define DCS 32
static struct dc dcs[DCS];
static int next_slot;

static struct dc *dc_of(void *hdc)
{
    if (hdc == NULL)
        return NULL;
    for (int i = 0; i < DCS; i++)
        if (dcs[i].handle == hdc)
            return &dcs[i];
    for (int tries = 0; tries < DCS; tries++) {
        struct dc *d = &dcs[next_slot];
        next_slot = (next_slot + 1) % DCS;
        if (!d->memory) {
            *d = (struct dc){ hdc, 0, 0x000000, OPAQUE, 0, &stock_object };
            return d;
        }
    }
    return NULL;
}

/* A function of GDI+ (libgdiplus, which Mono's System.Drawing has loaded), or NULL. */
static void *gdiplus(const char *name)
{
    static void *library;
    if (library == NULL)
        library = dlopen("libgdiplus.so.0", RTLD_LAZY | RTLD_NOLOAD);
    return library != NULL ? dlsym(library, name) : NULL;
}

#define GDIP(name, ...) ((int (*)(__VA_ARGS__))gdiplus(#name))
typedef struct { float x, y, width, height; } RECTF;

/* GDI+ answers nothing about a graphics object while its HDC is out, so the HDC is given back for
 * the call and taken again (GDI+ hands out the same one). */
static int give_back(void *hdc)
{
    return gdiplus("GdipGetDC") != NULL && GDIP(GdipReleaseDC, void *, void *)(hdc, hdc) == 0;
}

static void take_again(void *hdc)
{
    void *again = NULL;
    GDIP(GdipGetDC, void *, void **)(hdc, &again);
}

/* A COLORREF (0x00BBGGRR) as GDI+'s opaque ARGB. */
static uint32_t argb(uint32_t colorref)
{
    return 0xFF000000u | (colorref & 0xFF) << 16 | (colorref & 0xFF00) | (colorref >> 16 & 0xFF);
}

/* The first `length` UTF-16 units of a UTF-8 string (Mono hands strings to this library as UTF-8). */
static int utf16(const char *text, int length, uint16_t *out)
{
    const unsigned char *p = (const unsigned char *)text;
    int n = 0;
    while (n < length && *p) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more)
            c &= 0x3F >> more;
        for (; more > 0 && (*p & 0xC0) == 0x80; more--)
            c = c << 6 | (*p++ & 0x3F);
        if (c >= 0x10000) {
            out[n++] = 0xD800 | (c - 0x10000) >> 10;
            c = 0xDC00 | (c & 0x3FF);
        }
        out[n++] = (uint16_t)c;
    }
    return n;
}

/* The line height of a GDI+ font at 96 dots an inch. */
static float font_height(void *font)
{
    int (*height_given_dpi)(void *, float, float *) = (int (*)(void *, float, float *))gdiplus("GdipGetFontHeightGivenDPI");
    float height = 0;
    if (font == &stock_object || height_given_dpi == NULL || height_given_dpi(font, 96.0f, &height) != 0 || height <= 0)
        return DEFAULT_FONT_HEIGHT;
    return height;
}

/* The resolution of the GDI+ graphics object behind an HDC. */
static int graphics_dpi(void *hdc, const char *which)
{
    int (*get_dpi)(void *, float *) = (int (*)(void *, float *))gdiplus(which);
    float dpi = 0;
    if (get_dpi == NULL || !give_back(hdc))
        return 0;
    if (get_dpi(hdc, &dpi) != 0)
        dpi = 0;
    take_again(hdc);
    return (int)(dpi + 0.5f);
}

EXPORT uint32_t SetTextColor(void *hdc, uint32_t color)
{
    struct dc *d = dc_of(hdc);
    if (d == NULL)
        return CLR_INVALID;
    uint32_t old = d->text_color;
    d->text_color = color;
    return old;
}

EXPORT int SetBkMode(void *hdc, int mode)
{
    struct dc *d = dc_of(hdc);
    if (d == NULL || (mode != TRANSPARENT && mode != OPAQUE))
        return 0;
    int old = d->bk_mode;
    d->bk_mode = mode;
    return old;
}

EXPORT uint32_t SetTextAlign(void *hdc, uint32_t align)
{
    struct dc *d = dc_of(hdc);
    if (d == NULL)
        return GDI_ERROR;
    uint32_t old = d->text_align;
    d->text_align = align;
    return old;
}

/* One object slot a DC: the program selects a font into a Graphics' HDC and a bitmap into a
 * memory DC, never both into one. */
EXPORT void *SelectObject(void *hdc, void *object)
{
    struct dc *d = dc_of(hdc);
    if (d == NULL || object == NULL)
        return NULL;
    void *old = d->object;
    d->object = object;
    return old;
}

EXPORT BOOL DeleteObject(void *object)
{
    return object != NULL;
}

/* The string at (x, y) in the selected font and text colour: its left, right or centre there as the
 * alignment says, on a white box in OPAQUE mode (GDI's background colour, which the program
 * leaves as it is). A memory DC, or a DC with no font selected, has nothing to draw with. */
EXPORT BOOL TextOut(void *hdc, int x, int y, const char *text, int length)
{
    struct dc *d = dc_of(hdc);
    if (d == NULL || length < 0)
        return 0;
    if (d->memory || d->object == &stock_object || length == 0)
        return 1;
    uint16_t *chars = malloc((length + 1) * sizeof *chars);
    if (chars == NULL || !give_back(hdc)) {
        free(chars);
        return 0;
    }
    int n = utf16(text, length, chars), fitted = 0, lines = 0, status;
    RECTF at = { (float)x, (float)y, 0, 0 }, box = { 0 };
    void *format = NULL, *brush = NULL;
    GDIP(GdipCreateStringFormat, int, int, void **)(0x1000 | 0x4000 /* no wrap, no clip */, 0, &format);
    GDIP(GdipMeasureString, void *, const uint16_t *, int, void *, const RECTF *, void *, RECTF *, int *, int *)(hdc, chars, n, d->object, &at, format, &box, &fitted, &lines);
    if ((d->text_align & TA_CENTER) == TA_CENTER)
        at.x -= box.width / 2;
    else if (d->text_align & TA_RIGHT)
        at.x -= box.width;
    if (d->bk_mode == OPAQUE) {
        GDIP(GdipCreateSolidFill, uint32_t, void **)(0xFFFFFFFFu, &brush);
        GDIP(GdipFillRectangle, void *, void *, float, float, float, float)(hdc, brush, at.x, at.y, box.width, box.height);
        GDIP(GdipDeleteBrush, void *)(brush);
    }
    GDIP(GdipCreateSolidFill, uint32_t, void **)(argb(d->text_color), &brush);
    status = GDIP(GdipDrawString, void *, const uint16_t *, int, void *, const RECTF *, void *, void *)(hdc, chars, n, d->object, &at, format, brush);
    GDIP(GdipDeleteBrush, void *)(brush);
    GDIP(GdipDeleteStringFormat, void *)(format);
    take_again(hdc);
    free(chars);
    return status == 0;
}

/* The line height of the selected font, and half of it a character. */
EXPORT BOOL GetTextExtentPoint32(void *hdc, const char *text, int length, SIZE *size)
{
    struct dc *d = dc_of(hdc);
    (void)text;
    if (d == NULL || size == NULL || length < 0)
        return 0;
    float height = d->memory ? DEFAULT_FONT_HEIGHT : font_height(d->object);
    size->cy = (int32_t)(height + 0.5f);
    size->cx = length * size->cy / 2;
    return 1;
}

EXPORT void *CreateCompatibleDC(void *hdc)
{
    (void)hdc;
    for (int i = 0; i < DCS; i++) {
        struct dc *d = &dcs[(next_slot + i) % DCS];
        if (!d->memory) {
            void *handle = malloc(1);
            if (handle == NULL)
                return NULL;
            *d = (struct dc){ handle, 1, 0x000000, OPAQUE, 0, &stock_object };
            return handle;
        }
    }
    return NULL;
}

EXPORT BOOL DeleteDC(void *hdc)
{
    if (hdc == NULL)
        return 0;
    for (int i = 0; i < DCS; i++)
        if (dcs[i].handle == hdc) {
            if (dcs[i].memory)
                free(hdc);
            dcs[i] = (struct dc){ 0 };
        }
    return 1;
}

EXPORT BOOL StretchBlt(void *hdcDest, int xDest, int yDest, int wDest, int hDest,
                       void *hdcSrc, int xSrc, int ySrc, int wSrc, int hSrc, int rop)
{
    (void)xDest; (void)yDest; (void)wDest; (void)hDest;
    (void)xSrc; (void)ySrc; (void)wSrc; (void)hSrc; (void)rop;
    return hdcDest != NULL && hdcSrc != NULL;
}

/* The bitmap selected into a memory DC (a GDI+ image, from Bitmap.GetHbitmap), drawn on a
 * Graphics' HDC stretched to the destination, with the pixels of the key colour left out. msimg32's
 * TransparentBlt hands its work to this, as it does on Windows. */
EXPORT BOOL GdiTransparentBlt(void *hdcDest, int xDest, int yDest, int wDest, int hDest,
                              void *hdcSrc, int xSrc, int ySrc, int wSrc, int hSrc, uint32_t transparent)
{
    struct dc *dest = dc_of(hdcDest), *src = dc_of(hdcSrc);
    if (dest == NULL || src == NULL || dest->memory || !src->memory || src->object == &stock_object)
        return 0;
    if (!give_back(hdcDest))
        return 0;
    void *attributes = NULL;
    uint32_t key = argb(transparent);
    GDIP(GdipCreateImageAttributes, void **)(&attributes);
    GDIP(GdipSetImageAttributesColorKeys, void *, int, int, uint32_t, uint32_t)(attributes, 0 /* default */, 1, key, key);
    int status = GDIP(GdipDrawImageRectRectI, void *, void *, int, int, int, int, int, int, int, int, int, void *, void *, void *)(
        hdcDest, src->object, xDest, yDest, wDest, hDest, xSrc, ySrc, wSrc, hSrc, 2 /* pixels */, attributes, NULL, NULL);
    GDIP(GdipDisposeImageAttributes, void *)(attributes);
    take_again(hdcDest);
    return status == 0;
}

/* The resolution is the graphics object's. Mono's page covers the whole sheet from its corner,
 * so the printable area starts at offset 0. Other capabilities are not asked for: 0. */
EXPORT int GetDeviceCaps(void *hdc, int index)
{
    if (hdc == NULL)
        return 0;
    if (index == LOGPIXELSX)
        return graphics_dpi(hdc, "GdipGetDpiX");
    if (index == LOGPIXELSY)
        return graphics_dpi(hdc, "GdipGetDpiY");
    return 0;
}
