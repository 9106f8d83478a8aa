using System;

namespace SelleTo.TravelClick.Helpers
{
    public class TravelClickHelper
    {
        #region Static Methode

        /// <summary>
        /// All ids draw their eight-digit part from one shared Random, seeded once, so ids made
        /// within the same second still differ.
        /// </summary>
        private static readonly Random rand = new Random();

        public static string GenerateNamedId(string name)
        {
            // The upper bound is exclusive, so the suffix runs 10000000 to 99999998 and always has
            // eight digits.
            lock (rand)
                return $"{name}-{TimeStamp.UnixTimeStampUTC()}-{rand.Next(10000000,99999999)}";
        }

        public static string GenerateMessageId()
        {
            // For example "MID-1700000000-1-12345678".
            lock (rand)
                return $"MID-{TimeStamp.UnixTimeStampUTC()}-1-{rand.Next(10000000, 99999999)}";
        }

        public static string GenerateConversationId()
        {
            lock (rand)
                return $"CID-{TimeStamp.UnixTimeStampUTC()}-1-{rand.Next(10000000, 99999999)}";
        }

        public static string GenerateEchoToken()
        {
            lock (rand)
                return $"RIT{TimeStamp.UnixTimeStampUTC()}{rand.Next(10000000, 99999999)}";
        }

        public static string GenerateUniqueID()
        {
            lock (rand)
                return $"{TimeStamp.UnixTimeStampUTC()}{rand.Next(10000000, 99999999)}";
        }
        #endregion Static Methode
    }
}
