using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace BRARANIX
{
    /// <summary>
    /// The camera management screen. It keeps the cameras file that Live reads, and raises an
    /// event for each camera added or deleted.
    /// </summary>
    public class Setting : UserControl
    {
        public event Action<ADDcamera> CameraAdded;
        public event Action<string> CameraDeleted;

        private ListBox listBox1;
        private TextBox textBoxName;
        private TextBox textBoxIP;
        private TextBox textBoxUsername;
        private TextBox textBoxPassword;
        private Button buttonAdd;
        private Button buttonDelete;

        public Setting()
        {
            InitializeComponent();

            string filePath = CameraFileHelper.GetFilePath();
            if (File.Exists(filePath))
            {
                // A missing file, or one holding JSON null, gives an empty list; text that is not
                // valid JSON throws from the constructor.
                listBox1.Items.AddRange((JsonConvert.DeserializeObject<List<ADDcamera>>(File.ReadAllText(filePath)) ?? new List<ADDcamera>()).ToArray());
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // A blank name adds nothing. Names are not checked for duplicates, though
            // CameraDeleted reports a camera only by its name.
            if (string.IsNullOrWhiteSpace(textBoxName.Text)) return;

            var camera = new ADDcamera
            {
                Name = textBoxName.Text.Trim(),
                IP = textBoxIP.Text.Trim(),
                Username = textBoxUsername.Text,
                Password = textBoxPassword.Text
            };
            // Added before saving, since SaveCameras writes out the list box's items.
            listBox1.Items.Add(camera);
            SaveCameras();
            // Both events fire only after the file has been rewritten, so a listener that reads it
            // sees the change.
            CameraAdded?.Invoke(camera);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (!(listBox1.SelectedItem is ADDcamera camera)) return;

            listBox1.Items.Remove(camera);
            SaveCameras();
            CameraDeleted?.Invoke(camera.Name);
        }

        /// <summary>
        /// The list box holds the cameras; the file is written from it.
        /// </summary>
        private void SaveCameras()
        {
            File.WriteAllText(CameraFileHelper.GetFilePath(), JsonConvert.SerializeObject(listBox1.Items.Cast<ADDcamera>().ToList(), Formatting.Indented));
        }

        public static class CameraFileHelper
        {
            /// <summary>
            /// The cameras file sits beside the database in the 'ANPR Data' folder.
            /// </summary>
            public static string GetFilePath()
            {
                return Path.Combine(Path.GetDirectoryName(Live.DatabaseHelper.GetDatabasePath()), "cameras.json");
            }
        }

        private void InitializeComponent()
        {
            listBox1 = new ListBox { Location = new Point(20, 20), Size = new Size(300, 300), Name = "listBox1" };
            textBoxName = AddField("Name", 0);
            textBoxIP = AddField("IP", 1);
            textBoxUsername = AddField("Username", 2);
            textBoxPassword = AddField("Password", 3);
            textBoxPassword.UseSystemPasswordChar = true;
            buttonAdd = new Button { Location = new Point(450, 180), Size = new Size(120, 32), Text = "Add", Name = "buttonAdd" };
            buttonAdd.Click += buttonAdd_Click;
            buttonDelete = new Button { Location = new Point(20, 330), Size = new Size(120, 32), Text = "Delete", Name = "buttonDelete" };
            buttonDelete.Click += buttonDelete_Click;
            Controls.AddRange(new Control[] { listBox1, buttonAdd, buttonDelete });
            Name = "Setting";
            Size = new Size(800, 400);
        }

        private TextBox AddField(string caption, int row)
        {
            Controls.Add(new Label { Location = new Point(350, 23 + row * 40), Size = new Size(90, 24), Text = caption });
            // Rows are 40 px apart, with each label 3 px below its box: row 2 puts the label at y
            // 103 and the box at y 100.
            var textBox = new TextBox { Location = new Point(450, 20 + row * 40), Size = new Size(250, 24), Name = "textBox" + caption };
            Controls.Add(textBox);
            return textBox;
        }
    }
}
