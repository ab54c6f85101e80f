/*
 * Serializable enumerations for photo sizes, locales and length units, each numbered implicitly
 * from zero.
 */
using System;

namespace IXVEVO.CUE.Utilities.WorldPhoto
{
    [Serializable]
    public enum PhotoSizeEnum { in2x2 = 0, 
        in2p5x3p25, Wallet, in3x4, in3p5x5, in4x6, in5x7, in6x8, in8x10, 
        in8p5x11, 
        cm21x29p7, 
        cm3p5x4p5, cm6x8, cm7x10, cm9x13, cm10x15, cm13x18, cm15x21, cm18x24, cm20x25 , 
        Card, ESize, LSize, L2Size, Mutsugiri, Hagaki,
        Decal, FullPage, Custom, PhotoSizeNone, Unused }

    [Serializable]
    public enum Locale { LOCALE_USA = 0, LOCALE_LATIN, LOCALE_ASIA, LOCALE_AUST, LOCALE_JAPAN, LOCALE_UK }

    [Serializable]
    public enum UnitEnum { Inches = 0, Centimeters, Millimeters }
}
