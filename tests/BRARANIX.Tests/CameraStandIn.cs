using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace BRARANIX.Tests
{
    /// <summary>
    /// Runs stubs/camera/camera.py on 127.0.0.1 (ports 80 and 554, so as root) with its example
    /// events, a short test video and a picture that ffmpeg makes; Live reaches it as camera
    /// 127.0.0.1 with user admin and password secret.
    /// </summary>
    public sealed class CameraStandIn : IDisposable
    {
        private readonly Process server;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "braranix-camera-" + Guid.NewGuid().ToString("N"));

        public CameraStandIn()
        {
            Directory.CreateDirectory(Folder);
            Run("ffmpeg", "-loglevel error -y -f lavfi -i testsrc=size=320x240:rate=25 -t 5 -c:v libx264 -pix_fmt yuv420p -f mpegts video.ts");
            Run("ffmpeg", "-loglevel error -y -f lavfi -i testsrc=size=320x240 -frames:v 1 picture.jpg");
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(stubs, "stubs", "camera")))
            {
                stubs = Path.GetDirectoryName(stubs.TrimEnd('/'));
            }
            string camera = Path.Combine(stubs, "stubs", "camera");
            server = Start("python3", $"-u \"{camera}/camera.py\" admin secret \"{camera}/events.txt\" picture.jpg video.ts");
            // Its first line says that both ports are listening; the rest is read and dropped.
            var listening = new ManualResetEventSlim();
            server.OutputDataReceived += (s, e) => listening.Set();
            server.BeginOutputReadLine();
            listening.Wait(10000);
        }

        private Process Start(string file, string arguments)
        {
            var info = new ProcessStartInfo(file, arguments) { WorkingDirectory = Folder, UseShellExecute = false, RedirectStandardOutput = true };
            return Process.Start(info);
        }

        private void Run(string file, string arguments)
        {
            using (Process process = Start(file, arguments))
            {
                process.WaitForExit();
            }
        }

        public void Dispose()
        {
            Run("kill", server.Id.ToString());
            server.WaitForExit();
            Directory.Delete(Folder, true);
        }
    }
}
