/*
 * Parse helpers that return a caller-supplied default instead of throwing when text cannot be
 * converted.
 */
using System;
using System.Globalization;

namespace SelleTo.TravelClick.Helpers
{
    public static class StringExtension
    {
        #region Extension

        /// <summary>
        /// Uses the current culture; null, empty or out-of-range text gives defaultValue.
        /// </summary>
        public static int StrToIntDef(this string value, int defaultValue = 0)
        {
            return int.TryParse(value, out int result) ? result : defaultValue;
        }

        /// <summary>
        /// Parses in the invariant culture with an exact format; null or a placeholder such as "?"
        /// gives defaultValue.
        /// </summary>
        public static DateTime StrToDateTimeDef(this string value, string format, DateTime defaultValue = default(DateTime))
        {
            bool conv = DateTime.TryParseExact(value,
                format,
                CultureInfo.InvariantCulture,
                DateTimeStyles.None, out DateTime result);

            return conv ? result : defaultValue;
        }

        public static double StrToDoubleDef(this string value, double defaultValue = 0)
        {
            if (value != null)
            {
                // Double.TryParse EN-US
                var ciUS = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

                // Commas become dots before parsing as en-US, so "12,50" and "12.50" both give
                // 12.5. "1,234.56" becomes "1.234.56", which fails and gives the default. Signs
                // are not allowed by these styles, so "-5" also gives the default.
                string s = value.Replace(",", ".");

                bool conv = Double.TryParse(s, NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands, ciUS, out double result);
                if (conv)
                {
                    return result;
                }
            }

            return defaultValue;
        }
        #endregion Extension
    }
}
