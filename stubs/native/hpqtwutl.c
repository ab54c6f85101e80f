/* Stand-in for the vendor's TWAIN utility DLL (its export GetContextIDFromTWAINDS, mapped by Gallery.exe.config): it
   gives the device context ID that belongs to a TWAIN data source, for the data sources of the vendor's own devices,
   whose scans the vendor's scan tool takes over. A device's installer records that pairing; here the pairs are read
   from the text file named by the environment variable GALLERY_TWAIN_CONTEXTS, one "data source name=context ID" a
   line. Returns 0 and the context ID on a match, ERROR_NOT_FOUND for any other data source (no file: no such devices),
   ERROR_INSUFFICIENT_BUFFER when the ID does not fit the buffer (size in bytes, the end 0 included). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_SUCCESS 0u
#define ERROR_INSUFFICIENT_BUFFER 122u
#define ERROR_NOT_FOUND 1168u

unsigned int GetContextIDFromTWAINDS(const char *dsName, char *contextID, unsigned int bufSizeInBytes)
{
	const char *pairsFile = getenv("GALLERY_TWAIN_CONTEXTS");
	char line[1024];
	unsigned int result = ERROR_NOT_FOUND;
	FILE *pairs;

	if (dsName == NULL || pairsFile == NULL || (pairs = fopen(pairsFile, "r")) == NULL)
		return ERROR_NOT_FOUND;
	while (fgets(line, sizeof line, pairs) != NULL)
	{
		char *separator = strchr(line, '=');
		size_t length;

		if (separator == NULL)
			continue;
		*separator = '\0';
		if (strcmp(line, dsName) != 0)
			continue;
		length = strcspn(separator + 1, "\r\n");
		if (contextID == NULL || length + 1 > bufSizeInBytes)
		{
			result = ERROR_INSUFFICIENT_BUFFER;
		}
		else
		{
			memcpy(contextID, separator + 1, length);
			contextID[length] = '\0';
			result = ERROR_SUCCESS;
		}
		break;
	}
	fclose(pairs);
	return result;
}
