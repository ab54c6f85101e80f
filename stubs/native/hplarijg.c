/* Stand-in for the vendor's native JPEG artifact reduction library HPLARIJG.DLL (called by
 * ArtifactReduction class). The vendor's algorithm is not available: cuemain reports success and
 * leaves the output buffer as it is, and the size limits are 0, so OkayToArtifactReduce finds no
 * image this stand-in could reduce. */

#define EXPORT __attribute__((visibility("default")))

EXPORT int cuemain(void *outBuf, const char *fileName)
{
    return 0; /* ARErrorCode.Success */
}

EXPORT int ARMaxRows(void)
{
    return 0;
}

EXPORT int ARMaxCols(void)
{
    return 0;
}
