/* Stand-in for the vendor's native runtime helper hpqcrtw.dll (called by CRTWrapper and
 * DirectXUtil), doing what Linux can: the floating-point exception masks (in the Windows _EM_* bit
 * layout, through <fenv.h>), the processor's maximum speed (cpufreq or /proc/cpuinfo), the
 * physical memory (sysconf), and DirectX, which Linux does not have. */
#define _GNU_SOURCE
#include <fenv.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))

/* Windows control word bits: a set bit means the exception is masked (does not trap). */
#define EM_INEXACT    0x00000001u
#define EM_UNDERFLOW  0x00000002u
#define EM_OVERFLOW   0x00000004u
#define EM_ZERODIVIDE 0x00000008u
#define EM_INVALID    0x00000010u

static const struct { unsigned em; int fe; } bits[] = {
    { EM_INEXACT, FE_INEXACT },
    { EM_UNDERFLOW, FE_UNDERFLOW },
    { EM_OVERFLOW, FE_OVERFLOW },
    { EM_ZERODIVIDE, FE_DIVBYZERO },
    { EM_INVALID, FE_INVALID },
};

EXPORT unsigned int GetFPUExceptionControlWord(void)
{
    int enabled = fegetexcept();
    unsigned int word = 0;
    size_t i;
    if (enabled < 0)
        return 0xFFFFFFFFu;
    for (i = 0; i < sizeof bits / sizeof bits[0]; i++)
        if (!(enabled & bits[i].fe))
            word |= bits[i].em;
    return word;
}

EXPORT void SetFPUExceptionControlWord(unsigned int newValue)
{
    size_t i;
    for (i = 0; i < sizeof bits / sizeof bits[0]; i++) {
        if (newValue & bits[i].em)
            fedisableexcept(bits[i].fe);
        else
            feenableexcept(bits[i].fe);
    }
}

EXPORT unsigned long GetCurrentProcessorMHzSpeed(void)
{
    unsigned long mhz = 0;
    char line[256];
    FILE *f = fopen("/sys/devices/system/cpu/cpu0/cpufreq/cpuinfo_max_freq", "r");
    if (f) {
        unsigned long khz = 0;
        if (fscanf(f, "%lu", &khz) == 1)
            mhz = khz / 1000;
        fclose(f);
        if (mhz > 0)
            return mhz;
    }
    f = fopen("/proc/cpuinfo", "r");
    if (!f)
        return 0;
    while (fgets(line, sizeof line, f)) {
        if (strncmp(line, "cpu MHz", 7) == 0) {
            char *colon = strchr(line, ':');
            if (colon) {
                double value = atof(colon + 1);
                if ((unsigned long) value > mhz)
                    mhz = (unsigned long) value;
            }
        }
    }
    fclose(f);
    return mhz;
}

EXPORT size_t GetSystemRam(void)
{
    long pages = sysconf(_SC_PHYS_PAGES);
    long size = sysconf(_SC_PAGESIZE);
    if (pages <= 0 || size <= 0)
        return 0;
    return (size_t) pages * (size_t) size;
}

/* No DirectX on Linux: reports failure and version 0.0. */
EXPORT int DirectXSetupGetVersion(int *major, int *minor, char *letter)
{
    if (major) *major = 0;
    if (minor) *minor = 0;
    if (letter) *letter = 0;
    return 0;
}
