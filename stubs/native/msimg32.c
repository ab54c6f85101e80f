/*
 * Stand-in for the Windows image library msimg32.dll under Mono on Linux: TransparentBlt, called by
 * GDIGraphics to draw a bitmap on a Graphics' HDC leaving out a key colour. As on Windows, it
 * hands the work to gdi32's GdiTransparentBlt, which knows the device contexts: here the gdi32
 * stand-in beside this library (libgallerygdi32.so, which the caller's CreateCompatibleDC loaded).
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))

typedef int BOOL;

EXPORT BOOL TransparentBlt(void *hdcDest, int xDest, int yDest, int wDest, int hDest,
                           void *hdcSrc, int xSrc, int ySrc, int wSrc, int hSrc, int transparentColor)
{
    static BOOL (*gdi)(void *, int, int, int, int, void *, int, int, int, int, uint32_t);
    Dl_info self;
    char path[4096];
    if (gdi == NULL && dladdr((void *)TransparentBlt, &self) && self.dli_fname != NULL) {
        const char *slash = strrchr(self.dli_fname, '/');
        snprintf(path, sizeof path, "%.*slibgallerygdi32.so", slash ? (int)(slash - self.dli_fname + 1) : 0, self.dli_fname);
        void *library = dlopen(path, RTLD_LAZY);
        if (library != NULL)
            gdi = (BOOL (*)(void *, int, int, int, int, void *, int, int, int, int, uint32_t))dlsym(library, "GdiTransparentBlt");
    }
    return gdi != NULL && gdi(hdcDest, xDest, yDest, wDest, hDest, hdcSrc, xSrc, ySrc, wSrc, hSrc, (uint32_t)transparentColor);
}
