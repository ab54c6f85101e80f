/* Stand-in for kernel32's memory functions (the program's kernel32 calls all map to this library). */
#include <string.h>

void CopyMemory(void *destination, const void *source, size_t length) { memmove(destination, source, length); }
void MoveMemory(void *destination, const void *source, size_t length) { memmove(destination, source, length); }
void FillMemory(void *destination, size_t length, unsigned char fill) { memset(destination, fill, length); }
void ZeroMemory(void *destination, size_t length) { memset(destination, 0, length); }
