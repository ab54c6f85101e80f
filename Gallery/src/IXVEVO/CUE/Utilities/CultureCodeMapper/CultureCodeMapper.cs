/*
 * Translates three-letter culture codes into .NET culture names through a fixed chain of
 * case-insensitive comparisons, returning the first match or null when no entry matches. It holds
 * no state, and the private constructor leaves the static method as the only way in.
 */
using System;


// CultureUtilities
namespace IXVEVO.CUE.Utilities.CultureCodeMapper
{
    /// <summary>
    /// <para>
    /// CultureCodeMapper class provides a set of method to 
    /// map Microsoft culture code to .Net culture code.
    /// </para>
    /// </summary>
    public sealed class CultureCodeMapper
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
        /// CultureCodeMapper() made private to ensure class should 
        /// not be instantiated.
        /// </remarks>
        private CultureCodeMapper()
        {
        }


        /////////////////////////////////////////////////////////////////
        //
        // Public Static Methods
        //
        /////////////////////////////////////////////////////////////////
        /// <summary>
        /// The GetDotNetCulture() method.
        /// </summary>
        ///
        /// <returns>
        /// The culture code.
        /// </returns>
        ///
        ///<param name="culture">A string containing the culture code.</param>
        /// 
        /// <remarks>
        /// Gets the .Net culture code for Microsoft culture code.
        /// </remarks>
        public static string GetDotNetCulture(string culture)
        {
            // The tests run in order and each one returns as soon as it matches, so at most one
            // result is produced. Codes are compared with the invariant culture and case ignored,
            // so ENU, enu and Enu all give en.
            try
            {
                if (String.Compare(culture, "enu", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return "en";
                }
                if (String.Compare(culture, "csy", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return "cs";
                }
                if (String.Compare(culture, "dan", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    // Most entries return a neutral name such as en or de, but a few, like this
                    // one, return a name that includes a region; callers get back exactly the
                    // string listed.
                    return "da-DK";
                }
                if (String.Compare(culture, "deu", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return "de";
                }
                if (String.Compare(culture, "ell", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return "el-GR";
                }
                if (String.Compare(culture, "esn", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return "es";
                }
                if (String.Compare(culture, "fin", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return "fi";
                }
                if (String.Compare(culture, "fra", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return "fr";
                }
                if (String.Compare(culture, "hun", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return "hu";
                }
                if (String.Compare(culture, "ita", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return "it";
                }
                if (String.Compare(culture, "jpn", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return "ja";
                }
                if (String.Compare(culture, "kor", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return "ko";
                }
                if (String.Compare(culture, "nld", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return "nl";
                }
                if (String.Compare(culture, "nob", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return "no";
                }
                if (String.Compare(culture, "plk", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return "pl";
                }
                if (String.Compare(culture, "ptb", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    // The string is returned exactly as written, with the region part in lower
                    // case.
                    return "pt-br";
                }
                if (String.Compare(culture, "rus", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return "ru";
                }
                if (String.Compare(culture, "sve", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return "sv";
                }
                if (String.Compare(culture, "trk", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return "tr";
                }
                // The last two entries return zh-CHS and zh-CHT exactly as written.
                if (String.Compare(culture, "chs", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return "zh-CHS";
                }
                if (String.Compare(culture, "cht", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return "zh-CHT";
                }
            }
            catch(Exception)
            {
                // Any exception raised during the comparisons is mapped to null, the same result
                // as an unknown code.
                return null;
            }

            // This line is reached for any code not listed, including null. String.Compare orders
            // null before every string without throwing, so a null culture falls through every
            // test and returns null.
            return null;
        }
    }
}
