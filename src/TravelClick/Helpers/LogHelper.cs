/*
 * Extension methods on a log4net logger that echo each message to the console and then write it to
 * the log. WARNING: and ERROR: prefixes are added only on the console line.
 */
using log4net;

using System;

namespace SelleTo.TravelClick.Helpers
{
    public static class LogHelper
    {
        #region Extension

        public static void LogInfo(this ILog log, string message)
        {
            Console.WriteLine(message);
            log.Info(message);
        }

        public static void LogInfoFormat(this ILog log, string message, params object[] args)
        {
            // The message is a composite format string for both the console and InfoFormat, so
            // literal braces in it must be doubled.
            Console.WriteLine(message, args);
            log.InfoFormat(message, args);
        }

        public static void LogWarning(this ILog log, string message)
        {
            Console.WriteLine("WARNING: " + message);
            log.Warn(message);
        }

        public static void LogWarningFormat(this ILog log, string message, params object[] args)
        {
            // The prefix is joined to the format string before formatting; it has no placeholders,
            // so argument indices are unaffected.
            Console.WriteLine("WARNING: " + message, args);
            log.WarnFormat(message, args);
        }

        public static void LogError(this ILog log, Exception exception)
        {
            // The console shows only the exception message, while the log receives the exception
            // object itself.
            Console.WriteLine("ERROR: " + exception.Message);
            log.Error(exception);
        }

        public static void LogError(this ILog log, string message)
        {
            Console.WriteLine("ERROR: " + message);
            log.Error(message);
        }

        public static void LogErrorFormat(this ILog log, string message, params object[] args)
        {
            Console.WriteLine("ERROR: " + message, args);
            log.ErrorFormat(message, args);
        }
        #endregion Extension
    }
}
