using SelleTo.TravelClick.Services;
using SelleTo.TravelClick.Win;
using System.Windows.Forms;
using Xunit;

namespace SelleTo.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void TheTestButtonShowsTheConfigurationPrintoutInTheWindow()
        {
            using (TestWorkspace workspace = new TestWorkspace())
            {
                workspace.Enter();
                LinkITConfig.Instance.Init();
                using (MainForm form = new MainForm())
                {
                    Assert.StartsWith("SelleTo 1.0.0", form.Text);
                    form.Show();
                    ((Button)form.Controls.Find("-test", true)[0]).PerformClick();

                    TextBox output = (TextBox)form.Controls.Find("output", true)[0];
                    Assert.True(output.ReadOnly);
                    Assert.Contains($"ToSendDir:     {workspace["ToSend"]} (n'existe pas)", output.Text);
                    Assert.Contains("Tries:     3", output.Text);
                }
            }
        }
    }
}
