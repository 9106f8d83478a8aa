using SelleTo.TravelClick.Services;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelleTo.Tests
{
    /// <summary>
    /// A working folder of its own, where SelleTo.exe runs as a user would start it.
    /// </summary>
    public sealed class TestWorkspace : IDisposable
    {
        /// <summary>
        /// The folder holding the test assembly, from which SelleTo.exe and the Data samples are
        /// taken.
        /// </summary>
        public static readonly string BinFolder = Path.GetDirectoryName(typeof(TestWorkspace).Assembly.Location);
        public static readonly string Exe = Path.Combine(BinFolder, "SelleTo.exe");
        /// <summary>
        /// Captured at construction so Dispose can restore it after Enter has changed it.
        /// </summary>
        private readonly string previousFolder = Directory.GetCurrentDirectory();

        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so each workspace gets a new folder
        /// name.
        /// </summary>
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "selleto-" + Guid.NewGuid().ToString("N"));

        public TestWorkspace()
        {
            Directory.CreateDirectory(Folder);
        }

        /// <summary>
        /// Accepts paths such as "ToSend/rates.xml", combined under the workspace folder.
        /// </summary>
        public string this[string relativePath] => Path.Combine(Folder, relativePath);

        public static string Data(string name) => Path.Combine(BinFolder, "Data", name);

        /// <summary>
        /// Makes the folder current for code called in this process, with the default folders.
        /// </summary>
        public void Enter()
        {
            // The current folder is process-wide, which is one reason tests must not run in
            // parallel.
            Directory.SetCurrentDirectory(Folder);
            // New settings objects so values set by an earlier test in this process do not carry
            // over.
            LinkITConfig.Instance.LinkIT = new LinkITSettings();
            LinkITConfig.Instance.TravelClick = new TravelClickSettings();
        }

        public void WriteConfig(string url = "", string password = "secret", int timeout = 30, int tries = 3)
        {
            // Folder names are relative, so they resolve against the working folder RunProcess
            // sets. The URL defaults to empty for commands that need no server, and timeout and
            // tries are written as given.
            File.WriteAllText(this["SelleTo-config.xml"], $@"<Configuration>
  <LinkIT><ToSendDir>ToSend</ToSendDir><ProcessingDir>Processing</ProcessingDir><SentDir>Sent</SentDir><ErrorDir>Error</ErrorDir><ResponseDir>Response</ResponseDir></LinkIT>
  <TravelClick><Url>{url}</Url><HotelCode>H1</HotelCode><Login>hotel</Login><Password>{password}</Password><Timeout>{timeout}</Timeout><Tries>{tries}</Tries></TravelClick>
</Configuration>");
            // Creates the five folders the config names, so the exe finds them already in place.
            foreach (string folder in new[] { "ToSend", "Processing", "Sent", "Error", "Response" })
            {
                Directory.CreateDirectory(this[folder]);
            }
        }

        /// <summary>
        /// Runs the exe with its output redirected, so not from a terminal.
        /// </summary>
        public string Run(params string[] args) => RunProcess("mono", $"\"{Exe}\" {string.Join(" ", args)}");

        /// <summary>
        /// Runs the exe from a terminal, as script(1) gives it one.
        /// </summary>
        public string RunInTerminal(string args) => RunProcess("script", $"-qec \"mono '{Exe}' {args}\" /dev/null");

        /// <summary>
        /// Starts the program in the workspace with both output streams redirected and returns its
        /// standard output. It fails the test if the program runs longer than two minutes or exits
        /// with a non-zero code.
        /// </summary>
        public string RunProcess(string program, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments)
            {
                WorkingDirectory = Folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process process = Process.Start(start))
            {
                // Standard error is read asynchronously while standard output is read to its end,
                // so neither pipe can fill up and block the child.
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(120000), "the program did not end");
                // error.Result waits for the rest of standard error, which is included with the
                // output in the failure message.
                Assert.True(process.ExitCode == 0, $"exit code {process.ExitCode}: {output}{error.Result}");
                return output;
            }
        }

        public void Dispose()
        {
            // The previous folder is restored first so the workspace is no longer the current
            // folder when it is deleted.
            Directory.SetCurrentDirectory(previousFolder);
            try
            {
                // An IOException is ignored, so a folder that cannot be removed stays in the temp
                // folder without failing the test.
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>
    /// The stand-in reservation server of stubs/, on a free port of 127.0.0.1.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        private readonly Process process;

        public string Url { get; }
        public string Store { get; }
        public string Mailbox { get; }

        public StandInServer(string folder, int hold = 0, double delay = 0)
        {
            // Port 0 lets the system choose a free port; the listener is stopped right away so the
            // stub server can bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = $"http://127.0.0.1:{port}/";
            Store = Path.Combine(folder, "received");
            Mailbox = Path.Combine(folder, "mailbox");
            // The stub script is located by searching upward from the bin folder.
            string script = Path.Combine(RepositoryFolder(), "stubs", "reservation_server.py");
            // The delay is formatted with the invariant culture so a fraction is written with a
            // dot whatever the current culture.
            process = Process.Start(new ProcessStartInfo("python3", $"\"{script}\" --port {port} --login hotel --password secret --store \"{Store}\" --mailbox \"{Mailbox}\" --hold {hold} --delay {delay.ToString(System.Globalization.CultureInfo.InvariantCulture)}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Blocks until the server's first line is printed; a line starting with "listening"
            // shows it is ready before any test uses Url.
            Assert.StartsWith("listening", process.StandardOutput.ReadLine());
        }

        private static string RepositoryFolder()
        {
            DirectoryInfo folder = new DirectoryInfo(TestWorkspace.BinFolder);
            // Walks up through parent folders until one contains stubs/reservation_server.py.
            while (!File.Exists(Path.Combine(folder.FullName, "stubs", "reservation_server.py")))
            {
                folder = folder.Parent;
            }
            return folder.FullName;
        }

        public void Dispose()
        {
            // Kill is called only on a running process, and WaitForExit lets it end before the
            // workspace folder holding its store is deleted.
            if (!process.HasExited)
            {
                process.Kill();
                process.WaitForExit();
            }
            process.Dispose();
        }
    }
}
