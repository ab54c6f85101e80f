/*
 * Stand-in for the kernel32.dll path functions the program calls (GetDriveType, GetShortPathName,
 * GetLongPathName, GetFullPathName), for Mono on Linux where kernel32 does not exist. Strings come in
 * and go out as UTF-8 (Mono marshals CharSet.Ansi/Auto strings so on Linux). Linux has no 8.3 names,
 * so a path's short and long forms are the path itself; the drive type is told from the file system
 * that holds the path.
 *
 * Built with the other native/kernel32*.c files into the kernel32 stand-in library (Stubs.csproj).
 */
#define _GNU_SOURCE
#include <errno.h>
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/statfs.h>
#include <sys/sysmacros.h>
#include <unistd.h>

#define DRIVE_UNKNOWN     0
#define DRIVE_NO_ROOT_DIR 1
#define DRIVE_REMOVABLE   2
#define DRIVE_FIXED       3
#define DRIVE_REMOTE      4
#define DRIVE_CDROM       5
#define DRIVE_RAMDISK     6

/* Copies src into buf when it fits (with its terminator): returns its length, else the size buf needs. */
static int copy_result(const char *src, char *buf, int cch)
{
	int len = (int)strlen(src);
	if (buf == NULL || cch <= len)
		return len + 1;
	memcpy(buf, src, len + 1);
	return len;
}

/* 1 when the block device of the file system is marked removable in sysfs. */
static int is_removable(dev_t dev)
{
	char path[128];
	FILE *f;
	int c = '0';
	/* a partition's flag is on its disk, one level up */
	snprintf(path, sizeof path, "/sys/dev/block/%u:%u/removable", major(dev), minor(dev));
	f = fopen(path, "r");
	if (f == NULL) {
		snprintf(path, sizeof path, "/sys/dev/block/%u:%u/../removable", major(dev), minor(dev));
		f = fopen(path, "r");
	}
	if (f == NULL)
		return 0;
	c = fgetc(f);
	fclose(f);
	return c == '1';
}

unsigned int GetDriveType(const char *root)
{
	struct statfs fs;
	struct stat st;
	char cwd[PATH_MAX];
	if (root == NULL || root[0] == '\0') {
		if (getcwd(cwd, sizeof cwd) == NULL)
			return DRIVE_UNKNOWN;
		root = cwd;
	}
	if (stat(root, &st) != 0 || !S_ISDIR(st.st_mode))
		return DRIVE_NO_ROOT_DIR;
	if (statfs(root, &fs) != 0)
		return DRIVE_UNKNOWN;
	switch ((unsigned long)fs.f_type) {
	case 0x6969:        /* NFS */
	case 0x517B:        /* SMB */
	case 0xFF534D42:    /* CIFS */
	case 0xFE534D42:    /* SMB2 */
	case 0x73757245:    /* Coda */
	case 0x5346414F:    /* AFS */
		return DRIVE_REMOTE;
	case 0x9660:        /* ISO 9660 */
	case 0x15013346:    /* UDF */
		return DRIVE_CDROM;
	case 0x01021994:    /* tmpfs */
	case 0x858458F6:    /* ramfs */
		return DRIVE_RAMDISK;
	}
	return is_removable(st.st_dev) ? DRIVE_REMOVABLE : DRIVE_FIXED;
}

/* The short form of an existing path: the path itself. */
int GetShortPathName(const char *longPath, char *buf, int cch)
{
	if (longPath == NULL || access(longPath, F_OK) != 0) {
		errno = ENOENT;
		return 0;
	}
	return copy_result(longPath, buf, cch);
}

/* The long form of an existing path: the path itself. */
int GetLongPathName(const char *shortPath, char *buf, int cch)
{
	return GetShortPathName(shortPath, buf, cch);
}

/*
 * The absolute form of a path, made against the current folder and with "." and ".." taken out, as
 * text (the path need not exist). filePart, when given, gets the place of the last name in buf, or
 * NULL when the path ends in a separator.
 */
int GetFullPathName(const char *name, int cch, char *buf, char **filePart)
{
	char full[PATH_MAX * 2];
	char out[PATH_MAX * 2];
	size_t n = 0;
	const char *p;
	if (name == NULL || name[0] == '\0')
		return 0;
	if (name[0] == '/')
		snprintf(full, sizeof full, "%s", name);
	else {
		char cwd[PATH_MAX];
		if (getcwd(cwd, sizeof cwd) == NULL)
			return 0;
		snprintf(full, sizeof full, "%s/%s", cwd, name);
	}
	out[0] = '\0';
	for (p = full; *p; ) {
		const char *end;
		size_t seg;
		while (*p == '/')
			p++;
		if (*p == '\0')
			break;
		end = strchr(p, '/');
		seg = end ? (size_t)(end - p) : strlen(p);
		if (seg == 1 && p[0] == '.') {
			/* nothing */
		} else if (seg == 2 && p[0] == '.' && p[1] == '.') {
			while (n > 0 && out[n - 1] != '/')
				n--;
			if (n > 0)
				n--;
			out[n] = '\0';
		} else if (n + 1 + seg < sizeof out) {
			out[n++] = '/';
			memcpy(out + n, p, seg);
			n += seg;
			out[n] = '\0';
		}
		p += seg;
	}
	if (n == 0) {
		out[0] = '/';
		out[1] = '\0';
		n = 1;
	}
	/* a name ending in a separator keeps it, as on Windows */
	if (full[strlen(full) - 1] == '/' && n > 1 && n + 1 < sizeof out) {
		out[n++] = '/';
		out[n] = '\0';
	}
	n = (size_t)copy_result(out, buf, cch);
	if (filePart != NULL && buf != NULL && (int)n < cch) {
		p = strrchr(buf, '/');
		*filePart = (p != NULL && p[1] != '\0') ? (char *)p + 1 : NULL;
	}
	return (int)n;
}
