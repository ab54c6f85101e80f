/* Stand-in for kernel32's CopyMemory (the program's kernel32 calls all map to this library). The callers pass the
   length as a 32-bit int. */
#include <string.h>

void CopyMemory(void *destination, const void *source, int length) { memmove(destination, source, length); }
