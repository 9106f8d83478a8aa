using log4net;
using SelleTo.TravelClick.Helpers;
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace SelleTo.TravelClick.Services
{
    /// <summary>
    /// The configuration file "&lt;process name&gt;-config.xml" of the current directory: the
    /// folders of the exchange and the settings of the reservation server.
    /// </summary>
    [XmlRoot("Configuration")]
    public class LinkITConfig
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(LinkITConfig));
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(LinkITConfig));

        public static LinkITConfig Instance { get; } = new LinkITConfig();

        /// <summary>
        /// Looked up in the current directory, by the same rule as the log configuration.
        /// </summary>
        [XmlIgnore]
        public FileInfo Fi
        {
            get
            {
                string name = Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().ProcessName);
                return new FileInfo(Path.Combine(Directory.GetCurrentDirectory(), $"{name}-config.xml"));
            }
        }

        public LinkITSettings LinkIT { get; set; } = new LinkITSettings();

        public TravelClickSettings TravelClick { get; set; } = new TravelClickSettings();

        /// <summary>
        /// Throws when the file is not a valid configuration.
        /// </summary>
        public void Load()
        {
            using (XmlReader reader = XmlReader.Create(Fi.FullName))
            {
                LinkITConfig loaded = (LinkITConfig)serializer.Deserialize(reader);
                this.LinkIT = loaded.LinkIT;
                this.TravelClick = loaded.TravelClick;
            }
        }

        /// <summary>
        /// Writes the default configuration, replacing the file if there is one.
        /// </summary>
        public void Init()
        {
            FileInfo fi = Fi;
            using (XmlWriter writer = XmlWriter.Create(fi.FullName, new XmlWriterSettings { Indent = true }))
            {
                serializer.Serialize(writer, new LinkITConfig());
            }
            LogHelper.LogInfoFormat(log, "Configuration initialisée: {0}", fi.FullName);
        }

        public void echoTestConfig()
        {
            Console.WriteLine("Répertoires:");
            echoDirectory("ToSendDir", LinkIT.ToSendDir);
            echoDirectory("ProcessingDir", LinkIT.ProcessingDir);
            echoDirectory("SentDir", LinkIT.SentDir);
            echoDirectory("ErrorDir", LinkIT.ErrorDir);
            echoDirectory("ResponseDir", LinkIT.ResponseDir);
            Console.WriteLine("Serveur:");
            Console.WriteLine("    Url:       {0}", TravelClick.Url);
            Console.WriteLine("    HotelCode: {0}", TravelClick.HotelCode);
            Console.WriteLine("    Login:     {0}", TravelClick.Login);
            Console.WriteLine("    Password:  {0}", new string('*', (TravelClick.Password ?? "").Length));
            Console.WriteLine("    Timeout:   {0} s", TravelClick.Timeout);
            Console.WriteLine("    Tries:     {0}", TravelClick.Tries);
        }

        private static void echoDirectory(string name, string path)
        {
            DirectoryInfo di = new DirectoryInfo(path);
            Console.WriteLine("    {0,-14} {1} ({2})", name + ":", di.FullName, di.Exists ? "existe" : "n'existe pas");
        }

        public void CreateDirectories()
        {
            foreach (string path in new[] { LinkIT.ToSendDir, LinkIT.ProcessingDir, LinkIT.SentDir, LinkIT.ErrorDir, LinkIT.ResponseDir })
            {
                DirectoryInfo di = new DirectoryInfo(path);
                if (!di.Exists)
                {
                    di.Create();
                    LogHelper.LogInfoFormat(log, "Répertoire créé: {0}", di.FullName);
                }
            }
        }
    }

    /// <summary>
    /// The folders; relative paths are taken from the current directory.
    /// </summary>
    public class LinkITSettings
    {
        public string ToSendDir { get; set; } = "ToSend";
        public string ProcessingDir { get; set; } = "Processing";
        public string SentDir { get; set; } = "Sent";
        public string ErrorDir { get; set; } = "Error";
        public string ResponseDir { get; set; } = "Response";
    }

    /// <summary>
    /// The reservation server: its address, the hotel, the login, the timeout of one request in
    /// seconds and the number of tries of a request that times out.
    /// </summary>
    public class TravelClickSettings
    {
        public string Url { get; set; } = "";
        public string HotelCode { get; set; } = "";
        public string Login { get; set; } = "";
        public string Password { get; set; } = "";
        public int Timeout { get; set; } = 30;
        public int Tries { get; set; } = 3;
    }
}
