/*
 * Stand-in for the kernel32.dll volume function the program calls (GetVolumeInformation), for Mono on
 * Linux where kernel32 does not exist. The volume is the file system that holds the path: its name is
 * the label udev gives its block device (/dev/disk/by-label), empty when it has none; its file system
 * name is the mount's type, its serial number the device number, its longest name the file system's.
 *
 * Built with the other native/kernel32*.c files into the kernel32 stand-in library (Stubs.csproj).
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <errno.h>
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/statvfs.h>
#include <sys/sysmacros.h>
#include <unistd.h>

static void copy_text(const char *src, char *buf, int cch)
{
	if (buf == NULL || cch <= 0)
		return;
	strncpy(buf, src, cch - 1);
	buf[cch - 1] = '\0';
}

/* The type of the mount whose device is dev (/proc/self/mountinfo: "id parent major:minor ... - type source ..."). */
static void mount_type(dev_t dev, char *type, size_t size)
{
	char line[4096];
	FILE *f = fopen("/proc/self/mountinfo", "r");
	type[0] = '\0';
	if (f == NULL)
		return;
	while (fgets(line, sizeof line, f) != NULL) {
		unsigned int maj, min;
		char *dash;
		if (sscanf(line, "%*s %*s %u:%u", &maj, &min) != 2 || makedev(maj, min) != dev)
			continue;
		dash = strstr(line, " - ");
		if (dash != NULL && sscanf(dash + 3, "%63s", type) == 1)
			break;
	}
	fclose(f);
	(void)size;
}

/* The label of the block device dev, from the links in /dev/disk/by-label (empty when none). */
static void device_label(dev_t dev, char *label, size_t size)
{
	DIR *d = opendir("/dev/disk/by-label");
	struct dirent *e;
	label[0] = '\0';
	if (d == NULL)
		return;
	while ((e = readdir(d)) != NULL) {
		char path[PATH_MAX];
		struct stat st;
		if (e->d_name[0] == '.')
			continue;
		snprintf(path, sizeof path, "/dev/disk/by-label/%s", e->d_name);
		if (stat(path, &st) == 0 && S_ISBLK(st.st_mode) && st.st_rdev == dev) {
			strncpy(label, e->d_name, size - 1);
			label[size - 1] = '\0';
			break;
		}
	}
	closedir(d);
}

int GetVolumeInformation(const char *root, char *volumeName, int volumeNameSize, int *serialNumber,
	int *maximumComponentLength, int *fileSystemFlags, char *fileSystemName, int fileSystemNameSize)
{
	struct stat st;
	struct statvfs vfs;
	char label[256], type[64];
	char cwd[PATH_MAX];
	if (root == NULL || root[0] == '\0') {
		if (getcwd(cwd, sizeof cwd) == NULL)
			return 0;
		root = cwd;
	}
	if (stat(root, &st) != 0 || !S_ISDIR(st.st_mode) || statvfs(root, &vfs) != 0) {
		errno = ENOENT;
		return 0;
	}
	device_label(st.st_dev, label, sizeof label);
	mount_type(st.st_dev, type, sizeof type);
	copy_text(label, volumeName, volumeNameSize);
	copy_text(type, fileSystemName, fileSystemNameSize);
	if (serialNumber != NULL)
		*serialNumber = (int)st.st_dev;
	if (maximumComponentLength != NULL)
		*maximumComponentLength = (int)vfs.f_namemax;
	if (fileSystemFlags != NULL)
		*fileSystemFlags = 0;
	return 1;
}
