using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Xunit;

namespace BRARANIX.Tests
{
    public class SettingTests
    {
        private static void Add(Setting setting, string name, string ip = "127.0.0.2", string password = "pw")
        {
            Ui.Get<TextBox>(setting, "textBoxName").Text = name;
            Ui.Get<TextBox>(setting, "textBoxIP").Text = ip;
            Ui.Get<TextBox>(setting, "textBoxUsername").Text = "admin";
            Ui.Get<TextBox>(setting, "textBoxPassword").Text = password;
            Ui.Click(setting, "buttonAdd_Click");
        }

        private static void Delete(Setting setting, int index)
        {
            Ui.Get<ListBox>(setting, "listBox1").SelectedIndex = index;
            Ui.Click(setting, "buttonDelete_Click");
        }

        private static string Names(IEnumerable<ADDcamera> cameras) => string.Join(",", cameras.Select(c => c.Name));

        private static List<ADDcamera> CamerasFile() =>
            JsonConvert.DeserializeObject<List<ADDcamera>>(File.ReadAllText(Setting.CameraFileHelper.GetFilePath()));

        [Fact]
        public void ACameraAddedOrDeletedInSettingsIsListedInLive()
        {
            TestHome.Clear();
            // Live starts the chosen camera's event stream, which fails here with a message box.
            using (var d = new Dialogs())
            using (var form = new MainForm())
            {
                form.Show();
                Application.DoEvents();
                var tabs = form.Controls.OfType<TabControl>().Single();
                var cameras = Ui.Get<ComboBox>(tabs.TabPages[0].Controls[0], "comboBox1");
                var setting = (Setting)tabs.TabPages[2].Controls[0];

                tabs.SelectedIndex = 2;
                Ui.Pump(100);
                Add(setting, "Gate 1");
                tabs.SelectedIndex = 0;
                Ui.PumpUntil(() => d.Messages.Count > 0);
                Assert.Equal("Gate 1", Names(cameras.Items.Cast<ADDcamera>()));

                tabs.SelectedIndex = 2;
                Ui.Pump(100);
                Delete(setting, 0);
                tabs.SelectedIndex = 0;
                Ui.Pump(500); // lets a late stream failure be answered before the window closes
                Assert.Equal("", Names(cameras.Items.Cast<ADDcamera>()));
            }
        }

        [Fact]
        public void TheCamerasFileKeepsEachChangeAndEachIsAnnounced()
        {
            TestHome.Clear();
            var events = new List<string>();
            using (var setting = new Setting())
            {
                setting.CameraAdded += c => events.Add("added " + c.Name);
                setting.CameraDeleted += name => events.Add("deleted " + name);

                // A blank name adds nothing, and Delete with nothing selected deletes nothing.
                Add(setting, "   ");
                Ui.Click(setting, "buttonDelete_Click");
                Assert.False(File.Exists(Setting.CameraFileHelper.GetFilePath()));
                Assert.Empty(events);

                Add(setting, " Gate 1 ", " 127.0.0.2 ", " p w ");
                Add(setting, "Gate 2");
            }

            // Name and IP are trimmed, the password is kept as typed; a restart reads the file back.
            ADDcamera first = CamerasFile()[0];
            Assert.Equal(("Gate 1", "127.0.0.2", "admin", " p w "), (first.Name, first.IP, first.Username, first.Password));
            using (var restarted = new Setting())
            {
                restarted.CameraDeleted += name => events.Add("deleted " + name);
                Assert.Equal("Gate 1,Gate 2", Names(Ui.Get<ListBox>(restarted, "listBox1").Items.Cast<ADDcamera>()));
                Delete(restarted, 0);
            }

            Assert.Equal("Gate 2", Names(CamerasFile()));
            Assert.Equal(new[] { "added Gate 1", "added Gate 2", "deleted Gate 1" }, events);
        }
    }
}
