/*
 * Searches, pages, charts and exports vehicle capture events stored in the SQLite table
 * ANPREvents1, inside a Windows Forms user control. A search click sets a Gregorian culture and
 * calls SearchEvents1, which turns the filter controls into matching COUNT and SELECT queries,
 * stores the rows in _fullTable and shows them 100 at a time through BindPage. The previous and
 * next buttons move _currentPage and rebind, while the clear and export buttons read the same
 * three paging fields. The report button runs one of three grouped queries, binds the result
 * straight to the grid and draws it with ShowChart. The constructor must build regionMap before
 * any search, and Load creates the table indexes and fills the direction list.
 */
namespace BRARANIX
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SQLite;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using static Live;

    /// <summary>
    /// A single control holds both the filtered event search with client-side paging and the
    /// grouped count reports, and both share dataGridView1.
    /// </summary>
    public class History : UserControl
    {
        #region Fields

        /// <summary>
        /// Every row returned by the last search; BindPage cuts pages from it and export can write
        /// it whole. Reports and the clear button leave it unchanged.
        /// </summary>
        private DataTable _fullTable;

        /// <summary>
        /// Rows per page, and the divisor used for _totalPages and for the skip offset in BindPage.
        /// </summary>
        private int    _pageSize    = 100;
        /// <summary>
        /// One-based page number shown in the grid; a search resets it to 1 and the clear button
        /// sets it to 0.
        /// </summary>
        private int    _currentPage = 1;
        /// <summary>
        /// Ceiling of the row count divided by _pageSize, so 0 when a search finds nothing.
        /// </summary>
        private int    _totalPages  = 0;
        #endregion Fields

        public History()
        {
            // Designer setup runs first so that the grid and combo boxes exist before the styling
            // and item filling below.
            this.InitializeComponent();

            // Enable double buffering:
            this.SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            // Applies the style flags set just above to the control right away.
            this.UpdateStyles();

            // Increase DataGridView family font
            this.dataGridView1.DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 14);

            // set colors to the value in plat number
            dataGridView1.CellFormatting += dataGridView1_CellFormatting;


            // Populate the ComboBox with region names
            PopulateRegionComboBox();
        }

        /// <summary>
        /// Same filter-to-query flow as SearchEvents1, but with a 10,000-row cap and a direct
        /// regionMap lookup by English key instead of matching the translated text.
        /// </summary>
        private void SearchEvents()
        {
            try
            {
                string plateSearch = this.textBox1.Text.Trim();
                string selectedDirection = this.comboBox1.SelectedItem?.ToString().Trim();
                string selectedColor = this.comboBox3.SelectedItem?.ToString().Trim();
                string selectedRegion = this.comboBox4.SelectedItem?.ToString().Trim();

                string regionFilter = string.Empty;
                // regionMap is keyed by English names while comboBox4 shows translated text, so a
                // region filter applies here only when the displayed text equals one of those
                // keys.
                if (!string.IsNullOrEmpty(selectedRegion) && regionMap.ContainsKey(selectedRegion))
                {
                    regionFilter = regionMap[selectedRegion];
                }

                // An unchecked picker falls back to today; the end bound is the following
                // midnight, so the whole last day falls inside the half-open range.
                DateTime fromDate = this.dateTimePicker1.Checked ? this.dateTimePicker1.Value.Date : DateTime.Today;
                DateTime toDate = this.dateTimePicker2.Checked ? this.dateTimePicker2.Value.Date.AddDays(1) : DateTime.Today.AddDays(1);

                using (SQLiteConnection conn = new SQLiteConnection(DatabaseHelper.GetDatabasePath()))
                {
                    conn.Open();

                    // The count runs first so that an oversized result is refused before any rows
                    // are loaded.
                    string countQuery = @"
                SELECT COUNT(*)
                FROM ANPREvents1
                WHERE datetime(SnapshotTime) >= @fromDate
                  AND datetime(SnapshotTime) < @toDate";

                    // Each optional clause is appended only when its control holds a real choice;
                    // "All" and "All Colors" mean no filter.
                    if (!string.IsNullOrEmpty(selectedDirection) && !selectedDirection.Equals("All", StringComparison.OrdinalIgnoreCase))
                        countQuery += " AND CaptureDirection = @direction";
                    if (!string.IsNullOrEmpty(plateSearch))
                        countQuery += " AND PlateNumber LIKE @plate";
                    if (!string.IsNullOrEmpty(selectedColor) && !selectedColor.Equals("All Colors", StringComparison.OrdinalIgnoreCase))
                        countQuery += " AND PlateColor = @color";
                    if (!string.IsNullOrEmpty(regionFilter))
                        countQuery += " AND Region = @region";

                    using (SQLiteCommand countCmd = new SQLiteCommand(countQuery, conn))
                    {
                        // The parameter conditions below repeat the clause conditions above
                        // exactly, so every placeholder in the query text gets a bound value.
                        countCmd.Parameters.AddWithValue("@fromDate", fromDate.ToString("yyyy-MM-dd HH:mm:ss"));
                        countCmd.Parameters.AddWithValue("@toDate", toDate.ToString("yyyy-MM-dd HH:mm:ss"));
                        if (!string.IsNullOrEmpty(selectedDirection) && !selectedDirection.Equals("All", StringComparison.OrdinalIgnoreCase))
                            countCmd.Parameters.AddWithValue("@direction", selectedDirection);
                        if (!string.IsNullOrEmpty(plateSearch))
                            countCmd.Parameters.AddWithValue("@plate", "%" + plateSearch + "%");
                        if (!string.IsNullOrEmpty(selectedColor) && !selectedColor.Equals("All Colors", StringComparison.OrdinalIgnoreCase))
                            countCmd.Parameters.AddWithValue("@color", selectedColor);
                        if (!string.IsNullOrEmpty(regionFilter))
                            countCmd.Parameters.AddWithValue("@region", regionFilter);

                        // COUNT(*) is returned as a boxed integer, and Convert handles the 64-bit
                        // value.
                        int totalRecords = Convert.ToInt32(countCmd.ExecuteScalar());
                        // Above 10,000 matches the method shows the total and returns, leaving the
                        // grid and paging state from the previous search in place.
                        if (totalRecords > 10000)
                        {
                            string title = MessageHelper.GetMessage("Search_Results_Too_Many_Title");
                            string details = MessageHelper.GetMessage("Search_Results_Too_Many_Message");
                            string Counttitle = MessageHelper.GetMessage("Search_Results_Total_Count");

                            MessageBox.Show($"{title}.\n\n {details}: {totalRecords}", Counttitle, MessageBoxButtons.OK, MessageBoxIcon.Information);


                            return;
                        }

                        // The SELECT has to repeat the WHERE clauses of the count query, or the
                        // count checked above would not describe the rows loaded here.
                        string selectQuery = @"
                    SELECT SnapshotTime, EventType, PlateNumber, Region, VehicleColor, VehicleType, CaptureDirection, PlateColor
                    FROM ANPREvents1
                    WHERE datetime(SnapshotTime) >= @fromDate
                      AND datetime(SnapshotTime) < @toDate";

                        if (!string.IsNullOrEmpty(selectedDirection) && !selectedDirection.Equals("All", StringComparison.OrdinalIgnoreCase))
                            selectQuery += " AND CaptureDirection = @direction";
                        if (!string.IsNullOrEmpty(plateSearch))
                            selectQuery += " AND PlateNumber LIKE @plate";
                        if (!string.IsNullOrEmpty(selectedColor) && !selectedColor.Equals("All Colors", StringComparison.OrdinalIgnoreCase))
                            selectQuery += " AND PlateColor = @color";
                        if (!string.IsNullOrEmpty(regionFilter))
                            selectQuery += " AND Region = @region";

                        // Newest events come first, so page 1 always holds the latest captures.
                        selectQuery += " ORDER BY SnapshotTime DESC LIMIT 3000000";

                        using (SQLiteCommand selectCmd = new SQLiteCommand(selectQuery, conn))
                        {
                            selectCmd.Parameters.AddWithValue("@fromDate", fromDate.ToString("yyyy-MM-dd HH:mm:ss"));
                            selectCmd.Parameters.AddWithValue("@toDate", toDate.ToString("yyyy-MM-dd HH:mm:ss"));
                            if (!string.IsNullOrEmpty(selectedDirection) && !selectedDirection.Equals("All", StringComparison.OrdinalIgnoreCase))
                                selectCmd.Parameters.AddWithValue("@direction", selectedDirection);
                            if (!string.IsNullOrEmpty(plateSearch))
                                selectCmd.Parameters.AddWithValue("@plate", "%" + plateSearch + "%");
                            if (!string.IsNullOrEmpty(selectedColor) && !selectedColor.Equals("All Colors", StringComparison.OrdinalIgnoreCase))
                                selectCmd.Parameters.AddWithValue("@color", selectedColor);
                            if (!string.IsNullOrEmpty(regionFilter))
                                selectCmd.Parameters.AddWithValue("@region", regionFilter);

                            // The adapter pulls every matching row into memory, and paging later
                            // works on this table rather than on the database.
                            SQLiteDataAdapter adapter = new SQLiteDataAdapter(selectCmd);
                            DataTable dt = new DataTable();
                            adapter.Fill(dt);

                            _fullTable = dt;
                            // For example, 250 rows give Ceiling(2.5) = 3 pages, and 0 rows give 0
                            // pages, which BindPage shows as the no-data label.
                            _totalPages = (int)Math.Ceiling((double)_fullTable.Rows.Count / _pageSize);
                            _currentPage = 1;
                            BindPage();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    MessageHelper.GetMessage("Error_SearchFailed") + Environment.NewLine + ex.Message,
                    MessageHelper.GetMessage("Error_Title"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows page _currentPage of _fullTable in the grid, then refreshes the headers, the
        /// button states and the page label.
        /// </summary>
        private void BindPage()
        {
            // An empty or missing result clears the grid and leaves the navigation buttons as they
            // were.
            if (_fullTable == null || _fullTable.Rows.Count == 0)
            {
                dataGridView1.DataSource = null;
                label6.Text = MessageHelper.GetMessage("NoDataLabel"); // "No Data"
                return;
            }
            // For example, page 3 at 100 rows per page skips 200 rows and takes up to 100, so a
            // 250-row table shows rows 201 to 250.
            int skip = (_currentPage - 1) * _pageSize;
            var pageRows = _fullTable.AsEnumerable().Skip(skip).Take(_pageSize);
            // CopyToDataTable throws on an empty sequence, so an empty page gets a schema-only
            // clone instead.
            var pageTable = pageRows.Any()
                            ? pageRows.CopyToDataTable()
                            : _fullTable.Clone();

            dataGridView1.DataSource = pageTable;


            // Hide PlateColor column
            if (dataGridView1.Columns.Contains("PlateColor"))
                dataGridView1.Columns["PlateColor"].Visible = false;

            // Fill mode stretches the columns across the grid width each time a page is bound.
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            TranslateHeaders();

            // update buttons & label
            UpdateNavigatorButtons();
            label6.Text = string.Format(
                MessageHelper.GetMessage("Label_PageInfo"), // "Page {0} of {1}"
                _currentPage,
                _totalPages);
        }

        /// <summary>
        /// Maps result column names from both the search and the report queries to message keys;
        /// columns missing here, such as PlateColor, keep their raw names as headers.
        /// </summary>
        private readonly Dictionary<string, string> columnResKeys = new Dictionary<string, string>
{
    { "SnapshotTime",     "Grid_Col_SnapshotTime"    },
    { "EventType",        "Grid_Col_EventType"       },
    { "PlateNumber",      "Grid_Col_PlateNumber"     },
    { "Region",           "Grid_Col_Region"          },
    { "VehicleColor",     "Grid_Col_VehicleColor"    },
    { "VehicleType",      "Grid_Col_VehicleType"     },
    { "CaptureDirection", "Grid_Col_CaptureDirection1"},
    { "VehicleCount",     "Grid_Col_VehicleCount"    },
    { "ReportDate",       "Grid_Col_ReportDate"      }
};

        // Call this right after you assign dataGridView1.DataSource
        private void TranslateHeaders()
        {
            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                if (columnResKeys.TryGetValue(col.Name, out var key))
                {
                    col.HeaderText = MessageHelper.GetMessage(key);
                    // New Font objects are made for every mapped column on each call, replacing
                    // any font set earlier on that column.
                    col.HeaderCell.Style.Font = new Font("Segoe UI", 14, FontStyle.Bold);
                    col.DefaultCellStyle.Font = new Font("Segoe UI", 12);

                }
            }
        }
        /// <summary>
        /// With a single page both buttons end up disabled, and with zero pages the previous button
        /// is disabled too, since 0 is not above 1.
        /// </summary>
        private void UpdateNavigatorButtons()
        {
            // Disable “next” if we are on the last page
            button3.Enabled = _currentPage < _totalPages;
            // Disable “previous” if we are on the very first page
            button6.Enabled = _currentPage > 1;
        }
        /// <summary>
        /// Runs for every cell painted in the grid but only styles PlateNumber cells, using the
        /// PlateColor value from the same row.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only apply for “PlateNumber” column
            if (dataGridView1.Columns[e.ColumnIndex].Name == "PlateNumber" && e.RowIndex >= 0)
            {
                // Get the value from the hidden PlateColor column
                string plateColor = dataGridView1.Rows[e.RowIndex].Cells["PlateColor"].Value?.ToString();

                // A null or empty colour leaves the cell in the grid's default style.
                if (!string.IsNullOrEmpty(plateColor))
                {
                    // Lower-casing makes the match case-insensitive, so "Red" and "RED" both land
                    // on the red case.
                    switch (plateColor.ToLower())
                    {
                        case "white":
                            e.CellStyle.ForeColor = Color.Black;
                            e.CellStyle.BackColor = Color.White;
                            break;

                        case "red":
                            e.CellStyle.ForeColor = Color.White;
                            e.CellStyle.BackColor = Color.Red;
                            break;

                        case "yellow":
                            e.CellStyle.ForeColor = Color.Black;
                            e.CellStyle.BackColor = Color.Yellow;
                            break;

                        case "blue":
                            e.CellStyle.ForeColor = Color.White;
                            e.CellStyle.BackColor = Color.Blue;
                            break;

                        // Green plates are drawn as green text on black, unlike the other colours,
                        // which use the plate colour as the background.
                        case "green":
                            e.CellStyle.ForeColor = Color.Green;
                            e.CellStyle.BackColor = Color.Black;
                            break;
                        case "black":
                            e.CellStyle.ForeColor = Color.White;
                            e.CellStyle.BackColor = Color.Black;
                            break;


                        // Any colour not listed gets gray text on white.
                        default:
                            e.CellStyle.ForeColor = Color.Gray;
                            e.CellStyle.BackColor = Color.White;
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Built by PopulateRegionComboBox during construction; SearchEvents1 walks it, so it must
        /// exist before any search runs.
        /// </summary>
        private Dictionary<string, string> regionMap;

        /// <summary>
        /// Builds regionMap and fills comboBox4 with translated names in a fixed order, then
        /// selects the all-regions entry.
        /// </summary>
        private void PopulateRegionComboBox()
        {
            // Map English names to database codes
            regionMap = new Dictionary<string, string>
    {
        { "All Regions", "" },
        { "Baghdad", "BAG" },
        { "Basra", "BAS" },
        { "Erbil", "ARB" },
        { "Diyala", "DIY" },
        { "Ninawa", "NIN" },
        { "Maysan", "MAY" },
        { "Alanpar", "ANB" },
        { "Alqadisyyah", "QAD" },
        { "Almuthanna", "MUT" },
        {"Babylon","BAB"  },
        { "Karbala", "KAR" },
        { "Saladin", "SAL" },
        { "Kirkuk", "KIR" },
        { "Sulaymaniyah", "SUL" },
        { "Halabja", "HAL" },
        { "Dohuk", "DAH" },
        { "Dhiqar", "DIQ" },
        { "Najaf", "NJF" },
        { "Wasit", "WAS" },
        { "Unknown", "Unknown" }
    };

            // Populate the ComboBox with translated names
            this.comboBox4.Items.Clear();
            // The first entry maps to an empty code, which the search treats as no region filter.
            this.comboBox4.Items.Add(MessageHelper.GetMessage("Region_All_Regions"));
            this.comboBox4.Items.Add(MessageHelper.GetMessage("Region_Baghdad"));
            this.comboBox4.Items.Add(MessageHelper.GetMessage("Region_Basra"));
            this.comboBox4.Items.Add(MessageHelper.GetMessage("Region_Erbil"));
            this.comboBox4.Items.Add(MessageHelper.GetMessage("Region_Diyala"));
            this.comboBox4.Items.Add(MessageHelper.GetMessage("Region_Ninawa"));
            this.comboBox4.Items.Add(MessageHelper.GetMessage("Region_Maysan"));
            this.comboBox4.Items.Add(MessageHelper.GetMessage("Region_Alanpar"));
            this.comboBox4.Items.Add(MessageHelper.GetMessage("Region_Alqadisyyah"));
            this.comboBox4.Items.Add(MessageHelper.GetMessage("Region_Almuthanna"));
            this.comboBox4.Items.Add(MessageHelper.GetMessage("Region_Karbala"));
            this.comboBox4.Items.Add(MessageHelper.GetMessage("Region_Saladin"));
            this.comboBox4.Items.Add(MessageHelper.GetMessage("Region_Kirkuk"));
            this.comboBox4.Items.Add(MessageHelper.GetMessage("Region_Sulaymaniyah"));
            this.comboBox4.Items.Add(MessageHelper.GetMessage("Region_Halabja"));
            this.comboBox4.Items.Add(MessageHelper.GetMessage("Region_Dohuk"));
            this.comboBox4.Items.Add(MessageHelper.GetMessage("Region_Dhiqar"));
            this.comboBox4.Items.Add(MessageHelper.GetMessage("Region_Najaf"));
            this.comboBox4.Items.Add(MessageHelper.GetMessage("Region_Wasit"));
            this.comboBox4.Items.Add(MessageHelper.GetMessage("Region_Babylon"));
            this.comboBox4.Items.Add(MessageHelper.GetMessage("Region_Unknown"));
            // Set default selection
            this.comboBox4.SelectedIndex = 0; // "All Regions"
        }
        /// <summary>
        /// Runs the search behind the search button: it reads the filters, checks the match count,
        /// loads the rows and hands them to BindPage for page 1.
        /// </summary>
        private void SearchEvents1()
        {
            try
            {
                // Trimmed text is matched anywhere inside PlateNumber through LIKE with % on both
                // sides, so "12" also finds "A123".
                string plateSearch = this.textBox1.Text.Trim();
                string selectedDirection = this.comboBox1.SelectedItem?.ToString().Trim();
                string selectedColor = this.comboBox3.SelectedItem?.ToString().Trim();
                string selectedRegion = this.comboBox4.SelectedItem?.ToString().Trim();

                // Convert translated region name to database code
                string regionFilter = string.Empty;
                // Reverse lookup: each English key becomes a message key with underscores, for
                // example "All Regions" gives "Region_All_Regions", and its translation is
                // compared with the shown item, ignoring case.
                if (!string.IsNullOrEmpty(selectedRegion))
                {
                    foreach (var kvp in regionMap)
                    {
                        if (MessageHelper.GetMessage($"Region_{kvp.Key.Replace(" ", "_")}").Equals(selectedRegion, StringComparison.OrdinalIgnoreCase))
                        {
                            // The first matching entry wins; "All Regions" yields an empty code,
                            // so no Region clause is added.
                            regionFilter = kvp.Value;
                            break;
                        }
                    }
                }
                // 1. Expand the date boundaries to cover the whole day.
                DateTime fromDate = this.dateTimePicker1.Checked
                    ? this.dateTimePicker1.Value.Date
                    : DateTime.Today;
                // The end bound is midnight after the chosen day, so picking the same day in both
                // pickers covers that whole day.
                DateTime toDate = this.dateTimePicker2.Checked
                    ? this.dateTimePicker2.Value.Date.AddDays(1)
                    : DateTime.Today.AddDays(1);

                // Each search opens its own connection, and the using block closes it even when a
                // query throws.
                using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + DatabaseHelper.GetDatabasePath() + ";Version=3;"))
                {
                    connection.Open();

                    // Build WHERE clause conditions
                    string countQuery = @"
                SELECT COUNT(*)
                FROM ANPREvents1
                WHERE datetime(SnapshotTime) >= @fromDate
                AND datetime(SnapshotTime) < @toDate";

                    // An empty direction selection also means no direction filter, because
                    // History_Load fills comboBox1 without selecting an item.
                    if (!string.IsNullOrEmpty(selectedDirection) && !selectedDirection.Equals("All", StringComparison.OrdinalIgnoreCase))
                        countQuery += " AND CaptureDirection = @direction";
                    if (!string.IsNullOrEmpty(plateSearch))
                        countQuery += " AND PlateNumber LIKE @plate";
                    if (!string.IsNullOrEmpty(selectedColor) && !selectedColor.Equals("All Colors", StringComparison.OrdinalIgnoreCase))
                        countQuery += " AND PlateColor = @color";
                    if (!string.IsNullOrEmpty(regionFilter))
                        countQuery += " AND Region = @region";

                    // Execute count query
                    using (SQLiteCommand countCmd = new SQLiteCommand(countQuery, connection))
                    {
                        // Both bounds use the yyyy-MM-dd HH:mm:ss shape that SQLite datetime()
                        // returns, so the text comparison in the query orders them correctly.
                        countCmd.Parameters.AddWithValue("@fromDate", fromDate.ToString("yyyy-MM-dd HH:mm:ss"));
                        countCmd.Parameters.AddWithValue("@toDate", toDate.ToString("yyyy-MM-dd HH:mm:ss"));
                        if (!string.IsNullOrEmpty(selectedDirection) && !selectedDirection.Equals("All", StringComparison.OrdinalIgnoreCase))
                            countCmd.Parameters.AddWithValue("@direction", selectedDirection);
                        if (!string.IsNullOrEmpty(plateSearch))
                            countCmd.Parameters.AddWithValue("@plate", "%" + plateSearch + "%");
                        if (!string.IsNullOrEmpty(selectedColor) && !selectedColor.Equals("All Colors", StringComparison.OrdinalIgnoreCase))
                            countCmd.Parameters.AddWithValue("@color", selectedColor);
                        if (!string.IsNullOrEmpty(regionFilter))
                            countCmd.Parameters.AddWithValue("@region", regionFilter);

                        int totalRecords = Convert.ToInt32(countCmd.ExecuteScalar());
                        // Over 100,000,000 matches the user gets the count and nothing is loaded;
                        // otherwise the select below runs with the same filters.
                        if (totalRecords > 100000000)
                        {
                            string title = MessageHelper.GetMessage("Search_Results_Too_Many_Title");
                            string details = MessageHelper.GetMessage("Search_Results_Too_Many_Message");
                            string Counttitle = MessageHelper.GetMessage("Search_Results_Total_Count");
                            MessageBox.Show(
                                $"{title}.\n\n{details}: {totalRecords}",
                                Counttitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                            return;
                        }

                        // Build SELECT query
                        string selectQuery = @"
                    SELECT SnapshotTime, EventType, PlateNumber, Region, VehicleColor, VehicleType, CaptureDirection, PlateColor
                    FROM ANPREvents1
                    WHERE datetime(SnapshotTime) >= @fromDate
                    AND datetime(SnapshotTime) < @toDate";

                        if (!string.IsNullOrEmpty(selectedDirection) && !selectedDirection.Equals("All", StringComparison.OrdinalIgnoreCase))
                            selectQuery += " AND CaptureDirection = @direction";
                        if (!string.IsNullOrEmpty(plateSearch))
                            selectQuery += " AND PlateNumber LIKE @plate";
                        if (!string.IsNullOrEmpty(selectedColor) && !selectedColor.Equals("All Colors", StringComparison.OrdinalIgnoreCase))
                            selectQuery += " AND PlateColor = @color";
                        if (!string.IsNullOrEmpty(regionFilter))
                            selectQuery += " AND Region = @region";

                        // Sorting by SnapshotTime descending puts the latest captures on page 1.
                        selectQuery += " ORDER BY SnapshotTime DESC LIMIT 300000000";

                        // Execute SELECT query
                        using (SQLiteCommand selectCmd = new SQLiteCommand(selectQuery, connection))
                        {
                            selectCmd.Parameters.AddWithValue("@fromDate", fromDate.ToString("yyyy-MM-dd HH:mm:ss"));
                            selectCmd.Parameters.AddWithValue("@toDate", toDate.ToString("yyyy-MM-dd HH:mm:ss"));
                            if (!string.IsNullOrEmpty(selectedDirection) && !selectedDirection.Equals("All", StringComparison.OrdinalIgnoreCase))
                                selectCmd.Parameters.AddWithValue("@direction", selectedDirection);
                            if (!string.IsNullOrEmpty(plateSearch))
                                selectCmd.Parameters.AddWithValue("@plate", "%" + plateSearch + "%");
                            if (!string.IsNullOrEmpty(selectedColor) && !selectedColor.Equals("All Colors", StringComparison.OrdinalIgnoreCase))
                                selectCmd.Parameters.AddWithValue("@color", selectedColor);
                            if (!string.IsNullOrEmpty(regionFilter))
                                selectCmd.Parameters.AddWithValue("@region", regionFilter);

                            SQLiteDataAdapter adapter = new SQLiteDataAdapter(selectCmd);
                            DataTable dt = new DataTable();
                            adapter.Fill(dt);

                            // The three paging fields are set together before BindPage, which
                            // reads all of them.
                            _fullTable = dt;
                            _totalPages = (int)Math.Ceiling((double)_fullTable.Rows.Count / _pageSize);
                            _currentPage = 1;
                            BindPage();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    MessageHelper.GetMessage("Error_SearchFailed") + Environment.NewLine + ex.Message,
                    MessageHelper.GetMessage("Error_Title"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Runs when the control first loads: it makes sure the indexes exist, fills the direction
        /// choices and sets both pickers to today.
        /// </summary>
        private void History_Load(object sender, EventArgs e)
        {
            // Index creation runs on every load; IF NOT EXISTS turns the later calls into no-ops.
            this.CreateIndexes();

            this.comboBox1.Items.Clear();
            this.comboBox1.Items.Add("Enter");
            this.comboBox1.Items.Add("Out");
            this.dateTimePicker1.Value = DateTime.Today;
            this.dateTimePicker2.Value = DateTime.Today;

            this.InitializeReportUI();
        }
        /// <summary>
        /// Creates indexes on the three columns that the search filters and sorts on; the three
        /// statements are sent as one command text.
        /// </summary>
        public void CreateIndexes()
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + DatabaseHelper.GetDatabasePath() + ";Version=3;"))
            {
                conn.Open();

                SQLiteCommand cmd = conn.CreateCommand();
                cmd.CommandText = @"
            CREATE INDEX IF NOT EXISTS idx_PlateNumber ON ANPREvents1(PlateNumber);
            CREATE INDEX IF NOT EXISTS idx_CaptureDirection ON ANPREvents1(CaptureDirection);
            CREATE INDEX IF NOT EXISTS idx_SnapshotTime ON ANPREvents1(SnapshotTime);
        ";
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Changes the culture of the calling thread, which for these handlers is the UI thread, so
        /// every later formatting on that thread is affected.
        /// </summary>
        public static class CultureHelper
        {
            public static void SetGregorianCulture(string cultureCode)
            {
                System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(cultureCode);
                // Swapping the calendar makes date text come out in Gregorian form even for
                // cultures whose default calendar differs.
                culture.DateTimeFormat.Calendar = new System.Globalization.GregorianCalendar();
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }
        private void button1_Click(object sender, EventArgs e)
        {


            // If the setting is null, the "en" culture is used.
            // This must run before the search, because the date parameters are formatted with the
            // current thread culture.
            CultureHelper.SetGregorianCulture(BRARANIX.Properties.Settings.Default.DefaultC ?? "en");


            this.SearchEvents1();
        }

        /// <summary>
        /// Shows the total row count of ANPREvents1, ignoring every filter on the form.
        /// </summary>
        private void btnTestDB_Click(object sender, EventArgs e)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + DatabaseHelper.GetDatabasePath() + ";Version=3;"))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("SELECT COUNT(*) FROM ANPREvents1", conn);
                // The unboxing cast to long depends on COUNT(*) coming back as a 64-bit integer.
                long count = (long)cmd.ExecuteScalar();
                string Counttitle = MessageHelper.GetMessage("count");
                MessageBox.Show($"{Counttitle}: {count}");
            }
        }

        /// <summary>
        /// The report type strings added here must match the case labels in button2_Click exactly,
        /// or the report button does nothing.
        /// </summary>
        private void InitializeReportUI()
        {
            comboBox2.Items.Clear();
            comboBox2.Items.Add("Date and direction");
            comboBox2.Items.Add("Direction only");
            comboBox2.Items.Add("Date only");
            comboBox2.SelectedIndex = 0;

            // Set up chart series
            chart1.Series.Clear();
            // Removes the chart areas set up by the designer and adds one named MainArea, for the
            // series that ShowChart adds later.
            chart1.ChartAreas.Clear();
            chart1.ChartAreas.Add("MainArea");

        }

        private void chart1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the culture the same way as the search button, then runs the report picked in
        /// comboBox2; a selection with no matching case does nothing.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            CultureHelper.SetGregorianCulture(BRARANIX.Properties.Settings.Default.DefaultC ?? "en");
            string selectedType = comboBox2.SelectedItem?.ToString();

            switch (selectedType)
            {
                case "Date and direction":
                    GenerateReport_ByDateAndDirection();
                    break;
                case "Direction only":
                    GenerateReport_ByDirectionOnly();
                    break;
                case "Date only":
                    GenerateReport_ByDateOnly();
                    break;
            }
            
        }
        /// <summary>
        /// Adds one column series for each distinct value of seriesField, each holding the rows
        /// that have that value, with xField as the label and yField as the height.
        /// </summary>
        private void ShowChart(DataTable dt, string xField, string yField, string seriesField)
        {
            chart1.Series.Clear();

            // For example, by-date-and-direction rows (day D, Enter, 12) and (day D, Out, 7) give
            // series "Enter" with point (D, 12) and series "Out" with point (D, 7).
            var series = dt.AsEnumerable().Select(r => r[seriesField].ToString()).Distinct();

            foreach (string s in series)
            {
                var chartSeries = new Series(s)
                {
                    ChartType = SeriesChartType.Column
                };

                // Single quotes are doubled so that values containing an apostrophe still form a
                // valid DataTable filter expression.
                DataRow[] rows = dt.Select($"{seriesField} = '{s.Replace("'", "''")}'");

                foreach (DataRow row in rows)
                {
                    string x = row[xField].ToString();
                    // Convert.ToInt32 turns the 64-bit COUNT value into the integer y value.
                    int y = Convert.ToInt32(row[yField]);
                    chartSeries.Points.AddXY(x, y);
                }

                chart1.Series.Add(chartSeries);
            }

            chart1.Invalidate(); // Force redraw
        }

        /// <summary>
        /// Counts events per calendar day and direction between the two pickers, using their values
        /// whether or not they are checked.
        /// </summary>
        private void GenerateReport_ByDateAndDirection()
        {
            DateTime fromDate = dateTimePicker1.Value.Date;
            DateTime toDate = dateTimePicker2.Value.Date.AddDays(1);

            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + DatabaseHelper.GetDatabasePath() + ";Version=3;"))
            {
                conn.Open();

                // DATE() cuts SnapshotTime to its day, so each row of the result is one day and
                // direction pair with its event count.
                string query = @"
            SELECT DATE(SnapshotTime) AS ReportDate,
                   CaptureDirection,
                   COUNT(*) AS VehicleCount
            FROM ANPREvents1
            WHERE SnapshotTime >= @fromDate AND SnapshotTime < @toDate
            GROUP BY ReportDate, CaptureDirection
            ORDER BY ReportDate DESC";

                using (SQLiteCommand cmd = new SQLiteCommand(query, conn))
                {
                    cmd.Parameters.AddWithValue("@fromDate", fromDate.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@toDate", toDate.ToString("yyyy-MM-dd HH:mm:ss"));

                    DataTable dt = new DataTable();
                    new SQLiteDataAdapter(cmd).Fill(dt);


                    // The report is bound straight to the grid, bypassing _fullTable and the
                    // paging fields, so export of the full table still uses the last search.
                    dataGridView1.DataSource = dt;

                    ShowChart(dt, "ReportDate", "VehicleCount", "CaptureDirection");
                    dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                    dataGridView1.ReadOnly = true;
                    dataGridView1.DefaultCellStyle.Font = new Font("Segoe UI", 12);
                    dataGridView1.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 14, FontStyle.Bold);

                    TranslateHeaders();
                }
            }
        }





        /// <summary>
        /// Counts events per direction over the whole table, with no date range.
        /// </summary>
        private void GenerateReport_ByDirectionOnly()
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + DatabaseHelper.GetDatabasePath() + ";Version=3;"))
            {
                conn.Open();

                string query = @"
            SELECT CaptureDirection, COUNT(*) AS VehicleCount
            FROM ANPREvents1
            GROUP BY CaptureDirection";

                DataTable dt = new DataTable();
                new SQLiteDataAdapter(query, conn).Fill(dt);


                dataGridView1.DataSource = dt;

                // Using the direction as both label and series gives one single-point series per
                // direction.
                ShowChart(dt, "CaptureDirection", "VehicleCount", "CaptureDirection");

                TranslateHeaders();
            }
        }

        /// <summary>
        /// Counts events per day between the two pickers, newest day first.
        /// </summary>
        private void GenerateReport_ByDateOnly()
        {
            DateTime fromDate = dateTimePicker1.Value.Date;
            DateTime toDate = dateTimePicker2.Value.Date.AddDays(1);

            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + DatabaseHelper.GetDatabasePath() + ";Version=3;"))
            {
                conn.Open();

                string query = @"
            SELECT DATE(SnapshotTime) AS ReportDate, COUNT(*) AS VehicleCount
            FROM ANPREvents1
            WHERE SnapshotTime >= @fromDate AND SnapshotTime < @toDate
            GROUP BY ReportDate
            ORDER BY ReportDate DESC";

                using (SQLiteCommand cmd = new SQLiteCommand(query, conn))
                {
                    cmd.Parameters.AddWithValue("@fromDate", fromDate.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@toDate", toDate.ToString("yyyy-MM-dd HH:mm:ss"));

                    DataTable dt = new DataTable();
                    new SQLiteDataAdapter(cmd).Fill(dt);


                    dataGridView1.DataSource = dt;

                    // Grouping series by ReportDate gives one single-bar series per day.
                    ShowChart(dt, "ReportDate", "VehicleCount", "ReportDate");

                    TranslateHeaders();
                }
            }
        }
        /// <summary>
        /// Each time the control is shown, the grid columns are removed, so the grid stays empty
        /// until the next search or report binds new data.
        /// </summary>
        private void History_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 14);
            }
        }
        #region Components

        private Label label6;
        private DataGridView dataGridView1;
        private Button button1;
        private TextBox textBox1;
        private Panel panel1;
        private ComboBox comboBox1;
        private Label label2;
        private Label label1;
        private ComboBox comboBox2;
        private DateTimePicker dateTimePicker2;
        private DateTimePicker dateTimePicker1;
        private Label label4;
        private Button btnTestDB;
        private Chart chart1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private ComboBox comboBox4;
        private IContainer components = null;

        #endregion Components

        /// <summary>
        /// Previous page; the guard keeps _currentPage at 1 or above even if the button is clicked
        /// while enabled in a stale state.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            if (_currentPage > 1)
            {
                _currentPage--;
                BindPage();
            }
        }

        /// <summary>
        /// Next page; the guard keeps _currentPage at or below _totalPages.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (_currentPage < _totalPages)
            {
                _currentPage++;
                BindPage();
            }
        }

        /// <summary>
        /// Empties the grid and zeroes the page counters but keeps _fullTable, so a full export
        /// still finds the last search's rows.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            try
            {
                // The data source is removed first, because rows can only be cleared from a grid
                // that is not bound.
                this.dataGridView1.DataSource = null;
                this.dataGridView1.Rows.Clear();
                _totalPages = 0;
                _currentPage = 0;
                label6.Text = MessageHelper.GetMessage("NoDataLabel");
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Asks one Yes/No/Cancel question: Yes exports every row of _fullTable, No exports what
        /// the grid currently shows, and Cancel does nothing.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            // nothing to export?
            if (_fullTable == null || _fullTable.Rows.Count == 0)
            {
                MessageBox.Show(
                    MessageHelper.GetMessage("NoDataLabel"),
                    MessageHelper.GetMessage("Export_Title"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            // single prompt
            DialogResult choice = MessageBox.Show(
                MessageHelper.GetMessage("Export_FullOrPage_Message"),
                MessageHelper.GetMessage("Export_Title"),
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question
            );

            // The No branch passes the grid itself, so after a report it holds the report rows
            // rather than a search page.
            if (choice == DialogResult.Yes)
            {
                // export full table
                BRARANIX.Search.ExportDataTableToExcel(_fullTable);
            }
            else if (choice == DialogResult.No)
            {
                // export current page
                BRARANIX.Search.ExportDataGridViewToExcel(dataGridView1);
            }
            // else Cancel → do nothing
        }

    

        /// <summary>
        /// Disposes the designer components container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls, applies the localized resource values to them, and wires the
        /// Click, Load and VisibleChanged handlers; CellFormatting is wired in the constructor
        /// instead.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(History));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            dataGridView1 = new System.Windows.Forms.DataGridView();
            button1 = new System.Windows.Forms.Button();
            textBox1 = new System.Windows.Forms.TextBox();
            panel1 = new System.Windows.Forms.Panel();
            dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            label3 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            comboBox3 = new System.Windows.Forms.ComboBox();
            comboBox1 = new System.Windows.Forms.ComboBox();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            comboBox4 = new System.Windows.Forms.ComboBox();
            comboBox2 = new System.Windows.Forms.ComboBox();
            button2 = new System.Windows.Forms.Button();
            chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            panel3 = new System.Windows.Forms.Panel();
            button4 = new System.Windows.Forms.Button();
            button7 = new System.Windows.Forms.Button();
            button3 = new System.Windows.Forms.Button();
            label6 = new System.Windows.Forms.Label();
            button6 = new System.Windows.Forms.Button();
            btnTestDB = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chart1).BeginInit();
            panel3.SuspendLayout();
            SuspendLayout();
            // 
            // dataGridView1
            // 
            resources.ApplyResources(dataGridView1, "dataGridView1");
            dataGridView1.BackgroundColor = System.Drawing.Color.White;
            dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Name = "dataGridView1";
            dataGridView1.RowTemplate.Height = 28;
            // 
            // button1
            // 
            resources.ApplyResources(button1, "button1");
            button1.BackColor = System.Drawing.Color.FromArgb(46, 104, 188);
            button1.ForeColor = System.Drawing.Color.Black;
            button1.Name = "button1";
            button1.UseVisualStyleBackColor = false;
            button1.Click += button1_Click;
            // 
            // textBox1
            // 
            resources.ApplyResources(textBox1, "textBox1");
            textBox1.Name = "textBox1";
            // 
            // panel1
            // 
            panel1.Controls.Add(dateTimePicker2);
            panel1.Controls.Add(dateTimePicker1);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(comboBox3);
            panel1.Controls.Add(comboBox1);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(comboBox4);
            panel1.Controls.Add(comboBox2);
            panel1.Controls.Add(textBox1);
            panel1.Controls.Add(button2);
            panel1.Controls.Add(button1);
            panel1.Controls.Add(chart1);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // dateTimePicker2
            // 
            resources.ApplyResources(dateTimePicker2, "dateTimePicker2");
            dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dateTimePicker2.Name = "dateTimePicker2";
            dateTimePicker2.Value = new System.DateTime(2025, 7, 17, 16, 13, 30, 0);
            // 
            // dateTimePicker1
            // 
            resources.ApplyResources(dateTimePicker1, "dateTimePicker1");
            dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dateTimePicker1.Name = "dateTimePicker1";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // comboBox3
            // 
            resources.ApplyResources(comboBox3, "comboBox3");
            comboBox3.FormattingEnabled = true;
            comboBox3.Items.AddRange(new object[] { resources.GetString("comboBox3.Items"), resources.GetString("comboBox3.Items1"), resources.GetString("comboBox3.Items2"), resources.GetString("comboBox3.Items3"), resources.GetString("comboBox3.Items4") });
            comboBox3.Name = "comboBox3";
            // 
            // comboBox1
            // 
            resources.ApplyResources(comboBox1, "comboBox1");
            comboBox1.FormattingEnabled = true;
            comboBox1.Name = "comboBox1";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // comboBox4
            // 
            resources.ApplyResources(comboBox4, "comboBox4");
            comboBox4.FormattingEnabled = true;
            comboBox4.Name = "comboBox4";
            // 
            // comboBox2
            // 
            resources.ApplyResources(comboBox2, "comboBox2");
            comboBox2.FormattingEnabled = true;
            comboBox2.Name = "comboBox2";
            // 
            // button2
            // 
            resources.ApplyResources(button2, "button2");
            button2.BackColor = System.Drawing.Color.Black;
            button2.ForeColor = System.Drawing.Color.FromArgb(46, 104, 188);
            button2.Name = "button2";
            button2.UseVisualStyleBackColor = false;
            button2.Click += button2_Click;
            // 
            // chart1
            // 
            resources.ApplyResources(chart1, "chart1");
            chart1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.LeftRight;
            chart1.BorderlineColor = System.Drawing.Color.FromArgb(46, 104, 188);
            chart1.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chart1.BorderlineWidth = 3;
            chartArea1.Name = "ChartArea1";
            chart1.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            chart1.Legends.Add(legend1);
            chart1.Name = "chart1";
            chart1.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            chart1.PaletteCustomColors = new System.Drawing.Color[] { System.Drawing.Color.Black, System.Drawing.Color.FromArgb(64, 64, 64), System.Drawing.Color.Gray, System.Drawing.Color.Silver, System.Drawing.Color.FromArgb(224, 224, 224), System.Drawing.Color.Empty };
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            chart1.Series.Add(series1);
            chart1.Click += chart1_Click;
            // 
            // panel3
            // 
            panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            panel3.Controls.Add(button4);
            panel3.Controls.Add(button7);
            panel3.Controls.Add(button3);
            panel3.Controls.Add(label6);
            panel3.Controls.Add(button6);
            panel3.Controls.Add(btnTestDB);
            resources.ApplyResources(panel3, "panel3");
            panel3.Name = "panel3";
            // 
            // button4
            // 
            resources.ApplyResources(button4, "button4");
            button4.BackColor = System.Drawing.Color.FromArgb(46, 104, 188);
            button4.ForeColor = System.Drawing.Color.Black;
            button4.Name = "button4";
            button4.UseVisualStyleBackColor = false;
            button4.Click += button4_Click;
            // 
            // button7
            // 
            resources.ApplyResources(button7, "button7");
            button7.BackColor = System.Drawing.Color.FromArgb(46, 104, 188);
            button7.ForeColor = System.Drawing.Color.Black;
            button7.Name = "button7";
            button7.UseVisualStyleBackColor = false;
            button7.Click += button7_Click;
            // 
            // button3
            // 
            resources.ApplyResources(button3, "button3");
            button3.BackColor = System.Drawing.Color.Black;
            button3.Name = "button3";
            button3.UseVisualStyleBackColor = false;
            button3.Click += button3_Click;
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            label6.Name = "label6";
            // 
            // button6
            // 
            resources.ApplyResources(button6, "button6");
            button6.BackColor = System.Drawing.Color.Black;
            button6.Name = "button6";
            button6.UseVisualStyleBackColor = false;
            button6.Click += button6_Click;
            // 
            // btnTestDB
            // 
            resources.ApplyResources(btnTestDB, "btnTestDB");
            btnTestDB.BackColor = System.Drawing.Color.FromArgb(46, 104, 188);
            btnTestDB.BackgroundImage = BRARANIX.Properties.Resources.icons8_how_much_quest_50;
            btnTestDB.ForeColor = System.Drawing.Color.FromArgb(46, 104, 188);
            btnTestDB.Name = "btnTestDB";
            btnTestDB.UseVisualStyleBackColor = false;
            btnTestDB.Click += btnTestDB_Click;
            // 
            // History
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panel3);
            Controls.Add(panel1);
            Controls.Add(dataGridView1);
            Name = "History";
            Load += History_Load;
            VisibleChanged += History_VisibleChanged;
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)chart1).EndInit();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ResumeLayout(false);
        }
    }
}
