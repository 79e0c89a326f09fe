// Replacement for Vlc.DotNet.Forms.VlcControl, which NuGet does not serve. It keeps only the
// members that BRARANIX.Live calls and hands the work on to LibVLCSharp and the system's libvlc.
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using LibVLCSharp.Shared;

namespace Vlc.DotNet.Forms
{
    public class VlcControl : Control
    {
        private LibVLC libVlc;
        private MediaPlayer mediaPlayer;

        /// <summary>
        /// Kept for the caller. On Linux libvlc is found by the system's loader, and LibVLCSharp
        /// refuses a directory path there, so it is not passed on.
        /// </summary>
        public DirectoryInfo VlcLibDirectory { get; set; }

        public bool IsPlaying => mediaPlayer != null && mediaPlayer.IsPlaying;

        /// <summary>
        /// Loads libvlc and creates the player that draws into this control.
        /// </summary>
        public void EndInit()
        {
            Core.Initialize();
            libVlc = new LibVLC("--no-osd", "--no-snapshot-preview");
            mediaPlayer = new MediaPlayer(libVlc) { XWindow = (uint)Handle };
        }

        public void Play(Uri uri, params string[] options)
        {
            WaitWhileOpening();
            using (var media = new Media(libVlc, uri, options))
            {
                mediaPlayer.Play(media);
            }
        }

        public void Stop()
        {
            if (mediaPlayer == null) return;
            WaitWhileOpening();
            mediaPlayer.Stop();
        }

        /// <summary>
        /// libvlc hangs when a media is stopped, or replaced, while its SAT>IP module is still
        /// opening the stream, so both wait (a few seconds at most) for the opening to end.
        /// </summary>
        private void WaitWhileOpening()
        {
            SpinWait.SpinUntil(() => mediaPlayer.State != VLCState.Opening, 5000);
        }

        public void TakeSnapshot(FileInfo file, uint width, uint height)
        {
            if (mediaPlayer == null || !mediaPlayer.TakeSnapshot(0, file.FullName, width, height))
            {
                throw new InvalidOperationException("libvlc could not take the snapshot.");
            }
        }

        public void TakeSnapshot(FileInfo file)
        {
            TakeSnapshot(file, 0, 0);
        }

        /// <summary>
        /// The player is stopped first: a process that exits while libvlc plays hangs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && mediaPlayer != null)
            {
                Stop();
                mediaPlayer.Dispose();
                libVlc.Dispose();
                mediaPlayer = null;
            }
            base.Dispose(disposing);
        }
    }
}
