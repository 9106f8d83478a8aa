/*
 * Deletes files older than a given number of days with chosen extensions from one directory,
 * logging each deletion.
 */
using log4net;

using System;
using System.Collections.Generic;
using System.IO;

namespace SelleTo.TravelClick.Helpers
{
    public static class FileHelper
    {
        #region Static Methode

        /// <summary>
        /// Only the top level of the directory is searched, and a missing directory returns without
        /// doing anything. FileInfo.Extension includes the leading dot, and List.Contains compares
        /// case-sensitively, so the list needs entries like ".log", not "log" or ".LOG".
        /// </summary>
        public static void RemoveFilesOlderThan(DirectoryInfo directory, int nbDays, List<string> extensions)
        {
            if (!directory.Exists)
            {
                return;
            }

            string[] filesToDelete = Directory.GetFiles(directory.FullName);

            foreach (var fic in filesToDelete)
            {
                var fi = new FileInfo(fic);

                // Age is judged by creation time: with nbDays 7, a file created eight days ago is
                // deleted and one created six days ago is kept.
                if (fi.CreationTime < DateTime.Now.AddDays(-nbDays) && extensions.Contains(fi.Extension))
                {
                    log.InfoFormat("Suppression de <{0}>", fi.FullName);
                    fi.Delete();
                }
            }
        }

        private static readonly ILog log = LogManager.GetLogger
            (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion Static Methode
    }
}
