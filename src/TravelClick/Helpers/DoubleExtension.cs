/*
 * Formats doubles as text with exactly two decimals and a dot separator, whatever the machine
 * culture.
 */
using System.Globalization;

namespace SelleTo.TravelClick.Helpers
{
    public static class DoubleExtension
    {
        #region Extension

        public static string ToEnString(this double input)
        {
            var culture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
            // For example, 1234.5 becomes "1234.50"; the pattern has no grouping, so no thousands
            // separator appears.
            return string.Format(culture, "{0:0.00}", input);
        }
        #endregion Extension
    }
}
