/* Stand-in for the Windows kernel library's global memory functions (kernel32.dll GlobalAlloc,
 * GlobalLock, GlobalUnlock, GlobalFree, GlobalSize) and RtlMoveMemory, on the print path
 * (Win32GDI: DEVMODE blocks). A handle is the block itself: every block stays where it is, so
 * locking gives the handle back and unlocking has nothing to do. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))
#define GMEM_ZEROINIT 0x0040

typedef int BOOL;

/* the block's size is kept in front of it */
typedef struct { size_t size; size_t pad; } block_head;

EXPORT void *GlobalAlloc(unsigned int flags, int bytes)
{
    if (bytes < 0)
        return NULL;
    block_head *b = (flags & GMEM_ZEROINIT) ? calloc(1, sizeof *b + (size_t)bytes) : malloc(sizeof *b + (size_t)bytes);
    if (b == NULL)
        return NULL;
    b->size = (size_t)bytes;
    return b + 1;
}

EXPORT void *GlobalLock(void *handle)
{
    return handle;
}

EXPORT BOOL GlobalUnlock(void *handle)
{
    (void)handle;
    return 0;
}

EXPORT size_t GlobalSize(void *handle)
{
    return handle == NULL ? 0 : ((block_head *)handle - 1)->size;
}

/* NULL when the block is freed, as Windows answers. */
EXPORT void *GlobalFree(void *handle)
{
    if (handle != NULL)
        free((block_head *)handle - 1);
    return NULL;
}

EXPORT void RtlMoveMemory(void *destination, const void *source, int length)
{
    if (length > 0)
        memmove(destination, source, (size_t)length);
}
