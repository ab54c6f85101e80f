/*
 * Stand-in for the Windows kernel library (kernel32.dll) under Mono on Linux: the named event a
 * second start of SingletonApplication signals the first one with (CreateEvent, OpenEvent,
 * SetEvent, WaitForSingleObject, CloseHandle), and GetCurrentThreadId. A named event is a POSIX
 * named semaphore that holds at most one signal (auto-reset). Names are kept per user, as Windows
 * keeps them per session.
 *
 * As on Windows, CreateEvent on a name that already exists returns a handle to it and leaves
 * ERROR_ALREADY_EXISTS (183) as the last error, which Mono reads from errno.
 */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <semaphore.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/syscall.h>
#include <time.h>
#include <unistd.h>

typedef int BOOL;

#define ERROR_ALREADY_EXISTS 183
#define WAIT_OBJECT_0 0
#define WAIT_TIMEOUT 0x102
#define WAIT_FAILED 0xFFFFFFFFu
#define INFINITE 0xFFFFFFFFu

typedef struct {
    sem_t *sem;
    sem_t own;           /* an event without a name */
    int named;
    int creator;         /* this handle made the named event: its close removes the name */
    char sem_name[256];
} handle_t;

/* "/<name>.<uid>" with '/' in the name replaced; kernel names are limited to NAME_MAX - 4. */
static void sem_name_of(const char *name, char *out, size_t size)
{
    snprintf(out, size, "/%.200s.%u", name, (unsigned)getuid());
    for (char *p = out + 1; *p; p++)
        if (*p == '/')
            *p = '_';
}

void *CreateEvent(void *attributes, BOOL manualReset, BOOL initialState, const char *name)
{
    (void)attributes;
    (void)manualReset; /* every event here is released by one wait */
    handle_t *h = calloc(1, sizeof *h);
    int existed = 0;
    if (name == NULL || *name == 0) {
        if (sem_init(&h->own, 0, initialState ? 1 : 0) != 0) {
            int e = errno;
            free(h);
            errno = e;
            return NULL;
        }
        h->sem = &h->own;
    } else {
        sem_name_of(name, h->sem_name, sizeof h->sem_name);
        h->named = 1;
        h->sem = sem_open(h->sem_name, O_CREAT | O_EXCL, 0600, initialState ? 1 : 0);
        if (h->sem != SEM_FAILED) {
            h->creator = 1;
        } else if (errno == EEXIST) {
            h->sem = sem_open(h->sem_name, 0);
            existed = 1;
        }
        if (h->sem == SEM_FAILED) {
            int e = errno;
            free(h);
            errno = e;
            return NULL;
        }
    }
    errno = existed ? ERROR_ALREADY_EXISTS : 0;
    return h;
}

/* Opens an event another process created; 0 when there is none by that name. */
void *OpenEvent(uint32_t desiredAccess, BOOL inheritHandle, const char *name)
{
    (void)desiredAccess;
    (void)inheritHandle;
    if (name == NULL)
        return NULL;
    handle_t *h = calloc(1, sizeof *h);
    h->named = 1;
    sem_name_of(name, h->sem_name, sizeof h->sem_name);
    h->sem = sem_open(h->sem_name, 0);
    if (h->sem == SEM_FAILED) {
        int e = errno;
        free(h);
        errno = e;
        return NULL;
    }
    errno = 0;
    return h;
}

BOOL SetEvent(void *handle)
{
    handle_t *h = handle;
    int value = 0;
    if (h == NULL)
        return 0;
    /* An event is signalled or not: a second SetEvent before a wait adds nothing. */
    if (sem_getvalue(h->sem, &value) == 0 && value > 0)
        return 1;
    return sem_post(h->sem) == 0;
}

uint32_t WaitForSingleObject(void *handle, uint32_t milliseconds)
{
    handle_t *h = handle;
    if (h == NULL)
        return WAIT_FAILED;
    int rc;
    if (milliseconds == INFINITE) {
        while ((rc = sem_wait(h->sem)) != 0 && errno == EINTR)
            ;
    } else {
        struct timespec until;
        clock_gettime(CLOCK_REALTIME, &until);
        until.tv_sec += milliseconds / 1000;
        until.tv_nsec += (long)(milliseconds % 1000) * 1000000L;
        if (until.tv_nsec >= 1000000000L) {
            until.tv_sec++;
            until.tv_nsec -= 1000000000L;
        }
        while ((rc = sem_timedwait(h->sem, &until)) != 0 && errno == EINTR)
            ;
    }
    if (rc == 0)
        return WAIT_OBJECT_0;
    return errno == ETIMEDOUT ? WAIT_TIMEOUT : WAIT_FAILED;
}

BOOL CloseHandle(void *handle)
{
    handle_t *h = handle;
    if (h == NULL)
        return 0;
    if (h->named) {
        sem_close(h->sem);
        if (h->creator)
            sem_unlink(h->sem_name);
    } else {
        sem_destroy(&h->own);
    }
    free(h);
    return 1;
}

uint32_t GetCurrentThreadId(void)
{
    return (uint32_t)syscall(SYS_gettid);
}
