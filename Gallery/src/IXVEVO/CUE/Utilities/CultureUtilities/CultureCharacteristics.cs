using System;

using IXVEVO.CUE.Utilities.Win32;


// CultureUtilities
namespace IXVEVO.CUE.Utilities.CultureUtilities
{
    /// <summary>
    /// <para>
    /// CultureCharacteristics class provides a set of method to 
    /// determine various culture cheracteristics.
    /// </para>
    /// </summary>
    public sealed class CultureCharacteristics
    {
        /////////////////////////////////////////////////////////////////
        //
        // Constructors
        //
        /////////////////////////////////////////////////////////////////
        /// <summary>
        /// The class constructor.
        /// </summary>
        ///
        /// <remarks>
        /// CultureCharacteristics() made private to ensure class should 
        /// not be instantiated.
        /// </remarks>
        private CultureCharacteristics()
        {
        }


        /////////////////////////////////////////////////////////////////
        //
        // Public Static Methods
        //
        /////////////////////////////////////////////////////////////////
        /// <summary>
        /// The UsesMetricPaperSizes() method.
        /// </summary>
        ///
        /// <returns>
        /// True if using metric paper sizes, and false otherwise.
        /// </returns>
        ///
        /// <remarks>
        /// Determines if the currently configured demographics value
        /// is using metric paper sizes.
        /// </remarks>
        public static bool UsesMetricPaperSizes()
        {
            bool        _fRetVal    = false;
            // The value is read from the "intl" section of the Windows profile. When the key is
            // absent it defaults to 0, which counts as inch-based.
            UInt32      _uiCountry  = NativeKernel32.GetProfileInt("intl", "iCountry", 0);

            switch(_uiCountry)
            {
                /////////////////////////////////////////////////////////
                // We know the following are inch only countries...
                ///
                case NativeKernel32.CTRY_DEFAULT:
                case NativeKernel32.CTRY_UNITED_STATES:
                case NativeKernel32.CTRY_CANADA:
                    _fRetVal = false;
                    break;

                /////////////////////////////////////////////////////////
                // We know the folowing are Metric countries...
                ///
                case NativeKernel32.CTRY_MEXICO:
                case NativeKernel32.CTRY_BRAZIL:
                    _fRetVal = true;
                    break;

                /////////////////////////////////////////////////////////
                // Country codes 50-59 and 500-599 are treated as inch
                // only countries; the rest are assumed to be Metric.
                ///
                default:
                    // This range test runs only after 52 and 55 have been matched above, so those
                    // two stay metric although they fall inside 50 to 59. Every value outside the
                    // listed codes and ranges counts as metric.
                    if((_uiCountry >= 50 && _uiCountry < 60) ||
                        (_uiCountry >= 500 && _uiCountry < 600))
                    {
                        _fRetVal = false;
                    }
                    else
                    {
                        _fRetVal = true;
                    }
                    break;
            }

             return _fRetVal;
        }
    }
}
