/* Stand-in for kernel32.dll GetDiskFreeSpaceEx, which the image vault (ImageVault) calls for the
 * free space of the drive that holds the vault. The path comes in as UTF-8; the figures are those
 * of the file system that holds it: the space this user may use, its size and its free space. */
#include <sys/statvfs.h>

#define EXPORT __attribute__((visibility("default")))

EXPORT unsigned int GetDiskFreeSpaceEx(const char *directoryName, unsigned long long *freeBytesAvailableToCaller,
	unsigned long long *totalNumberOfBytes, unsigned long long *totalNumberOfFreeBytes)
{
	struct statvfs fs;
	if (directoryName == 0 || statvfs(directoryName, &fs) != 0)
		return 0;
	if (freeBytesAvailableToCaller)
		*freeBytesAvailableToCaller = (unsigned long long)fs.f_bavail * fs.f_frsize;
	if (totalNumberOfBytes)
		*totalNumberOfBytes = (unsigned long long)fs.f_blocks * fs.f_frsize;
	if (totalNumberOfFreeBytes)
		*totalNumberOfFreeBytes = (unsigned long long)fs.f_bfree * fs.f_frsize;
	return 1;
}
