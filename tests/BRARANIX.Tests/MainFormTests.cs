using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BRARANIX.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void MainWindowHoldsTheThreeScreens()
        {
            TestHome.Clear();
            using (var form = new MainForm())
            {
                form.Show();
                Application.DoEvents();
                var tabs = form.Controls.OfType<TabControl>().Single();
                Assert.Equal(new[] { "Live", "Archives", "Settings" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.IsType<Live>(tabs.TabPages[0].Controls[0]);
                Assert.IsType<History>(tabs.TabPages[1].Controls[0]);
                Assert.IsType<Setting>(tabs.TabPages[2].Controls[0]);
            }
        }
    }
}
