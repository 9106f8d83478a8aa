/*
 * Checks how CommandLineHelper turns arguments into a launch mode, a file name and an error. It
 * also checks how the exe prints a missing file name when run from a terminal, that template
 * output escapes values, and that the exe starts and logs without log4net.dll beside it.
 */
using SelleTo.TravelClick.Models;
using SelleTo.TravelClick.Templates;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Xunit;

namespace SelleTo.Tests
{
    public class StartTests
    {
        [Theory]
        [InlineData("-init", CommandLineLaunchMode.Init)]
        [InlineData("-TEST", CommandLineLaunchMode.Test)]
        [InlineData("-Ping", CommandLineLaunchMode.Ping)]
        [InlineData("-directories", CommandLineLaunchMode.Directories)]
        [InlineData("-SendAll", CommandLineLaunchMode.SendAll)]
        [InlineData("-mail", CommandLineLaunchMode.Mail)]
        [InlineData("-xyz", CommandLineLaunchMode.None)]
        public void TheFirstArgumentPicksTheModeWhateverItsCase(string option, CommandLineLaunchMode mode)
        {
            // Only the first argument is read and it is matched without regard to case; an unknown
            // option gives None.
            Assert.Equal(mode, new CommandLineHelper(new[] { option }).LaunchMode);
        }

        [Theory]
        [InlineData("-SEND", CommandLineLaunchMode.Send, "Fichier a envoyer non spécifié !")]
        [InlineData("-convresa", CommandLineLaunchMode.ConvResa, "Résa a convertir non spécifiée !")]
        public void SendAndConvResaNeedAFileName(string option, CommandLineLaunchMode mode, string error)
        {
            CommandLineHelper withFile = new CommandLineHelper(new[] { option, "a.xml" });
            Assert.Equal(mode, withFile.LaunchMode);
            // The second argument is kept in fica.
            Assert.Equal("a.xml", withFile.fica);
            Assert.Null(withFile.error);

            CommandLineHelper withoutFile = new CommandLineHelper(new[] { option });
            // Without a file name the mode falls back to None and error holds the message given in
            // the case.
            Assert.Equal(CommandLineLaunchMode.None, withoutFile.LaunchMode);
            Assert.Equal(error, withoutFile.error);
        }

        [Fact]
        public void FromATerminalAMissingFileNameIsPrintedBeforeTheUsage()
        {
            using (TestWorkspace workspace = new TestWorkspace())
            {
                // RunInTerminal gives the exe a terminal, so the error and usage go to its console
                // output in the order checked below.
                string output = workspace.RunInTerminal("-send");
                Assert.Contains("SelleTo 1.0.0", output);
                int error = output.IndexOf("Fichier a envoyer non spécifié !");
                // The error must come before "Usage:"; the output is passed as the message so a
                // failure shows it.
                Assert.True(error >= 0 && output.IndexOf("Usage:") > error, output);
            }
        }

        [Fact]
        public void TemplateValuesAreEscapedInTextAndInAttributes()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(TestWorkspace.Data("reservation.xml"));
            // Characters that must be escaped in attributes and in text: <, & and double quotes.
            MHotelResNotifRQ model = new MHotelResNotifRQ(doc) { EchoToken = "a<b&\"c\"" };
            model.HotelReservations[0].ResGuest.Profiles[0].Customer.GivenName = "J<e&\"a\"";

            // Parsing fails if the template wrote a raw < or &, and the parsed values must equal
            // the originals, so escaping round-trips exactly.
            XDocument xml = XDocument.Parse(new TplHotelResNotifRQ { Model = model }.GenerateString());

            Assert.Equal("a<b&\"c\"", xml.Root.Attribute("EchoToken").Value);
            Assert.Equal("J<e&\"a\"", xml.Descendants().Single(e => e.Name.LocalName == "GivenName").Value);
        }

        [Fact]
        public void TheExeRunsAndLogsWithNoLog4netDllBesideIt()
        {
            using (TestWorkspace workspace = new TestWorkspace())
            {
                // Only these files are copied, so the exe runs without any other assembly from the
                // bin folder.
                foreach (string file in new[] { "SelleTo.exe", "SelleTo.exe.config", "libkernel32.so", "SelleTo-log.xml" })
                {
                    File.Copy(Path.Combine(TestWorkspace.BinFolder, file), workspace[file]);
                }
                // Precondition for the test: no log4net.dll in the folder the exe runs from.
                Assert.False(File.Exists(workspace["log4net.dll"]));

                // The exe is named relative to the workspace, which RunProcess makes the working
                // folder.
                string output = workspace.RunProcess("mono", "SelleTo.exe -init");

                Assert.Contains("Configuration initialisée", output);
                // The log file is written in the workspace and records the arguments the exe was
                // started with.
                Assert.Contains("args: -init", File.ReadAllText(workspace["SelleTo.log"]));
            }
        }
    }
}
