/*
 * Returns the current Unix time in whole seconds.
 */
using System;

namespace SelleTo.TravelClick.Helpers
{
    public class TimeStamp
    {
        #region Static Methode

        public static double UnixTimeStampUTC()
        {
            DateTime dateTimelocal = DateTime.Now;            //Get now local time
            DateTime dateTimeUTC = dateTimelocal.ToUniversalTime();

            // The origin has an unspecified Kind and is treated as UTC here, because the local
            // time is converted to UTC first. Truncate then drops the fractional part, so 100.9
            // elapsed seconds yields 100.
            DateTime origin = new DateTime(1970, 1, 1);       //Unix.. Things
            TimeSpan diff = dateTimeUTC.Subtract(origin);
            return Math.Truncate(diff.TotalSeconds);
        }
        #endregion Static Methode
    }
}
