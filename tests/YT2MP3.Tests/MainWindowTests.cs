/*
 * Tests of the main window's own jobs: defaults on a first start, settings and queue surviving a
 * restart, the language switch, audio settings reaching AudioEncodingCommands, the folder dialog,
 * the queue menu, the tray icon and the tooltips. Private event handlers are called by name
 * through app.Call, and control state is read back on the window's thread through app.On. Saved
 * state lives in Settings.conf and VideoList.list, which Serializer writes under paths relative to
 * the current directory; App.NewFolder makes a fresh folder current.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace YT2MP3.Tests
{
    /// <summary>
    /// The jobs of the main window itself
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// All seven check boxes are turned on before the first window closes, so the restart shows
        /// whether each one is saved.
        /// </summary>
        private static readonly string[] CheckBoxes = { "checkBoxAutoDl", "checkBoxCopyClipBoard", "checkBoxDelVideo", "checkBoxDownloadAll", "checkBoxTrayMenu", "checkBoxDownloadOnly", "checkBoxUseProxy" };

        private static Video MakeVideo(string title)
        {
            return new Video { VideoTitle = title, VideoLength = "0:03", VideoUrl = App.WatchUrl + title };
        }

        /// <summary>
        /// A working folder whose VideoList.list holds the given videos, as a last close left it
        /// </summary>
        private static string FolderWithQueue(params string[] titles)
        {
            var folder = App.NewFolder();
            var videos = new List<Video>();
            foreach (var title in titles)
                videos.Add(MakeVideo(title));
            // Written under the relative name, so it lands in the folder NewFolder made current,
            // where App loads it as the saved queue.
            Serializer.SerializeObject(videos, "VideoList.list");
            return folder;
        }

        [Fact]
        public void StartWithoutSavedSettingsShowsTheDefaults()
        {
            using (var app = new App())
            {
                // With no saved settings, the window falls back to CBR at 192 kbps and 44100 Hz,
                // English, and C:\ as the save folder.
                Assert.True(app.On(() => app.Get<RadioButton>("radioButtonCbr").Checked));
                Assert.Equal("192 kbps", app.On(() => app.Get<ComboBox>("comboBoxBitrate").Text));
                Assert.Equal("44100 Hz", app.On(() => app.Get<ComboBox>("comboBoxSamplingrate").Text));
                Assert.Equal("English", app.On(() => app.Get<ComboBox>("comboBoxLanguage").Text));
                Assert.Equal("C:\\", app.On(() => app.Get<TextBox>("txtSavePath").Text));
                Assert.Equal("Address:", app.On(() => app.Get<Label>("lblAddress").Text));
                Assert.Empty(app.Queue());
            }
        }

        [Fact]
        public void SettingsAndQueueAreKeptAcrossRuns()
        {
            string folder;
            // The folder is kept so that a second window can be opened on what the first one left
            // behind once disposed.
            using (var app = new App(FolderWithQueue("first", "second")))
            {
                folder = app.Folder;
                foreach (var box in CheckBoxes)
                    app.Check(box);
                app.SetText("txtProxyAddress", "127.0.0.1");
                app.SetText("txtProxyPort", "3128");
                app.SetText("txtSavePath", "/tmp/music/");
                app.On(() => app.Get<RadioButton>("radioButtonVbr").Checked = true);
                app.On(() => app.Get<ComboBox>("comboBoxBitrate").SelectedItem = "320 kbps");
                app.On(() => app.Get<ComboBox>("comboBoxSamplingrate").SelectedItem = "48000 Hz");
                app.On(() => app.Get<ComboBox>("comboBoxLanguage").SelectedIndex = 1);
                // Called with nothing selected, so both saved videos have to survive, as the last
                // assertion of the second run checks.
                app.Call("deleteToolStripMenuItem_Click", null, null);
            }

            Assert.True(File.Exists(Path.Combine(folder, "Settings.conf")));
            using (var app = new App(folder))
            {
                // Each box name is passed as the assertion message, so a failure tells which
                // setting was lost.
                foreach (var box in CheckBoxes)
                    Assert.True(app.On(() => app.Get<CheckBox>(box).Checked), box);
                Assert.Equal("127.0.0.1", app.On(() => app.Get<TextBox>("txtProxyAddress").Text));
                Assert.Equal("3128", app.On(() => app.Get<TextBox>("txtProxyPort").Text));
                // The proxy address box comes back enabled along with the restored use-proxy flag.
                Assert.True(app.On(() => app.Get<TextBox>("txtProxyAddress").Enabled));
                Assert.Equal("/tmp/music/", app.On(() => app.Get<TextBox>("txtSavePath").Text));
                Assert.True(app.On(() => app.Get<RadioButton>("radioButtonVbr").Checked));
                Assert.Equal("320 kbps", app.On(() => app.Get<ComboBox>("comboBoxBitrate").Text));
                Assert.Equal("48000 Hz", app.On(() => app.Get<ComboBox>("comboBoxSamplingrate").Text));
                Assert.Equal("Deutsch", app.On(() => app.Get<ComboBox>("comboBoxLanguage").Text));
                // Index 1 is Deutsch, and its texts are applied on load, not only when the combo
                // box is changed.
                Assert.Equal("Adresse:", app.On(() => app.Get<Label>("lblAddress").Text));
                Assert.Equal(new[] { "first", "second" }, app.Queue());
            }
        }

        [Fact]
        public void SavedLanguageBelowZeroFallsBackToEnglish()
        {
            App.NewFolder();
            // A saved language index of -1 must not break loading. RbCbr and a save path are set
            // so that only the language is out of range.
            Serializer.SerializeObject(new List<Settings> { new Settings { RbCbr = true, ComboLanguageIndex = -1, DownloadFilePath = "/tmp/" } }, "Settings.conf");
            // NewFolder made the fresh folder current, which is where Settings.conf was just
            // written.
            using (var app = new App(Directory.GetCurrentDirectory()))
            {
                Assert.Equal("English", app.On(() => app.Get<ComboBox>("comboBoxLanguage").Text));
                Assert.Equal("Language:", app.On(() => app.Get<Label>("lblLanguage").Text));
            }
        }

        [Fact]
        public void ChoosingALanguageTurnsTheTexts()
        {
            using (var app = new App())
            {
                // Setting SelectedIndex in code does not raise SelectionChangeCommitted, which
                // WinForms raises only for a user's choice, so the handler is called directly.
                // Switching back to index 0 must restore the English texts.
                app.On(() => app.Get<ComboBox>("comboBoxLanguage").SelectedIndex = 1);
                app.Call("comboBoxLanguage_SelectionChangeCommitted", null, null);
                Assert.Equal("Sprache:", app.On(() => app.Get<Label>("lblLanguage").Text));
                Assert.Equal("Einstellungen", app.On(() => app.Get<TabPage>("tabPageSettings").Text));
                Assert.Equal("Prüfen", app.On(() => app.Get<Button>("btnUpdate").Text));

                app.On(() => app.Get<ComboBox>("comboBoxLanguage").SelectedIndex = 0);
                app.Call("comboBoxLanguage_SelectionChangeCommitted", null, null);
                Assert.Equal("Language:", app.On(() => app.Get<Label>("lblLanguage").Text));
                Assert.Equal("Check", app.On(() => app.Get<Button>("btnUpdate").Text));
            }
        }

        [Fact]
        public void ChosenAudioSettingsReachTheEncoderCommands()
        {
            using (var app = new App())
            {
                app.On(() => app.Get<ComboBox>("comboBoxBitrate").SelectedItem = "128 kbps");
                app.Call("comboBoxBitrate_SelectionChangeCommitted", null, null);
                app.On(() => app.Get<ComboBox>("comboBoxSamplingrate").SelectedItem = "22050 Hz");
                app.Call("comboBoxSamplingrate_SelectionChangeCommitted", null, null);
                // CheckAudioSettings runs after the combo handlers and before GetAudioArguments,
                // so the window's choices are in the static AudioEncodingCommands when the
                // arguments are read.
                app.Call("CheckAudioSettings");
                Assert.Equal("-ab 128k -ar 22050", AudioEncodingCommands.GetAudioArguments());

                app.On(() => app.Get<RadioButton>("radioButtonVbr").Checked = true);
                app.Call("CheckAudioSettings");
                Assert.True(AudioEncodingCommands.VbrCheck);
                // VBR replaces -ab 128k with the fixed quality -aq 4, while the sample rate stays
                // the same.
                Assert.Equal("-aq 4 -ar 22050", AudioEncodingCommands.GetAudioArguments());
            }
        }

        [Fact]
        public void ChosenDownloadFolderLandsInTheBox()
        {
            using (var app = new App())
            {
                app.Click("btnSaveFolder");
                // The folder dialog is a form of its own, so its controls are found and clicked
                // through Invoke on the dialog's thread, under the first root node of its tree.
                var dialog = App.WaitForForm("DialogForm");
                dialog.Invoke(new MethodInvoker(() =>
                {
                    var tree = App.Descendants(dialog).OfType<TreeView>().First();
                    tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Personal");
                    App.Descendants(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }));
                var home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // The box gets the Personal folder with a backslash appended, whatever the
                // platform's separator is.
                App.WaitFor(() => app.On(() => app.Get<TextBox>("txtSavePath").Text) == home + "\\");
            }
        }

        [Fact]
        public void QueueMenuDeletesAndSaves()
        {
            using (var app = new App(FolderWithQueue("one", "two", "three")))
            {
                // Items[1] is two, so deleting it leaves one and three in their order.
                app.On(() => app.Get<ListView>("listViewFiles").Items[1].Selected = true);
                app.On(() => app.Get<ToolStripMenuItem>("deleteToolStripMenuItem").PerformClick());
                Assert.Equal(new[] { "one", "three" }, app.Queue());

                app.On(() => app.Get<ToolStripMenuItem>("saveTheVideolistToolStripMenuItem").PerformClick());
                // Saving writes the two remaining videos to VideoList.list in the current folder.
                Assert.Equal(2, ((List<Video>)Serializer.DeserializeObject("VideoList.list")).Count);

                app.On(() => app.Get<ToolStripMenuItem>("deleteAllVideosToolStripMenuItem").PerformClick());
                Assert.Empty(app.Queue());
            }
        }

        [Fact]
        public void HideInTrayMenuAndBack()
        {
            using (var app = new App())
            {
                app.Check("checkBoxTrayMenu");
                app.On(() => app.Form.WindowState = FormWindowState.Minimized);
                // With the tray option checked, minimizing takes the window off the taskbar a
                // moment later, hence the wait.
                App.WaitFor(() => !app.On(() => app.Form.ShowInTaskbar), 5);
                Assert.True(app.On(() => app.Get<NotifyIcon>("notifyIcon").Visible));

                // A left click on the tray icon brings the window back at normal size and on the
                // taskbar.
                app.Call("notifyIcon_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.True(app.On(() => app.Form.ShowInTaskbar));
                Assert.Equal(FormWindowState.Normal, app.On(() => app.Form.WindowState));
            }
        }

        [Fact]
        public void DonatePictureAndLogoShowTheirTooltips()
        {
            using (var app = new App())
            {
                app.Call("pictureBoxDonate_MouseHover", null, null);
                app.Call("pictureBoxLogo_MouseHover", null, null);
                // Both tooltips are read from the shared ToolTip after the two hover handlers have
                // set them.
                var toolTip = app.Get<ToolTip>("toolTipMainFrm");
                Assert.Equal(Donate.GetDonateString(), app.On(() => toolTip.GetToolTip(app.Get<PictureBox>("pictureBoxDonate"))));
                Assert.Equal(Donate.WebsiteUrl, app.On(() => toolTip.GetToolTip(app.Get<PictureBox>("pictureBoxLogo"))));
            }
        }
    }
}
