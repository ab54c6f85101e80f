/* Stand-in for the Windows print spooler library (winspool.drv) under Mono on Linux: the spooler
 * calls on the print path (Win32GDI: OpenPrinter, ClosePrinter, EnumJobs, SetJob,
 * DocumentProperties, GetPrinterData), answered by the CUPS scheduler through libcups, which is
 * loaded when first needed. A printer handle is the CUPS queue's name; the jobs of a queue are its
 * jobs not yet completed, named by their titles (the document names). DocumentProperties knows the
 * public DEVMODE part only (the program's DEVMODEs have no driver-private bytes) and has no driver
 * dialog to show; GetPrinterData has no driver values to give. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define EXPORT __attribute__((visibility("default")))

typedef int BOOL;
typedef uint32_t DWORD;
typedef uint16_t WORD;

/* ---- the libcups calls used (ABI of libcups.so.2) ---- */
typedef struct {
    int id;
    char *dest;
    char *title;
    char *user;
    char *format;
    int state;              /* ipp_jstate_t */
    int size;
    int priority;
    time_t completed_time;
    time_t creation_time;
    time_t processing_time;
} cups_job_t;

enum { IPP_JSTATE_PENDING = 3, IPP_JSTATE_HELD, IPP_JSTATE_PROCESSING, IPP_JSTATE_STOPPED,
       IPP_JSTATE_CANCELED, IPP_JSTATE_ABORTED, IPP_JSTATE_COMPLETED };
#define CUPS_WHICHJOBS_ACTIVE 0

static int (*p_cupsGetJobs)(cups_job_t **jobs, const char *name, int myjobs, int whichjobs);
static void (*p_cupsFreeJobs)(int num_jobs, cups_job_t *jobs);
static int (*p_cupsCancelJob)(const char *name, int job_id);
static void *(*p_cupsGetNamedDest)(void *http, const char *name, const char *instance);
static void (*p_cupsFreeDests)(int num_dests, void *dests);

static int load_cups(void)
{
    static int loaded = -1;
    if (loaded >= 0)
        return loaded;
    void *lib = dlopen("libcups.so.2", RTLD_NOW);
    if (lib != NULL) {
        p_cupsGetJobs = dlsym(lib, "cupsGetJobs");
        p_cupsFreeJobs = dlsym(lib, "cupsFreeJobs");
        p_cupsCancelJob = dlsym(lib, "cupsCancelJob");
        p_cupsGetNamedDest = dlsym(lib, "cupsGetNamedDest");
        p_cupsFreeDests = dlsym(lib, "cupsFreeDests");
    }
    loaded = (p_cupsGetJobs && p_cupsFreeJobs && p_cupsCancelJob && p_cupsGetNamedDest && p_cupsFreeDests) ? 1 : 0;
    return loaded;
}

/* ---- Windows structures ---- */
typedef struct {
    WORD wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

typedef struct {
    DWORD JobId;
    char *pPrinterName;
    char *pMachineName;
    char *pUserName;
    char *pDocument;
    char *pDatatype;
    char *pStatus;
    DWORD Status;
    DWORD Priority;
    DWORD Position;
    DWORD TotalPages;
    DWORD PagesPrinted;
    SYSTEMTIME Submitted;
} JOB_INFO_1;

#define JOB_STATUS_PAUSED   0x00000001
#define JOB_STATUS_ERROR    0x00000002
#define JOB_STATUS_DELETING 0x00000004
#define JOB_STATUS_PRINTING 0x00000010

#define JOB_CONTROL_PAUSE   1
#define JOB_CONTROL_RESUME  2
#define JOB_CONTROL_CANCEL  3
#define JOB_CONTROL_DELETE  5

#define ERROR_INVALID_HANDLE       6
#define ERROR_NOT_SUPPORTED        50
#define ERROR_INVALID_PARAMETER    87
#define ERROR_INSUFFICIENT_BUFFER  122
#define ERROR_INVALID_LEVEL        124
#define ERROR_INVALID_PRINTER_NAME 1801
#define ERROR_FILE_NOT_FOUND       2

#define DM_OUT_BUFFER 2
#define DM_IN_PROMPT  4
#define DM_IN_BUFFER  8
#define IDOK     1
#define IDCANCEL 2

/* size of the public DEVMODE part as the program lays it out (Win32GDI.DevModeStructure, one byte
 * a character as Mono marshals it here) */
#define DEVMODE_SIZE 124

/* Mono keeps the last error per thread for SetLastError imports; it reads errno. */
#include <errno.h>
static void set_last_error(int e) { errno = e; }

typedef struct {
    char name[256];
} printer_handle;

EXPORT BOOL OpenPrinter(const char *printerName, void **phPrinter, void *defaults)
{
    (void)defaults;
    if (phPrinter == NULL)
        return 0;
    *phPrinter = NULL;
    if (printerName == NULL || strlen(printerName) >= sizeof(((printer_handle *)0)->name) || !load_cups()) {
        set_last_error(ERROR_INVALID_PRINTER_NAME);
        return 0;
    }
    void *dest = p_cupsGetNamedDest(NULL, printerName, NULL);
    if (dest == NULL) {
        set_last_error(ERROR_INVALID_PRINTER_NAME);
        return 0;
    }
    p_cupsFreeDests(1, dest);
    printer_handle *h = calloc(1, sizeof *h);
    if (h == NULL)
        return 0;
    strcpy(h->name, printerName);
    *phPrinter = h;
    return 1;
}
EXPORT BOOL OpenPrinterA(const char *n, void **p, void *d) { return OpenPrinter(n, p, d); }

EXPORT BOOL ClosePrinter(void *hPrinter)
{
    if (hPrinter == NULL) {
        set_last_error(ERROR_INVALID_HANDLE);
        return 0;
    }
    free(hPrinter);
    return 1;
}

static DWORD job_status(int state)
{
    switch (state) {
    case IPP_JSTATE_HELD: return JOB_STATUS_PAUSED;
    case IPP_JSTATE_PROCESSING: return JOB_STATUS_PRINTING;
    case IPP_JSTATE_STOPPED: return JOB_STATUS_ERROR;
    case IPP_JSTATE_CANCELED:
    case IPP_JSTATE_ABORTED: return JOB_STATUS_DELETING;
    default: return 0;
    }
}

static size_t text_size(const char *s) { return s ? strlen(s) + 1 : 0; }

static char *put_text(char **pool, const char *s)
{
    if (s == NULL)
        return NULL;
    char *at = *pool;
    strcpy(at, s);
    *pool += strlen(s) + 1;
    return at;
}

/* The queue's jobs not yet completed, oldest first, as JOB_INFO_1 records followed by their
 * texts. With too small a buffer it fails with ERROR_INSUFFICIENT_BUFFER and says the size. */
EXPORT BOOL EnumJobs(void *hPrinter, DWORD firstJob, DWORD noJobs, DWORD level, unsigned char *pJob,
                     DWORD cbBuf, DWORD *pcbNeeded, DWORD *pcReturned)
{
    printer_handle *h = hPrinter;
    if (pcbNeeded) *pcbNeeded = 0;
    if (pcReturned) *pcReturned = 0;
    if (h == NULL || !load_cups()) {
        set_last_error(ERROR_INVALID_HANDLE);
        return 0;
    }
    if (level != 1) {
        set_last_error(ERROR_INVALID_LEVEL);
        return 0;
    }
    cups_job_t *jobs = NULL;
    int count = p_cupsGetJobs(&jobs, h->name, 0, CUPS_WHICHJOBS_ACTIVE);
    if (count < 0)
        count = 0;
    int first = (int)firstJob < count ? (int)firstJob : count;
    int last = count;
    if ((DWORD)(last - first) > noJobs)
        last = first + (int)noJobs;

    size_t needed = 0;
    for (int i = first; i < last; i++)
        needed += sizeof(JOB_INFO_1) + text_size(jobs[i].dest) + text_size(jobs[i].user) +
                  text_size(jobs[i].title) + text_size(jobs[i].format);
    if (pcbNeeded) *pcbNeeded = (DWORD)needed;
    if (pJob == NULL || cbBuf < needed) {
        if (jobs) p_cupsFreeJobs(count, jobs);
        if (needed == 0)
            return 1;
        set_last_error(ERROR_INSUFFICIENT_BUFFER);
        return 0;
    }

    JOB_INFO_1 *info = (JOB_INFO_1 *)pJob;
    char *pool = (char *)(info + (last - first));
    for (int i = first; i < last; i++) {
        JOB_INFO_1 *ji = &info[i - first];
        memset(ji, 0, sizeof *ji);
        ji->JobId = (DWORD)jobs[i].id;
        ji->pPrinterName = put_text(&pool, jobs[i].dest);
        ji->pMachineName = NULL;
        ji->pUserName = put_text(&pool, jobs[i].user);
        ji->pDocument = put_text(&pool, jobs[i].title);
        ji->pDatatype = put_text(&pool, jobs[i].format);
        ji->pStatus = NULL;
        ji->Status = job_status(jobs[i].state);
        ji->Priority = (DWORD)jobs[i].priority;
        ji->Position = (DWORD)(i + 1);
        struct tm t;
        time_t created = jobs[i].creation_time;
        if (gmtime_r(&created, &t)) {
            ji->Submitted.wYear = (WORD)(t.tm_year + 1900);
            ji->Submitted.wMonth = (WORD)(t.tm_mon + 1);
            ji->Submitted.wDayOfWeek = (WORD)t.tm_wday;
            ji->Submitted.wDay = (WORD)t.tm_mday;
            ji->Submitted.wHour = (WORD)t.tm_hour;
            ji->Submitted.wMinute = (WORD)t.tm_min;
            ji->Submitted.wSecond = (WORD)t.tm_sec;
        }
    }
    if (pcReturned) *pcReturned = (DWORD)(last - first);
    if (jobs) p_cupsFreeJobs(count, jobs);
    return 1;
}
EXPORT BOOL EnumJobsA(void *h, DWORD f, DWORD n, DWORD l, unsigned char *p, DWORD cb, DWORD *need, DWORD *ret)
{
    return EnumJobs(h, f, n, l, p, cb, need, ret);
}

/* Cancel (or delete) a job of the queue; the other controls have no CUPS counterpart here. */
EXPORT BOOL SetJob(void *hPrinter, DWORD jobId, DWORD level, void *pJob, DWORD command)
{
    printer_handle *h = hPrinter;
    (void)pJob;
    if (h == NULL || !load_cups()) {
        set_last_error(ERROR_INVALID_HANDLE);
        return 0;
    }
    if (level != 0) {
        set_last_error(ERROR_INVALID_LEVEL);
        return 0;
    }
    if (command == JOB_CONTROL_CANCEL || command == JOB_CONTROL_DELETE) {
        if (p_cupsCancelJob(h->name, (int)jobId))
            return 1;
        set_last_error(ERROR_INVALID_PARAMETER);
        return 0;
    }
    set_last_error(ERROR_NOT_SUPPORTED);
    return 0;
}
EXPORT BOOL SetJobA(void *h, DWORD id, DWORD l, void *p, DWORD c) { return SetJob(h, id, l, p, c); }

/* With no buffers: the DEVMODE size. With DM_IN_PROMPT: there is no driver dialog, so the user
 * "cancels" and the DEVMODE is left as it is. Otherwise the DEVMODE is accepted as it is (copied
 * to the output buffer when that is another one). */
EXPORT int DocumentProperties(void *hWnd, void *hPrinter, const char *deviceName, void *pOut, void *pIn, int mode)
{
    (void)hWnd; (void)deviceName;
    if (hPrinter == NULL) {
        set_last_error(ERROR_INVALID_HANDLE);
        return -1;
    }
    if (mode == 0)
        return DEVMODE_SIZE;
    if (mode & DM_IN_PROMPT)
        return IDCANCEL;
    if ((mode & DM_OUT_BUFFER) && pOut != NULL && (mode & DM_IN_BUFFER) && pIn != NULL && pOut != pIn)
        memcpy(pOut, pIn, DEVMODE_SIZE);
    return IDOK;
}
EXPORT int DocumentPropertiesA(void *w, void *h, const char *n, void *o, void *i, int m)
{
    return DocumentProperties(w, h, n, o, i, m);
}

/* The queue has no driver-private values. */
EXPORT DWORD GetPrinterData(void *hPrinter, const char *valueName, DWORD *type, void *data, DWORD size, DWORD *needed)
{
    (void)valueName; (void)data; (void)size;
    if (type) *type = 0;
    if (needed) *needed = 0;
    return hPrinter == NULL ? ERROR_INVALID_HANDLE : ERROR_FILE_NOT_FOUND;
}
EXPORT DWORD GetPrinterDataA(void *h, const char *v, DWORD *t, void *d, DWORD s, DWORD *n)
{
    return GetPrinterData(h, v, t, d, s, n);
}
