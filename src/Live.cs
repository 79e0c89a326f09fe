/*
 * Shows a live camera view and a running table of number-plate events for the camera chosen in
 * comboBox1. A camera change triggers two handlers: one plays the camera's RTSP feed in an
 * embedded VLC control, which also records and takes snapshots, and the other opens a long-lived
 * HTTP multipart event stream from the camera's IP. ProcessMemoryStream cuts the stream's bytes
 * into parts. Text parts go to ProcessEventText, which writes them to SQLite and queues them in
 * _eventBuffer under _bufferLock, and JPEG parts replace the picture box image. A 500 ms UI timer
 * moves queued rows into dataGridView2, which can be exported to Excel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Vlc.DotNet.Forms;
using BRARANIX.Properties;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System.Diagnostics;
using System.Globalization;

namespace BRARANIX
{
    public partial class Live : UserControl
    {
        private const int WM_SETREDRAW = 11;

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// True while VLC is playing with the sout options from StartRecording; button2's click and
        /// a camera change read it to decide whether recording must be stopped first.
        /// </summary>
        private bool isRecording = false;
        /// <summary>
        /// The URI last passed to Play by a camera change; recording replays this same URI with
        /// extra options, and null means there is nothing to record, which button2 refuses.
        /// </summary>
        private Uri currentStreamUri = null;

        /// <summary>
        /// Filled by LoadCamerasIntoComboBoxes and bound as comboBox1's DataSource; the add and
        /// delete handlers edit it in place and rebind, so it must be loaded before they run.
        /// </summary>
        private List<ADDcamera> _camerasList; // Stores a list of cameras
        private VlcControl vlcControl;

        /// <summary>
        /// Cancels the current event stream; StartCameraStreamAsync cancels the old source before
        /// creating a new one, and StopCameraStreamAsync cancels without replacing it.
        /// </summary>
        private CancellationTokenSource _cts;
        /// <summary>
        /// Client of the current event stream, created per camera because its handler carries that
        /// camera's credentials; disposed on every restart or stop.
        /// </summary>
        private HttpClient _httpClient;

        /// <summary>
        /// Rows waiting for the next timer tick; each array holds the eight grid values followed by
        /// a plate colour, which the tick strips off and uses only to colour the plate cell.
        /// </summary>
        private List<string[]> _eventBuffer = new List<string[]>(); // Buffer for new events
        /// <summary>
        /// Guards _eventBuffer between the stream thread that adds rows in ProcessEventText and the
        /// UI thread that drains or clears it.
        /// </summary>
        private readonly object _bufferLock = new object(); // Lock for accessing mechanism
        /// <summary>
        /// Running row number raised with Interlocked.Increment, so the first event gets 1; nothing
        /// resets it when the grid is cleared for a new camera.
        /// </summary>
        private int _eventCounter = 0;

        private System.Windows.Forms.Timer _uiUpdateTimer; // Timer to update DataGridView periodically
        /// <summary>
        /// The tick trims rows from the bottom until this many remain; since new rows go in at the
        /// top, the oldest are dropped first.
        /// </summary>
        private const int MAX_ROWS_IN_DATAGRIDVIEW = 100; // Maximum number of rows allowed in DataGridView

        /// <summary>
        /// Constructor of the form. Called when creating a new instance of the form.
        /// </summary>
        public Live()
        {
            // Initialize form components
            InitializeComponent();

            // Set double buffering to reduce flickering and improve drawing
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();

            // =====================================================
            // Initialize and Start UI Update Timer
            // Updates the UI every specified interval with buffered events
            // =====================================================
            _uiUpdateTimer = new System.Windows.Forms.Timer
            {
                Interval = 500 // Update every 500ms
            };
            // A Windows Forms timer ticks on the UI thread, so the tick handler can touch
            // dataGridView2 directly while producers on other threads only append to the buffer.
            _uiUpdateTimer.Tick += UiUpdateTimer_Tick;
            _uiUpdateTimer.Start();

            // Second handler on the same event: InitializeComponent already wired
            // comboBox1_SelectedIndexChanged_1 for the event stream, and handlers run in
            // subscription order, so the stream restart runs up to its first pending await before
            // this one switches playback.
            comboBox1.SelectedIndexChanged += ComboBox1_SelectedIndexChanged;

            // Set the context menu for the DataGridView
            dataGridView2.ContextMenuStrip = dgvContextMenuStrip;

            // InitGrid defines the eight columns whose order the row arrays from ProcessEventText
            // must match.
            InitGrid();

            // Must follow InitializeComponent because the VLC control is docked into panel1, which
            // the designer code creates.
            InitializeVLC();

            Setting settingForm = new Setting();

            settingForm.CameraAdded += CameraManagementForm_CameraAdded;
            settingForm.CameraDeleted += CameraManagementForm_CameraDeleted;
            settingForm.CameraAdded -= CameraManagementForm_CameraAdded;
            settingForm.CameraDeleted -= CameraManagementForm_CameraDeleted;

            // Creates the SQLite file and table before any stream can deliver events to
            // SaveEventToDatabase.
            InitializeDatabase();
        }

        /// <summary>
        /// Creates the VLC player inside panel1 and points it at a "vlc" folder beside the
        /// executable. The control is added before the folder check, so when the folder is missing
        /// vlcControl is non-null but EndInit is never called.
        /// </summary>
        private void InitializeVLC()
        {
            // Initialize the VlcControl
            this.vlcControl = new VlcControl();
            this.vlcControl.Dock = DockStyle.Fill;
            this.panel1.Controls.Add(this.vlcControl);

            // Set the path for the VLC libraries directory
            string vlcLibDirectory = System.IO.Path.Combine(Application.StartupPath, "vlc");

            if (!Directory.Exists(vlcLibDirectory))
            {
                MessageBox.Show($"VLC libraries directory not found at: {vlcLibDirectory}. Please ensure VLC libraries are in 'vlc' folder.", "VLC Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Tell the VlcControl where the VLC libraries are
            this.vlcControl.VlcLibDirectory = new DirectoryInfo(vlcLibDirectory);
            // VlcLibDirectory must be set before EndInit, which finishes the control's
            // ISupportInitialize setup using that directory; a failure there is shown to the user
            // rather than thrown out of the constructor.
            try
            {
                this.vlcControl.EndInit();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Failed to initialize VLC control: {ex.Message}. Make sure VLC libraries are correctly installed.", "VLC Initialization Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Playback half of a camera change. It applies the saved culture (or "en") with a
        /// Gregorian calendar and ends any recording, which replays the old URI without options. It
        /// then plays the selected camera's RTSP URL. An empty URL stops playback and clears
        /// currentStreamUri so recording is refused, and a null selection, as during a DataSource
        /// rebind, leaves playback as it was.
        /// </summary>
        private void ComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            string savedCulture = BRARANIX.Properties.Settings.Default.DefaultC ?? "en";
            Live.CultureHelper.SetGregorianCulture(savedCulture);

            if (isRecording)
            {
                StopRecording();
            }

            if (this.vlcControl == null)
            {
                MessageBox.Show("VLC control has not been initialized.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ADDcamera selectedCamera = comboBox1.SelectedItem as ADDcamera;

            if (selectedCamera != null)
            {
                string rtspUrl = selectedCamera.GetRTSPUrl();
                if (!string.IsNullOrEmpty(rtspUrl))
                {
                    // this sets to the current URI
                    this.currentStreamUri = new Uri(rtspUrl);
                    this.vlcControl.Play(this.currentStreamUri);
                }
                else
                {
                    this.vlcControl.Stop();
                    this.currentStreamUri = null;
                    MessageBox.Show("RTSP link is empty for the selected camera.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// VLC does the recording itself: playback restarts on currentStreamUri with a sout chain
        /// that duplicates the stream to the screen and to a file. Cancelling the dialog leaves
        /// playback and isRecording unchanged. Only button2_Click_1 calls this, and only after
        /// checking that currentStreamUri is set.
        /// </summary>
        private void StartRecording()
        {
            using (SaveFileDialog saveDialog = new SaveFileDialog())
            {
                saveDialog.Filter = "MP4 File (*.mp4)|*.mp4|AVI File (*.avi)|*.avi";
                saveDialog.Title = "Choose where to save the video";
                saveDialog.FileName = $"REC_{DateTime.Now:yyyyMMdd_HHmmss}.mp4";

                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    string filePath = saveDialog.FileName;
                    string extension = Path.GetExtension(filePath).ToLowerInvariant();
                    // The muxer follows the chosen extension: "clip.AVI" lowercases to ".avi" and
                    // gives avi, while ".mp4" or any other extension gives mp4.
                    string muxerName = extension == ".avi" ? "avi" : "mp4"; // تحديد الـ muxer

                    // options مع العرض على الشاشة والحفظ في الملف
                    string[] options = new string[] {
                        $":sout=#duplicate{{dst=display,dst=std{{access=file,mux={muxerName},dst='{filePath}'}}}}",
                        ":sout-keep"
                    };

                    // Options passed to Play take effect only when playback starts, so the current
                    // stream is stopped and replayed with them; :sout-keep asks VLC to keep the
                    // stream output open.
                    vlcControl.Stop();
                    vlcControl.Play(this.currentStreamUri, options);

                    // The button image is the only visible sign of the recording state.
                    isRecording = true;
                    button2.BackgroundImage = Resources.video_camera__1_;
                    button2.BackgroundImageLayout = ImageLayout.Stretch;
                }
            }
        }

        /// <summary>
        /// Stopping playback ends the sout chain that writes the file; the same URI is then
        /// replayed without options so the view continues. When currentStreamUri is null the player
        /// is left stopped.
        /// </summary>
        private void StopRecording()
        {
            vlcControl.Stop();
            if (this.currentStreamUri != null)
            {
                vlcControl.Play(this.currentStreamUri);
            }
            isRecording = false;
            button2.BackgroundImage = Resources.no_video;
            button2.BackgroundImageLayout = ImageLayout.Stretch;
        }

        /// <summary>
        /// Toggles recording; with no stream URI yet (no camera chosen, or an empty RTSP link) it
        /// only warns.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            if (this.currentStreamUri == null)
            {
                string message = MessageHelper.GetMessage("record");
                string error = MessageHelper.GetMessage("error1");
                MessageBox.Show(message, error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (isRecording)
            {
                StopRecording();
            }
            else
            {
                StartRecording();
            }
        }

        /// <summary>
        /// Adds a camera reported by the Setting form, rebinds the combo with it selected, and
        /// saves its name as the last selection so the next load picks it again.
        /// </summary>
        private void CameraManagementForm_CameraAdded(ADDcamera newCamera)
        {
            _camerasList.Add(newCamera);
            UpdateComboBoxes(newCamera);
            Properties.Settings.Default.LastSelectedCameraName = newCamera.Name; // Save this new camera as last selected
            Properties.Settings.Default.Save();
        }

        private void CameraManagementForm_CameraDeleted(string deletedCameraName)
        {
            // Removal ignores case, but the saved last-selected name is cleared only on an exact,
            // case-sensitive match.
            _camerasList.RemoveAll(c => c.Name.Equals(deletedCameraName, StringComparison.OrdinalIgnoreCase));
            UpdateComboBoxes();
            if (Properties.Settings.Default.LastSelectedCameraName == deletedCameraName)
            {
                Properties.Settings.Default.LastSelectedCameraName = "";
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Reloads the camera file on every call and rebinds comboBox1, then selects the saved last
        /// camera by exact name, else the first one. Setting DataSource to null clears the
        /// selection, so comboBox1_SelectedIndexChanged_1 stops the event stream and clears the
        /// grid; each later selection change starts playback and the stream for the chosen camera.
        /// </summary>
        private void LoadCamerasIntoComboBoxes()
        {
            _camerasList = LoadCamerasFromFileMainForm(); // Use a dedicated loader for Live.cs

            comboBox1.DataSource = null; // Detach from previous data source if any
            comboBox1.DataSource = _camerasList;


            if (_camerasList.Any())
            {
                string lastCameraName = Properties.Settings.Default.LastSelectedCameraName;
                ADDcamera cameraToSelect = _camerasList.FirstOrDefault(c => c.Name == lastCameraName);

                if (cameraToSelect != null)
                {
                    comboBox1.SelectedItem = cameraToSelect;
                }
                else
                {
                    comboBox1.SelectedIndex = 0; // Select the first camera if last selected is not found
                }
            }
            else
            {
                // With an empty list nothing is selected, so neither playback nor the event stream
                // is started.
                comboBox1.Text = ""; // Clear text if no cameras
            }
        }

        /// <summary>
        /// Rebinds comboBox1 to the edited _camerasList, since a plain List gives the combo no
        /// change notice. Selection priority is the camera passed in, then the saved last name,
        /// then the first camera.
        /// </summary>
        private void UpdateComboBoxes(ADDcamera selectCamera = null)
        {
            comboBox1.DataSource = null; // Detach
            comboBox1.DataSource = _camerasList;

            if (selectCamera != null)
            {
                comboBox1.SelectedItem = selectCamera;
            }
            else if (_camerasList.Any())
            {
                string lastCameraName = Properties.Settings.Default.LastSelectedCameraName;
                ADDcamera cameraToSelect = _camerasList.FirstOrDefault(c => c.Name == lastCameraName);
                comboBox1.SelectedItem = cameraToSelect ?? _camerasList.FirstOrDefault();
            }
            else
            {
                comboBox1.Text = "";
            }
        }

        // A dedicated loader for Live.cs to avoid conflicts with CameraManagementForm.LoadCamerasFromFile
        private List<ADDcamera> LoadCamerasFromFileMainForm()
        {
            // Reads the shared camera file as a JSON array of ADDcamera. A missing file, a JSON
            // null or a read or parse error all give an empty list; the error case shows a message
            // first.
            string filePath = Setting.CameraFileHelper.GetFilePath();
            if (!System.IO.File.Exists(filePath)) return new List<ADDcamera>();

            try
            {
                string json = System.IO.File.ReadAllText(filePath);
                return JsonConvert.DeserializeObject<List<ADDcamera>>(json) ?? new List<ADDcamera>();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error reading cameras file in main model: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return new List<ADDcamera>();
            }
        }

        private void Live_Load(object sender, EventArgs e)
        {
            LoadCamerasFromFileMainForm();
        }

        /// <summary>
        /// Writes every column header and cell of a grid to a single-sheet .xlsx file the user
        /// chooses; both the button and the context menu use it. An empty grid only shows a notice,
        /// and any failure while building or saving is reported with the inner exception's message
        /// if there is one.
        /// </summary>
        internal static void ExportDataGridViewToExcel(DataGridView dgv)
        {
            if (dgv.Rows.Count == 0)
            {
                string message = MessageHelper.GetMessage("excel1");
                string caption = MessageHelper.GetMessage("excel2");
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (SaveFileDialog saveDialog = new SaveFileDialog())
            {
                saveDialog.Filter = "Excel Files (*.xlsx)|*.xlsx";
                saveDialog.FileName = "reportcamera Report.xlsx"; // Suggested file name
                saveDialog.Title = "Save Excel File";

                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        IWorkbook workbook = new XSSFWorkbook();
                        ISheet sheet = workbook.CreateSheet("Data");

                        // Create header row
                        IRow headerRow = sheet.CreateRow(0);
                        // Header cells get a bold, centred style; a new font and style are created
                        // for each column.
                        for (int i = 0; i < dgv.Columns.Count; i++)
                        {
                            ICell cell = headerRow.CreateCell(i);
                            cell.SetCellValue(dgv.Columns[i].HeaderText);

                            // Bold font for header
                            IFont boldFont = workbook.CreateFont();
                            boldFont.IsBold = true;

                            // Create cell style
                            ICellStyle centerStyle = workbook.CreateCellStyle();
                            centerStyle.SetFont(boldFont);
                            centerStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                            cell.CellStyle = centerStyle;
                        }

                        // Fill data rows
                        int rowIndex = 1;
                        // Data rows start at sheet row 1, below the header; rowIndex advances only
                        // for written rows, so a skipped new-row placeholder leaves no gap.
                        foreach (DataGridViewRow row in dgv.Rows)
                        {
                            if (row.IsNewRow) continue;

                            IRow excelRow = sheet.CreateRow(rowIndex);

                            for (int colIndex = 0; colIndex < dgv.Columns.Count; colIndex++)
                            {
                                ICell cell = excelRow.CreateCell(colIndex);
                                object cellValue = row.Cells[colIndex].Value;

                                // Try to convert value to appropriate type
                                if (cellValue != null)
                                {
                                    // Numbers are written as numeric cells by round-tripping
                                    // through text: an int 42 becomes "42" and then 42.0. If the
                                    // text does not parse back as a double under the current
                                    // culture, it is written as text instead.
                                    if (cellValue is int || cellValue is long || cellValue is float || cellValue is double || cellValue is decimal)
                                    {
                                        if (double.TryParse(cellValue.ToString(), out double numericValue))
                                        {
                                            cell.SetCellValue(numericValue);
                                        }
                                        else
                                        {
                                            cell.SetCellValue(cellValue.ToString());
                                        }
                                    }
                                    else if (cellValue is DateTime dateTimeValue)
                                    {
                                        cell.SetCellValue(dateTimeValue);
                                    }
                                    else if (cellValue is bool boolValue)
                                    {
                                        cell.SetCellValue(boolValue);
                                    }
                                    else
                                    {
                                        cell.SetCellValue(cellValue.ToString());
                                    }
                                }
                                else
                                {
                                    // Null cells become empty text cells, so every column exists
                                    // in every row.
                                    cell.SetCellValue(string.Empty); // Leave empty if null
                                }
                            }
                            rowIndex++;
                        }

                        // Auto-size columns for better readability
                        for (int i = 0; i < dgv.Columns.Count; i++)
                        {
                            // Widths are sized after all rows exist so each column fits its widest
                            // value.
                            sheet.AutoSizeColumn(i);
                        }

                        // Save the file
                        using (FileStream fileStream = new FileStream(saveDialog.FileName, FileMode.Create, FileAccess.Write))
                        {
                            // FileMode.Create replaces an existing file of the same name.
                            workbook.Write(fileStream);
                        }
                        string message = MessageHelper.GetMessage("excel8");
                        string caption = MessageHelper.GetMessage("success1");
                        MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("An error occurred while exporting data to Excel: " + ex.Message + "\nDetails: " + ex.InnerException?.Message, "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        // Handles the "Export to Excel" context menu item click.
        // It gets the DataGridView that triggered the context menu and exports its data to an Excel file.
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Get the DataGridView that initiated the context menu
            DataGridView dgv = dgvContextMenuStrip.SourceControl as DataGridView;
            // SourceControl is the control the menu was opened on; the constructor attaches this
            // menu only to dataGridView2.
            if (dgv != null)
            {
                ExportDataGridViewToExcel(dgv);
            }
        }

        // =====================================================
        // Timer Tick Handler: Updates DataGridView from buffered events
        // =====================================================
        private void UiUpdateTimer_Tick(object sender, EventArgs e)
        {
            // The lock is held for the whole drain, so ProcessEventText on the stream thread waits
            // until the grid update ends and no row can be added between the loop and Clear.
            lock (_bufferLock)
            {
                if (_eventBuffer.Count > 0)
                {
                    dataGridView2.SuspendLayout(); // Suspend layout updates to avoid drawing during updates

                    foreach (var rowData in _eventBuffer)
                    {
                        // Each buffered array has nine strings: the first eight fill the grid
                        // columns and the ninth, the plate colour, is kept out of the row.
                        var dataForGrid = rowData.Take(rowData.Length - 1).ToArray();

                        // Inserting at index 0 keeps the newest row on top; of the rows drained in
                        // one tick, the last one received ends up at the top.
                        dataGridView2.Rows.Insert(0, dataForGrid);

                        string plateColor = rowData.Last().ToLower();
                        // Cell 3 is the PlateNumber column from InitGrid, so the plate text is
                        // shown in its plate colour.
                        DataGridViewCell plateCell = dataGridView2.Rows[0].Cells[3];

                        // The name is lowercased first, so "Yellow" and "YELLOW" both match; any
                        // other value, such as "Unknown", only sets gray text and keeps the
                        // default background.
                        switch (plateColor)
                        {
                            // === Background colors ===
                            case "white":
                                plateCell.Style.ForeColor = Color.Black;
                                plateCell.Style.BackColor = Color.White;
                                break;
                            case "red":
                                plateCell.Style.ForeColor = Color.White;
                                plateCell.Style.BackColor = Color.Red;
                                break;
                            case "yellow":
                                plateCell.Style.ForeColor = Color.Black;
                                plateCell.Style.BackColor = Color.Yellow;
                                break;
                            case "blue":
                                plateCell.Style.ForeColor = Color.White;
                                plateCell.Style.BackColor = Color.Blue;
                                break;
                            case "green":
                                plateCell.Style.ForeColor = Color.Green;
                                plateCell.Style.BackColor = Color.Black;
                                break;
                            case "black":
                                plateCell.Style.ForeColor = Color.White;
                                plateCell.Style.BackColor = Color.Black;
                                break;

                            default:
                                plateCell.Style.ForeColor = Color.Gray;
                                break;
                        }
                    }

                    _eventBuffer.Clear();

                    // Example: 98 rows plus 5 new ones make 103, so the three bottom (oldest) rows
                    // are removed to get back to 100.
                    while (dataGridView2.Rows.Count > MAX_ROWS_IN_DATAGRIDVIEW)
                    {
                        dataGridView2.Rows.RemoveAt(dataGridView2.Rows.Count - 1);
                    }

                    dataGridView2.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Builds the eight display columns with headers from MessageHelper. Their order must match
        /// the first eight entries of each row array from ProcessEventText, and UiUpdateTimer_Tick
        /// relies on PlateNumber being at index 3. The grid becomes read-only, with larger fonts
        /// than the designer's styles.
        /// </summary>
        private void InitGrid()
        {
            dataGridView2.Columns.Clear();

            dataGridView2.Columns.Add("No", MessageHelper.GetMessage("Grid_Col_No"));
            dataGridView2.Columns.Add("SnapshotTime", MessageHelper.GetMessage("Grid_Col_SnapshotTime"));
            dataGridView2.Columns.Add("EventType", MessageHelper.GetMessage("Grid_Col_EventType"));
            dataGridView2.Columns.Add("PlateNumber", MessageHelper.GetMessage("Grid_Col_PlateNumber"));
            dataGridView2.Columns.Add("Region", MessageHelper.GetMessage("Grid_Col_Region"));
            dataGridView2.Columns.Add("VehicleColor", MessageHelper.GetMessage("Grid_Col_VehicleColor"));
            dataGridView2.Columns.Add("VehicleType", MessageHelper.GetMessage("Grid_Col_VehicleType"));
            dataGridView2.Columns.Add("Capture", MessageHelper.GetMessage("Grid_Col_Capture"));

            dataGridView2.ReadOnly = true;
            dataGridView2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView2.DefaultCellStyle.Font = new Font("Segoe UI", 12, FontStyle.Regular);
            dataGridView2.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 14, FontStyle.Bold);
        }

        /// <summary>
        /// The handler answers the camera's authentication challenge with the given name and
        /// password, and PreAuthenticate lets later requests send credentials without waiting for a
        /// new challenge. With no timeout, the open event stream ends only by cancellation,
        /// disposal or the server closing it.
        /// </summary>
        private HttpClient CreateDigestHttpClient(string baseAddress, string username, string password)
        {
            var handler = new HttpClientHandler
            {
                Credentials = new NetworkCredential(username, password),
                PreAuthenticate = true,
                UseDefaultCredentials = false
            };
            return new HttpClient(handler)
            {
                BaseAddress = new Uri(baseAddress),
                Timeout = System.Threading.Timeout.InfiniteTimeSpan
            };
        }

        // =============================================================
        // Camera Stream Start/Stop Logic
        // =============================================================
        private async Task StartCameraStreamAsync(ADDcamera camera)
        {
            // === تعيين الثقافة المناسبة قبل العمليات التي تتأثر بها ===
            string savedCulture = BRARANIX.Properties.Settings.Default.DefaultC ?? "en"; // استعادة الثقافة المحفوظة
            Live.CultureHelper.SetGregorianCulture(savedCulture);
            // =======================================================

            _cts?.Cancel();
            // The old token is cancelled and the old client disposed before new ones are made, so
            // a read still pending on the previous response ends through its catch or loop check.
            _httpClient?.Dispose();
            _cts = new CancellationTokenSource();

            try
            {
                // The base address is built from camera.IP, so requestUrl is relative to the
                // camera's web root.
                _httpClient = CreateDigestHttpClient($"http://{camera.IP}/", camera.Username, camera.Password);

                // Asks the camera for a multipart feed of TrafficJunction events on channel 1 with
                // heartbeats; heartbeat texts are dropped later in ProcessEventText.
                string requestUrl = "cgi-bin/snapManager.cgi?action=attachFileProc&channel=1&heartbeat=5&Flags[0]=Event&Events=[TrafficJunction]";

                // ResponseHeadersRead returns once headers arrive, so the body is read as it
                // streams rather than buffered to its end. After this ConfigureAwait(false) the
                // rest of the method, the parser and ProcessEventText run on pool threads, which
                // is why UI work below goes through Invoke or BeginInvoke.
                HttpResponseMessage response = await _httpClient.GetAsync(requestUrl, HttpCompletionOption.ResponseHeadersRead, _cts.Token).ConfigureAwait(false);
                // A non-success status throws HttpRequestException, which the catch below answers
                // with the Anpr message.
                response.EnsureSuccessStatusCode();

                Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);

                string boundary = null;
                MediaTypeHeaderValue contentType = response.Content.Headers.ContentType;

                // The part delimiter comes from the boundary parameter of Content-Type, with
                // surrounding quotes removed.
                if (contentType != null && contentType.Parameters != null)
                {
                    foreach (var param in contentType.Parameters)
                    {
                        if (param.Name.Equals("boundary", StringComparison.OrdinalIgnoreCase))
                        {
                            boundary = param.Value.Trim('"');
                            break;
                        }
                    }
                }

                // Delimiter lines in the body are "--" plus the boundary, so boundary="myboundary"
                // becomes "--myboundary"; a value already starting with "--" is kept as it is, and
                // a missing one leaves just "--".
                if (string.IsNullOrEmpty(boundary))
                {
                    boundary = "--";
                    Debug.WriteLine("Info: Content-Type boundary not found or empty. Defaulting to '--'.");
                }
                else if (!boundary.StartsWith("--"))
                {
                    boundary = "--" + boundary;
                }

                Debug.WriteLine($"Starting stream for {camera.Name} ({camera.IP}) with boundary: {boundary}");
                // Returns only when the stream ends, a read fails or the token is cancelled.
                await ReadMultipartStream(stream, boundary, _cts.Token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                // Cancellation comes from StopCameraStreamAsync or the next StartCameraStreamAsync
                // and is not treated as an error.
                Debug.WriteLine($"Stream operation cancelled for {camera.Name}.");
            }
            catch (HttpRequestException httpEx)
            {
                // This catch may run off the UI thread, so the message box is marshalled with
                // Invoke.
                this.Invoke(new Action(() => MessageBox.Show(MessageHelper.GetMessage("Anpr"))));
                Debug.WriteLine($"HttpRequestException for {camera.Name}: {httpEx.Message}");
            }
            catch (Exception ex)
            {
                this.Invoke(new Action(() => MessageBox.Show(MessageHelper.GetMessage("Anpr1"), MessageHelper.GetMessage("error1"), MessageBoxButtons.OK, MessageBoxIcon.Warning)));
                Debug.WriteLine($"General Exception for {camera.Name}: {ex.Message}");
            }
        }

        /// <summary>
        /// Works synchronously and returns a completed task. It cancels the stream, disposes and
        /// clears the client, and empties the pending buffer under the lock. It also clears the
        /// grid, so rows from the old camera do not mix with the next one. Invoke runs the clear
        /// inline when called on the UI thread, as the combo handler does.
        /// </summary>
        public Task StopCameraStreamAsync()
        {
            if (_cts != null)
            {
                _cts.Cancel();
            }

            if (_httpClient != null)
            {
                _httpClient.Dispose();
                _httpClient = null;
            }

            lock (_bufferLock)
            {
                _eventBuffer.Clear();
            }
            this.Invoke(new Action(() =>
            {
                dataGridView2.Rows.Clear();
            }));

            Debug.WriteLine("Camera stream stopped.");
            return Task.CompletedTask;
        }

        // =============================================================
        // Multipart Stream Parsing Logic
        // =============================================================
        private async Task ReadMultipartStream(Stream stream, string boundary, CancellationToken token)
        {
            // Reads the response in chunks of up to 8192 bytes and appends each chunk to one
            // MemoryStream, which goes to ProcessMemoryStream after every chunk. That method
            // consumes complete parts and keeps incomplete bytes for later chunks to extend. The
            // four delimiter arrays are encoded once here. The loop ends on cancellation, a read
            // error or end of stream, and none of these is rethrown.
            byte[] boundaryBytes = Encoding.ASCII.GetBytes(boundary);
            byte[] crlfBoundaryBytes = Encoding.ASCII.GetBytes("\r\n" + boundary);
            byte[] finalBoundaryBytes = Encoding.ASCII.GetBytes("\r\n" + boundary + "--\r\n");
            byte[] crlfCrlfBytes = Encoding.ASCII.GetBytes("\r\n\r\n");

            using (MemoryStream ms = new MemoryStream())
            {
                byte[] buffer = new byte[8192];

                while (!token.IsCancellationRequested)
                {
                    int bytesRead;
                    try
                    {
                        bytesRead = await stream.ReadAsync(buffer, 0, buffer.Length, token).ConfigureAwait(false);
                    }
                    catch (OperationCanceledException)
                    {
                        Debug.WriteLine("ReadMultipartStream: Operation cancelled.");
                        break;
                    }
                    catch (Exception ex)
                    {
                        Debug.WriteLine($"ReadMultipartStream: Error reading from stream: {ex.Message}");
                        break;
                    }

                    if (bytesRead == 0)
                    {
                        Debug.WriteLine("ReadMultipartStream: End of stream reached.");
                        break;
                    }

                    // Relies on ProcessMemoryStream leaving Position at the end of the bytes it
                    // kept, so this write appends rather than overwrites.
                    await ms.WriteAsync(buffer, 0, bytesRead, token).ConfigureAwait(false);

                    await ProcessMemoryStream(ms, boundaryBytes, crlfBoundaryBytes, finalBoundaryBytes, crlfCrlfBytes).ConfigureAwait(false);
                }
            }
            Debug.WriteLine("ReadMultipartStream: Exiting loop.");
        }

        /// <summary>
        /// Cuts as many complete parts as the buffer holds. Each pass copies the stream with
        /// ToArray, which ignores Position, then finds a delimiter, the blank line ending the
        /// headers and Content-Length bytes of body. It dispatches the body by Content-Type and
        /// rewrites the stream with only the bytes after the part. Every return leaves Position at
        /// the end of the kept bytes. Example with delimiter "--b": "--b" CRLF "Content-Type:
        /// text/plain" CRLF "Content-Length: 5" CRLF CRLF "hello" CRLF "--b..." yields "hello" and
        /// keeps CRLF "--b..." for the next pass.
        /// </summary>
        private async Task ProcessMemoryStream(MemoryStream ms, byte[] boundaryBytes, byte[] crlfBoundaryBytes, byte[] finalBoundaryBytes, byte[] crlfCrlfBytes)
        {
            ms.Seek(0, SeekOrigin.Begin);

            while (true)
            {
                byte[] currentBuffer = ms.ToArray();

                // 1. محاولة العثور على الحدود النهائية للـ Multipart Stream
                int finalBoundaryIndex = IndexOfSequence(currentBuffer, finalBoundaryBytes, 0);
                // If the closing delimiter (CRLF, delimiter, "--", CRLF) appears anywhere, the
                // whole buffer is emptied without parsing anything in it, and later bytes start
                // from empty.
                if (finalBoundaryIndex != -1)
                {
                    Debug.WriteLine("Found final boundary. Assuming end of multipart stream.");
                    ms.SetLength(0); // مسح ما تبقى في الـ stream
                    return;
                }

                // 2. البحث عن الحدود البينية
                // A buffer that opens with the bare boundary holds the stream's first part, which
                // must be cut before the delimiter that follows it.
                bool isInitialBoundary = IndexOfSequence(currentBuffer, boundaryBytes, 0) == 0;
                // Otherwise a part is expected to begin with CRLF plus the delimiter, which is how
                // every later part begins once the previous body has been cut away.
                int boundaryStart = isInitialBoundary ? 0 : IndexOfSequence(currentBuffer, crlfBoundaryBytes, 0);

                if (boundaryStart == -1)
                {
                    // Fallback to a bare delimiter further in; headerSearchStart still skips the
                    // CRLF-form length, which lands two bytes past the delimiter, on the CRLF that
                    // ends its line.
                    boundaryStart = IndexOfSequence(currentBuffer, boundaryBytes, 0);
                    // With no delimiter at all, short buffers wait for more data. For
                    // "--myboundary" the limit is twice the 14-byte CRLF form, 28 bytes, and
                    // anything longer is dropped so memory cannot grow without bound.
                    if (boundaryStart == -1)
                    {
                        // لم يتم العثور على أي حدود
                        if (currentBuffer.Length < Math.Max(boundaryBytes.Length, crlfBoundaryBytes.Length) * 2)
                        {
                            ms.Seek(0, SeekOrigin.End);
                            return; // لا يزال هناك مساحة للبيانات، انتظر المزيد
                        }
                        else
                        {
                            // Buffer يبدو كبيرًا جدًا بدون حد، قد يكون خطأ في التنسيق
                            Debug.WriteLine("No boundary found in large buffer. Discarding old data.");
                            ms.SetLength(0); // امسح ما في الذاكرة لتجنب تضخيم الذاكرة
                            return;
                        }
                    }
                }

                // 3. البحث عن نهاية الترويسات
                int headerSearchStart = boundaryStart + (isInitialBoundary ? boundaryBytes.Length : crlfBoundaryBytes.Length);
                // Headers are searched from just after the delimiter; for the first part this
                // leaves the delimiter line's own CRLF at the front of the header text, which
                // ParseHeaders drops as an empty line.
                int headerEnd = IndexOfSequence(currentBuffer, crlfCrlfBytes, headerSearchStart);

                if (headerEnd == -1)
                {
                    // الترويسة غير مكتملة، احتفظ بما تبقى من الـ buffer بدءًا من الحد
                    if (currentBuffer.Length > boundaryStart)
                    {
                        // Bytes before the delimiter are discarded and the partial headers kept
                        // from the delimiter on, with Position left at the end.
                        int bytesToKeep = currentBuffer.Length - boundaryStart;
                        ms.SetLength(0);
                        await ms.WriteAsync(currentBuffer, boundaryStart, bytesToKeep).ConfigureAwait(false);
                    }
                    return; // انتظر المزيد من البيانات لإكمال الترويسة
                }

                // 4. استخراج الترويسات
                int headersLength = headerEnd - headerSearchStart;

                if (headersLength < 0)
                {
                    Debug.WriteLine("Error: Negative header length. Skipping part.");
                    byte[] remainingData = new byte[currentBuffer.Length - (headerEnd + crlfCrlfBytes.Length)];
                    Array.Copy(currentBuffer, headerEnd + crlfCrlfBytes.Length, remainingData, 0, remainingData.Length);
                    ms.SetLength(0);
                    await ms.WriteAsync(remainingData, 0, remainingData.Length).ConfigureAwait(false);
                    continue;
                }

                string headersString = Encoding.ASCII.GetString(currentBuffer, headerSearchStart, headersLength);
                var headers = ParseHeaders(headersString);

                int contentLength = 0;
                // Content-Length is needed to know where the body ends; the header name matches
                // regardless of case.
                if (headers.TryGetValue("Content-Length", out string contentLenStr))
                {
                    if (!int.TryParse(contentLenStr, out contentLength))
                    {
                        // An unparsable length is skipped the same way as a missing one below.
                        Debug.WriteLine($"Warning: Invalid Content-Length header: {contentLenStr}. Skipping part.");
                        byte[] remainingData = new byte[currentBuffer.Length - (headerEnd + crlfCrlfBytes.Length)];
                        Array.Copy(currentBuffer, headerEnd + crlfCrlfBytes.Length, remainingData, 0, remainingData.Length);
                        ms.SetLength(0);
                        await ms.WriteAsync(remainingData, 0, remainingData.Length).ConfigureAwait(false);
                        continue;
                    }
                }
                else
                {
                    // Everything up to the end of the headers is dropped and the pass restarts;
                    // the body bytes then sit before the next delimiter and are cut off when that
                    // part is consumed.
                    Debug.WriteLine("Warning: Content-Length header missing. Skipping part.");
                    byte[] remainingData = new byte[currentBuffer.Length - (headerEnd + crlfCrlfBytes.Length)];
                    Array.Copy(currentBuffer, headerEnd + crlfCrlfBytes.Length, remainingData, 0, remainingData.Length);
                    ms.SetLength(0);
                    await ms.WriteAsync(remainingData, 0, remainingData.Length).ConfigureAwait(false);
                    continue;
                }

                // 5. استخراج بيانات الجزء
                int partDataStart = headerEnd + crlfCrlfBytes.Length;
                // Example: headers ending at index 40 put the body at 44, and Content-Length 5
                // makes the part end at 49.
                long totalPartSize = partDataStart + contentLength;

                // An incomplete body keeps the whole buffer, including any bytes before the
                // delimiter, and the part is parsed again from the start after the next chunk.
                if (totalPartSize > currentBuffer.Length)
                {
                    // البيانات لم تصل كاملة، احتفظ بالكل في الـ memory stream
                    ms.SetLength(0); // نحتاج لمعالجة الـ MemoryStream بهذه الطريقة
                    await ms.WriteAsync(currentBuffer, 0, currentBuffer.Length).ConfigureAwait(false);
                    return; // انتظر المزيد من البيانات
                }

                byte[] partData = new byte[contentLength];
                Array.Copy(currentBuffer, partDataStart, partData, 0, contentLength);

                // 6. معالجة الجزء بناءً على Content-Type
                if (headers.TryGetValue("Content-Type", out string contentType))
                {
                    // Text parts are decoded as UTF-8 event records and JPEG parts become the
                    // preview image; parts of any other type, or with no Content-Type, are
                    // consumed without action.
                    if (contentType.StartsWith("text/plain", StringComparison.OrdinalIgnoreCase))
                    {
                        string text = Encoding.UTF8.GetString(partData);
                        ProcessEventText(text);
                    }
                    else if (contentType.StartsWith("image/jpeg", StringComparison.OrdinalIgnoreCase))
                    {
                        ProcessImage(partData);
                    }
                }

                // 7. احتفظ بما تبقى من البيانات في الـ memory stream لقراءة الجزء التالي
                byte[] remainingDataAfterPart = new byte[currentBuffer.Length - totalPartSize];
                // Only bytes after the part's body are kept; they normally start with CRLF and the
                // next delimiter.
                Array.Copy(currentBuffer, totalPartSize, remainingDataAfterPart, 0, remainingDataAfterPart.Length);

                ms.SetLength(0); // امسح ما تمت معالجته بالكامل من الـ memory stream
                await ms.WriteAsync(remainingDataAfterPart, 0, remainingDataAfterPart.Length).ConfigureAwait(false);
                // The loop then looks for another part in the same data, so one chunk can yield
                // several parts.
                ms.Seek(0, SeekOrigin.Begin);
            }
        }

        /// <summary>
        /// Byte-by-byte search that returns the first index at or after startIndex where pattern
        /// occurs, or -1. An empty pattern matches at startIndex, and a start outside the buffer or
        /// a pattern longer than what remains gives -1. Example: in "ab" CRLF CRLF "x", the CRLF
        /// CRLF pattern is found at 2.
        /// </summary>
        private int IndexOfSequence(byte[] buffer, byte[] pattern, int startIndex = 0)
        {
            if (pattern == null || pattern.Length == 0) return startIndex;
            if (buffer == null || buffer.Length == 0 || startIndex < 0 || startIndex > buffer.Length) return -1;
            if (pattern.Length > buffer.Length - startIndex) return -1;

            for (int i = startIndex; i <= (buffer.Length - pattern.Length); i++)
            {
                bool found = true;
                for (int j = 0; j < pattern.Length; j++)
                {
                    if (buffer[i + j] != pattern[j])
                    {
                        found = false;
                        break;
                    }
                }
                if (found) return i;
            }
            return -1;
        }

        private int FindSequence(byte[] buffer, byte[] pattern, int startIndex)
        {
            return IndexOfSequence(buffer, pattern, startIndex);
        }

        /// <summary>
        /// Turns CRLF-separated header lines into a case-insensitive map, splitting each line at
        /// its first colon and trimming both sides. Lines with no colon or a colon at position 0
        /// are ignored, a repeated name keeps its last value, and RemoveEmptyEntries drops empty
        /// lines.
        /// </summary>
        private Dictionary<string, string> ParseHeaders(string headers)
        {
            var dict = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string[] lines = headers.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var line in lines)
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                {
                    string name = line.Substring(0, colon).Trim();
                    string value = line.Substring(colon + 1).Trim();
                    dict[name] = value;
                }
            }
            return dict;
        }

        // =====================================================
        // Image and Event Text Processing
        // =====================================================
        private void ProcessImage(byte[] imageData)
        {
            // Decodes the JPEG and passes a copy to the UI thread with BeginInvoke. The Bitmap
            // copy is made while the source stream is open, so both the stream and the decoded
            // image can be disposed here; bad data is only logged.
            try
            {
                using (MemoryStream ms = new MemoryStream(imageData))
                using (Image decoded = Image.FromStream(ms))
                {
                    Image img = new Bitmap(decoded); // Copy while the stream is still open

                    this.BeginInvoke(new Action(() =>
                    {
                        // The previous frame is disposed as it is replaced, so only the latest
                        // image stays alive.
                        pictureBox1.Image?.Dispose(); // Dispose previous image
                        pictureBox1.Image = img;
                    }));
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine($"Error processing image: {ex.Message}");
            }
        }

        /// <summary>
        /// Turns one text part of key=value lines into a grid row and a database record, on a
        /// stream thread, so UI updates use BeginInvoke and the row is queued for the timer. Any
        /// text containing "Heartbeat" is dropped. The first of Events[0] to Events[2] with a plate
        /// that is neither blank nor "Unknown" supplies every field; missing fields become
        /// "Unknown", and the event type is always "ANPR".
        /// </summary>
        private void ProcessEventText(string eventText)
        {
            Debug.WriteLine("--- Received Event Text ---");
            Debug.WriteLine(eventText);
            Debug.WriteLine("-------------------------");

            if (eventText.Contains("Heartbeat"))
            {
                Debug.WriteLine("Received Heartbeat event. Ignoring for DataGridView display.");
                return;
            }

            // Lines split on CRLF or LF; a line is kept only if '=' is neither its first nor its
            // last character, so "a=" and "=b" are dropped. Keys are case-sensitive and a repeated
            // key keeps its last value.
            string[] lines = eventText.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            Dictionary<string, string> eventData = new Dictionary<string, string>();

            foreach (string line in lines)
            {
                int eqIndex = line.IndexOf('=');
                if (eqIndex > 0 && eqIndex < line.Length - 1)
                {
                    string key = line.Substring(0, eqIndex).Trim();
                    string value = line.Substring(eqIndex + 1).Trim();
                    eventData[key] = value;
                }
            }

            string relevantEventPrefix = null;
            // Example: an Events[0] plate of "Unknown" and an Events[1] plate of "ABC123" select
            // prefix Events[1]; with no match among the three, textBox4 shows N/A and nothing is
            // stored.
            for (int i = 0; i < 3; i++)
            {
                string potentialPlateKey = $"Events[{i}].TrafficCar.PlateNumber";
                if (eventData.ContainsKey(potentialPlateKey) && !string.IsNullOrWhiteSpace(eventData[potentialPlateKey]) && eventData[potentialPlateKey] != "Unknown")
                {
                    relevantEventPrefix = $"Events[{i}]";
                    break;
                }
            }

            if (relevantEventPrefix == null)
            {
                Debug.WriteLine("No valid plate number found for any Event prefix. Ignoring event.");
                this.BeginInvoke(new Action(() => { if (textBox4 != null) textBox4.Text = "N/A"; }));
                return;
            }

            // 1. No
            int currentNoIndex = System.Threading.Interlocked.Increment(ref _eventCounter);

            // 2- SnapshotTime
            string timestampDisplay = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            // The time comes from a .UTC or .TrafficCar.UTC key, else .Time, else .PTS, else the
            // current local time already set. A UTC key that is present but not numeric keeps the
            // current time and does not fall through to Time or PTS.
            string utcTs = null;
            if (eventData.TryGetValue($"{relevantEventPrefix}.UTC", out utcTs) ||
                eventData.TryGetValue($"{relevantEventPrefix}.TrafficCar.UTC", out utcTs))
            {
                if (!string.IsNullOrEmpty(utcTs) && long.TryParse(utcTs, out long unixTimeSeconds))
                {
                    try
                    {
                        // UTC values are seconds since the Unix epoch and are shown in UTC, unlike
                        // the PTS branch, which shows local time; a value outside the supported
                        // range throws, is logged and keeps the current time.
                        timestampDisplay = DateTimeOffset.FromUnixTimeSeconds(unixTimeSeconds).UtcDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                        Debug.WriteLine($"Converted Unix Timestamp ({unixTimeSeconds}) to: {timestampDisplay}");
                    }
                    catch (Exception ex) { Debug.WriteLine($"Error converting Unix Timestamp {unixTimeSeconds}: {ex.Message}"); }
                }
            }
            else if (eventData.TryGetValue($"{relevantEventPrefix}.Time", out string timeStr))
            {
                // Parsed with the current thread's culture; text that does not parse is shown as
                // received.
                if (DateTime.TryParse(timeStr, out DateTime parsedDateTime))
                {
                    timestampDisplay = parsedDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                    Debug.WriteLine($"Parsed 'Time' field to: {timestampDisplay}");
                }
                else
                {
                    timestampDisplay = timeStr;
                    Debug.WriteLine($"'Time' field '{timeStr}' not parsed. Keeping as raw string.");
                }
            }
            else if (eventData.TryGetValue($"{relevantEventPrefix}.PTS", out string ptsStr) && double.TryParse(ptsStr, out double ptsValue))
            {
                Debug.WriteLine($"Processing PTS. Raw PTS string: {ptsStr}, parsed double PTS: {ptsValue}");
                try
                {
                    // Only PTS values strictly between 1000000000 and 3000000000 are read as Unix
                    // seconds, with the fraction truncated; a smaller one such as 12345.6 is shown
                    // as its raw string.
                    if (ptsValue > 1000000000 && ptsValue < 3000000000)
                    {
                        timestampDisplay = DateTimeOffset.FromUnixTimeSeconds((long)ptsValue).LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                        Debug.WriteLine($"Converted PTS ({ptsValue}) as Unix Timestamp to: {timestampDisplay}");
                    }
                    else
                    {
                        Debug.WriteLine($"PTS value ({ptsValue}) out of typical Unix timestamp range. Using raw or fallback.");
                        timestampDisplay = ptsStr;
                    }
                }
                catch (Exception ex) { Debug.WriteLine($"Error converting PTS {ptsValue}: {ex.Message}"); }
            }
            else
            {
                Debug.WriteLine($"No valid UTC/Time/PTS found for prefix {relevantEventPrefix}. Falling back to current time.");
            }

            // 3- EventType
            string eventTypeDisplay = "ANPR";

            // 4- PlateNumber
            string plateNumber = eventData.TryGetValue($"{relevantEventPrefix}.TrafficCar.PlateNumber", out var plateValue) ? plateValue : "Unknown";

            // 5- Region
            string region = eventData.TryGetValue($"{relevantEventPrefix}.CommInfo.Province", out string regionValue) ? regionValue : "Unknown";

            // 6- PlateSize
            string plateSize = eventData.TryGetValue($"{relevantEventPrefix}.TrafficCar.PlateSize", out string plateSizeValue) ? plateSizeValue : "Unknown";

            // 7- VehicleColor
            string vehicleColor = eventData.TryGetValue($"{relevantEventPrefix}.TrafficCar.VehicleColor", out string vehicleColorValue) ? vehicleColorValue : "Unknown";

            // 8- VehicleType
            string vehicleType = eventData.TryGetValue($"{relevantEventPrefix}.TrafficCar.Category", out string vehicleTypeValue) ? vehicleTypeValue : "Unknown";

            // 9- PlateColor
            string PlateColor = eventData.TryGetValue($"{relevantEventPrefix}.TrafficCar.PlateColor", out string PlateColorValue) ? PlateColorValue : "Unknown";

            // 10- Direction
            string captureDirection = "Unknown";

            // Only the first DrivingDirection entry is read: Leave becomes Out and Approach
            // becomes Enter, ignoring case, while other non-blank text is shown as is.
            string directionKey = $"{relevantEventPrefix}.TrafficCar.DrivingDirection[0]";

            if (eventData.TryGetValue(directionKey, out string rawDirection) && !string.IsNullOrWhiteSpace(rawDirection))
            {
                if (rawDirection.Equals("Leave", StringComparison.OrdinalIgnoreCase))
                {
                    captureDirection = "Out";
                }
                else if (rawDirection.Equals("Approach", StringComparison.OrdinalIgnoreCase))
                {
                    captureDirection = "Enter";
                }
                else
                {
                    captureDirection = rawDirection;
                }
            }

            // نتائج
            this.BeginInvoke(new Action(() => { if (textBox4 != null) textBox4.Text = plateNumber; }));

            // Order must match InitGrid's eight columns, with PlateColor appended last for
            // UiUpdateTimer_Tick to strip and use for colouring.
            string[] rowData = new string[] { currentNoIndex.ToString(), timestampDisplay, eventTypeDisplay, plateNumber, region, vehicleColor, vehicleType, captureDirection, PlateColor, };

            // The insert runs inside the lock, so a database write and the timer's drain never
            // overlap; the UI tick waits while SQLite writes.
            lock (_bufferLock)
            {
                // SaveEventToDatabase handles its own errors, so a failed insert still lets the
                // row reach the grid.
                SaveEventToDatabase(timestampDisplay, eventTypeDisplay, plateNumber, region, vehicleColor, vehicleType, captureDirection, PlateColor);
                _eventBuffer.Add(rowData);
            }
        }

        // Start a new stream when camera is changed
        private async void comboBox1_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Stop any ongoing stream before starting a new one
            await StopCameraStreamAsync();

            // Event-stream half of a camera change: the old stream has already been stopped and
            // the grid cleared by this point, even when the new selection is null, as during a
            // rebind.
            ADDcamera selectedCamera = comboBox1.SelectedItem as ADDcamera;

            if (selectedCamera != null)
            {
                Debug.WriteLine($"Selected new camera: {selectedCamera.Name}. Starting stream...");
                // StartCameraStreamAsync catches its own errors, so this async void handler does
                // not rethrow; its task finishes only when the stream ends.
                await StartCameraStreamAsync(selectedCamera);
            }
        }

        // زر اخذ الصورة
        private void button7_Click(object sender, EventArgs e)
        {
            // Snapshots are taken from the VLC player, so one is possible only while it is
            // playing.
            if (vlcControl == null || !vlcControl.IsPlaying)
            {
                string message = MessageHelper.GetMessage("snap");
                string error = MessageHelper.GetMessage("snap2");
                MessageBox.Show(message, error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (SaveFileDialog saveDialog = new SaveFileDialog())
            {
                saveDialog.Filter = "PNG Image (*.png)|*.png|JPEG Image (*.jpg)|*.jpg|Bitmap Image (*.bmp)|*.bmp";
                saveDialog.Title = "Save Snapshot";
                saveDialog.FileName = $"Snapshot_{DateTime.Now:yyyyMMdd_HHmmss}.png";

                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        vlcControl.TakeSnapshot(new FileInfo(saveDialog.FileName), 0, 0);
                        vlcControl.TakeSnapshot(new FileInfo(saveDialog.FileName));
                        string message = MessageHelper.GetMessage("snap3");
                        string error = MessageHelper.GetMessage("success1");
                        MessageBox.Show(message, error, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    }
                    catch (Exception ex)
                    {
                        string message = MessageHelper.GetMessage("snap5");
                        string error = MessageHelper.GetMessage("error1");
                        MessageBox.Show(message + " " + ex.Message, error, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    }
                }
            }
        }

        /// <summary>
        /// Runs each time the control is shown, so edits to the camera file are picked up and
        /// playback and the event stream restart through the selection handlers.
        /// </summary>
        private void Live_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                LoadCamerasIntoComboBoxes();
            }
        }

        // زر أكسبورت للاكسل
        private void button3_Click(object sender, EventArgs e)
        {
            ExportDataGridViewToExcel(dataGridView2);
        }

        // إنشاء قاعدة البيانات
        private void InitializeDatabase()
        {
            // Creates the database file and then the ANPREvents1 table only when absent, so
            // repeated calls leave existing data alone. SQLite assigns Id, and every other column
            // stores the display strings as text.
            string dbPath = DatabaseHelper.GetDatabasePath();
            if (!File.Exists(dbPath))
            {
                SQLiteConnection.CreateFile(dbPath);
            }

            using (var conn = new SQLiteConnection($"Data Source={dbPath};Version=3;"))
            {
                conn.Open();
                string createTable = @"
        CREATE TABLE IF NOT EXISTS ANPREvents1 (
            Id INTEGER PRIMARY KEY AUTOINCREMENT,
            SnapshotTime TEXT,
            EventType TEXT,
            PlateNumber TEXT,
            Region TEXT,
            VehicleColor TEXT,
            VehicleType TEXT,
            CaptureDirection TEXT,
            PlateColor TEXT
        );";
                using (var cmd = new SQLiteCommand(createTable, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        // حفظ الحدث في القاعدة
        private void SaveEventToDatabase(string snapshotTime, string eventType, string plateNumber,string region, string vehicleColor, string vehicleType, string captureDirection, string PlateColor)
        {
            // Opens a new connection per event and passes the eight values as parameters rather
            // than building them into the SQL text; errors go to debug output only.
            string dbPath = DatabaseHelper.GetDatabasePath();
            try
            {
                using (var conn = new SQLiteConnection($"Data Source={dbPath};Version=3;"))
                {
                    conn.Open();

                    string insert = @"
            INSERT INTO ANPREvents1 (SnapshotTime, EventType, PlateNumber, Region, VehicleColor, VehicleType, CaptureDirection, PlateColor)
            VALUES (@time, @type, @plate, @region, @color, @vtype, @dir,@polor);";

                    using (var cmd = new SQLiteCommand(insert, conn))
                    {
                        cmd.Parameters.AddWithValue("@time", snapshotTime);
                        cmd.Parameters.AddWithValue("@type", eventType);
                        cmd.Parameters.AddWithValue("@plate", plateNumber);
                        cmd.Parameters.AddWithValue("@region", region);
                        cmd.Parameters.AddWithValue("@color", vehicleColor);
                        cmd.Parameters.AddWithValue("@vtype", vehicleType);
                        cmd.Parameters.AddWithValue("@dir", captureDirection);
                        cmd.Parameters.AddWithValue("@polor", PlateColor);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Database insert error: " + ex.Message);
            }
        }
        /// <summary>
        /// Sets both culture properties of the calling thread to the given culture with its
        /// calendar forced to Gregorian, so formats such as yyyy-MM-dd give Gregorian years even
        /// for cultures whose default calendar differs. An unknown culture code makes CultureInfo
        /// throw.
        /// </summary>
        public static class CultureHelper
        {
            public static void SetGregorianCulture(string cultureCode)
            {
                var culture = new CultureInfo(cultureCode);
                culture.DateTimeFormat.Calendar = new GregorianCalendar();
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }
        /// <summary>
        /// دالة مساعدة للحصول على مسار قاعدة البيانات.
        /// </summary>
        public static class DatabaseHelper
        {
            public static string GetDatabasePath()
            {
                // Environment.SpecialFolder.Personal is the user's Documents folder; the ANPR Data
                // folder under it is created when missing on every call before the file path is
                // returned.
                string myDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string appFolder = Path.Combine(myDocumentsPath, "ANPR Data");
                if (!Directory.Exists(appFolder))
                {
                    Directory.CreateDirectory(appFolder);
                }
                return Path.Combine(appFolder, "anpr_data.db");
            }
        }
    }
}
