/*
 * Entry point that either opens the WinForms window or runs one batch operation chosen on the
 * command line. It attaches to the parent console, forces TLS 1.2, configures log4net, then lets
 * CommandLineHelper pick the mode. Almost every batch mode first loads the LinkITConfig singleton
 * through ReadConfiguration. Sending moves each file from processing to the sent or error folder
 * through DirectoryScanner and converts Rate or Inventory data to TravelClick XML before upload.
 * After any batch mode, Purge deletes old files. When a parent console was attached, an Enter
 * keystroke is sent before exit.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using SelleTo.TravelClick.Helpers;
using SelleTo.TravelClick.Models;
using SelleTo.TravelClick.Services;
using SelleTo.ZalvarenLayer;

namespace SelleTo
{
    class Program
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Program));

        /// <summary>
        /// A process id of -1 tells AttachConsole to use the console of the parent process.
        /// </summary>
        const int ATTACH_PARENT_PROCESS = -1;

        [DllImport("kernel32.dll")]
        static extern bool AttachConsole(int dwProcessId);

        [DllImport("kernel32.dll")]
        static extern bool FreeConsole();

        /// <summary>
        /// Returns whether the config file exists, not whether it loaded. An invalid XML file is
        /// logged and the exception swallowed, so callers still get true and go on with whatever
        /// the singleton holds.
        /// </summary>
        private static bool ReadConfiguration()
        {
            FileInfo fi = LinkITConfig.Instance.Fi;
            Console.WriteLine(fi.FullName);
            if (fi.Exists)
            {
                Console.WriteLine("Configuration: {0}", fi.Name);
                log.DebugFormat("Configuration: {0}", fi.Name);
                try
                {
                    LinkITConfig.Instance.Load();
                }
                catch (Exception e)
                {
                    log.ErrorFormat("Fichier de configuration Xml invalide: {0}", e.Message);
                    Console.WriteLine("Fichier de configuration Xml invalide: {0}", e.Message);
                }
            }
            else
            {
                Console.WriteLine("ERREUR: Configuration: {0} non trouvée !", fi.Name);
                log.ErrorFormat("Configuration: {0} non trouvée !", fi.Name);
            }
            return fi.Exists;
        }

        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            // see if we need to attach to a parent process
            // (if user started in command line mode from a command prompt)
            // if so, enables writing to its console
            bool hasAttachedToProcess = AttachConsole(ATTACH_PARENT_PROCESS);

            // Set before any service is created so that every later HTTPS call in the process uses
            // TLS 1.2.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // The log config name comes from the process name and is looked up in the current
            // directory, not the executable's folder. For a process named "SelleTo" it
            // is "SelleTo-log.xml".
            string processName = Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().ProcessName);
            string logConfigFilename = $"{processName}-log.xml";
            FileInfo logConfigFileInfo = new FileInfo(Path.Combine(Directory.GetCurrentDirectory(), logConfigFilename));
            // A missing log config only prints a warning, and Configure is still called with the
            // absent file.
            if(!logConfigFileInfo.Exists)
            {
                Console.WriteLine(string.Format("NOT FOUND ! {0}", logConfigFilename));
            }
            log4net.Config.XmlConfigurator.Configure(logConfigFileInfo);
            log.Info("Démarrage de l'application.");
            log.Info(string.Format("args: {0}", string.Join(" ", args)));

            CommandLineHelper opt = new CommandLineHelper(args);
            opt.echoProductName();

            switch (opt.LaunchMode)
            {
                case CommandLineLaunchMode.None:
                    // start interractive mode only if no parent process
                    if (!hasAttachedToProcess)
                    {
                        FreeConsole();

                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);
                        Application.Run(new TravelClick.Win.MainForm());
                    }
                    // The None case covers both a missing argument and a send/convert flag without
                    // a file, so any parse error is printed here.
                    if (!string.IsNullOrEmpty(opt.error))
                    {
                        Console.WriteLine(opt.error);
                    }
                    opt.echoUsage();
                    break;
                case CommandLineLaunchMode.Ping:
                    if (ReadConfiguration())
                    {
                        try
                        {
                            CommunicationService service = new CommunicationService();
                            // GetAwaiter().GetResult() blocks until the async ping finishes and
                            // rethrows its exception unwrapped, so the catch below logs the real
                            // error.
                            service.PingAsync().GetAwaiter().GetResult();
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(log, e);
                        }
                    }
                    break;
                case CommandLineLaunchMode.Init:
                    // Init runs without ReadConfiguration, so it works even when no config file
                    // exists yet.
                    LinkITConfig.Instance.Init();
                    break;
                case CommandLineLaunchMode.Test:
                    if (ReadConfiguration())
                    {
                        LinkITConfig.Instance.echoTestConfig();
                    }
                    break;
                case CommandLineLaunchMode.Directories:
                    if (ReadConfiguration())
                    {
                        LinkITConfig.Instance.CreateDirectories();
                    }
                    break;
                case CommandLineLaunchMode.Send:
                    if (ReadConfiguration())
                    {
                        SendFile(new FileInfo(Path.Combine(LinkITConfig.Instance.LinkIT.ToSendDir, opt.fica)));
                    }
                    break;
                case CommandLineLaunchMode.ConvResa:
                    if (ReadConfiguration())
                    {
                        FileInfo fi = new FileInfo(Path.Combine(LinkITConfig.Instance.LinkIT.ResponseDir, opt.fica));
                        CommunicationService service = new CommunicationService();
                        service.TryConvResa(fi);
                    }
                    break;
                case CommandLineLaunchMode.SendAll:
                    if (ReadConfiguration())
                    {
                        // Only the keys are used. Files are sent one after another, and since
                        // SendFile catches its own errors, one failed file does not stop the rest.
                        Dictionary<FileInfo, string> filesToSend = DirectoryScanner.Instance.FetchFilesToSend(false);
                        foreach (var file in filesToSend)
                        {
                            SendFile(file.Key);
                        }
                    }
                    break;
                case CommandLineLaunchMode.Mail:
                    if (ReadConfiguration())
                    {
                        CommunicationService service = new CommunicationService();
                        service.MailAsync().GetAwaiter().GetResult();
                    }
                    break;
                default:
                    Console.WriteLine("Non implémenté !");
                    break;
            }
            // Purge runs after every batch mode, including Init, and reads the configuration again
            // before deleting anything.
            if (opt.LaunchMode != CommandLineLaunchMode.None)
            {
                Purge();
            }
            if (hasAttachedToProcess)
            {
                // Sending Enter brings the parent prompt back after the program's output has been
                // written over it.
                SendKeys.SendWait("{ENTER}");
            }
        }

        /// <summary>
        /// Moves the file into the processing folder first, so all later reads use that copy. On
        /// success the copy goes to the sent folder; any exception, whether from loading,
        /// conversion, XML parsing or upload, sends it to the error folder instead.
        /// </summary>
        private static void SendFile(FileInfo fileInfo)
        {
            LogHelper.LogInfoFormat(log, "Traitement du fichier: {0}", fileInfo.Name);
            FileInfo processingFileInfo = DirectoryScanner.Instance.MoveFileToProcessingFolder(fileInfo);
            try
            {
                ReservitService RESASrv = new ReservitService(processingFileInfo.FullName);
                object reservit = RESASrv.Load();
                string xml = string.Empty;
                // objectType picks the template: Rate becomes a HotelRatePlanNotifRQ, Inventory
                // becomes a HotelInvCountNotifRQ, and any other type is uploaded as the raw UTF-8
                // file text.
                if (RESASrv.objectType == ZalvarenLayer.ZalvarenObjectType.Rate)
                {
                    LogHelper.LogInfo(log, "Conversion [Rate] ...");
                    TravelClick.Templates.TplHotelRatePlanNotifRQ template = new TravelClick.Templates.TplHotelRatePlanNotifRQ
                    {
                        Model = reservit as MHotelRatePlanNotifRQ
                    };
                    xml = template.GenerateString();
                }
                else if (RESASrv.objectType == ZalvarenLayer.ZalvarenObjectType.Inventory)
                {
                    LogHelper.LogInfo(log, "Conversion [Inventory] ...");
                    TravelClick.Templates.TplHotelInvCountNotifRQ template = new TravelClick.Templates.TplHotelInvCountNotifRQ
                    {
                        Model = reservit as MHotelInvCountNotifRQ
                    };
                    xml = template.GenerateString();
                }
                else
                {
                    LogHelper.LogInfo(log, "Pas de conversion, envoi brut.");
                    xml = System.IO.File.ReadAllText(processingFileInfo.FullName, System.Text.Encoding.UTF8);
                }
                XmlDocument doc = new XmlDocument();
                // Parsing before upload means malformed XML throws here and never reaches the
                // server.
                doc.LoadXml(xml);
                // The saved copy uses the original name, so "rates.xml" is written as
                // "req_rates.xml" in the sent folder before the upload is tried.
                doc.Save(DirectoryScanner.Instance.FileInSentFolder(string.Format("req_{0}", fileInfo.Name)));
                LogHelper.LogInfo(log, "Envoi ...");
                CommunicationService service = new CommunicationService();
                service.SendDocumentWithRetryAsync(doc).GetAwaiter().GetResult();
                if (processingFileInfo.Exists)
                {
                    DirectoryScanner.Instance.MoveFileToSentFolder(processingFileInfo);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(log, e);
                if (processingFileInfo.Exists)
                {
                    DirectoryScanner.Instance.MoveFileToErrorFolder(processingFileInfo);
                }
            }
        }

        /// <summary>
        /// Keeps 7 days of files. Sent and processing folders lose only .xml files, while response
        /// and error folders also lose .log files.
        /// </summary>
        private static void Purge()
        {
            if (ReadConfiguration())
            {
                int days = 7;
                FileHelper.RemoveFilesOlderThan(new DirectoryInfo(LinkITConfig.Instance.LinkIT.SentDir), days, new List<string>() { ".xml" });
                FileHelper.RemoveFilesOlderThan(new DirectoryInfo(LinkITConfig.Instance.LinkIT.ResponseDir), days, new List<string>() { ".xml", ".log" });
                FileHelper.RemoveFilesOlderThan(new DirectoryInfo(LinkITConfig.Instance.LinkIT.ErrorDir), days, new List<string>() { ".xml", ".log" });
                FileHelper.RemoveFilesOlderThan(new DirectoryInfo(LinkITConfig.Instance.LinkIT.ProcessingDir), days, new List<string>() { ".xml" });
            }
        }
    }
}
