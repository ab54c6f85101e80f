/* Stand-in for the vendor's native photo enhancement library hpqfmt01.dll (called by Fermat
 * class): automatic contrast (ACE/LACE), fade restore, red-eye, colour shifts, greyscale and art
 * filters on a 24/32-bit pixel buffer. The vendor's algorithms are not available: each function
 * here reports success and leaves the pixels as they are, and each estimate finds nothing (values
 * that change nothing, no red-eye rectangles). */

#define EXPORT __attribute__((visibility("default")))

typedef int BOOL;

EXPORT BOOL EstimateACE(int *z1, int *z9, int *midTone, double *contrastGamma,
                        void *imageData, unsigned width, unsigned height, unsigned bitsPerPixel)
{
    /* The full 0..255 range with a neutral mid tone and gamma: no stretch. */
    *z1 = 0;
    *z9 = 255;
    *midTone = 128;
    *contrastGamma = 1.0;
    return 1;
}

EXPORT BOOL ApplyACE(int z1, int z9, int midTone, double contrastGamma,
                     void *imageData, unsigned width, unsigned height, unsigned bitsPerPixel)
{
    return 1;
}

EXPORT BOOL AutoApplyACE(void *imageData, unsigned width, unsigned height, unsigned bitsPerPixel)
{
    return 1;
}

EXPORT BOOL EstimateLACE(int *strength, int *midTone,
                         void *imageData, unsigned width, unsigned height, unsigned bitsPerPixel)
{
    *strength = 0;
    *midTone = 128;
    return 1;
}

EXPORT BOOL ApplyLACE(int strength, int midTone,
                      void *imageData, unsigned width, unsigned height, unsigned bitsPerPixel)
{
    return 1;
}

EXPORT BOOL AutoApplyLACE(void *imageData, unsigned width, unsigned height, unsigned bitsPerPixel)
{
    return 1;
}

EXPORT BOOL AutoApplyFadeRestore(void *imageData, unsigned width, unsigned height, unsigned bitsPerPixel)
{
    return 1;
}

/* The caller's buffer: slot 0 > 5 would announce rectangles; 0 announces none. */
EXPORT BOOL ReEstimateRedEye(int *redEyeRectangles,
                             void *imageData, unsigned width, unsigned height, unsigned bitsPerPixel)
{
    if (redEyeRectangles)
        redEyeRectangles[0] = 0;
    return 1;
}

EXPORT BOOL ApplyRedEye(int *redEyeRectangles,
                        void *imageData, unsigned width, unsigned height, unsigned bitsPerPixel)
{
    return 1;
}

EXPORT BOOL AutoApplyRedEye(void *imageData, unsigned width, unsigned height, unsigned bitsPerPixel)
{
    return 1;
}

EXPORT BOOL ApplyColorTemperatureShift(double miredShift,
                                       void *imageData, unsigned width, unsigned height, unsigned bitsPerPixel)
{
    return 1;
}

EXPORT BOOL EstimateColorHueShift(double *hueShiftAngle, double *hueShiftMagnitude, int r, int g, int b)
{
    *hueShiftAngle = 0.0;
    *hueShiftMagnitude = 0.0;
    return 1;
}

EXPORT BOOL ApplyColorHueShift(double hueShiftAngle, double hueShiftMagnitude,
                               void *imageData, unsigned width, unsigned height, unsigned bitsPerPixel)
{
    return 1;
}

EXPORT BOOL ApplyColorSaturationShift(double saturationShiftFactor,
                                      void *imageData, unsigned width, unsigned height, unsigned bitsPerPixel)
{
    return 1;
}

EXPORT BOOL ConvertToGrayscale(int r, int g, int b, int c, int m, int y,
                               void *imageData, unsigned width, unsigned height, unsigned bitsPerPixel)
{
    return 1;
}

#define EFFECT(name) \
    EXPORT BOOL name(void *imageData, unsigned width, unsigned height, unsigned bitsPerPixel) { return 1; }

EFFECT(ApplySepia)
EFFECT(ApplyAntique)
EFFECT(ApplyLitho)
EFFECT(ApplySolarize)
EFFECT(ApplySoftGlow)
EFFECT(ApplyWatercolor)
EFFECT(ApplyMetallic)
EFFECT(ApplyCartoon)
EFFECT(ApplyPosterize)
EFFECT(ApplySketch)
EFFECT(ApplyVivid)
