using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using NPOI.XSSF.UserModel;
using Vlc.DotNet.Forms;
using Xunit;

namespace BRARANIX.Tests
{
    public class LiveTests : IClassFixture<CameraStandIn>
    {
        private readonly CameraStandIn camera;

        public LiveTests(CameraStandIn camera)
        {
            this.camera = camera;
        }

        private static void WriteCameras(params ADDcamera[] cameras)
        {
            File.WriteAllText(Setting.CameraFileHelper.GetFilePath(), JsonConvert.SerializeObject(cameras));
        }

        private static ADDcamera Gate(string name) => new ADDcamera { Name = name, IP = "127.0.0.1", Username = "admin", Password = "secret" };

        /// <summary>
        /// Shows Live in a window, as the main window does; showing it loads the cameras file.
        /// </summary>
        internal static Form Show(Live live)
        {
            var form = new Form { ClientSize = new System.Drawing.Size(1270, 766) };
            live.Dock = DockStyle.Fill;
            form.Controls.Add(live);
            form.Show();
            Application.DoEvents();
            return form;
        }

        internal static void Close(Form form, Live live)
        {
            live.StopCameraStreamAsync();
            form.Dispose();
        }

        internal static DataGridView Grid(Live live) => Ui.Get<DataGridView>(live, "dataGridView2");

        internal static string[] Row(DataGridViewRow row) => row.Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray();

        [Fact]
        public void CameraListSelectsTheLastSelectedCameraElseTheFirst()
        {
            TestHome.Clear();
            using (new Dialogs())
            {
                var live = new Live();
                WriteCameras(Gate("Gate A"), Gate("Gate B"));
                Properties.Settings.Default.LastSelectedCameraName = "Gate B";
                Form form = Show(live);
                var combo = Ui.Get<ComboBox>(live, "comboBox1");
                Assert.Equal(new[] { "Gate A", "Gate B" }, combo.Items.Cast<ADDcamera>().Select(c => c.Name));
                Assert.Equal("Gate B", combo.Text);

                Properties.Settings.Default.LastSelectedCameraName = "gate b";
                live.Hide();
                live.Show();
                Assert.Equal("Gate A", combo.Text);
                Close(form, live);
            }
        }

        [Fact]
        public void WithoutAStreamTheVideoRecordingAndSnapshotWarn()
        {
            TestHome.Clear();
            using (var dialogs = new Dialogs())
            {
                var live = new Live();
                WriteCameras(new ADDcamera { Name = "No IP" });
                Form form = Show(live);
                Ui.PumpUntil(() => dialogs.Messages.Contains("RTSP link is empty for the selected camera."));
                Assert.Null(Ui.Get<Uri>(live, "currentStreamUri"));

                Ui.Click(live, "button2_Click_1");
                Ui.Click(live, "button7_Click");
                Assert.Contains(MessageHelper.GetMessage("record"), dialogs.Messages);
                Assert.Contains(MessageHelper.GetMessage("snap"), dialogs.Messages);
                Assert.False(Ui.Get<bool>(live, "isRecording"));
                Close(form, live);
            }
        }

        [Fact]
        public void CameraStreamFillsTheGridPictureAndDatabase()
        {
            TestHome.Clear();
            var live = new Live();
            WriteCameras(Gate("Gate"));
            Form form = Show(live);
            DataGridView grid = Grid(live);
            // The stand-in sends its four example events two seconds apart, each with a picture.
            Ui.PumpUntil(() => grid.Rows.Count == 4);

            Assert.Equal(new[] { "4", "2026-12-19 21:05:09", "ANPR", "46125", "BAS", "Blue", "Truck", "Out" }, Row(grid.Rows[0]));
            Assert.Equal(new[] { "1", "2026-10-14 08:12:05", "ANPR", "58392", "BAG", "Silver", "MotorVehicle", "Enter" }, Row(grid.Rows[3]));
            Assert.Equal(System.Drawing.Color.Red, grid.Rows[2].Cells[3].Style.BackColor);
            Assert.Equal("46125", Ui.Get<TextBox>(live, "textBox4").Text);
            Ui.PumpUntil(() => Ui.Get<PictureBox>(live, "pictureBox1").Image != null);

            using (var conn = new SQLiteConnection("Data Source=" + Live.DatabaseHelper.GetDatabasePath() + ";Version=3;"))
            {
                conn.Open();
                var cmd = new SQLiteCommand("SELECT PlateNumber || ' ' || CaptureDirection || ' ' || PlateColor FROM ANPREvents1 ORDER BY Id", conn);
                var stored = new List<string>();
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read()) stored.Add(reader.GetString(0));
                }
                Assert.Equal(new[] { "58392 Enter White", "71640 Out Red", "203817 Enter Yellow", "46125 Out Blue" }, stored);
            }
            Close(form, live);
        }

        [Fact]
        public void VideoPlaysRecordsAndTakesSnapshots()
        {
            TestHome.Clear();
            var live = new Live();
            WriteCameras(Gate("Gate"));
            Form form = Show(live);
            var video = Ui.Get<VlcControl>(live, "vlcControl");
            Ui.PumpUntil(() => video.IsPlaying);
            Assert.Equal("rtsp://admin:secret@127.0.0.1:554/cam/realmonitor?channel=1&subtype=0", Ui.Get<Uri>(live, "currentStreamUri").OriginalString);

            string snapshot = Path.Combine(camera.Folder, "snap.png");
            using (var dialogs = new Dialogs(snapshot, "OK"))
            {
                Ui.Pump(1500);
                Ui.Click(live, "button7_Click");
                Assert.Equal(new[] { MessageHelper.GetMessage("snap3") }, dialogs.Messages);
            }
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(snapshot).Take(4));

            string recording = Path.Combine(camera.Folder, "rec.mp4");
            var button = Ui.Get<Button>(live, "button2");
            using (new Dialogs(recording))
            {
                Ui.Click(live, "button2_Click_1");
            }
            Assert.True(Ui.Get<bool>(live, "isRecording"));
            Assert.NotNull(button.BackgroundImage);
            Ui.PumpUntil(() => video.IsPlaying);
            Ui.Pump(3000);
            Ui.Click(live, "button2_Click_1");
            Assert.False(Ui.Get<bool>(live, "isRecording"));
            // The file is closed on stop: an mp4 starts with its ftyp box.
            Assert.Equal("ftyp", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(recording), 4, 4));
            Ui.PumpUntil(() => video.IsPlaying);
            Close(form, live);
        }

        [Fact]
        public void GridExportsFromTheButtonAndTheContextMenu()
        {
            TestHome.Clear();
            var live = new Live();
            Form form = Show(live);
            string fromButton = Path.Combine(camera.Folder, "button.xlsx");
            string fromMenu = Path.Combine(camera.Folder, "menu.xlsx");
            using (var dialogs = new Dialogs("OK", fromButton, "OK", fromMenu, "OK"))
            {
                Ui.Click(live, "button3_Click");
                Assert.Equal(new[] { MessageHelper.GetMessage("excel1") }, dialogs.Messages);

                Ui.Call(live, "ProcessEventText", "Events[0].TrafficCar.PlateNumber=12345\r\nEvents[0].UTC=1790000000");
                Ui.PumpUntil(() => Grid(live).Rows.Count == 1);
                Ui.Click(live, "button3_Click");

                // A right click on the grid opens its menu, as the window system tells it.
                DataGridView grid = Grid(live);
                System.Drawing.Point point = grid.PointToScreen(new System.Drawing.Point(20, 60));
                Ui.Call(grid, "WndProc", System.Windows.Forms.Message.Create(grid.Handle, 0x7B, grid.Handle, (IntPtr)(point.X | point.Y << 16)));
                var menu = Ui.Get<ContextMenuStrip>(live, "dgvContextMenuStrip");
                menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Export to Excel").PerformClick();
                Assert.Equal(3, dialogs.Messages.Count);
                Assert.Equal(MessageHelper.GetMessage("excel8"), dialogs.Messages[2]);
            }
            foreach (string file in new[] { fromButton, fromMenu })
            {
                using (var stream = File.OpenRead(file))
                {
                    var sheet = new XSSFWorkbook(stream).GetSheet("Data");
                    Assert.Equal(MessageHelper.GetMessage("Grid_Col_PlateNumber"), sheet.GetRow(0).GetCell(3).StringCellValue);
                    Assert.Equal("12345", sheet.GetRow(1).GetCell(3).StringCellValue);
                    Assert.Null(sheet.GetRow(2));
                }
            }
            Close(form, live);
        }
    }
}
