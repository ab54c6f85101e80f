/*
 * Stand-in for the Windows graphics device interface gdi32.dll under Mono on Linux: the device
 * context calls of 007's GDIGraphics (text and bitmaps drawn on a Graphics' HDC) and Win32Print
 * (device capabilities). Drawing on an HDC is a renderer, and this is a plain stand-in that lets
 * the code run: TextOut and StretchBlt draw nothing. A device context keeps the state GDI keeps
 * (text colour, background mode, text alignment, the selected object) and gives the previous
 * value back, and the text extent is worked out from the selected font's height.
 * Under Mono an HDC is the GDI+ graphics object (Graphics.GetHdc) and an HFONT is the Font's own
 * GDI+ font (Font.ToHfont): DeleteObject frees neither, since their Graphics and Font own them
 * (an HBITMAP from Bitmap.GetHbitmap, a GDI+ copy, is left to the process).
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

/* The line height of a GDI+ font at 96 dots an inch. */
static float font_height(void *font)
{
    int (*height_given_dpi)(void *, float, float *) = (int (*)(void *, float, float *))gdiplus("GdipGetFontHeightGivenDPI");
    float height = 0;
    if (font == &stock_object || height_given_dpi == NULL || height_given_dpi(font, 96.0f, &height) != 0 || height <= 0)
        return DEFAULT_FONT_HEIGHT;
    return height;
}

/* The resolution of the GDI+ graphics object behind an HDC. GDI+ answers nothing about a graphics
 * object while its HDC is out, so the HDC is given back for the question and taken again (GDI+
 * hands out the same one). */
static int graphics_dpi(void *hdc, const char *which)
{
    int (*get_dpi)(void *, float *) = (int (*)(void *, float *))gdiplus(which);
    int (*release_dc)(void *, void *) = (int (*)(void *, void *))gdiplus("GdipReleaseDC");
    int (*get_dc)(void *, void **) = (int (*)(void *, void **))gdiplus("GdipGetDC");
    float dpi = 0;
    void *again = NULL;
    if (get_dpi == NULL || release_dc == NULL || get_dc == NULL || release_dc(hdc, hdc) != 0)
        return 0;
    if (get_dpi(hdc, &dpi) != 0)
        dpi = 0;
    get_dc(hdc, &again);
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

EXPORT BOOL TextOut(void *hdc, int x, int y, const char *text, int length)
{
    (void)x;
    (void)y;
    (void)text;
    return dc_of(hdc) != NULL && length >= 0;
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
