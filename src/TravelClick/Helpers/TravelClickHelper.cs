using System;

namespace SelleTo.TravelClick.Helpers
{
    public class TravelClickHelper
    {
        #region Static Methode

        /// <summary>
        /// Each call seeds a new Random from the clock, so calls close together can get the same
        /// eight-digit part. Within one second the whole id can then repeat.
        /// </summary>
        public static string GenerateNamedId(string name)
        {
            Random rand = new Random();
            // The upper bound is exclusive, so the suffix runs 10000000 to 99999998 and always has
            // eight digits.
            return $"{name}-{TimeStamp.UnixTimeStampUTC()}-{rand.Next(10000000,99999999)}";
        }

        public static string GenerateMessageId()
        {
            Random rand = new Random();
            // The {1} inserts a literal 1, e.g. "MID-1700000000-1-12345678".
            return $"MID-{TimeStamp.UnixTimeStampUTC()}-{1}-{rand.Next(10000000, 99999999)}";
        }

        public static string GenerateConversationId()
        {
            Random rand = new Random();
            return $"CID-{TimeStamp.UnixTimeStampUTC()}-{1}-{rand.Next(10000000, 99999999)}";
        }

        public static string GenerateEchoToken()
        {
            Random rand = new Random();
            return $"RIT{TimeStamp.UnixTimeStampUTC()}{rand.Next(10000000, 99999999)}";
        }

        public static string GenerateUniqueID()
        {
            Random rand = new Random();
            return $"{TimeStamp.UnixTimeStampUTC()}{rand.Next(10000000, 99999999)}";
        }
        #endregion Static Methode
    }
}
