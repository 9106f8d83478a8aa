using SelleTo.TravelClick.Services;
using SelleTo.TravelClick.Win;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SelleTo.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void ThePingButtonShowsTheServersAnswerAndTheWindowStillAnswers()
        {
            using (TestWorkspace workspace = new TestWorkspace())
            using (StandInServer server = new StandInServer(workspace.Folder))
            {
                workspace.Enter();
                workspace.WriteConfig(server.Url);
                File.Move(workspace["SelleTo-config.xml"], LinkITConfig.Instance.Fi.FullName);
                // Written on the window thread and read here only after Join has returned true.
                string title = null, shown = null;
                // The window runs on a thread of its own, so a click that never ends fails the test.
                Thread window = new Thread(() =>
                {
                    using (MainForm form = new MainForm())
                    {
                        title = form.Text;
                        form.Show();
                        ((Button)form.Controls.Find("-ping", true)[0]).PerformClick();
                        ((Button)form.Controls.Find("-test", true)[0]).PerformClick();
                        // Controls.Find with true searches nested containers; indexing [0] throws
                        // if no control has that name.
                        shown = form.Controls.Find("output", true)[0].Text;
                    }
                }) { IsBackground = true };
                // WinForms controls need a single-threaded apartment thread.
                window.SetApartmentState(ApartmentState.STA);
                window.Start();

                // Join returns false after 30 seconds if a click never completes, which fails the
                // test with this message.
                Assert.True(window.Join(TimeSpan.FromSeconds(30)), "the window does not answer after ping");
                Assert.StartsWith("SelleTo 1.0.0", title);
                Assert.Contains("Ping OK, EchoData: RIT", shown);
                // The test button's output lists the configured folders, with ToSendDir shown as
                // the workspace's full ToSend path.
                Assert.Contains($"ToSendDir:     {workspace["ToSend"]}", shown);
            }
        }
    }
}
