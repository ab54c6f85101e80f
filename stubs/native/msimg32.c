/*
 * Stand-in for the Windows image library msimg32.dll under Mono on Linux: TransparentBlt, called by
 * 007's GDIGraphics to draw a bitmap on a Graphics' HDC leaving out a key colour. Drawing on an HDC
 * is a renderer, and this is a plain stand-in that lets the code run: it draws nothing.
 */
#include <stddef.h>

#define EXPORT __attribute__((visibility("default")))

typedef int BOOL;

EXPORT BOOL TransparentBlt(void *hdcDest, int xDest, int yDest, int wDest, int hDest,
                           void *hdcSrc, int xSrc, int ySrc, int wSrc, int hSrc, int transparentColor)
{
    (void)xDest; (void)yDest; (void)wDest; (void)hDest;
    (void)xSrc; (void)ySrc; (void)wSrc; (void)hSrc; (void)transparentColor;
    return hdcDest != NULL && hdcSrc != NULL;
}
