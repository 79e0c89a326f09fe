using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace BRARANIX.Tests
{
    /// <summary>
    /// The camera's event parts, read by Live's own multipart reader and event parser.
    /// </summary>
    public class EventStreamTests
    {
        /// <summary>
        /// Hands out the given chunks, one a read, as the network does.
        /// </summary>
        private class ChunkStream : MemoryStream
        {
            private readonly Queue<byte[]> chunks;

            public ChunkStream(IEnumerable<byte[]> chunks)
            {
                this.chunks = new Queue<byte[]>(chunks);
            }

            /// <summary>
            /// Copies the whole next chunk whatever count says, so each chunk must fit the reader's
            /// buffer. Returning 0 once the chunks are used up ends the stream.
            /// </summary>
            public override Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken token)
            {
                if (chunks.Count == 0) return Task.FromResult(0);
                byte[] chunk = chunks.Dequeue();
                Array.Copy(chunk, 0, buffer, offset, chunk.Length);
                return Task.FromResult(chunk.Length);
            }
        }

        private static byte[] Part(string contentType, byte[] body, string lengthHeader = null)
        {
            // A null lengthHeader gives a correct Content-Length line; an empty one leaves the
            // part with no length.
            string head = $"--myboundary\r\nContent-Type: {contentType}\r\n{lengthHeader ?? "Content-Length: " + body.Length + "\r\n"}\r\n";
            return Encoding.ASCII.GetBytes(head).Concat(body).Concat(Encoding.ASCII.GetBytes("\r\n")).ToArray();
        }

        private static byte[] Plate(string plate) => Part("text/plain", Encoding.UTF8.GetBytes("Events[0].TrafficCar.PlateNumber=" + plate + "\r\n"));

        private static byte[] Picture()
        {
            using (var bitmap = new Bitmap(8, 8))
            using (var jpeg = new MemoryStream())
            {
                bitmap.Save(jpeg, ImageFormat.Jpeg);
                return Part("image/jpeg", jpeg.ToArray());
            }
        }

        private static void Read(Live live, IEnumerable<byte[]> chunks)
        {
            ((Task)Ui.Call(live, "ReadMultipartStream", new ChunkStream(chunks), "--myboundary", CancellationToken.None)).Wait();
        }

        private static string[] Plates(Live live) => LiveTests.Grid(live).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[3].Value).ToArray();

        [Fact]
        public void ReaderCutsPartsWhetherSplitAcrossReadsOrInOne()
        {
            TestHome.Clear();
            var live = new Live();
            Form form = LiveTests.Show(live);
            byte[] stream = Plate("P1").Concat(Picture()).Concat(Part("text/plain", Encoding.ASCII.GetBytes("Heartbeat"))).Concat(Plate("P2")).ToArray();

            // Seven-byte chunks split headers and bodies mid-way. (length + 6) / 7 rounds up, so
            // 50 bytes give 8 chunks, the last of one byte.
            Read(live, Enumerable.Range(0, (stream.Length + 6) / 7).Select(i => stream.Skip(i * 7).Take(7).ToArray()));
            Ui.PumpUntil(() => Plates(live).Length == 2);
            Assert.Equal(new[] { "P2", "P1" }, Plates(live));
            Ui.PumpUntil(() => Ui.Get<PictureBox>(live, "pictureBox1").Image != null);

            // All in one read: the stream's first part is not lost behind the next delimiter.
            Read(live, new[] { stream });
            Ui.PumpUntil(() => Plates(live).Length == 4);
            Assert.Equal(new[] { "P2", "P1", "P2", "P1" }, Plates(live));
            LiveTests.Close(form, live);
        }

        [Fact]
        public void ReaderSkipsPartsWithoutAUsableLengthAndStopsAtTheFinalBoundary()
        {
            TestHome.Clear();
            var live = new Live();
            Form form = LiveTests.Show(live);
            byte[] text = Encoding.ASCII.GetBytes("Events[0].TrafficCar.PlateNumber=X1\r\n");
            // The first part has no length header and the second a non-numeric one; both are
            // skipped, and only P3 is added.
            byte[] first = Part("text/plain", text, "").Concat(Part("text/plain", text, "Content-Length: many\r\n")).Concat(Plate("P3")).ToArray();
            // P4 follows the closing --myboundary-- delimiter and so must never be read.
            byte[] last = Encoding.ASCII.GetBytes("\r\n--myboundary--\r\n").Concat(Plate("P4")).ToArray();

            Read(live, new[] { first, last });
            Ui.Pump(1200);
            Assert.Equal(new[] { "P3" }, Plates(live));
            LiveTests.Close(form, live);
        }

        [Fact]
        public void EventTextRules()
        {
            TestHome.Clear();
            var live = new Live();
            Form form = LiveTests.Show(live);
            // "|" stands for the CRLF between event lines.
            Action<string> receive = text => Ui.Call(live, "ProcessEventText", text.Replace("|", "\r\n"));
            var textBox = Ui.Get<TextBox>(live, "textBox4");

            // Neither of these two adds a row: Events[0] is Unknown and Z9 at Events[3] is not
            // taken, so the box shows N/A.
            receive("Heartbeat");
            receive("Events[0].TrafficCar.PlateNumber=Unknown|Events[3].TrafficCar.PlateNumber=Z9");
            Ui.Pump(700);
            Assert.Equal("N/A", textBox.Text);

            receive("Events[0].TrafficCar.PlateNumber=Unknown|Events[1].TrafficCar.PlateNumber=B1|Events[1].Time=2026-01-02 03:04:05|Events[1].TrafficCar.DrivingDirection[0]=Approach|Events[1].TrafficCar.PlateColor=Yellow");
            receive("Events[0].TrafficCar.PlateNumber=C1|Events[0].UTC=1790000000|Events[0].TrafficCar.DrivingDirection[0]=Leave|Events[0].TrafficCar.PlateColor=Blue");
            receive("Events[0].TrafficCar.PlateNumber=D1|Events[0].PTS=1790000000.5|Events[0].TrafficCar.DrivingDirection[0]=Straight|Events[0].CommInfo.Province=NJF");
            receive("Events[0].TrafficCar.PlateNumber=E1|Events[0].PTS=12345|Events[0].TrafficCar.VehicleColor=");
            DataGridView grid = LiveTests.Grid(live);
            Ui.PumpUntil(() => grid.Rows.Count == 4);
            Assert.Equal("E1", textBox.Text);

            string[][] rows = grid.Rows.Cast<DataGridViewRow>().Select(LiveTests.Row).ToArray();
            // Numbers count up from 1, and the newest row comes first. Absent or empty fields show
            // Unknown. PTS 12345 stays as written, while 1790000000.5 is taken as Unix seconds in
            // local time.
            Assert.Equal(new[] { "4", "12345", "ANPR", "E1", "Unknown", "Unknown", "Unknown", "Unknown" }, rows[0]);
            Assert.Equal(new[] { "3", DateTimeOffset.FromUnixTimeSeconds(1790000000).LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss"), "ANPR", "D1", "NJF", "Unknown", "Unknown", "Straight" }, rows[1]);
            // UTC=1790000000 is shown as UTC, not local time: 2026-09-21 14:13:20. Approach
            // becomes Enter and Leave becomes Out; Straight stays.
            Assert.Equal(new[] { "2", "2026-09-21 14:13:20", "C1", "Out" }, new[] { rows[2][0], rows[2][1], rows[2][3], rows[2][7] });
            Assert.Equal(new[] { "1", "2026-01-02 03:04:05", "B1", "Enter" }, new[] { rows[3][0], rows[3][1], rows[3][3], rows[3][7] });
            // Plate text is white on blue plates, black on a yellow back for yellow plates, and
            // gray otherwise.
            Assert.Equal(new[] { Color.Gray, Color.Gray, Color.White, Color.Black }, Enumerable.Range(0, 4).Select(i => grid.Rows[i].Cells[3].Style.ForeColor));
            Assert.Equal(Color.Yellow, grid.Rows[3].Cells[3].Style.BackColor);

            // The grid keeps the newest hundred events.
            for (int i = 0; i < 100; i++)
            {
                receive("Events[0].TrafficCar.PlateNumber=N" + i);
            }
            // This makes 104 events in all; N0 in the last row shows that the four older ones were
            // dropped.
            Ui.PumpUntil(() => (string)grid.Rows[0].Cells[3].Value == "N99");
            Assert.Equal(100, grid.Rows.Count);
            Assert.Equal("N0", grid.Rows[99].Cells[3].Value);
            LiveTests.Close(form, live);
        }
    }
}
