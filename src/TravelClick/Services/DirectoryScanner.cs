using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SelleTo.TravelClick.Services
{
    /// <summary>
    /// Finds the files to send and moves them between the folders of the configuration.
    /// </summary>
    public class DirectoryScanner
    {
        public static DirectoryScanner Instance { get; } = new DirectoryScanner();

        private LinkITSettings Folders { get { return LinkITConfig.Instance.LinkIT; } }

        /// <summary>
        /// The .xml files of the to-send folder, oldest first, each with its path relative to
        /// that folder.
        /// </summary>
        public Dictionary<FileInfo, string> FetchFilesToSend(bool includeSubFolders)
        {
            Dictionary<FileInfo, string> files = new Dictionary<FileInfo, string>();
            DirectoryInfo root = new DirectoryInfo(Folders.ToSendDir);
            if (!root.Exists)
            {
                return files;
            }
            SearchOption option = includeSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            foreach (FileInfo fi in root.GetFiles("*.xml", option).OrderBy(f => f.LastWriteTime))
            {
                files.Add(fi, fi.FullName.Substring(root.FullName.Length).TrimStart(Path.DirectorySeparatorChar));
            }
            return files;
        }

        public FileInfo MoveFileToProcessingFolder(FileInfo fileInfo)
        {
            return MoveFile(fileInfo, Folders.ProcessingDir);
        }

        public FileInfo MoveFileToSentFolder(FileInfo fileInfo)
        {
            return MoveFile(fileInfo, Folders.SentDir);
        }

        public FileInfo MoveFileToErrorFolder(FileInfo fileInfo)
        {
            return MoveFile(fileInfo, Folders.ErrorDir);
        }

        public string FileInSentFolder(string name)
        {
            return Path.Combine(new DirectoryInfo(Folders.SentDir).FullName, name);
        }

        /// <summary>
        /// A file of the same name in the folder is replaced.
        /// </summary>
        private static FileInfo MoveFile(FileInfo fileInfo, string folder)
        {
            FileInfo target = new FileInfo(Path.Combine(folder, fileInfo.Name));
            if (target.Exists)
            {
                target.Delete();
            }
            fileInfo.MoveTo(target.FullName);
            return new FileInfo(target.FullName);
        }
    }
}
