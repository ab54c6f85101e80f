/* Stand-in for the Windows COM runtime ole32.dll under Mono on Linux. Mono's `new XClass()` on a
 * [ComImport] coclass (PlayerClass, VideoUtililtyClass) calls CoCreateInstance in a library
 * named ole32. This one hands the request, through Mono's embedding API (exported by the `mono`
 * executable that loaded it), to the static factory ComServers.ClassFactory.CreateInstance in
 * ComServers.dll beside the program, which creates the managed stand-in whose [Guid] is the CLSID
 * and returns its interface pointer.
 * CoTaskMemAlloc: the video engine hands frame memory back as a 32-bit int (the
 * program was a 32-bit build), so this allocator maps its blocks below 2 GB. Mono's
 * Marshal.FreeCoTaskMem calls free() on Linux, so each block starts with the header glibc's own
 * mmap'd blocks carry (offset 0, size with the IS_MMAPPED bit): free() then unmaps it. */
#define _GNU_SOURCE
#include <stddef.h>
#include <stdint.h>
#include <sys/mman.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))

typedef int32_t HRESULT;
#define S_OK                  ((HRESULT)0)
#define E_FAIL                ((HRESULT)0x80004005)
#define E_POINTER             ((HRESULT)0x80004003)
#define CLASS_E_NOAGGREGATION ((HRESULT)0x80040110)
#define REGDB_E_CLASSNOTREG   ((HRESULT)0x80040154)

typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID; /* same layout as System.Guid */

/* Mono's embedding API, resolved in the running mono executable. */
typedef struct _MonoObject MonoObject;
extern void *mono_assembly_load_with_partial_name(const char *name, int *status);
extern void *mono_assembly_get_image(void *assembly);
extern void *mono_class_from_name(void *image, const char *name_space, const char *name);
extern void *mono_class_get_method_from_name(void *klass, const char *name, int param_count);
extern MonoObject *mono_runtime_invoke(void *method, void *obj, void **params, MonoObject **exc);
extern void *mono_object_unbox(MonoObject *obj);

static void *factory; /* ComServers.ClassFactory.CreateInstance(Guid, Guid, out IntPtr) */

EXPORT HRESULT CoCreateInstance(const GUID *rclsid, void *pUnkOuter, uint32_t dwClsContext, const GUID *riid, void **ppv)
{
    if (ppv == NULL)
        return E_POINTER;
    *ppv = NULL;
    if (pUnkOuter != NULL)
        return CLASS_E_NOAGGREGATION;
    if (factory == NULL) {
        int status = 0;
        void *assembly = mono_assembly_load_with_partial_name("ComServers", &status);
        void *klass = assembly ? mono_class_from_name(mono_assembly_get_image(assembly), "ComServers", "ClassFactory") : NULL;
        factory = klass ? mono_class_get_method_from_name(klass, "CreateInstance", 3) : NULL;
        if (factory == NULL)
            return REGDB_E_CLASSNOTREG;
    }
    GUID clsid = *rclsid, iid = *riid;
    void *args[3] = { &clsid, &iid, ppv };
    MonoObject *exc = NULL;
    MonoObject *result = mono_runtime_invoke(factory, NULL, args, &exc);
    if (exc != NULL || result == NULL)
        return E_FAIL;
    return *(HRESULT *)mono_object_unbox(result);
}

#define HEADER 16          /* glibc chunk header: prev_size (offset from the mapping), size */
#define IS_MMAPPED 0x2
#define LOW_START 0x10000000UL
#define LOW_END   0x80000000UL /* a positive 32-bit int */

EXPORT void *CoTaskMemAlloc(size_t cb)
{
    size_t page = (size_t)sysconf(_SC_PAGESIZE);
    size_t len = (cb + HEADER + page - 1) & ~(page - 1);
    for (uintptr_t hint = LOW_START; hint + len <= LOW_END; hint += (len + 0xFFFFF) & ~(uintptr_t)0xFFFFF) {
        void *p = mmap((void *)hint, len, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
        if (p == MAP_FAILED)
            continue;
        if ((uintptr_t)p != hint) { /* a kernel that only took the address as a hint */
            munmap(p, len);
            continue;
        }
        ((size_t *)p)[0] = 0;
        ((size_t *)p)[1] = len | IS_MMAPPED;
        return (char *)p + HEADER;
    }
    return NULL;
}
