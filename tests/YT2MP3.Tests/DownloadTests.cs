using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace YT2MP3.Tests
{
    /// <summary>
    /// Downloading and converting, with the video-site stand-in running and ffmpeg beside the tests
    /// </summary>
    public class DownloadTests
    {
        private static string Probe(string file, string entries)
        {
            // With csv=p=0, ffprobe prints only the comma-separated values without section names,
            // and Trim drops the trailing newline.
            return Site.Run("ffprobe", $"-v error -show_entries {entries} -of csv=p=0 \"{file}\"").Trim();
        }

        /// <summary>
        /// Clicks Start and waits until the queue holds the given count
        /// </summary>
        private static void StartAndWait(App app, int queued)
        {
            app.Click("btnStart");
            // A finished video leaves the queue, so a count of 0 means every video that Start took
            // has been handled.
            App.WaitFor(() => app.Queue().Length == queued);
        }

        /// <summary>
        /// The save folder is given as the folder dialog gives it, with a trailing backslash
        /// </summary>
        private static App AppWithSaveFolder()
        {
            var app = new App();
            // SaveFolder ends in '/', so /tmp/x/ would become /tmp/x\, yet the tests still expect
            // the files under SaveFolder.
            app.SetText("txtSavePath", app.SaveFolder.TrimEnd('/') + "\\");
            return app;
        }

        [Fact]
        public void StartDownloadsAndConvertsTheSelectedVideo()
        {
            using (var site = new Site())
            using (var app = AppWithSaveFolder())
            {
                site.MakeVideo("tone", "Second Tone", 2);
                app.AddVideo("demo");
                app.AddVideo("tone");
                // The selection is gone before the selected video is finished.
                app.On(() =>
                {
                    // Items[1] is tone. Select, click and deselect run in one call on the window's
                    // thread, so Start has to keep the item it read at the click.
                    app.Get<ListView>("listViewFiles").Items[1].Selected = true;
                    app.Get<Button>("btnStart").PerformClick();
                    app.Get<ListView>("listViewFiles").Items[1].Selected = false;
                });
                App.WaitFor(() => app.Queue().Length == 1);
                Assert.Equal(new[] { "Rock/Pop" }, app.Queue());
                Assert.Equal("Progress finished!", app.On(() => app.Get<Label>("lblProgress").Text));
                // The default 192 kbps and 44100 Hz settings reach the mp3, which is named after
                // the video's title.
                Assert.Equal("44100,192000", Probe(app.SaveFolder + "Second Tone.mp3", "stream=bit_rate,sample_rate"));

                // With nothing selected, this Start takes the remaining video. The .flv stays
                // because deleting videos is unchecked, and the title Rock/Pop is saved as
                // Rock_Pop because a slash can't be part of a file name.
                StartAndWait(app, 0);
                Assert.True(File.Exists(app.SaveFolder + "Rock_Pop.mp3"));
                Assert.True(File.Exists(app.SaveFolder + "Rock_Pop.flv"));
            }
        }

        [Fact]
        public void FailedDownloadKeepsTheVideoQueued()
        {
            using (var site = new Site())
            using (var app = AppWithSaveFolder())
            {
                var media = Path.Combine(site.Videos, "demo.flv");
                // The .mp4 copy is made and demo.flv is removed around the add, so queuing
                // succeeds but the later download fails.
                File.Copy(media, Path.ChangeExtension(media, ".mp4"));
                app.AddVideo("demo");
                File.Delete(media);
                app.Click("btnStart");
                Assert.Equal("Download failed!", App.CloseMessageBox());
                // A failed download keeps its video queued, leaves no .flv behind and enables
                // Start again.
                Assert.Single(app.Queue());
                Assert.False(File.Exists(app.SaveFolder + "Rock_Pop.flv"));
                Assert.True(app.On(() => app.Get<Button>("btnStart").Enabled));
            }
        }

        [Fact]
        public void VbrGivesAVariableBitrateMp3()
        {
            using (var site = new Site())
            using (var app = AppWithSaveFolder())
            {
                app.On(() => app.Get<RadioButton>("radioButtonVbr").Checked = true);
                app.AddVideo("demo");
                StartAndWait(app, 0);
                // The encoder's VBR header frame near the start of the file carries the tag Xing,
                // where a constant-bitrate file carries Info instead.
                var mp3 = Encoding.ASCII.GetString(File.ReadAllBytes(app.SaveFolder + "Rock_Pop.mp3"), 0, 400);
                Assert.Contains("Xing", mp3);
            }
        }

        [Fact]
        public void DownloadOnlyKeepsTheVideoWithoutMp3()
        {
            using (var site = new Site())
            using (var app = AppWithSaveFolder())
            {
                app.Check("checkBoxDownloadOnly");
                app.AddVideo("demo");
                StartAndWait(app, 0);
                Assert.True(File.Exists(app.SaveFolder + "Rock_Pop.flv"));
                Assert.False(File.Exists(app.SaveFolder + "Rock_Pop.mp3"));
            }
        }

        [Fact]
        public void DownloadAllConvertsEveryQueuedVideo()
        {
            using (var site = new Site())
            using (var app = AppWithSaveFolder())
            {
                site.MakeVideo("tone", "Second Tone", 2);
                app.Check("checkBoxDownloadAll");
                app.AddVideo("demo");
                app.AddVideo("tone");
                StartAndWait(app, 0);
                // The queue can be empty before the last conversion has written its file, so the
                // test waits for the file itself.
                App.WaitFor(() => File.Exists(app.SaveFolder + "Second Tone.mp3"));
                Assert.True(File.Exists(app.SaveFolder + "Rock_Pop.mp3"));
            }
        }

        [Fact]
        public void DeleteVideoAfterDownloadRemovesTheFlv()
        {
            using (var site = new Site())
            using (var app = AppWithSaveFolder())
            {
                app.Check("checkBoxDelVideo");
                app.AddVideo("demo");
                StartAndWait(app, 0);
                Assert.True(File.Exists(app.SaveFolder + "Rock_Pop.mp3"));
                Assert.False(File.Exists(app.SaveFolder + "Rock_Pop.flv"));
            }
        }

        [Fact]
        public void AutomaticDownloadConvertsAnAddedVideo()
        {
            using (var site = new Site())
            using (var app = AppWithSaveFolder())
            {
                app.Check("checkBoxAutoDl");
                app.AddVideo("demo");
                App.WaitFor(() => app.Queue().Length == 0);
                Assert.True(File.Exists(app.SaveFolder + "Rock_Pop.mp3"));
            }
        }

        [Fact]
        public void VideoAlreadyInTheFolderIsConvertedNotDownloaded()
        {
            using (var site = new Site())
            using (var app = AppWithSaveFolder())
            {
                // A one-second video already has the name the download would use. An mp3 of about
                // one second, rather than the three-second demo, shows the file was converted, not
                // downloaded.
                Site.MakeVideoFile(app.SaveFolder + "Rock_Pop.flv", "Older", 1);
                app.AddVideo("demo");
                StartAndWait(app, 0);
                Assert.StartsWith("1.", Probe(app.SaveFolder + "Rock_Pop.mp3", "format=duration"));
            }
        }

        [Fact]
        public void MissingEncoderWarnsAfterTheDownload()
        {
            var encoder = Path.Combine(System.AppContext.BaseDirectory, "ffmpeg");
            // Hides the encoder folder beside the test binaries. The finally block puts it back,
            // so later tests find it even if an assertion here fails.
            Directory.Move(encoder, encoder + ".off");
            try
            {
                using (var site = new Site())
                using (var app = AppWithSaveFolder())
                {
                    app.AddVideo("demo");
                    app.Click("btnStart");
                    // The warning comes after the download, so the .flv is on disk while the video
                    // stays queued.
                    Assert.Equal("ffmpeg.exe not found!", App.CloseMessageBox());
                    Assert.True(File.Exists(app.SaveFolder + "Rock_Pop.flv"));
                    Assert.Single(app.Queue());
                }
            }
            finally
            {
                Directory.Move(encoder + ".off", encoder);
            }
        }
    }
}
