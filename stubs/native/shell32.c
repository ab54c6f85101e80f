/*
 * Stand-in for the Windows shell library (shell32.dll) under Mono on Linux: SHFileOperationW and
 * SHFreeNameMappings, as Shell32/ShellFileOperations call them. It copies, moves, renames
 * and deletes the items of the null-separated lists in pFrom/pTo on the local file system. There
 * is no user interface: every question the shell would ask (replace a file, create a folder,
 * delete) is answered yes. A delete with FOF_ALLOWUNDO moves the items to the desktop trash
 * (freedesktop.org trash folder), as the recycle bin does.
 *
 * Returns 0 on success, otherwise the errno of the first item that failed (the rest are not
 * processed).
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <glob.h>
#include <limits.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/time.h>
#include <time.h>
#include <unistd.h>

typedef uint16_t WCHAR;

#define FO_MOVE   1
#define FO_COPY   2
#define FO_DELETE 3
#define FO_RENAME 4

#define FOF_MULTIDESTFILES    0x0001
#define FOF_RENAMEONCOLLISION 0x0008
#define FOF_WANTMAPPINGHANDLE 0x0020
#define FOF_ALLOWUNDO         0x0040
#define FOF_FILESONLY         0x0080

/* Same layouts as Shell32.SHFILEOPSTRUCT and SHNAMEMAPPING (sequential, Unicode). */
typedef struct {
    void *hwnd;
    unsigned int wFunc;
    const WCHAR *pFrom;
    const WCHAR *pTo;
    unsigned short fFlags;
    int fAnyOperationsAborted;
    void *hNameMappings;
    const WCHAR *lpszProgressTitle;
} SHFILEOPSTRUCTW;

typedef struct {
    WCHAR *pszOldPath;
    WCHAR *pszNewPath;
    int cchOldPath;
    int cchNewPath;
} SHNAMEMAPPINGW;

/* What hNameMappings points to: the count, then the entries. */
typedef struct {
    unsigned int uNumberOfMappings;
    SHNAMEMAPPINGW *lpSHNameMapping;
} SHNAMEMAPPINGHANDLE;

typedef struct {
    char **items;
    int count;
    int capacity;
} list_t;

static void list_add(list_t *l, char *s)
{
    if (l->count == l->capacity) {
        l->capacity = l->capacity ? l->capacity * 2 : 8;
        l->items = realloc(l->items, l->capacity * sizeof(char *));
    }
    l->items[l->count++] = s;
}

static void list_free(list_t *l)
{
    for (int i = 0; i < l->count; i++)
        free(l->items[i]);
    free(l->items);
    l->items = NULL;
    l->count = l->capacity = 0;
}

/* UTF-16 (n units) to a new UTF-8 string. */
static char *utf16_to_utf8(const WCHAR *s, size_t n)
{
    char *out = malloc(n * 3 + 1), *o = out;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c <= 0xDBFF && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] <= 0xDFFF) {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[i + 1] - 0xDC00);
            i++;
        }
        if (c < 0x80) {
            *o++ = (char)c;
        } else if (c < 0x800) {
            *o++ = (char)(0xC0 | (c >> 6));
            *o++ = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            *o++ = (char)(0xE0 | (c >> 12));
            *o++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *o++ = (char)(0x80 | (c & 0x3F));
        } else {
            *o++ = (char)(0xF0 | (c >> 18));
            *o++ = (char)(0x80 | ((c >> 12) & 0x3F));
            *o++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *o++ = (char)(0x80 | (c & 0x3F));
        }
    }
    *o = 0;
    return out;
}

/* UTF-8 to a new UTF-16 string; *units receives its length. */
static WCHAR *utf8_to_utf16(const char *s, int *units)
{
    size_t n = strlen(s);
    WCHAR *out = malloc((n + 1) * sizeof(WCHAR)), *o = out;
    const unsigned char *p = (const unsigned char *)s;
    while (*p) {
        uint32_t c;
        if (*p < 0x80) {
            c = *p++;
        } else if ((*p & 0xE0) == 0xC0 && p[1]) {
            c = ((p[0] & 0x1F) << 6) | (p[1] & 0x3F);
            p += 2;
        } else if ((*p & 0xF0) == 0xE0 && p[1] && p[2]) {
            c = ((p[0] & 0x0F) << 12) | ((p[1] & 0x3F) << 6) | (p[2] & 0x3F);
            p += 3;
        } else if ((*p & 0xF8) == 0xF0 && p[1] && p[2] && p[3]) {
            c = ((p[0] & 0x07) << 18) | ((p[1] & 0x3F) << 12) | ((p[2] & 0x3F) << 6) | (p[3] & 0x3F);
            p += 4;
        } else {
            c = 0xFFFD;
            p++;
        }
        if (c >= 0x10000) {
            c -= 0x10000;
            *o++ = (WCHAR)(0xD800 + (c >> 10));
            *o++ = (WCHAR)(0xDC00 + (c & 0x3FF));
        } else {
            *o++ = (WCHAR)c;
        }
    }
    *o = 0;
    *units = (int)(o - out);
    return out;
}

static int has_wildcard(const char *s)
{
    return strpbrk(s, "*?") != NULL;
}

static int is_dir(const char *path)
{
    struct stat st;
    return stat(path, &st) == 0 && S_ISDIR(st.st_mode);
}

static int exists(const char *path)
{
    struct stat st;
    return lstat(path, &st) == 0;
}

/* Splits a double-null list into names; a name with * or ? is expanded to what it matches. */
static void split_list(const WCHAR *s, int expand, int files_only, list_t *out)
{
    if (s == NULL)
        return;
    while (*s) {
        size_t n = 0;
        while (s[n])
            n++;
        char *name = utf16_to_utf8(s, n);
        /* the program names Windows paths: a backslash separates folders as "/" does here */
        for (char *c = name; *c; c++)
            if (*c == '\\')
                *c = '/';
        if (expand && has_wildcard(name)) {
            glob_t g;
            if (glob(name, 0, NULL, &g) == 0) {
                for (size_t i = 0; i < g.gl_pathc; i++) {
                    if (files_only && is_dir(g.gl_pathv[i]))
                        continue;
                    list_add(out, strdup(g.gl_pathv[i]));
                }
            }
            globfree(&g);
            free(name);
        } else {
            list_add(out, name);
        }
        s += n + 1;
    }
}

static const char *base_name(const char *path)
{
    const char *slash = strrchr(path, '/');
    return slash ? slash + 1 : path;
}

static char *join(const char *dir, const char *name)
{
    size_t n = strlen(dir);
    char *out = malloc(n + strlen(name) + 2);
    strcpy(out, dir);
    if (n == 0 || dir[n - 1] != '/')
        strcat(out, "/");
    strcat(out, name);
    return out;
}

static char *dir_name(const char *path)
{
    const char *slash = strrchr(path, '/');
    if (slash == NULL)
        return strdup(".");
    if (slash == path)
        return strdup("/");
    return strndup(path, slash - path);
}

static int make_dirs(const char *path)
{
    if (is_dir(path))
        return 0;
    char *parent = dir_name(path);
    int rc = strcmp(parent, path) != 0 ? make_dirs(parent) : 0;
    free(parent);
    if (rc == 0 && mkdir(path, 0777) != 0 && errno != EEXIST)
        rc = errno;
    return rc;
}

static int remove_tree(const char *path)
{
    struct stat st;
    if (lstat(path, &st) != 0)
        return errno;
    if (S_ISDIR(st.st_mode)) {
        DIR *d = opendir(path);
        if (d == NULL)
            return errno;
        struct dirent *e;
        int rc = 0;
        while (rc == 0 && (e = readdir(d)) != NULL) {
            if (strcmp(e->d_name, ".") == 0 || strcmp(e->d_name, "..") == 0)
                continue;
            char *child = join(path, e->d_name);
            rc = remove_tree(child);
            free(child);
        }
        closedir(d);
        if (rc == 0 && rmdir(path) != 0)
            rc = errno;
        return rc;
    }
    return unlink(path) == 0 ? 0 : errno;
}

static int copy_file(const char *src, const char *dst, const struct stat *st)
{
    int in = open(src, O_RDONLY);
    if (in < 0)
        return errno;
    int out = open(dst, O_WRONLY | O_CREAT | O_TRUNC, st->st_mode & 07777);
    if (out < 0) {
        int rc = errno;
        close(in);
        return rc;
    }
    char buf[65536];
    ssize_t n;
    int rc = 0;
    while ((n = read(in, buf, sizeof buf)) > 0) {
        char *p = buf;
        while (n > 0) {
            ssize_t w = write(out, p, n);
            if (w < 0) {
                rc = errno;
                break;
            }
            p += w;
            n -= w;
        }
        if (rc)
            break;
    }
    if (n < 0)
        rc = errno;
    close(in);
    if (close(out) != 0 && rc == 0)
        rc = errno;
    if (rc == 0) {
        /* The copy keeps the time the file was last written, as the shell's copy does. */
        struct timespec times[2] = { st->st_atim, st->st_mtim };
        utimensat(AT_FDCWD, dst, times, 0);
    }
    return rc;
}

/* Copies a file, link or folder tree; into an existing folder the contents are merged. */
static int copy_tree(const char *src, const char *dst)
{
    struct stat st;
    if (lstat(src, &st) != 0)
        return errno;
    if (S_ISDIR(st.st_mode)) {
        if (mkdir(dst, st.st_mode & 07777) != 0 && !(errno == EEXIST && is_dir(dst)))
            return errno;
        DIR *d = opendir(src);
        if (d == NULL)
            return errno;
        struct dirent *e;
        int rc = 0;
        while (rc == 0 && (e = readdir(d)) != NULL) {
            if (strcmp(e->d_name, ".") == 0 || strcmp(e->d_name, "..") == 0)
                continue;
            char *s = join(src, e->d_name), *t = join(dst, e->d_name);
            rc = copy_tree(s, t);
            free(s);
            free(t);
        }
        closedir(d);
        return rc;
    }
    if (S_ISLNK(st.st_mode)) {
        char target[PATH_MAX];
        ssize_t n = readlink(src, target, sizeof target - 1);
        if (n < 0)
            return errno;
        target[n] = 0;
        unlink(dst);
        return symlink(target, dst) == 0 ? 0 : errno;
    }
    if (is_dir(dst))
        return EISDIR;
    return copy_file(src, dst, &st);
}

static int move_tree(const char *src, const char *dst)
{
    if (rename(src, dst) == 0)
        return 0;
    /* Another file system, or a folder moved onto a folder that has content: copy, then remove. */
    if (errno != EXDEV && errno != ENOTEMPTY && errno != EEXIST)
        return errno;
    int rc = copy_tree(src, dst);
    return rc ? rc : remove_tree(src);
}

/* "Copy of name", then "Copy (2) of name", ... the first one not taken in the folder. */
static char *collision_name(const char *dst)
{
    char *dir = dir_name(dst);
    const char *name = base_name(dst);
    char *candidate = NULL;
    for (int i = 1; ; i++) {
        char buf[NAME_MAX + 32];
        if (i == 1)
            snprintf(buf, sizeof buf, "Copy of %s", name);
        else
            snprintf(buf, sizeof buf, "Copy (%d) of %s", i, name);
        free(candidate);
        candidate = join(dir, buf);
        if (!exists(candidate))
            break;
    }
    free(dir);
    return candidate;
}

static int same_file(const char *a, const char *b)
{
    struct stat sa, sb;
    return stat(a, &sa) == 0 && stat(b, &sb) == 0 && sa.st_dev == sb.st_dev && sa.st_ino == sb.st_ino;
}

static int inside(const char *dst, const char *src)
{
    char rs[PATH_MAX], rd[PATH_MAX];
    char *parent = dir_name(dst);
    int ok = realpath(src, rs) != NULL && realpath(parent, rd) != NULL;
    free(parent);
    if (!ok)
        return 0;
    size_t n = strlen(rs);
    return strncmp(rd, rs, n) == 0 && (rd[n] == '/' || rd[n] == 0);
}

static void add_mapping(list_t *old_names, list_t *new_names, const char *from, const char *to)
{
    list_add(old_names, strdup(from));
    list_add(new_names, strdup(to));
}

static int copy_or_move(SHFILEOPSTRUCTW *op, list_t *sources, list_t *old_names, list_t *new_names)
{
    list_t targets = { 0 };
    int rc = 0;
    split_list(op->pTo, 0, 0, &targets);
    if (targets.count == 0) {
        list_free(&targets);
        return ENOENT;
    }
    int multi = (op->fFlags & FOF_MULTIDESTFILES) && targets.count == sources->count;
    /* One target for all: a folder to put the items in, except a single item going to a name
     * that is not a folder, which is then the item's new name. */
    int into_folder = !multi && (sources->count > 1 || is_dir(targets.items[0]));
    if (into_folder)
        rc = make_dirs(targets.items[0]);

    for (int i = 0; rc == 0 && i < sources->count; i++) {
        const char *src = sources->items[i];
        char *dst = multi ? strdup(targets.items[i])
                  : into_folder ? join(targets.items[0], base_name(src))
                  : strdup(targets.items[0]);
        if (!exists(src)) {
            rc = ENOENT;
        } else if (is_dir(src) && inside(dst, src)) {
            rc = EINVAL; /* a folder cannot go into itself */
        } else if (exists(dst) && same_file(src, dst)) {
            /* Copying an item onto itself makes "Copy of ..."; moving it there changes nothing. */
            if (op->wFunc == FO_COPY) {
                char *renamed = collision_name(dst);
                if (op->fFlags & FOF_WANTMAPPINGHANDLE)
                    add_mapping(old_names, new_names, src, renamed);
                rc = copy_tree(src, renamed);
                free(renamed);
            }
        } else {
            if (exists(dst) && (op->fFlags & FOF_RENAMEONCOLLISION)) {
                char *renamed = collision_name(dst);
                if (op->fFlags & FOF_WANTMAPPINGHANDLE)
                    add_mapping(old_names, new_names, src, renamed);
                free(dst);
                dst = renamed;
            } else if (exists(dst) && !(is_dir(src) && is_dir(dst))) {
                /* Replacing: a file gives way to the new one; a file and a folder cannot. */
                if (is_dir(src) != is_dir(dst))
                    rc = EEXIST;
                else
                    rc = unlink(dst) == 0 ? 0 : errno;
            }
            if (rc == 0 && !into_folder) {
                /* Folders missing on the way to the new name are made, as the shell does. */
                char *parent = dir_name(dst);
                rc = make_dirs(parent);
                free(parent);
            }
            if (rc == 0)
                rc = op->wFunc == FO_COPY ? copy_tree(src, dst) : move_tree(src, dst);
        }
        free(dst);
    }
    list_free(&targets);
    return rc;
}

/* Moves an item to $XDG_DATA_HOME/Trash (default ~/.local/share/Trash) with its .trashinfo. */
static int trash(const char *path)
{
    if (!exists(path))
        return ENOENT;
    const char *data = getenv("XDG_DATA_HOME");
    char *base;
    if (data && *data) {
        base = join(data, "Trash");
    } else {
        const char *home = getenv("HOME");
        char *share = join(home ? home : "/tmp", ".local/share");
        base = join(share, "Trash");
        free(share);
    }
    char *files = join(base, "files"), *info = join(base, "info");
    int rc = make_dirs(files);
    if (rc == 0)
        rc = make_dirs(info);

    /* The absolute path of the item itself (a link is trashed, not what it points to). */
    char abs_parent[PATH_MAX];
    char *parent = dir_name(path);
    if (rc == 0 && realpath(parent, abs_parent) == NULL)
        rc = errno;
    free(parent);

    char *info_file = NULL, *trashed = NULL;
    for (int i = 1; rc == 0; i++) {
        char name[NAME_MAX + 32], info_name[NAME_MAX + 48];
        if (i == 1)
            snprintf(name, sizeof name, "%s", base_name(path));
        else
            snprintf(name, sizeof name, "%s.%d", base_name(path), i);
        snprintf(info_name, sizeof info_name, "%s.trashinfo", name);
        free(info_file);
        free(trashed);
        info_file = join(info, info_name);
        trashed = join(files, name);
        int fd = open(info_file, O_WRONLY | O_CREAT | O_EXCL, 0600);
        if (fd < 0) {
            if (errno == EEXIST)
                continue;
            rc = errno;
            break;
        }
        char *full = join(abs_parent, base_name(path));
        FILE *f = fdopen(fd, "w");
        fputs("[Trash Info]\nPath=", f);
        for (const unsigned char *p = (const unsigned char *)full; *p; p++) {
            if ((*p >= 'A' && *p <= 'Z') || (*p >= 'a' && *p <= 'z') || (*p >= '0' && *p <= '9') || strchr("/-_.~", *p))
                fputc(*p, f);
            else
                fprintf(f, "%%%02X", *p);
        }
        time_t now = time(NULL);
        char stamp[32];
        strftime(stamp, sizeof stamp, "%Y-%m-%dT%H:%M:%S", localtime(&now));
        fprintf(f, "\nDeletionDate=%s\n", stamp);
        fclose(f);
        free(full);
        rc = move_tree(path, trashed);
        if (rc != 0)
            unlink(info_file);
        break;
    }
    free(info_file);
    free(trashed);
    free(files);
    free(info);
    free(base);
    return rc;
}

int SHFileOperationW(SHFILEOPSTRUCTW *op)
{
    list_t sources = { 0 }, old_names = { 0 }, new_names = { 0 };
    int rc = 0;

    op->fAnyOperationsAborted = 0;
    op->hNameMappings = NULL;
    split_list(op->pFrom, op->wFunc != FO_RENAME, op->fFlags & FOF_FILESONLY, &sources);
    if (sources.count == 0) {
        list_free(&sources);
        return ENOENT;
    }

    switch (op->wFunc) {
    case FO_DELETE:
        for (int i = 0; rc == 0 && i < sources.count; i++)
            rc = (op->fFlags & FOF_ALLOWUNDO) ? trash(sources.items[i]) : remove_tree(sources.items[i]);
        break;
    case FO_RENAME: {
        list_t targets = { 0 };
        split_list(op->pTo, 0, 0, &targets);
        if (targets.count == 0)
            rc = ENOENT;
        else if (exists(targets.items[0]) && !same_file(sources.items[0], targets.items[0]))
            rc = EEXIST; /* the new name is taken */
        else if (rename(sources.items[0], targets.items[0]) != 0)
            rc = errno;
        list_free(&targets);
        break;
    }
    case FO_COPY:
    case FO_MOVE:
        rc = copy_or_move(op, &sources, &old_names, &new_names);
        break;
    default:
        rc = EINVAL;
        break;
    }

    if (op->fFlags & FOF_WANTMAPPINGHANDLE) {
        SHNAMEMAPPINGHANDLE *h = calloc(1, sizeof *h);
        h->uNumberOfMappings = (unsigned int)old_names.count;
        h->lpSHNameMapping = calloc(old_names.count ? old_names.count : 1, sizeof(SHNAMEMAPPINGW));
        for (int i = 0; i < old_names.count; i++) {
            h->lpSHNameMapping[i].pszOldPath = utf8_to_utf16(old_names.items[i], &h->lpSHNameMapping[i].cchOldPath);
            h->lpSHNameMapping[i].pszNewPath = utf8_to_utf16(new_names.items[i], &h->lpSHNameMapping[i].cchNewPath);
        }
        op->hNameMappings = h;
    }
    list_free(&sources);
    list_free(&old_names);
    list_free(&new_names);
    return rc;
}

void SHFreeNameMappings(void *hNameMappings)
{
    SHNAMEMAPPINGHANDLE *h = hNameMappings;
    if (h == NULL)
        return;
    for (unsigned int i = 0; i < h->uNumberOfMappings; i++) {
        free(h->lpSHNameMapping[i].pszOldPath);
        free(h->lpSHNameMapping[i].pszNewPath);
    }
    free(h->lpSHNameMapping);
    free(h);
}
