using System;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using NPOI.XSSF.UserModel;
using Xunit;

namespace BRARANIX.Tests
{
    public sealed class HistoryTests : IDisposable
    {
        private static readonly DateTime Today = DateTime.Today;
        private readonly Live live;
        private readonly History history;
        private readonly Form form = new Form();

        public HistoryTests()
        {
            TestHome.Clear();
            // As in the main window: Live creates the database, then History loads on a shown form.
            live = new Live();
            history = new History();
            form.Controls.Add(history);
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            form.Dispose();
            live.Dispose();
        }

        private void Save(DateTime time, string plate = "12345", string direction = "Enter", string color = "White", string region = "BAG")
        {
            // Stored as invariant "yyyy-MM-dd HH:mm:ss" text, the same form the assertions compare
            // against.
            Ui.Call(live, "SaveEventToDatabase", time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                "ANPR", plate, region, "Black", "Car", direction, color);
        }

        private void SaveMinutes(int count)
        {
            // One event a minute from midnight, so 250 events run from 00:00 to 04:09.
            for (int i = 0; i < count; i++) Save(Today.AddMinutes(i));
        }

        private T Get<T>(string field) => Ui.Get<T>(history, field);

        private void Click(string handler) => Ui.Click(history, handler);

        private DataGridView Grid => Get<DataGridView>("dataGridView1");

        private string Page => Get<Label>("label6").Text;

        // The grid's rows as text, one row a line.
        private string Shown(string column = null)
        {
            var table = Grid.DataSource as DataTable;
            if (table == null) return "";
            // Without a column, all fields of a row are joined by spaces.
            return string.Join("\n", table.Rows.Cast<DataRow>().Select(r =>
                column != null ? r[column].ToString() : string.Join(" ", r.ItemArray)));
        }

        private static string At(DateTime day, int hour, int minute = 0, int second = 0) =>
            day.AddHours(hour).AddMinutes(minute).AddSeconds(second).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

        [Fact]
        public void SearchFindsTodaysEventsByPlateDirectionColourAndRegion()
        {
            Save(Today.AddHours(8));
            Save(Today.AddHours(9), region: "BAS");
            Save(Today.AddHours(10), direction: "Out");
            Save(Today.AddHours(11), color: "Red");
            Save(Today.AddHours(12), plate: "99999");
            // Yesterday's event falls outside the default search range, so the first search shows
            // only today's five.
            Save(Today.AddDays(-1).AddHours(8));

            Click("button1_Click");
            Assert.Equal(string.Join("\n", new[] { 12, 11, 10, 9, 8 }.Select(h => At(Today, h))), Shown("SnapshotTime"));
            Assert.Equal("Page 1 of 1", Page);

            // Each other event misses exactly one filter.
            Get<TextBox>("textBox1").Text = "234";
            Get<ComboBox>("comboBox1").SelectedItem = "Enter";
            Get<ComboBox>("comboBox3").SelectedItem = "White";
            // Baghdad selects region code BAG, so the BAS event is left out; "234" matches part of
            // 12345 but not 99999.
            Get<ComboBox>("comboBox4").SelectedItem = "Baghdad";
            Click("button1_Click");
            Assert.Equal(At(Today, 8) + " ANPR 12345 BAG Black Car Enter White", Shown());
        }

        [Fact]
        public void SearchCoversWholeDaysFromTheFirstDateToTheLast()
        {
            DateTime from = Today.AddDays(-2);
            // Both ends are whole days: one second before the first day and midnight after the
            // last day are left out, while the first and last seconds are kept.
            Save(from.AddSeconds(-1));
            Save(from);
            Save(from.AddDays(2).AddSeconds(-1));
            Save(from.AddDays(2));

            Get<DateTimePicker>("dateTimePicker1").Value = from;
            // The time of day in the pickers does not count.
            Get<DateTimePicker>("dateTimePicker2").Value = from.AddDays(1).AddHours(12);
            Click("button1_Click");

            // 47:59:59 after the first day's midnight is the second day's last second; it is
            // listed first because it is newer.
            Assert.Equal(At(from, 47, 59, 59) + "\n" + At(from, 0), Shown("SnapshotTime"));
        }

        [Fact]
        public void ResultsArePagedAHundredAtATimeNewestFirst()
        {
            SaveMinutes(250);
            Button next = Get<Button>("button3"), previous = Get<Button>("button6");

            Click("button1_Click");
            // 250 results make pages of 100, 100 and 50. Page 1 starts at minute 249 (04:09), with
            // Previous off.
            Assert.Equal(("Page 1 of 3", 100, At(Today, 4, 9), true, false),
                (Page, Grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow), Shown("SnapshotTime").Split('\n')[0], next.Enabled, previous.Enabled));

            Click("button3_Click");
            Click("button3_Click");
            Click("button3_Click"); // already on the last page
            // The last page ends with the oldest event, minute 0, and Next is off.
            Assert.Equal(("Page 3 of 3", 50, At(Today, 0), false, true),
                (Page, Grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow), Shown("SnapshotTime").Split('\n').Last(), next.Enabled, previous.Enabled));

            Click("button6_Click");
            // Page 2 starts at minute 149, which is 02:29.
            Assert.Equal(("Page 2 of 3", At(Today, 2, 29), true, true),
                (Page, Shown("SnapshotTime").Split('\n')[0], next.Enabled, previous.Enabled));
        }

        [Fact]
        public void ClearEmptiesTheGrid()
        {
            SaveMinutes(150);
            Click("button1_Click");
            Click("button7_Click");

            Assert.Null(Grid.DataSource);
            Assert.Equal(0, Grid.Rows.Count);
            // Clearing drops the DataSource and shows No data in the page label.
            Assert.Equal("No data", Page);
        }

        [Fact]
        public void ExportWritesTheWholeResultOrOnlyThePage()
        {
            SaveMinutes(150);
            Click("button1_Click");
            string all = Path.Combine(TestHome.DataFolder, "all.xlsx"), page = Path.Combine(TestHome.DataFolder, "page.xlsx");

            using (var d = new Dialogs("Yes", all, "OK", "No", page, "OK"))
            {
                // Answering Yes exports the whole result; answering No exports only the page
                // shown.
                Click("button4_Click");
                Click("button4_Click");
                Assert.Equal(2, d.Messages.Count(m => m == "The data was exported to Excel."));
            }

            // Rows including the header, and the first header.
            Assert.Equal((151, "SnapshotTime"), ReadBack(all));
            // The counts are 150 rows plus the header against 100 plus the header. The whole
            // result is headed by column names, and the page by grid headers such as "Snapshot
            // Time".
            Assert.Equal((101, "Snapshot Time"), ReadBack(page));
        }

        private static (int, string) ReadBack(string path)
        {
            using (var file = File.OpenRead(path))
            {
                var sheet = new XSSFWorkbook(file).GetSheet("Data");
                return (sheet.PhysicalNumberOfRows, sheet.GetRow(0).GetCell(0).StringCellValue);
            }
        }

        [Fact]
        public void ExportWritesNothingWithoutResultsOrWhenCancelled()
        {
            // No result: a note. Then Cancel at the question, then Cancel in the save dialog.
            using (var d = new Dialogs("OK", "Cancel", "Yes", null))
            {
                Click("button4_Click");
                Assert.Equal(new[] { "No data" }, d.Messages);

                Save(Today);
                Click("button1_Click");
                Click("button4_Click");
                Click("button4_Click");
                Assert.Equal((0, 3), (d.Unanswered, d.Messages.Count));
            }
            // None of the three attempts leaves a workbook.
            Assert.Empty(Directory.GetFiles(TestHome.DataFolder, "*.xlsx"));
        }

        [Fact]
        public void ReportsCountByDateAndDirectionByDirectionAndByDate()
        {
            Save(Today.AddHours(8));
            Save(Today.AddHours(9));
            Save(Today.AddHours(10), direction: "Out");
            Save(Today.AddDays(-1), direction: "Out");
            var type = Get<ComboBox>("comboBox2");
            var series = Get<Chart>("chart1").Series;
            string day = Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

            string Report(string kind)
            {
                type.SelectedItem = kind;
                Click("button2_Click");
                return Shown() + " | " + string.Join("; ", series.Select(s =>
                    s.Name + ": " + string.Join(", ", s.Points.Select(p => p.AxisLabel + "=" + p.YValue))));
            }

            // Date reports keep to the date range, so yesterday's Out event is missing here.
            Assert.Equal($"{day} Enter 2\n{day} Out 1 | Enter: {day}=2; Out: {day}=1", Report("Date and direction"));
            // Direction only counts every stored event.
            Assert.Equal("Enter 2\nOut 2 | Enter: Enter=2; Out: Out=2", Report("Direction only"));
            Assert.Equal($"{day} 3 | {day}: {day}=3", Report("Date only"));
        }

        [Fact]
        public void CountShowsEveryStoredEvent()
        {
            Save(Today);
            Save(Today.AddDays(-3));
            using (var d = new Dialogs("OK"))
            {
                Click("btnTestDB_Click");
                // The count includes the event from three days back, which lies outside the search
                // range.
                Assert.Equal("Total events: 2", d.Messages.Single());
            }
        }

        [Fact]
        public void AnUnusableDatabaseIsReportedAndTheLastResultStays()
        {
            Save(Today);
            Click("button1_Click");
            using (var conn = new SQLiteConnection("Data Source=" + Live.DatabaseHelper.GetDatabasePath() + ";Version=3;"))
            {
                conn.Open();
                // Without the table, the next search fails.
                new SQLiteCommand("DROP TABLE ANPREvents1", conn).ExecuteNonQuery();
            }

            using (var d = new Dialogs())
            {
                Click("button1_Click");
                Assert.StartsWith("The search failed.", d.Messages.Single());
                // The grid and the page label still show the result from before the drop.
                Assert.Equal(("Page 1 of 1", "12345"), (Page, Shown("PlateNumber")));
            }
        }
    }
}
