using SelleTo.TravelClick.Services;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace SelleTo.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void InitThenLoadGivesTheDefaultsBack()
        {
            using (TestWorkspace workspace = new TestWorkspace())
            {
                workspace.Enter();
                LinkITConfig config = LinkITConfig.Instance;
                config.Init();
                config.LinkIT.SentDir = "elsewhere";
                config.TravelClick.Tries = 9;

                config.Load();

                Assert.Equal(workspace.Folder, config.Fi.DirectoryName);
                Assert.Equal(new[] { "ToSend", "Processing", "Sent", "Error", "Response" },
                    new[] { config.LinkIT.ToSendDir, config.LinkIT.ProcessingDir, config.LinkIT.SentDir, config.LinkIT.ErrorDir, config.LinkIT.ResponseDir });
                Assert.Equal("", config.TravelClick.Url);
                Assert.Equal(3, config.TravelClick.Tries);
                Assert.Equal(30, config.TravelClick.Timeout);
            }
        }

        [Fact]
        public void LoadThrowsOnAFileThatIsNotXml()
        {
            using (TestWorkspace workspace = new TestWorkspace())
            {
                workspace.Enter();
                File.WriteAllText(LinkITConfig.Instance.Fi.FullName, "ToSendDir = ToSend");
                Assert.ThrowsAny<InvalidOperationException>(() => LinkITConfig.Instance.Load());
            }
        }

        [Fact]
        public void TestPrintsTheSettingsOrWhyItCannot()
        {
            using (TestWorkspace workspace = new TestWorkspace())
            {
                Assert.Contains("ERREUR: Configuration: SelleTo-config.xml non trouvée !", workspace.Run("-test"));

                File.WriteAllText(workspace["SelleTo-config.xml"], "<Configuration>");
                Assert.Contains("Fichier de configuration Xml invalide", workspace.Run("-test"));

                workspace.WriteConfig(url: "http://127.0.0.1:9/");
                Directory.Delete(workspace["Error"]);
                string output = workspace.Run("-test");
                Assert.Contains($"ToSendDir:     {workspace["ToSend"]} (existe)", output);
                Assert.Contains($"ErrorDir:      {workspace["Error"]} (n'existe pas)", output);
                Assert.Contains("Url:       http://127.0.0.1:9/", output);
                Assert.Contains("Login:     hotel", output);
                Assert.Contains("Tries:     3", output);
            }
        }

        [Fact]
        public void DirectoriesCreatesTheMissingFoldersOnly()
        {
            using (TestWorkspace workspace = new TestWorkspace())
            {
                workspace.Run("-init");
                Directory.CreateDirectory(workspace["Sent"]);

                string output = workspace.Run("-directories");

                Assert.Equal(4, Regex.Matches(output, "Répertoire créé").Count);
                Assert.DoesNotContain("Sent", string.Join(" ", Regex.Matches(output, "Répertoire créé: .*").Cast<Match>().Select(m => m.Value)));
                Assert.True(new[] { "ToSend", "Processing", "Sent", "Error", "Response" }.All(folder => Directory.Exists(workspace[folder])));
                Assert.DoesNotContain("Répertoire créé", workspace.Run("-directories"));
            }
        }

        [Fact]
        public void ThePurgeRemovesOldFilesWithTheListedExtensionsOnly()
        {
            using (TestWorkspace workspace = new TestWorkspace())
            {
                workspace.WriteConfig();
                string[] old = { "Sent/old.xml", "Sent/old.log", "Response/old.log", "Processing/old.txt" };
                foreach (string file in old.Concat(new[] { "Sent/new.xml" }))
                {
                    File.WriteAllText(workspace[file], "x");
                }
                foreach (string file in old)
                {
                    File.SetCreationTime(workspace[file], DateTime.Now.AddDays(-8));
                    File.SetLastWriteTime(workspace[file], DateTime.Now.AddDays(-8));
                }

                workspace.Run("-test");

                Assert.False(File.Exists(workspace["Sent/old.xml"]));
                Assert.False(File.Exists(workspace["Response/old.log"]));
                Assert.True(File.Exists(workspace["Sent/old.log"]));
                Assert.True(File.Exists(workspace["Processing/old.txt"]));
                Assert.True(File.Exists(workspace["Sent/new.xml"]));
            }
        }

        [Fact]
        public void FilesToSendComeOldestFirstAndFromSubfoldersOnlyWhenAsked()
        {
            using (TestWorkspace workspace = new TestWorkspace())
            {
                workspace.Enter();
                Directory.CreateDirectory(workspace["ToSend/sub"]);
                string[] files = { "ToSend/b.xml", "ToSend/a.xml", "ToSend/sub/c.xml", "ToSend/d.txt" };
                for (int i = 0; i < files.Length; i++)
                {
                    File.WriteAllText(workspace[files[i]], "<x/>");
                    File.SetLastWriteTime(workspace[files[i]], DateTime.Now.AddMinutes(i - 10));
                }

                Assert.Equal(new[] { "b.xml", "a.xml" }, DirectoryScanner.Instance.FetchFilesToSend(false).Values);
                Assert.Equal(new[] { "b.xml", "a.xml", Path.Combine("sub", "c.xml") }, DirectoryScanner.Instance.FetchFilesToSend(true).Values);
            }
        }

        [Fact]
        public void AMoveReplacesAFileOfTheSameName()
        {
            using (TestWorkspace workspace = new TestWorkspace())
            {
                workspace.WriteConfig();
                workspace.Enter();
                File.WriteAllText(workspace["Sent/a.xml"], "old");
                File.WriteAllText(workspace["ToSend/a.xml"], "new");

                FileInfo moved = DirectoryScanner.Instance.MoveFileToSentFolder(new FileInfo(workspace["ToSend/a.xml"]));

                Assert.True(moved.Exists);
                Assert.Equal(workspace["Sent/a.xml"], moved.FullName);
                Assert.Equal("new", File.ReadAllText(moved.FullName));
                Assert.False(File.Exists(workspace["ToSend/a.xml"]));
            }
        }
    }
}
