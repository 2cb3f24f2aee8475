// Stand-in for the Welririx framework, which cannot be had: written from the callers in src/,
// with only the members they call. It is not the framework.
using System;
using System.Globalization;

namespace Welririx.Core.Business
{
    /// <summary>
    /// The values that stand for "no value" in business data.
    /// </summary>
    public static class NullDefault
    {
        public const int IntDefault = int.MinValue;
    }

    /// <summary>
    /// Conversions of business values.
    /// </summary>
    public static class Converter
    {
        /// <summary>
        /// The value as invariant text; null gives an empty string.
        /// </summary>
        public static string CastToString(object p_Value)
        {
            return Convert.ToString(p_Value, CultureInfo.InvariantCulture);
        }
    }
}
