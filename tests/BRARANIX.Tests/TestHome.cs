using System;
using System.IO;
using System.Windows.Forms;

namespace BRARANIX.Tests
{
    /// <summary>
    /// Every test's data lives under the temporary HOME that test.runsettings gives the test
    /// host; a test run outside it stops here rather than touch a user's Documents.
    /// </summary>
    public static class TestHome
    {
        public static readonly string DataFolder;

        static TestHome()
        {
            string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (home != "/tmp/braranix-tests")
            {
                throw new InvalidOperationException("Run the tests with test.runsettings (dotnet test does).");
            }
            DataFolder = Path.Combine(home, "ANPR Data");
            // Live looks for the vlc folder beside the running exe, which here is the test host.
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "vlc"));
        }

        /// <summary>
        /// Starts a test with no database and no cameras file.
        /// </summary>
        public static void Clear()
        {
            if (Directory.Exists(DataFolder))
            {
                Directory.Delete(DataFolder, true);
            }
        }
    }
}
