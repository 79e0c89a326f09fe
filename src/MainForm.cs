using System.Drawing;
using System.Windows.Forms;

namespace BRARANIX
{
    /// <summary>
    /// The main window: one tab for each screen. Live is created first, since its constructor
    /// creates the events table that History indexes when it loads.
    /// </summary>
    public class MainForm : Form
    {
        public MainForm()
        {
            Text = "BRARANIX";
            ClientSize = new Size(1280, 800);
            var tabs = new TabControl { Dock = DockStyle.Fill };
            AddScreen(tabs, "Live", new Live());
            AddScreen(tabs, "Archives", new History());
            AddScreen(tabs, "Settings", new Setting());
            Controls.Add(tabs);
        }

        private static void AddScreen(TabControl tabs, string key, UserControl screen)
        {
            screen.Dock = DockStyle.Fill;
            var page = new TabPage(MessageHelper.GetMessage(key));
            page.Controls.Add(screen);
            tabs.TabPages.Add(page);
        }
    }
}
