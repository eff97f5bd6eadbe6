using System;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Threading;

using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Resources;

using YT2MP3;
using YT2MP3.Properties;

namespace YT2MP3
{
    public class FrmMain : Form
    {
        /// <summary>
        /// The download queue. SetListFilesProc rebuilds listViewFiles from it in order, so row i
        /// always shows _videoList[i], and the list view handlers and GetSelectedVideo use row
        /// indices directly as list indices.
        /// </summary>
        private List<Video> _videoList = new List<Video>();

        /// <summary>
        /// AddVideoToList joins this thread, so it must be assigned and started before the
        /// add-to-list thread runs, which is the order btnAddVideoToList_Click keeps.
        /// </summary>
        private Thread _threadGetResponse;
        private Thread _threadConvert;
        private Thread _threadAddVideoToList;

        /// <summary>
        /// Built in SetBackgroundWorkerSettings and started by SetProgressBarValueProc. Its
        /// completion handler fills the bar, resets _sw and clears the form when the queue is
        /// empty.
        /// </summary>
        private BackgroundWorker _bw;

        /// <summary>
        /// Replaced by a new instance on every GetResponse. bw_ProgressChanged reads its StopWatch
        /// inside a try, so a null value there is caught.
        /// </summary>
        private VideoInfo _videoInfo;
        private Settings _settingsObj;

        /// <summary>
        /// Null when Settings.conf yields nothing. Otherwise only element 0 is read, and
        /// frmMain_FormClosing always writes a list holding exactly one element.
        /// </summary>
        private List<Settings> _settingsList;

        /// <summary>
        /// A new stopwatch per DownloadVideo, started just before DownloadFileAsync.
        /// ProgressChanged divides the bytes received by its elapsed seconds to get the speed.
        /// </summary>
        private Stopwatch _sw;

        /// <summary>
        /// Set to null at the start of each fetch and left null when the URL fails the check, which
        /// is how SetAddFailedProc knows GetResponse already showed its own box.
        /// </summary>
        private string _pageSource;
        /// <summary>
        /// Filled only when the first page contains "status=fail". It is then fetched from the
        /// NormalizeYoutubeUrl form of the URL and passed to CreateVideoObj with the first page.
        /// </summary>
        private string _pageSourceFail;

        private string _version;

        /// <summary>
        /// These three fields describe the current video. SetVideoParams writes them, SetParameters
        /// builds the file names from _videoTitle, and SetFormInfosProc shows the title and
        /// thumbnail; GetResponse also overwrites _normalizedVideoUrl.
        /// </summary>
        private string _videoTitle;
        private string _normalizedVideoUrl;
        private string _videoThumbnailUrl;

        /// <summary>
        /// The URL being added, taken from the box when the add starts, so that what the box
        /// shows during the fetch can't change it
        /// </summary>
        private string _videoUrl;

        /// <summary>
        /// Set while the add that runs is the one retry of an add that found no download URL
        /// </summary>
        private bool _retried;

        /// <summary>
        /// The entry DownloadVideo took, removed from the queue when it is finished
        /// </summary>
        private Video _downloadVideoObj;

        /// <summary>
        /// The next window in the clipboard viewer chain, as returned by SetClipboardViewer.
        /// WndProc forwards chain messages to it and updates it when that window leaves, and
        /// closing unlinks this form with it.
        /// </summary>
        private IntPtr _nextClipboardViewer;

        /// <summary>
        /// Version of the software
        /// </summary>
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        #region WindowsAPI

        /// <summary>
        /// Adds the given window to the clipboard viewer chain and returns the handle of the window
        /// that was first before it.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        protected static extern int SetClipboardViewer(int hWndNewViewer);

        /// <summary>
        /// Called when the form closes, so the chain skips this window and goes on to the next one.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ChangeClipboardChain(
            IntPtr hWndRemove,
            IntPtr hWndNewNext);

        #endregion

        /// <summary>
        /// Used only to pass clipboard chain messages on to the next viewer.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

        #region ClipboardViewer

        /// <summary>
        /// Sent to the first viewer in the chain whenever the clipboard content changes.
        /// </summary>
        private const int WM_DRAWCLIPBOARD = 0x0308;
        /// <summary>
        /// Sent when a window leaves the chain: WParam is the window that leaves, LParam is the
        /// window after it.
        /// </summary>
        private const int WM_CHANGECBCHAIN = 0x030D;

        /// <summary>
        /// Takes a copied watch URL into the queue when the option is on, keeps the clipboard
        /// viewer chain linked and hands its messages on
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Both clipboard messages are handled here and never reach base.WndProc; each is
            // forwarded by hand instead.
            switch (m.Msg)
            {
                case WM_DRAWCLIPBOARD:
                    // The clipboard is read only while the copy option is checked.
                    string text = checkBoxCopyClipBoard.Checked ? Clipboard.GetText() : "";

                    // The substring test runs on a lower-cased copy, so a host written with
                    // capitals still matches. Text that fails either test is ignored, and the
                    // message is still forwarded below.
                    if (new VideoInfo().IsValidUrl(text) && text.ToLower().Contains("www.youtube.com/watch?"))
                    {
                        // The box is filled before the click because ThreadStartGetResponse reads
                        // the URL from it. While an add is running the button is disabled, and
                        // PerformClick raises no Click on a disabled button, so a second copy
                        // starts no parallel add.
                        txtYtLink.Text = text;
                        btnAddVideoToList.PerformClick();
                    }

                    // Every viewer must pass this message on, or the windows after this one in the
                    // chain stop hearing about clipboard changes.
                    SendMessage(_nextClipboardViewer, m.Msg, m.WParam, m.LParam);
                    break;
                // If the leaving window is the one this form forwards to, it links past it to the
                // window after it. Otherwise it passes the notice further down the chain.
                case WM_CHANGECBCHAIN:
                    if (m.WParam == _nextClipboardViewer)
                        _nextClipboardViewer = m.LParam;
                    else
                        SendMessage(_nextClipboardViewer, m.Msg, m.WParam, m.LParam);
                    break;
                // All other messages get the normal form handling.
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        #endregion

        #region OnLoadMethods


        /// <summary>
        /// Construct Form
        /// </summary>
        public FrmMain()
        {
            // Fetches one page with no proxy before the window exists; the returned page is not
            // kept.
            var videoInfo = new VideoInfo();
            videoInfo.GetPageSource("http://devblog.example", "");

            // The splash blocks this thread for about 2.5 seconds before the controls are even
            // created.
            ShowSplashScreen();

            // Must come before SetStartSettings, which writes to the controls created here.
            InitializeComponent();

            SetStartSettings();
            // Reading Handle creates the window handle if needed. Registering comes last, so a
            // clipboard change cannot reach WndProc before the controls and settings are ready.
            _nextClipboardViewer = (IntPtr)SetClipboardViewer((int)Handle);
            
        }
      
        /// <summary>
        /// Shows SplashScreen
        /// </summary>
        private void ShowSplashScreen()
        {
            var splashScreen = new FrmSplashScreen();
            splashScreen.Show();
            // Lets the splash paint before Sleep blocks the thread, since nothing else runs the
            // message loop during the wait.
            Application.DoEvents();
            Thread.Sleep(2500);
            splashScreen.Close();
            splashScreen = null;
        }

        /// <summary>
        /// Set Start Settings
        /// </summary>
        private void SetStartSettings()
        {
            lblAuthor.Text = "Alex Sample";
            _version = "1.1.6";
            lblVersion.Text = Version;
            lblDate.Text = "© 2012 - 2015";

         

            btnStart.Enabled = false;

            // The proxy boxes start disabled. If the saved settings check checkBoxUseProxy below,
            // its CheckedChanged handler enables them again.
            txtProxyAddress.Enabled = false;
            txtProxyPort.Enabled = false;

            txtProxyAddress.MaxLength = 15;
            txtProxyPort.MaxLength = 5;

            // DeserializeObjects must run first because SetAudioSettings and the block below read
            // _settingsList.
            DeserializeObjects();
            SetBackgroundWorkerSettings();
            SetAudioSettings();

            
          
            // With no saved settings the check boxes keep their designer values (unchecked), the
            // save path becomes C:\ and the language index stays at its current value.
            if (_settingsList != null)
            {

                var settings = _settingsList[0];

                checkBoxAutoDl.Checked = settings.CbAutoDownload;
                checkBoxCopyClipBoard.Checked = settings.CbCopyClipBoard;
                checkBoxDelVideo.Checked = settings.CbDelVideo;
                checkBoxDownloadAll.Checked = settings.CbDownloadAll;
                checkBoxTrayMenu.Checked = settings.CbTrayMenu;
                checkBoxDownloadOnly.Checked = settings.CbDownloadOnly;
                checkBoxUseProxy.Checked = settings.CbUseProxy;
               
                txtProxyAddress.Text = settings.ProxyAddress;
                txtProxyPort.Text = settings.ProxyPort;

                txtSavePath.Text = settings.DownloadFilePath;
            

                // A negative saved index is stored as 0, which SetLanguageStartSettings shows as
                // English.
                if (settings.ComboLanguageIndex < 0)
                {
                    settings.ComboLanguageIndex = 0;
                }
                LanguageTranslator.LanguageIndex = settings.ComboLanguageIndex;

                SetLanguageStartSettings();
            }
            else
            {
                txtSavePath.Text = "C:\\";
                SetLanguageStartSettings();
            }

        }
        
        #region Parameters

        /// <summary>
        /// Set Parameters for ffmpeg.exe
        /// </summary>
        public void SetParameters()
        {
            string dir;

            // ffmpeg.exe is looked for in an ffmpeg folder next to the running executable,
            // whatever the current directory is.
            FileInfo fileInfo = new FileInfo(Assembly.GetEntryAssembly().Location);
            dir = fileInfo.DirectoryName;

            string ffmpegFilePath = dir + "\\ffmpeg\\ffmpeg.exe";


            // The title is split on every invalid file-name character and joined with underscores,
            // so "A/B: C" becomes "A_B_ C". A null title gives empty names such as ".mp3".
            string fileName = ToFileName(_videoTitle);

            // Both files share one base name in the save folder, so an .flv left from an earlier
            // run has the same path and DownloadVideo's File.Exists finds it.
            Parameter.ConvFilePath = Path.Combine(txtSavePath.Text, fileName + ".mp3");
            Parameter.VideoFilePath = Path.Combine(txtSavePath.Text, fileName + ".flv");
            Parameter.FfmpegFilePath = ffmpegFilePath;
        }

        /// <summary>
        /// Turns a video title into a plain file name without folder parts
        /// </summary>
        private static string ToFileName(string title)
        {
            return string.Join("_", (title ?? string.Empty).Split(Path.GetInvalidFileNameChars()));
        }
        #endregion

        /// <summary>
        /// Set Audiosettings
        /// </summary>
        private void SetAudioSettings()
        {
            // The items must be added before the saved indexes are applied; a saved index past the
            // end of the list makes SelectedIndex throw ArgumentOutOfRangeException.
            comboBoxBitrate.Items.AddRange(AudioEncodingCommands.GetBitrate());
            comboBoxSamplingrate.Items.AddRange(AudioEncodingCommands.GetSamplingrate());

            if (_settingsList != null)
            {
                var settings = _settingsList[0];

                radioButtonCbr.Checked = settings.RbCbr;
                radioButtonVbr.Checked = settings.RbVbr;
                comboBoxBitrate.SelectedIndex = settings.ComboBitRate;
                comboBoxSamplingrate.SelectedIndex = settings.ComboSamplingRate;

                // Only VBR pushes the indexes here. CheckAudioSettings pushes them again before
                // every download, whatever mode is set.
                if (radioButtonVbr.Checked)
                    AudioEncodingCommands.SetSelectedAudioIndex(comboBoxBitrate.SelectedIndex, comboBoxSamplingrate.SelectedIndex);
            }
            else
            {
                radioButtonCbr.Checked = true;
                // With no settings file the defaults are chosen by item text, so the entries from
                // GetBitrate and GetSamplingrate must contain these exact strings to be selected.
                comboBoxBitrate.SelectedItem ="192 kbps";
                comboBoxSamplingrate.SelectedItem = "44100 Hz";
                AudioEncodingCommands.SetSelectedAudioIndex(comboBoxBitrate.SelectedIndex, comboBoxSamplingrate.SelectedIndex);
            }
        }

        /// <summary>
        /// Set text of controls with ressource file
        /// </summary>
        private void SetLanguageStartSettings()
        {
            var rs = new ResourceManager("YT2MP3.ResLang", typeof(FrmMain).Assembly);

            comboBoxLanguage.Items.AddRange(LanguageTranslator.GetLanguage());

            // The item is chosen by text: index 0 selects "English" and any other index selects
            // "Deutsch".
            if (LanguageTranslator.LanguageIndex == 0)
            {
                comboBoxLanguage.SelectedItem = "English";
            }
            else
            {
                comboBoxLanguage.SelectedItem = "Deutsch";
            }

            // The culture is adjusted before SetLanguageControls copies the translator's strings
            // onto the controls, so the labels show the new language.
            LanguageTranslator.AdjustCulture(rs);

            SetLanguageControls();

        }

        /// <summary>
        /// Set Language Settings on Index change
        /// </summary>
        private void SetLanguageSettings()
        {
            var rs = new ResourceManager("YT2MP3.ResLang", typeof(FrmMain).Assembly);

            // comboBoxLanguage_SelectionChangeCommitted has already set the same index, so this
            // second call only repeats it.
            SetSelectedLanguageIndex();

            LanguageTranslator.AdjustCulture(rs);

            SetLanguageControls();
        }

        private void SetLanguageControls()
        {
            // Every label, group box, check box, tab and button is relabeled here, including
            // lblProgress, so any status text it shows is replaced.
            lblAddress.Text = LanguageTranslator.LblAddressStr;
            lblBitRate.Text = LanguageTranslator.LblBitRateStr;
            lblLanguage.Text = LanguageTranslator.LblLanguageStr;
            lblPort.Text = LanguageTranslator.LblPortStr;
            lblProgress.Text = LanguageTranslator.LblProgressStr;
            lblSamplingRate.Text = LanguageTranslator.LblSamplingRateStr;
            lblShowTitle.Text = LanguageTranslator.LblTitleStr;

            groupBoxAudioSettings.Text = LanguageTranslator.GroupBoxAudioSettingsStr;
            groupBoxFiles.Text = LanguageTranslator.GroupBoxFilesStr;
            groupBoxProgress.Text = LanguageTranslator.GroupBoxProgressStr;
            groupBoxSavePath.Text = LanguageTranslator.GroupBoxSavePathStr;
            groupBoxStart.Text = LanguageTranslator.GroupBoxStartStr;
            groupBoxUpdate.Text = LanguageTranslator.GroupBoxUpdateStr;
            groupBoxYtLink.Text = LanguageTranslator.GroupBoxYtLinkStr;

            checkBoxAutoDl.Text = LanguageTranslator.CheckBoxAutoDlStr;
            checkBoxCopyClipBoard.Text = LanguageTranslator.CheckBoxCopyClipBoardStr;
            checkBoxDelVideo.Text = LanguageTranslator.CheckBoxDelVideoStr;
            checkBoxDownloadAll.Text = LanguageTranslator.CheckBoxDownloadAllStr;
            checkBoxDownloadOnly.Text = LanguageTranslator.CheckBoxDownloadOnlyStr;
            checkBoxTrayMenu.Text = LanguageTranslator.CheckBoxTrayMenuStr;
            checkBoxUseProxy.Text = LanguageTranslator.CheckBoxUseProxyStr;

            tabPageSettings.Text = LanguageTranslator.TabPageSettingsStr;

            btnUpdate.Text = LanguageTranslator.BtnUpdateStr;
        }

        /// <summary>
        /// Set Language Index
        /// </summary>
        private void SetSelectedLanguageIndex()
        {
            LanguageTranslator.LanguageIndex = comboBoxLanguage.SelectedIndex;

        }

        #region StartMethods

        /// <summary>
        /// Deserialize Objects
        /// </summary>
        private void DeserializeObjects()
        {
            // When nothing comes back the empty list from the field initializer stays.
            var obj = Serializer.DeserializeObject("VideoList.list");

            if (obj != null)
                _videoList = (List<Video>)obj;

            // Fills the list view at startup, which also enables Start even when the queue is
            // empty; DownloadVideo does nothing on an empty queue.
            SetListFilesProc();

            var settings = Serializer.DeserializeObject("Settings.conf");

            if (settings != null)
                _settingsList = (List<Settings>)settings;

          
        }

        /// <summary>
        /// Check audio settings
        /// </summary>
        private void CheckAudioSettings()
        {
            // Pushed before every download so the encoder gets the indexes currently shown, not
            // only those from the last committed combo change.
            AudioEncodingCommands.SetSelectedAudioIndex(comboBoxBitrate.SelectedIndex, comboBoxSamplingrate.SelectedIndex);

            // CBR passes the bitrate with ffmpeg's -ab option and VBR uses -aq. When neither
            // button is checked, both values keep what an earlier call set.
            if (radioButtonCbr.Checked)
            {
                AudioEncodingCommands.CbrVbrCmd = "-ab";
                AudioEncodingCommands.VbrCheck = false;
            }
            else if (radioButtonVbr.Checked)
            {
                AudioEncodingCommands.CbrVbrCmd = "-aq";
                AudioEncodingCommands.VbrCheck = true;
            }
           
        }
        #endregion

        #endregion

        #region StartVideoDownload

        #region SetListFilesMethods

        /// <summary>
        /// list videos in listview
        /// </summary>
        public void SetListFilesProc()
        {
           
                // A full rebuild rather than a patch keeps row indices equal to list indices after
                // any insert or removal.
                listViewFiles.Items.Clear();

                for (int i = 0; i < _videoList.Count; i++)
                {
                    var listItem = listViewFiles.Items.Add(_videoList[i].VideoTitle);
                    listItem.SubItems.Add(_videoList[i].VideoLength);
                    listItem.SubItems.Add(_videoList[i].VideoUrl);

                }

                // Start is enabled even for an empty list, because DownloadVideo checks the count
                // itself.
                btnStart.Enabled = true;
           
          
        }
        #endregion

        #region OtherMethods
        
        /// <summary>
        /// get url from videolist
        /// </summary>
        private string GetVideoUrlFromList()
        {
            string url = null;

            // Returns the head entry's URL, or null when the queue is empty.
            if (_videoList.Count != 0)
                url = _videoList[0].VideoUrl;
            else
                url = null;

            return url;
        }

        /// <summary>
        /// unset Form Controls
        /// </summary>
        private void UnsetFormControls()
        {
            // Puts the progress area back into its idle state; this is called whenever the queue
            // becomes empty or an entry is deleted.
            txtYtLink.Text = "";
            lblTitle.Text = "";
            lblProgress.Text = "Progress";
            lblDownloadSpeed.Text = "0.00 kb/s";
            lblContentLength.Text = "0.00 Mb / 0.00 Mb";
            pictureBoxThumbnail.ImageLocation = "";
            progressBarDownload.Value = 0;
            lblDownloadPercent.Text = "0 %";
        }

        /// <summary>
        /// Get Pagesource every time
        /// </summary>
        public void GetResponse()
        {
           
            try
            {
                // The URL check below uses this fresh instance, and bw_ProgressChanged reads it
                // later.
                _videoInfo = new VideoInfo();
                // Cleared so an invalid URL can't re-add the last video's page.
                _pageSource = null;

                // Uses the same two tests as the clipboard handler. _videoUrl was captured on the
                // UI thread, so editing the box during the fetch changes nothing.
                if (!(_videoInfo.IsValidUrl(_videoUrl) && _videoUrl.ToLower().Contains("www.youtube.com/watch?")))
                {
                    // Boxes show on the UI thread: drawing on two threads at once corrupts the text
                    // renderer's memory under Mono.
                    Invoke(new MethodInvoker(() => MessageBox.Show(this, "You enter invalid YouTube URL, Please correct it.\r\n\nNote: URL should start with:\r\nhttp://www.youtube.com/watch?", @"Invalid URL",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning)));
                    // Leaves _pageSource null. CreateVideoObj in AddVideoToList then has no page
                    // to read, and the failure path ends the add without a second box.
                    return;
                }

                // The first fetch uses the NormalizeYoutubeUrlVideoInfo form of the URL and goes
                // through the proxy when one is set.
                _normalizedVideoUrl = _videoInfo.NormalizeYoutubeUrlVideoInfo(_videoUrl);
                _pageSource = _videoInfo.GetPageSource(_normalizedVideoUrl, GetProxyAddress());

                // On "status=fail" a second page is fetched from the other normalized form, and
                // _normalizedVideoUrl ends up holding that form.
                if (_pageSource.Contains("status=fail"))
                {
                    _normalizedVideoUrl = _videoInfo.NormalizeYoutubeUrl(_videoUrl);
                    _pageSourceFail = _videoInfo.GetPageSource(_normalizedVideoUrl, GetProxyAddress());
                }
                
            }
            catch (ThreadAbortException)
            {
                // Mono ends this thread when the window closes during the fetch: nothing to tell.
            }
            catch (Exception)
            {
               
                    // Any other failure during the fetch shows this box on the UI thread. The
                    // add-to-list thread, which is waiting in Join, then goes on with whatever the
                    // page fields hold.
                    Invoke(new MethodInvoker(() => MessageBox.Show("URL is not a valid youtube URL!")));
                
            }
        }

        /// <summary>
        /// Get the Proxyaddress
        /// </summary>
        private string GetProxyAddress()
        {
            // Both boxes must be filled and the option checked; an address box of "proxy" and a
            // port of "8080" give "proxy:8080". Otherwise an empty string is passed to
            // GetPageSource.
            if (checkBoxUseProxy.Checked && (txtProxyAddress.Text != "" && txtProxyPort.Text != ""))
                return txtProxyAddress.Text + ":" + txtProxyPort.Text;

            return "";
        }

        /// <summary>
        /// Set Video properties
        /// </summary>
        private void SetVideoParams(Video videoObj)
        {
            // Copies the entry's data into the fields that SetParameters and SetFormInfosProc
            // read, so this must run before either of them.
            _videoTitle = videoObj.VideoTitle;
            _normalizedVideoUrl = videoObj.NormalizedVideoUrl;
            _videoThumbnailUrl = videoObj.VideoThumbnailUrl;
        }

        /// <summary>
        /// Convert from flv to mp3
        /// </summary>
        private void StartConversion()
        {
            // When ffmpeg.exe is missing, the .flv stays on disk and the entry stays queued, so
            // the next Start finds the file and tries the conversion again.
            if (File.Exists(Parameter.FfmpegFilePath))
            {
                lblProgress.Text = "Encoding...";
                // The bar is shown full while encoding, and Start stays disabled until
                // SetEncodeLabelProc enables it again.
                progressBarDownload.Value = 100;
                btnStart.Enabled = false;

                _threadConvert = new WorkerThread().Initialize(this, 3);
                _threadConvert.Start();

            }
            else
            {
                MessageBox.Show("ffmpeg.exe not found!");
            }
        }

        /// <summary>
        /// get first video obj from videolist
        /// </summary>
        private Video GetFirstVideoObjFromList()
        {
            // Throws ArgumentOutOfRangeException on an empty queue. DownloadVideo and
            // SetEncodeLabelProc both check the count before calling it.
            return _videoList[0];
        }

        /// <summary>
        /// Set Thumbnail and title
        /// </summary>
        private void SetVideoObjControls(Video videoObj)
        {
            lblTitle.Text = videoObj.VideoTitle;

            string picUrl = videoObj.VideoThumbnailUrl;

            // PictureBox.Load fetches the image synchronously, so the calling thread waits for the
            // thumbnail download.
            pictureBoxThumbnail.Load(picUrl);

            SetVideoParams(videoObj);
        }

        /// <summary>
        /// With MultiSelect off, at most one row is selected. No selection falls back to index 0,
        /// the head of the queue.
        /// </summary>
        private Video GetSelectedVideo()
        {
            int index = 0;

            if (listViewFiles.SelectedIndices.Count == 0)
            {
                index = 0;
            }
            else
            {
                index = listViewFiles.SelectedIndices[0];
            }

            return _videoList[index];
        }

        /// <summary>
        /// start downloading video
        /// </summary>
        public void DownloadVideo()
        {
            try
            {
                if (_videoList.Count > 0)
                {
                    // Each download gets its own stopwatch, so the speed shown never includes time
                    // from an earlier file.
                    _sw = new Stopwatch();

                    Video videoObj;

                    // Download-all always takes the head of the list. SetEncodeLabelProc removes
                    // this entry when it is finished.
                    if (checkBoxDownloadAll.Checked)
                        videoObj = GetFirstVideoObjFromList();
                    else
                        videoObj = GetSelectedVideo();

                    _downloadVideoObj = videoObj;

                    // The order matters: SetVideoObjControls sets _videoTitle through
                    // SetVideoParams, SetParameters then builds the file paths from that title,
                    // and CheckAudioSettings sets the encoder options.
                    SetVideoObjControls(videoObj);
                    SetParameters();
                    CheckAudioSettings();

                    // A new client is used for each download and disposed in ProgressCompleted.
                    // When DownloadFileAsync is called on the UI thread, both handlers run there,
                    // so they can touch the controls directly.
                    var wc = new WebClient();

                    wc.DownloadFileCompleted += ProgressCompleted;

                    wc.DownloadProgressChanged += ProgressChanged;

                    // An existing .flv is not downloaded again. It is converted unless
                    // download-only is checked; with download-only on, nothing more happens and
                    // the entry stays queued.
                    if (!File.Exists(Parameter.VideoFilePath))
                    {
                       

                            _sw.Start();
                            // A null VideoDownloadUrl makes the Uri constructor throw
                            // ArgumentNullException, which the catch below passes on to the
                            // caller.
                            wc.DownloadFileAsync(new Uri(videoObj.VideoDownloadUrl), Parameter.VideoFilePath);
                      
                    }
                    else if (!checkBoxDownloadOnly.Checked)
                    {
                        StartConversion();
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Delegate Methods Multithread

        /// <summary>
        /// Adds VideoObj to Videolist
        /// </summary>
        private void AddVideoObjToList(Video videoObj)
        {
            // Entries with an empty URL are not queued, but the list and form are refreshed either
            // way. The queue is changed on the UI thread only.
            if (videoObj.VideoUrl != "")
                Invoke(new MethodInvoker(() => _videoList.Add(videoObj)));

            // Called from AddVideoToList on the add-to-list worker, so this branch runs. Each
            // Invoke blocks the worker until the UI thread has finished that step.
            if (InvokeRequired)
            {
                // it's called from a worker thread, let's delegate it.
                var d = new SetListFiles(SetListFilesProc);

                // and let winforms call us again in the gui thread.
                Invoke(d);

                // SetFormInfosProc also enables Add and Start again and stops the marquee, which
                // ends the add.
                var d1 = new SetFormInfos(SetFormInfosProc);
                Invoke(d1);

                // The auto download runs on the UI thread, so the WebClient it starts reports its
                // progress there.
                if (checkBoxAutoDl.Checked)
                    Invoke(new MethodInvoker(DownloadVideo));
            }
            else
            {
                // should not be executed, but who knows
                SetListFilesProc();

                // set forminfos
                SetFormInfosProc();

                if (checkBoxAutoDl.Checked)
                    DownloadVideo();
            }
        }

        /// <summary>
        /// Inits multithreading for GetResponse
        /// </summary>
        private void ThreadStartGetResponse()
        {
            // A retry fetches the URL of the add it repeats.
            if (!_retried)
                _videoUrl = txtYtLink.Text;

            // One add at a time: Add is enabled again when the add ends.
            btnAddVideoToList.Enabled = false;
            // Start stays disabled until the add ends through SetFormInfosProc or
            // SetAddFailedProc.
            btnStart.Enabled = false;
            lblProgress.Text = "Connecting...";

            _threadGetResponse = new WorkerThread().Initialize(this, 0);

            // The marquee runs until SetFormInfosProc or SetAddFailedProc switches the bar back to
            // Continuous.
            progressBarDownload.Style = ProgressBarStyle.Marquee;

            _threadGetResponse.Start();
        }

        /// <summary>
        /// Inits multithreading for adding video to list
        /// </summary>
        private void ThreadStartAddVideoToList()
        {
            // Started right after the response thread; AddVideoToList joins _threadGetResponse, so
            // the two fetch results are ready before it reads them.
            _threadAddVideoToList = new WorkerThread().Initialize(this, 2);

            _threadAddVideoToList.Start();
        }

        /// <summary>
        /// Sets form infos if response received
        /// </summary>
        public void SetFormInfosProc()
        {

            // Shows the fields that AddVideoToList's SetVideoParams set for the video just added.
            lblTitle.Text = _videoTitle;

            string picUrl = _videoThumbnailUrl;

            // The picture is loaded only when a thumbnail URL exists.
            if (picUrl != null)
                pictureBoxThumbnail.Load(picUrl);

            lblProgress.Text = "Response received";
            btnStart.Enabled = true;
            btnAddVideoToList.Enabled = true;
            progressBarDownload.Style = ProgressBarStyle.Continuous;
        }

        /// <summary>
        /// Ends an add that found no video: stops the marquee, enables the buttons again and tells
        /// the user, unless GetResponse already did (no page source)
        /// </summary>
        public void SetAddFailedProc()
        {
            // Puts back the translated default text on the progress label, in place of
            // "Connecting...".
            lblProgress.Text = LanguageTranslator.LblProgressStr;
            btnStart.Enabled = true;
            btnAddVideoToList.Enabled = true;
            progressBarDownload.Style = ProgressBarStyle.Continuous;

            if (_pageSource != null)
                MessageBox.Show(this, "No downloadable video found at this URL!");
        }

        /// <summary>
        /// Sets Label if Convertion is finished and delete video and remove from list
        /// </summary>
        public void SetEncodeLabelProc()
        {
            // Runs after a conversion, or straight from ProgressCompleted when download-only is
            // checked.
            lblProgress.Text = "Progress finished!";
            btnStart.Enabled = true;

            //delete video
            if (checkBoxDelVideo.Checked)
            {
                // File.Delete does not throw for a missing file. With download-only on as well,
                // the file that was just downloaded is removed.
                File.Delete(Parameter.VideoFilePath);
            }

            // Removes the entry DownloadVideo took, whatever is selected or deleted meanwhile.
            if (checkBoxDownloadAll.Checked)
            {
                //delete video from list
                _videoList.Remove(_downloadVideoObj);
                // The view is rebuilt before the next download so that the rows match the list,
                // which no longer holds the finished entry.
                SetListFilesProc();
                // DownloadVideo takes the new head, and each finish starts the next download. The
                // chain stops once the queue is empty, because DownloadVideo checks Count > 0.
                DownloadVideo();
            }

            else
            {
                // Removal is by reference. If the entry was already deleted from the context menu,
                // Remove returns false and the list stays as it is.
                _videoList.Remove(_downloadVideoObj);

                //list videos in listview
                SetListFilesProc();

            }

            // With an empty queue the progress area is cleared; otherwise it shows the new head
            // entry and sets the shared fields from it.
            if (_videoList.Count == 0)
            {
                UnsetFormControls();
            }
            else
            {
                //get first videoObj from videoList
                var firstVideoObj = GetFirstVideoObjFromList();

                SetVideoObjControls(firstVideoObj);
            }

        }

        /// <summary>
        /// Starts convertion to mp3
        /// </summary>
        public void StartConversionProc()
        {
            var conv = new ConvertFile();
            conv.GetConvertetMedia();
        }

        /// <summary>
        /// Sets progressbar value
        /// </summary>
        public void SetProgressBarValueProc()
        {
            // Blocks the calling thread for one second before starting _bw. RunWorkerAsync throws
            // InvalidOperationException if the worker is still busy.
            Thread.Sleep(1000);
            _bw.RunWorkerAsync();
        }
        #endregion

        #region Events

        /// <summary>
        /// While Downloading the file
        /// </summary>
        private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {

            // ProgressPercentage must stay within the bar's 0 to 100 range, or setting Value
            // throws ArgumentOutOfRangeException.
            lblProgress.Text = "Downloading...";
            // update the progressbar control
            progressBarDownload.Value = e.ProgressPercentage;
            
            lblDownloadPercent.Text = e.ProgressPercentage.ToString() + " %";
            // Bytes are shown in binary megabytes: 5,242,880 received of 10,485,760 shows "5.00 Mb
            // /  10.00 Mb".
            lblContentLength.Text = (e.BytesReceived / 1024d / 1024d).ToString("0.00") + " Mb  /  " +
                                    (e.TotalBytesToReceive / 1024d / 1024d).ToString("0.00") + " Mb";

            if (lblDownloadPercent.Text != (e.BytesReceived / 1024d / _sw.Elapsed.TotalSeconds).ToString("0"))
            {
               // Speed is the average since the stopwatch started: 512,000 bytes after 2 seconds
               // is 500 KiB over 2 s, shown as "250.00 kb/s".
               lblDownloadSpeed.Text = (e.BytesReceived / 1024d / _sw.Elapsed.TotalSeconds).ToString("0.00") + " kb/s";
            }

            // Keeps Start disabled on every progress event while the download runs.
            btnStart.Enabled = false;

        }
        
        /// <summary>
        /// If Downloading is finished
        /// </summary>
        private void ProgressCompleted(object sender, AsyncCompletedEventArgs e)
        {
            ((WebClient)sender).Dispose();

            // A failed download keeps the item queued and deletes what arrived, so the next Start
            // downloads it again instead of converting a partial file.
            if (e.Error != null || e.Cancelled)
            {
                File.Delete(Parameter.VideoFilePath);
                lblProgress.Text = "Download failed!";
                btnStart.Enabled = true;
                // The box repeats the label's text, so both always say the same thing.
                MessageBox.Show(this, lblProgress.Text);
            }
            else if (!checkBoxDownloadOnly.Checked)
            {
                // A complete download goes on to encoding unless download-only is checked.
                StartConversion();
            }
            else
            {
                // Download-only skips encoding and goes straight to the step that removes the
                // entry and may start the next one.
                SetEncodeLabelProc();
            }
        }

        #endregion

        #region Update Method

        /// <summary>
        /// Starts Form for Update
        /// </summary>
        private void UpdateSoftware()
        {
            // The update form gets this form and runs modally, so the main window waits until it
            // closes.
            var frmUpdate = new FrmUpdate(this);

            frmUpdate.ShowDialog();
        }
        #endregion

        #region AddVideoToList Method

        /// <summary>
        /// Adds an Videoobject with settings and pagesource
        /// </summary>
        public void AddVideoToList()
        {
            // The add-to-list worker waits here for the response thread, so _pageSource and
            // _pageSourceFail are filled before it reads them, while the UI thread goes on.
            _threadGetResponse.Join();

            // The flag is copied and cleared before any other work, so a later add starts as a
            // fresh one; only the retry branch below sets it again.
            bool retried = _retried;
            _retried = false;

            try
            {
                Video videoObj = new Video();

                videoObj = videoObj.CreateVideoObj(_videoUrl, _pageSource, _pageSourceFail);

                // The shared fields are updated only when download URLs were found, so a failed
                // add leaves the previous video's data in place.
                if (videoObj.VideoDownloadUrlList.Count != 0)
                {
                    SetVideoParams(videoObj);
                }

                // Only an entry with both a page URL and a download URL is queued.
                if (videoObj.VideoUrl != null && videoObj.VideoDownloadUrl != null)
                {
                    AddVideoObjToList(videoObj);
                }
                else if (!retried)
                {
                    // With no download URLs, a button click on the UI thread fetches the page once
                    // more.
                    _retried = true;
                    // The retry clicks Add on the UI thread. ThreadStartGetResponse keeps
                    // _videoUrl because _retried is set, and that second pass sees retried as
                    // true, so an add is tried at most twice: a first failure retries, a second
                    // one fails.
                    PerformAddVideoToListBtnProc();
                }
                else
                {
                    // The second failure ends the add on the UI thread, where the buttons and the
                    // marquee can be changed.
                    Invoke(new MethodInvoker(SetAddFailedProc));
                }

            }
            catch (Exception)
            {
                // An invalid URL, a failed fetch or a page without a video ends the add.
                Invoke(new MethodInvoker(SetAddFailedProc));
            }

        }

        /// <summary>
        /// Gives back title if no videourllist is there
        /// </summary>
        private void PerformAddVideoToListBtnProc()
        {
            // From the add-to-list worker this is true, so the method calls itself again on the UI
            // thread through Invoke.
            if (InvokeRequired)
            {
                // it's called from a worker thread, let's delegate it.
                var del = new PerformAddVideoToListBtn(PerformAddVideoToListBtnProc);
                Invoke(del); // and let winforms call us again in the gui thread.
            }
            else
            {
                // Set BtnAddVideoToList, which is off while the add that retries runs
                btnAddVideoToList.Enabled = true;
                btnAddVideoToList.PerformClick();
            }
        }


        #endregion

        #region Background Worker (notused)

        /// <summary>
        /// Sets Backgroundworker
        /// </summary>
        private void SetBackgroundWorkerSettings()
        {
            // The worker may report progress and be cancelled; its three handlers are attached
            // once here at startup.
            _bw = new BackgroundWorker();
            _bw.WorkerReportsProgress = true;
            _bw.WorkerSupportsCancellation = true;
            _bw.DoWork += bw_DoWork;
            _bw.ProgressChanged += bw_ProgressChanged;
            _bw.RunWorkerCompleted += bw_RunWorkerCompleted;
        }

        /// <summary>
        /// Proceeds the Backgroundworker
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// Sets progressbar value
        /// </summary>
        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

            try
            {
                var d = _videoInfo.StopWatch.ElapsedMilliseconds;
            }
            catch (Exception)
            {
            }

            // Same 0 to 100 range rule for Value as in ProgressChanged.
            progressBarDownload.Value = e.ProgressPercentage;
            lblDownloadPercent.Text = e.ProgressPercentage.ToString() + " %";
        }

        /// <summary>
        /// if Backgroundworker is finished
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBarDownload.Value = 100;
            lblDownloadPercent.Text = "100 %";

            // _sw is null until the first DownloadVideo, so it is reset only when it exists.
            if (_sw != null)
                _sw.Reset();

            if (_videoList.Count == 0)
                UnsetFormControls();
        }
        #endregion

        #endregion

        #region ClickEvents

        /// <summary>
        /// Set SaveFolder
        /// </summary>
        private void btnSaveFolder_Click(object sender, EventArgs e)
        {
            string dir;
            var fldBrowse = new FolderBrowserDialog();
            fldBrowse.Description = "Select Downloadfolder";
            // The dialog always opens at C:\, whatever path the box shows.
            fldBrowse.SelectedPath = "C:\\";

            var oDlgRes = fldBrowse.ShowDialog(this);

            if (oDlgRes == DialogResult.OK)
            {
                // A backslash is appended, so choosing D:\Music puts "D:\Music\" in the box;
                // Path.Combine in SetParameters accepts either form.
                dir = fldBrowse.SelectedPath + "\\";

                txtSavePath.Text = dir;
            }

        }

        /// <summary>
        /// Start downloading (click)
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            DownloadVideo();
        }

        /// <summary>
        /// Adds Videoproperties to list
        /// </summary>
        private void btnAddVideoToList_Click(object sender, EventArgs e)
        {
            // The order is required: the response thread must exist before the add-to-list thread
            // starts, because AddVideoToList joins it.
            ThreadStartGetResponse();
            ThreadStartAddVideoToList();

        }

        /// <summary>
        /// first check, than start updating
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            UpdateSoftware();
        }


        #endregion

        #region ValueChanged

        /// <summary>
        /// Both combo handlers push the pair of indexes on every committed change, so the encoder
        /// always sees the two current selections together.
        /// </summary>
        private void comboBoxBitrate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            AudioEncodingCommands.SetSelectedAudioIndex(comboBoxBitrate.SelectedIndex, comboBoxSamplingrate.SelectedIndex);
        
        }

        private void comboBoxSamplingrate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            AudioEncodingCommands.SetSelectedAudioIndex(comboBoxBitrate.SelectedIndex, comboBoxSamplingrate.SelectedIndex);
        }


        #endregion

        #region OnClosing

        /// <summary>
        /// Serializes Videolist, settings on close
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Leaves the clipboard viewer chain first, so that messages stop coming to a window
            // that is closing.
            ChangeClipboardChain(Handle, _nextClipboardViewer);

            // The application Properties settings are saved apart from Settings.conf, which holds
            // the control values below.
            YT2MP3.Properties.Settings.Default.Save();

            // Writes the queue to the same file that DeserializeObjects reads at startup, so the
            // queue survives a restart.
            Serializer.SerializeObject(_videoList, "VideoList.list");

            // A new one-element list replaces the loaded one, so each run writes only the current
            // state of the controls.
            _settingsList = new List<Settings>();
            _settingsObj = new Settings();

            _settingsObj.CbAutoDownload = checkBoxAutoDl.Checked;
            _settingsObj.CbCopyClipBoard = checkBoxCopyClipBoard.Checked;
            _settingsObj.CbDelVideo = checkBoxDelVideo.Checked;
            _settingsObj.CbDownloadAll = checkBoxDownloadAll.Checked;
            _settingsObj.CbTrayMenu = checkBoxTrayMenu.Checked;
            _settingsObj.RbCbr = radioButtonCbr.Checked;
            _settingsObj.RbVbr = radioButtonVbr.Checked;
            _settingsObj.ComboBitRate = comboBoxBitrate.SelectedIndex;
            _settingsObj.ComboSamplingRate = comboBoxSamplingrate.SelectedIndex;
            _settingsObj.CbDownloadOnly = checkBoxDownloadOnly.Checked;
            _settingsObj.CbUseProxy = checkBoxUseProxy.Checked;
            _settingsObj.ProxyAddress = txtProxyAddress.Text;
            _settingsObj.ProxyPort = txtProxyPort.Text;
            _settingsObj.DownloadFilePath = txtSavePath.Text;

            // An index of -1, meaning nothing selected, is stored as 0 (English).
            if (comboBoxLanguage.SelectedIndex < 0)
            {
                _settingsObj.ComboLanguageIndex = 0;
            }
            else
            {
                _settingsObj.ComboLanguageIndex = comboBoxLanguage.SelectedIndex;
            }
            

            _settingsList.Add(_settingsObj);
            Serializer.SerializeObject(_settingsList, "Settings.conf");


        }

        #endregion

        #region SysTrayEvents

        /// <summary>
        /// Reset hide function
        /// </summary>
        private void frmMain_Resize(object sender, EventArgs e)
        {
            // Only a minimize with the tray option on hides the taskbar button and shows the tray
            // icon; other resizes change nothing.
            if (checkBoxTrayMenu.Checked == true && this.WindowState == FormWindowState.Minimized)
            {
                this.ShowInTaskbar = false;
                this.WindowState = FormWindowState.Minimized;
                notifyIcon.Visible = true;
            }
        }

        /// <summary>
        /// Click and show in trayMenu
        /// </summary>
        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking the tray icon reverses the hide: the taskbar button and the window come
            // back and the icon goes away.
            this.ShowInTaskbar = true;
            notifyIcon.Visible = false;
            this.WindowState = FormWindowState.Normal;
        }

        #endregion

        #region Picturebox Events

        #region Donate

        /// <summary>
        /// Open donate site
        /// </summary>
        private void pictureBoxDonate_Click(object sender, EventArgs e)
        {
            Donate.SetDonate();
        }

        /// <summary>
        /// Sets the appropiate mouse cursor if mouse over picturebox
        /// </summary>
        private void pictureBoxDonate_MouseMove(object sender, MouseEventArgs e)
        {
            Donate.SetMouseCursor();
        }

        private void pictureBoxDonate_MouseHover(object sender, EventArgs e)
        {
            Donate.SetMouseCursor();
            toolTipMainFrm.SetToolTip(pictureBoxDonate, Donate.GetDonateString());
            
        }
        #endregion

        #region URL

        /// <summary>
        /// Open software website
        /// </summary>
        private void pictureBoxLogo_Click(object sender, EventArgs e)
        {
            Donate.SetDaldaRioUrl();
        }


        /// <summary>
        /// Sets the appropiate mouse cursor if mouse over picturebox
        /// </summary>
        private void pictureBoxLogo_MouseMove(object sender, MouseEventArgs e)
        {
            Donate.SetMouseCursor();
        }

        private void pictureBoxLogo_MouseHover(object sender, EventArgs e)
        {
            Donate.SetMouseCursor();
            toolTipMainFrm.SetToolTip(pictureBoxLogo, "http://www.toolmaker.example");

        }

        #endregion

        #endregion

        #region ToolTips

        private void btnAddVideoToList_MouseHover(object sender, EventArgs e)
        {
            toolTipMainFrm.SetToolTip(btnAddVideoToList, "Add video to list");
        }


        private void btnSaveFolder_MouseHover(object sender, EventArgs e)
        {
            toolTipMainFrm.SetToolTip(btnSaveFolder, "Choose the savefolder");
        }

        private void btnUpdate_MouseHover(object sender, EventArgs e)
        {
            toolTipMainFrm.SetToolTip(btnUpdate, "Check for new update");
        }

        #endregion

        #region ListView Events

        private void listViewFiles_MouseClick(object sender, MouseEventArgs e)
        {

            switch (e.Button)
            {
                case MouseButtons.Right:
                    // The menu is attached to the list view in the designer; a right click enables
                    // it before it opens.
                    contextMenuStrip.Enabled = true;
                    break;
                case MouseButtons.Left:

                    // A left click with a row selected shows that row's data. The shared fields
                    // stay unchanged until DownloadVideo copies the chosen entry into them.
                    if (listViewFiles.SelectedIndices.Count > 0)
                    {
                        SetFirstObjFromList();
                    }

                    break;
            }

        }


        private void SetFirstObjFromList()
        {
            // Valid because the only caller checks that a row is selected, and the row index
            // equals the queue index.
            int index = listViewFiles.SelectedIndices[0];

            lblTitle.Text = _videoList[index].VideoTitle;

            string picUrl = _videoList[index].VideoThumbnailUrl;
            // Loads the thumbnail synchronously, like SetVideoObjControls.
            pictureBoxThumbnail.Load(picUrl);

            lblProgress.Text = "Response received";
            btnStart.Enabled = true;
        }

        #endregion

        #region ContextMenu

        private void showOnYouTubeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With MultiSelect off this loop sees at most one item, which it opens in the default
            // handler for its URL.
            foreach (ListViewItem item in listViewFiles.SelectedItems)
            {

                var videoObj = _videoList[item.Index];

                Process.Start(videoObj.VideoUrl);

            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listViewFiles.SelectedItems)
            {
                // The row index is the list index because rows mirror _videoList; the view is
                // rebuilt right after to keep that true.
                _videoList.RemoveAt(item.Index);

                SetListFilesProc();

                // The progress area is cleared whichever row was deleted, even one that was not
                // shown.
                UnsetFormControls();
            }
        }

        private void deleteAllVideosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Empties the queue, the view and the progress area together, so all three agree.
            _videoList.Clear();
            SetListFilesProc();
            UnsetFormControls();
        }

        #endregion

        #region MouseDoubleClick

        private void txtYtLink_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            txtYtLink.SelectAll();
        }

        #endregion

        #region Proxy

        #region ValueChanged

        private void checkBoxUseProxy_CheckedChanged(object sender, EventArgs e)
        {
            // The address and port boxes can be edited only while the proxy option is checked.
            if (checkBoxUseProxy.Checked == true)
            {
                txtProxyAddress.Enabled = true;
                txtProxyPort.Enabled = true;
            }
            else
            {
                txtProxyAddress.Enabled = false;
                txtProxyPort.Enabled = false;
            }
        }

        #endregion

        #region LeaveFocus

        private void groupBoxProxy_Leave(object sender, EventArgs e)
        {
            if (checkBoxUseProxy.Checked == true)
            {
                // Only a warning. With a box empty, GetProxyAddress returns an empty string and
                // the fetches run without the proxy.
                if (txtProxyAddress.Text == "" || txtProxyPort.Text == "")
                {
                    MessageBox.Show("No proxyaddress given!");
                }
            }
        }
        #endregion

        #endregion

        #region Language

        private void comboBoxLanguage_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Stores the new index, then SetLanguageSettings adjusts the culture and relabels all
            // controls.
            SetSelectedLanguageIndex();
            SetLanguageSettings();
        }


        #endregion

        #region Saving

        /// <summary>
        /// Save current list
        /// </summary>
        private void saveTheVideolistToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Saves now to the same file that is written on closing and read at startup.
            Serializer.SerializeObject(_videoList, "VideoList.list");

        }
        #endregion

        /// <summary>
        /// These delegates wrap parameterless UI methods so that the worker threads can run them
        /// through Invoke.
        /// </summary>
        private delegate void SetListFiles();

        private delegate void SetFormInfos(); 


        private delegate void PerformAddVideoToListBtn();

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the components container (context menu, tray icon, tooltip) along with the
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires every event handler the class depends on (closing, resize,
        /// clicks, SelectionChangeCommitted, CheckedChanged, Leave). It also sets MultiSelect off
        /// on the list view, which the index-based code relies on, and DropDownList on the combos,
        /// so only listed items can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.btnStart = new System.Windows.Forms.Button();
            this.progressBarDownload = new System.Windows.Forms.ProgressBar();
            this.lblDownloadPercent = new System.Windows.Forms.Label();
            this.txtYtLink = new System.Windows.Forms.TextBox();
            this.groupBoxYtLink = new System.Windows.Forms.GroupBox();
            this.btnAddVideoToList = new System.Windows.Forms.Button();
            this.groupBoxProgress = new System.Windows.Forms.GroupBox();
            this.lblDownloadSpeed = new System.Windows.Forms.Label();
            this.lblContentLength = new System.Windows.Forms.Label();
            this.pictureBoxThumbnail = new System.Windows.Forms.PictureBox();
            this.lblProgress = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblShowTitle = new System.Windows.Forms.Label();
            this.groupBoxSavePath = new System.Windows.Forms.GroupBox();
            this.btnSaveFolder = new System.Windows.Forms.Button();
            this.txtSavePath = new System.Windows.Forms.TextBox();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.groupBoxAudioSettings = new System.Windows.Forms.GroupBox();
            this.radioButtonVbr = new System.Windows.Forms.RadioButton();
            this.radioButtonCbr = new System.Windows.Forms.RadioButton();
            this.comboBoxSamplingrate = new System.Windows.Forms.ComboBox();
            this.lblSamplingRate = new System.Windows.Forms.Label();
            this.comboBoxBitrate = new System.Windows.Forms.ComboBox();
            this.lblBitRate = new System.Windows.Forms.Label();
            this.listViewFiles = new System.Windows.Forms.ListView();
            this.columnTitle = new System.Windows.Forms.ColumnHeader();
            this.columnLength = new System.Windows.Forms.ColumnHeader();
            this.columnUrl = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAllVideosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showOnYouTubeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveTheVideolistToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBoxFiles = new System.Windows.Forms.GroupBox();
            this.groupBoxStart = new System.Windows.Forms.GroupBox();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.pictureBoxDonate = new System.Windows.Forms.PictureBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblAuthor = new System.Windows.Forms.Label();
            this.lblVersionText = new System.Windows.Forms.Label();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.groupBoxUpdate = new System.Windows.Forms.GroupBox();
            this.groupBoxDonate = new System.Windows.Forms.GroupBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.toolTipMainFrm = new System.Windows.Forms.ToolTip(this.components);
            this.tabPageProxy = new System.Windows.Forms.TabPage();
            this.groupBoxProxy = new System.Windows.Forms.GroupBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.checkBoxUseProxy = new System.Windows.Forms.CheckBox();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtProxyPort = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtProxyAddress = new System.Windows.Forms.TextBox();
            this.tabPageSettings = new System.Windows.Forms.TabPage();
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.checkBoxDownloadOnly = new System.Windows.Forms.CheckBox();
            this.checkBoxDelVideo = new System.Windows.Forms.CheckBox();
            this.checkBoxTrayMenu = new System.Windows.Forms.CheckBox();
            this.checkBoxCopyClipBoard = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoDl = new System.Windows.Forms.CheckBox();
            this.checkBoxDownloadAll = new System.Windows.Forms.CheckBox();
            this.tabControlSettings = new System.Windows.Forms.TabControl();
            this.groupBoxYtLink.SuspendLayout();
            this.groupBoxProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxThumbnail)).BeginInit();
            this.groupBoxSavePath.SuspendLayout();
            this.groupBoxAudioSettings.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.groupBoxFiles.SuspendLayout();
            this.groupBoxStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDonate)).BeginInit();
            this.groupBoxUpdate.SuspendLayout();
            this.groupBoxDonate.SuspendLayout();
            this.tabPageProxy.SuspendLayout();
            this.groupBoxProxy.SuspendLayout();
            this.tabPageSettings.SuspendLayout();
            this.groupBoxSettings.SuspendLayout();
            this.tabControlSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(9, 19);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(179, 23);
            this.btnStart.TabIndex = 0;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // progressBarDownload
            // 
            this.progressBarDownload.Location = new System.Drawing.Point(112, 32);
            this.progressBarDownload.Name = "progressBarDownload";
            this.progressBarDownload.Size = new System.Drawing.Size(131, 13);
            this.progressBarDownload.TabIndex = 1;
            // 
            // lblDownloadPercent
            // 
            this.lblDownloadPercent.AutoSize = true;
            this.lblDownloadPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDownloadPercent.Location = new System.Drawing.Point(249, 32);
            this.lblDownloadPercent.Name = "lblDownloadPercent";
            this.lblDownloadPercent.Size = new System.Drawing.Size(24, 13);
            this.lblDownloadPercent.TabIndex = 2;
            this.lblDownloadPercent.Text = "0 %";
            // 
            // txtYtLink
            // 
            this.txtYtLink.Location = new System.Drawing.Point(6, 19);
            this.txtYtLink.Name = "txtYtLink";
            this.txtYtLink.Size = new System.Drawing.Size(353, 20);
            this.txtYtLink.TabIndex = 3;
            this.txtYtLink.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtYtLink_MouseDoubleClick);
            // 
            // groupBoxYtLink
            // 
            this.groupBoxYtLink.Controls.Add(this.btnAddVideoToList);
            this.groupBoxYtLink.Controls.Add(this.txtYtLink);
            this.groupBoxYtLink.Location = new System.Drawing.Point(12, 12);
            this.groupBoxYtLink.Name = "groupBoxYtLink";
            this.groupBoxYtLink.Size = new System.Drawing.Size(390, 50);
            this.groupBoxYtLink.TabIndex = 4;
            this.groupBoxYtLink.TabStop = false;
            this.groupBoxYtLink.Text = "YouTube URL";
            // 
            // btnAddVideoToList
            // 
            this.btnAddVideoToList.Location = new System.Drawing.Point(365, 18);
            this.btnAddVideoToList.Name = "btnAddVideoToList";
            this.btnAddVideoToList.Size = new System.Drawing.Size(19, 20);
            this.btnAddVideoToList.TabIndex = 8;
            this.btnAddVideoToList.Text = "+";
            this.btnAddVideoToList.UseVisualStyleBackColor = true;
            this.btnAddVideoToList.Click += new System.EventHandler(this.btnAddVideoToList_Click);
            this.btnAddVideoToList.MouseHover += new System.EventHandler(this.btnAddVideoToList_MouseHover);
            // 
            // groupBoxProgress
            // 
            this.groupBoxProgress.Controls.Add(this.lblDownloadSpeed);
            this.groupBoxProgress.Controls.Add(this.lblContentLength);
            this.groupBoxProgress.Controls.Add(this.pictureBoxThumbnail);
            this.groupBoxProgress.Controls.Add(this.lblProgress);
            this.groupBoxProgress.Controls.Add(this.lblTitle);
            this.groupBoxProgress.Controls.Add(this.lblShowTitle);
            this.groupBoxProgress.Controls.Add(this.lblDownloadPercent);
            this.groupBoxProgress.Controls.Add(this.progressBarDownload);
            this.groupBoxProgress.Location = new System.Drawing.Point(12, 124);
            this.groupBoxProgress.Name = "groupBoxProgress";
            this.groupBoxProgress.Size = new System.Drawing.Size(390, 97);
            this.groupBoxProgress.TabIndex = 5;
            this.groupBoxProgress.TabStop = false;
            this.groupBoxProgress.Text = "Progress";
            // 
            // lblDownloadSpeed
            // 
            this.lblDownloadSpeed.AutoSize = true;
            this.lblDownloadSpeed.Location = new System.Drawing.Point(249, 48);
            this.lblDownloadSpeed.Name = "lblDownloadSpeed";
            this.lblDownloadSpeed.Size = new System.Drawing.Size(53, 13);
            this.lblDownloadSpeed.TabIndex = 7;
            this.lblDownloadSpeed.Text = "0.00 kb/s";
            // 
            // lblContentLength
            // 
            this.lblContentLength.AutoSize = true;
            this.lblContentLength.Location = new System.Drawing.Point(109, 48);
            this.lblContentLength.Name = "lblContentLength";
            this.lblContentLength.Size = new System.Drawing.Size(96, 13);
            this.lblContentLength.TabIndex = 6;
            this.lblContentLength.Text = "0.00 Mb / 0.00 Mb";
            // 
            // pictureBoxThumbnail
            // 
            this.pictureBoxThumbnail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxThumbnail.Location = new System.Drawing.Point(6, 16);
            this.pictureBoxThumbnail.Name = "pictureBoxThumbnail";
            this.pictureBoxThumbnail.Size = new System.Drawing.Size(97, 75);
            this.pictureBoxThumbnail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxThumbnail.TabIndex = 4;
            this.pictureBoxThumbnail.TabStop = false;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Location = new System.Drawing.Point(109, 70);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(48, 13);
            this.lblProgress.TabIndex = 3;
            this.lblProgress.Text = "Progress";
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(140, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(244, 13);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "-";
            // 
            // lblShowTitle
            // 
            this.lblShowTitle.AutoSize = true;
            this.lblShowTitle.Location = new System.Drawing.Point(109, 16);
            this.lblShowTitle.Name = "lblShowTitle";
            this.lblShowTitle.Size = new System.Drawing.Size(30, 13);
            this.lblShowTitle.TabIndex = 0;
            this.lblShowTitle.Text = "Title:";
            // 
            // groupBoxSavePath
            // 
            this.groupBoxSavePath.Controls.Add(this.btnSaveFolder);
            this.groupBoxSavePath.Controls.Add(this.txtSavePath);
            this.groupBoxSavePath.Location = new System.Drawing.Point(12, 68);
            this.groupBoxSavePath.Name = "groupBoxSavePath";
            this.groupBoxSavePath.Size = new System.Drawing.Size(390, 50);
            this.groupBoxSavePath.TabIndex = 5;
            this.groupBoxSavePath.TabStop = false;
            this.groupBoxSavePath.Text = "Downloadfolder";
            // 
            // btnSaveFolder
            // 
            this.btnSaveFolder.Location = new System.Drawing.Point(365, 18);
            this.btnSaveFolder.Name = "btnSaveFolder";
            this.btnSaveFolder.Size = new System.Drawing.Size(19, 20);
            this.btnSaveFolder.TabIndex = 7;
            this.btnSaveFolder.Text = "+";
            this.btnSaveFolder.UseVisualStyleBackColor = true;
            this.btnSaveFolder.Click += new System.EventHandler(this.btnSaveFolder_Click);
            this.btnSaveFolder.MouseHover += new System.EventHandler(this.btnSaveFolder_MouseHover);
            // 
            // txtSavePath
            // 
            this.txtSavePath.Location = new System.Drawing.Point(6, 19);
            this.txtSavePath.Name = "txtSavePath";
            this.txtSavePath.Size = new System.Drawing.Size(353, 20);
            this.txtSavePath.TabIndex = 6;
            // 
            // groupBoxAudioSettings
            // 
            this.groupBoxAudioSettings.Controls.Add(this.radioButtonVbr);
            this.groupBoxAudioSettings.Controls.Add(this.radioButtonCbr);
            this.groupBoxAudioSettings.Controls.Add(this.comboBoxSamplingrate);
            this.groupBoxAudioSettings.Controls.Add(this.lblSamplingRate);
            this.groupBoxAudioSettings.Controls.Add(this.comboBoxBitrate);
            this.groupBoxAudioSettings.Controls.Add(this.lblBitRate);
            this.groupBoxAudioSettings.Location = new System.Drawing.Point(408, 12);
            this.groupBoxAudioSettings.Name = "groupBoxAudioSettings";
            this.groupBoxAudioSettings.Size = new System.Drawing.Size(199, 106);
            this.groupBoxAudioSettings.TabIndex = 6;
            this.groupBoxAudioSettings.TabStop = false;
            this.groupBoxAudioSettings.Text = "Audiosettings";
            // 
            // radioButtonVbr
            // 
            this.radioButtonVbr.AutoSize = true;
            this.radioButtonVbr.Location = new System.Drawing.Point(141, 80);
            this.radioButtonVbr.Name = "radioButtonVbr";
            this.radioButtonVbr.Size = new System.Drawing.Size(47, 17);
            this.radioButtonVbr.TabIndex = 11;
            this.radioButtonVbr.TabStop = true;
            this.radioButtonVbr.Text = "VBR";
            this.radioButtonVbr.UseVisualStyleBackColor = true;
            // 
            // radioButtonCbr
            // 
            this.radioButtonCbr.AutoSize = true;
            this.radioButtonCbr.Location = new System.Drawing.Point(83, 80);
            this.radioButtonCbr.Name = "radioButtonCbr";
            this.radioButtonCbr.Size = new System.Drawing.Size(47, 17);
            this.radioButtonCbr.TabIndex = 10;
            this.radioButtonCbr.TabStop = true;
            this.radioButtonCbr.Text = "CBR";
            this.radioButtonCbr.UseVisualStyleBackColor = true;
            // 
            // comboBoxSamplingrate
            // 
            this.comboBoxSamplingrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSamplingrate.FormattingEnabled = true;
            this.comboBoxSamplingrate.Location = new System.Drawing.Point(83, 53);
            this.comboBoxSamplingrate.Name = "comboBoxSamplingrate";
            this.comboBoxSamplingrate.Size = new System.Drawing.Size(105, 21);
            this.comboBoxSamplingrate.TabIndex = 9;
            this.comboBoxSamplingrate.SelectionChangeCommitted += new System.EventHandler(this.comboBoxSamplingrate_SelectionChangeCommitted);
            // 
            // lblSamplingRate
            // 
            this.lblSamplingRate.AutoSize = true;
            this.lblSamplingRate.Location = new System.Drawing.Point(6, 56);
            this.lblSamplingRate.Name = "lblSamplingRate";
            this.lblSamplingRate.Size = new System.Drawing.Size(71, 13);
            this.lblSamplingRate.TabIndex = 7;
            this.lblSamplingRate.Text = "Samplingrate:";
            // 
            // comboBoxBitrate
            // 
            this.comboBoxBitrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBitrate.FormattingEnabled = true;
            this.comboBoxBitrate.Location = new System.Drawing.Point(83, 23);
            this.comboBoxBitrate.Name = "comboBoxBitrate";
            this.comboBoxBitrate.Size = new System.Drawing.Size(105, 21);
            this.comboBoxBitrate.TabIndex = 8;
            this.comboBoxBitrate.SelectionChangeCommitted += new System.EventHandler(this.comboBoxBitrate_SelectionChangeCommitted);
            // 
            // lblBitRate
            // 
            this.lblBitRate.AutoSize = true;
            this.lblBitRate.Location = new System.Drawing.Point(6, 26);
            this.lblBitRate.Name = "lblBitRate";
            this.lblBitRate.Size = new System.Drawing.Size(40, 13);
            this.lblBitRate.TabIndex = 7;
            this.lblBitRate.Text = "Bitrate:";
            // 
            // listViewFiles
            // 
            this.listViewFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnTitle,
            this.columnLength,
            this.columnUrl});
            this.listViewFiles.ContextMenuStrip = this.contextMenuStrip;
            this.listViewFiles.FullRowSelect = true;
            this.listViewFiles.GridLines = true;
            this.listViewFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewFiles.Location = new System.Drawing.Point(6, 19);
            this.listViewFiles.MultiSelect = false;
            this.listViewFiles.Name = "listViewFiles";
            this.listViewFiles.Size = new System.Drawing.Size(378, 106);
            this.listViewFiles.TabIndex = 7;
            this.listViewFiles.UseCompatibleStateImageBehavior = false;
            this.listViewFiles.View = System.Windows.Forms.View.Details;
            this.listViewFiles.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listViewFiles_MouseClick);
            // 
            // columnTitle
            // 
            this.columnTitle.Text = "Title";
            this.columnTitle.Width = 195;
            // 
            // columnLength
            // 
            this.columnLength.Text = "Length";
            // 
            // columnUrl
            // 
            this.columnUrl.Text = "Url";
            this.columnUrl.Width = 100;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem,
            this.deleteAllVideosToolStripMenuItem,
            this.showOnYouTubeToolStripMenuItem,
            this.saveTheVideolistToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(172, 92);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("deleteToolStripMenuItem.Image")));
            this.deleteToolStripMenuItem.ImageTransparentColor = System.Drawing.SystemColors.ControlLight;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // deleteAllVideosToolStripMenuItem
            // 
            this.deleteAllVideosToolStripMenuItem.Name = "deleteAllVideosToolStripMenuItem";
            this.deleteAllVideosToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.deleteAllVideosToolStripMenuItem.Text = "Delete all videos";
            this.deleteAllVideosToolStripMenuItem.Click += new System.EventHandler(this.deleteAllVideosToolStripMenuItem_Click);
            // 
            // showOnYouTubeToolStripMenuItem
            // 
            this.showOnYouTubeToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("showOnYouTubeToolStripMenuItem.Image")));
            this.showOnYouTubeToolStripMenuItem.ImageTransparentColor = System.Drawing.SystemColors.ControlLight;
            this.showOnYouTubeToolStripMenuItem.Name = "showOnYouTubeToolStripMenuItem";
            this.showOnYouTubeToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.showOnYouTubeToolStripMenuItem.Text = "Show on YouTube";
            this.showOnYouTubeToolStripMenuItem.Click += new System.EventHandler(this.showOnYouTubeToolStripMenuItem_Click);
            // 
            // saveTheVideolistToolStripMenuItem
            // 
            this.saveTheVideolistToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveTheVideolistToolStripMenuItem.Image")));
            this.saveTheVideolistToolStripMenuItem.Name = "saveTheVideolistToolStripMenuItem";
            this.saveTheVideolistToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.saveTheVideolistToolStripMenuItem.Text = "Save the videolist";
            this.saveTheVideolistToolStripMenuItem.Click += new System.EventHandler(this.saveTheVideolistToolStripMenuItem_Click);
            // 
            // groupBoxFiles
            // 
            this.groupBoxFiles.Controls.Add(this.listViewFiles);
            this.groupBoxFiles.Location = new System.Drawing.Point(12, 227);
            this.groupBoxFiles.Name = "groupBoxFiles";
            this.groupBoxFiles.Size = new System.Drawing.Size(390, 131);
            this.groupBoxFiles.TabIndex = 8;
            this.groupBoxFiles.TabStop = false;
            this.groupBoxFiles.Text = "Files";
            // 
            // groupBoxStart
            // 
            this.groupBoxStart.Controls.Add(this.btnStart);
            this.groupBoxStart.Location = new System.Drawing.Point(408, 301);
            this.groupBoxStart.Name = "groupBoxStart";
            this.groupBoxStart.Size = new System.Drawing.Size(199, 57);
            this.groupBoxStart.TabIndex = 10;
            this.groupBoxStart.TabStop = false;
            this.groupBoxStart.Text = "Start";
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "YT Downloader";
            this.notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseClick);
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogo.Image")));
            this.pictureBoxLogo.Location = new System.Drawing.Point(12, 364);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(294, 50);
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxLogo.TabIndex = 11;
            this.pictureBoxLogo.TabStop = false;
            this.pictureBoxLogo.Click += new System.EventHandler(this.pictureBoxLogo_Click);
            this.pictureBoxLogo.MouseHover += new System.EventHandler(this.pictureBoxLogo_MouseHover);
            this.pictureBoxLogo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLogo_MouseMove);
            // 
            // pictureBoxDonate
            // 
            this.pictureBoxDonate.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDonate.Image")));
            this.pictureBoxDonate.Location = new System.Drawing.Point(15, 13);
            this.pictureBoxDonate.Name = "pictureBoxDonate";
            this.pictureBoxDonate.Size = new System.Drawing.Size(62, 31);
            this.pictureBoxDonate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxDonate.TabIndex = 12;
            this.pictureBoxDonate.TabStop = false;
            this.pictureBoxDonate.Click += new System.EventHandler(this.pictureBoxDonate_Click);
            this.pictureBoxDonate.MouseHover += new System.EventHandler(this.pictureBoxDonate_MouseHover);
            this.pictureBoxDonate.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDonate_MouseMove);
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(354, 401);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(42, 13);
            this.lblVersion.TabIndex = 13;
            this.lblVersion.Text = "Version";
            // 
            // lblAuthor
            // 
            this.lblAuthor.AutoSize = true;
            this.lblAuthor.Location = new System.Drawing.Point(312, 382);
            this.lblAuthor.Name = "lblAuthor";
            this.lblAuthor.Size = new System.Drawing.Size(38, 13);
            this.lblAuthor.TabIndex = 14;
            this.lblAuthor.Text = "Author";
            // 
            // lblVersionText
            // 
            this.lblVersionText.AutoSize = true;
            this.lblVersionText.Location = new System.Drawing.Point(312, 401);
            this.lblVersionText.Name = "lblVersionText";
            this.lblVersionText.Size = new System.Drawing.Size(45, 13);
            this.lblVersionText.TabIndex = 15;
            this.lblVersionText.Text = "Version:";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(9, 19);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(88, 23);
            this.btnUpdate.TabIndex = 16;
            this.btnUpdate.Text = "Check";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            this.btnUpdate.MouseHover += new System.EventHandler(this.btnUpdate_MouseHover);
            // 
            // groupBoxUpdate
            // 
            this.groupBoxUpdate.Controls.Add(this.btnUpdate);
            this.groupBoxUpdate.Location = new System.Drawing.Point(408, 364);
            this.groupBoxUpdate.Name = "groupBoxUpdate";
            this.groupBoxUpdate.Size = new System.Drawing.Size(103, 50);
            this.groupBoxUpdate.TabIndex = 17;
            this.groupBoxUpdate.TabStop = false;
            this.groupBoxUpdate.Text = "Update";
            // 
            // groupBoxDonate
            // 
            this.groupBoxDonate.Controls.Add(this.pictureBoxDonate);
            this.groupBoxDonate.Location = new System.Drawing.Point(517, 364);
            this.groupBoxDonate.Name = "groupBoxDonate";
            this.groupBoxDonate.Size = new System.Drawing.Size(91, 50);
            this.groupBoxDonate.TabIndex = 18;
            this.groupBoxDonate.TabStop = false;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(312, 364);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(30, 13);
            this.lblDate.TabIndex = 19;
            this.lblDate.Text = "Date";
            // 
            // tabPageProxy
            // 
            this.tabPageProxy.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageProxy.Controls.Add(this.groupBoxProxy);
            this.tabPageProxy.Location = new System.Drawing.Point(4, 25);
            this.tabPageProxy.Name = "tabPageProxy";
            this.tabPageProxy.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageProxy.Size = new System.Drawing.Size(191, 142);
            this.tabPageProxy.TabIndex = 1;
            this.tabPageProxy.Text = "Proxy";
            // 
            // groupBoxProxy
            // 
            this.groupBoxProxy.Controls.Add(this.lblLanguage);
            this.groupBoxProxy.Controls.Add(this.checkBoxUseProxy);
            this.groupBoxProxy.Controls.Add(this.comboBoxLanguage);
            this.groupBoxProxy.Controls.Add(this.lblAddress);
            this.groupBoxProxy.Controls.Add(this.txtProxyPort);
            this.groupBoxProxy.Controls.Add(this.lblPort);
            this.groupBoxProxy.Controls.Add(this.txtProxyAddress);
            this.groupBoxProxy.Location = new System.Drawing.Point(0, 0);
            this.groupBoxProxy.Name = "groupBoxProxy";
            this.groupBoxProxy.Size = new System.Drawing.Size(191, 142);
            this.groupBoxProxy.TabIndex = 0;
            this.groupBoxProxy.TabStop = false;
            this.groupBoxProxy.Leave += new System.EventHandler(this.groupBoxProxy_Leave);
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(15, 111);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(58, 13);
            this.lblLanguage.TabIndex = 7;
            this.lblLanguage.Text = "Language:";
            // 
            // checkBoxUseProxy
            // 
            this.checkBoxUseProxy.AutoSize = true;
            this.checkBoxUseProxy.Location = new System.Drawing.Point(19, 18);
            this.checkBoxUseProxy.Name = "checkBoxUseProxy";
            this.checkBoxUseProxy.Size = new System.Drawing.Size(74, 17);
            this.checkBoxUseProxy.TabIndex = 28;
            this.checkBoxUseProxy.Text = "Use Proxy";
            this.checkBoxUseProxy.UseVisualStyleBackColor = true;
            this.checkBoxUseProxy.CheckedChanged += new System.EventHandler(this.checkBoxUseProxy_CheckedChanged);
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Location = new System.Drawing.Point(79, 108);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Size = new System.Drawing.Size(105, 21);
            this.comboBoxLanguage.TabIndex = 6;
            this.comboBoxLanguage.SelectionChangeCommitted += new System.EventHandler(this.comboBoxLanguage_SelectionChangeCommitted);
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(16, 53);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(48, 13);
            this.lblAddress.TabIndex = 24;
            this.lblAddress.Text = "Address:";
            // 
            // txtProxyPort
            // 
            this.txtProxyPort.Location = new System.Drawing.Point(133, 82);
            this.txtProxyPort.Name = "txtProxyPort";
            this.txtProxyPort.Size = new System.Drawing.Size(41, 20);
            this.txtProxyPort.TabIndex = 27;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(16, 85);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(29, 13);
            this.lblPort.TabIndex = 25;
            this.lblPort.Text = "Port:";
            // 
            // txtProxyAddress
            // 
            this.txtProxyAddress.Location = new System.Drawing.Point(82, 50);
            this.txtProxyAddress.Name = "txtProxyAddress";
            this.txtProxyAddress.Size = new System.Drawing.Size(92, 20);
            this.txtProxyAddress.TabIndex = 26;
            // 
            // tabPageSettings
            // 
            this.tabPageSettings.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageSettings.Controls.Add(this.groupBoxSettings);
            this.tabPageSettings.Location = new System.Drawing.Point(4, 25);
            this.tabPageSettings.Name = "tabPageSettings";
            this.tabPageSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSettings.Size = new System.Drawing.Size(191, 142);
            this.tabPageSettings.TabIndex = 0;
            this.tabPageSettings.Text = "Settings";
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Controls.Add(this.checkBoxDownloadOnly);
            this.groupBoxSettings.Controls.Add(this.checkBoxDelVideo);
            this.groupBoxSettings.Controls.Add(this.checkBoxTrayMenu);
            this.groupBoxSettings.Controls.Add(this.checkBoxCopyClipBoard);
            this.groupBoxSettings.Controls.Add(this.checkBoxAutoDl);
            this.groupBoxSettings.Controls.Add(this.checkBoxDownloadAll);
            this.groupBoxSettings.Location = new System.Drawing.Point(0, 0);
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.Size = new System.Drawing.Size(191, 142);
            this.groupBoxSettings.TabIndex = 0;
            this.groupBoxSettings.TabStop = false;
            // 
            // checkBoxDownloadOnly
            // 
            this.checkBoxDownloadOnly.AutoSize = true;
            this.checkBoxDownloadOnly.Location = new System.Drawing.Point(6, 124);
            this.checkBoxDownloadOnly.Name = "checkBoxDownloadOnly";
            this.checkBoxDownloadOnly.Size = new System.Drawing.Size(180, 17);
            this.checkBoxDownloadOnly.TabIndex = 5;
            this.checkBoxDownloadOnly.Text = "Download only without encoding";
            this.checkBoxDownloadOnly.UseVisualStyleBackColor = true;
            // 
            // checkBoxDelVideo
            // 
            this.checkBoxDelVideo.AutoSize = true;
            this.checkBoxDelVideo.Location = new System.Drawing.Point(6, 9);
            this.checkBoxDelVideo.Name = "checkBoxDelVideo";
            this.checkBoxDelVideo.Size = new System.Drawing.Size(159, 17);
            this.checkBoxDelVideo.TabIndex = 0;
            this.checkBoxDelVideo.Text = "Delete video after download";
            this.checkBoxDelVideo.UseVisualStyleBackColor = true;
            // 
            // checkBoxTrayMenu
            // 
            this.checkBoxTrayMenu.AutoSize = true;
            this.checkBoxTrayMenu.Location = new System.Drawing.Point(6, 55);
            this.checkBoxTrayMenu.Name = "checkBoxTrayMenu";
            this.checkBoxTrayMenu.Size = new System.Drawing.Size(108, 17);
            this.checkBoxTrayMenu.TabIndex = 2;
            this.checkBoxTrayMenu.Text = "Hide in tray menu";
            this.checkBoxTrayMenu.UseVisualStyleBackColor = true;
            // 
            // checkBoxCopyClipBoard
            // 
            this.checkBoxCopyClipBoard.AutoSize = true;
            this.checkBoxCopyClipBoard.Location = new System.Drawing.Point(6, 78);
            this.checkBoxCopyClipBoard.Name = "checkBoxCopyClipBoard";
            this.checkBoxCopyClipBoard.Size = new System.Drawing.Size(133, 17);
            this.checkBoxCopyClipBoard.TabIndex = 3;
            this.checkBoxCopyClipBoard.Text = "Copy url from clipboard";
            this.checkBoxCopyClipBoard.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoDl
            // 
            this.checkBoxAutoDl.AutoSize = true;
            this.checkBoxAutoDl.Location = new System.Drawing.Point(6, 101);
            this.checkBoxAutoDl.Name = "checkBoxAutoDl";
            this.checkBoxAutoDl.Size = new System.Drawing.Size(122, 17);
            this.checkBoxAutoDl.TabIndex = 4;
            this.checkBoxAutoDl.Text = "Automatic download";
            this.checkBoxAutoDl.UseVisualStyleBackColor = true;
            // 
            // checkBoxDownloadAll
            // 
            this.checkBoxDownloadAll.AutoSize = true;
            this.checkBoxDownloadAll.Location = new System.Drawing.Point(6, 32);
            this.checkBoxDownloadAll.Name = "checkBoxDownloadAll";
            this.checkBoxDownloadAll.Size = new System.Drawing.Size(121, 17);
            this.checkBoxDownloadAll.TabIndex = 1;
            this.checkBoxDownloadAll.Text = "Download all videos";
            this.checkBoxDownloadAll.UseVisualStyleBackColor = true;
            // 
            // tabControlSettings
            // 
            this.tabControlSettings.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabControlSettings.Controls.Add(this.tabPageSettings);
            this.tabControlSettings.Controls.Add(this.tabPageProxy);
            this.tabControlSettings.Location = new System.Drawing.Point(408, 124);
            this.tabControlSettings.Name = "tabControlSettings";
            this.tabControlSettings.Padding = new System.Drawing.Point(3, 3);
            this.tabControlSettings.SelectedIndex = 0;
            this.tabControlSettings.Size = new System.Drawing.Size(199, 171);
            this.tabControlSettings.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlSettings.TabIndex = 8;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(617, 423);
            this.Controls.Add(this.tabControlSettings);
            this.Controls.Add(this.groupBoxYtLink);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.groupBoxDonate);
            this.Controls.Add(this.groupBoxUpdate);
            this.Controls.Add(this.lblVersionText);
            this.Controls.Add(this.groupBoxAudioSettings);
            this.Controls.Add(this.lblAuthor);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.pictureBoxLogo);
            this.Controls.Add(this.groupBoxProgress);
            this.Controls.Add(this.groupBoxFiles);
            this.Controls.Add(this.groupBoxSavePath);
            this.Controls.Add(this.groupBoxStart);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.Text = "YT2MP3";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.groupBoxYtLink.ResumeLayout(false);
            this.groupBoxYtLink.PerformLayout();
            this.groupBoxProgress.ResumeLayout(false);
            this.groupBoxProgress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxThumbnail)).EndInit();
            this.groupBoxSavePath.ResumeLayout(false);
            this.groupBoxSavePath.PerformLayout();
            this.groupBoxAudioSettings.ResumeLayout(false);
            this.groupBoxAudioSettings.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.groupBoxFiles.ResumeLayout(false);
            this.groupBoxStart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDonate)).EndInit();
            this.groupBoxUpdate.ResumeLayout(false);
            this.groupBoxDonate.ResumeLayout(false);
            this.groupBoxDonate.PerformLayout();
            this.tabPageProxy.ResumeLayout(false);
            this.groupBoxProxy.ResumeLayout(false);
            this.groupBoxProxy.PerformLayout();
            this.tabPageSettings.ResumeLayout(false);
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxSettings.PerformLayout();
            this.tabControlSettings.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.ProgressBar progressBarDownload;
        private System.Windows.Forms.Label lblDownloadPercent;
        private System.Windows.Forms.TextBox txtYtLink;
        private System.Windows.Forms.GroupBox groupBoxYtLink;
        private System.Windows.Forms.GroupBox groupBoxProgress;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblShowTitle;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.PictureBox pictureBoxThumbnail;
        private System.Windows.Forms.GroupBox groupBoxSavePath;
        private System.Windows.Forms.TextBox txtSavePath;
        private System.Windows.Forms.Button btnSaveFolder;
        private System.Windows.Forms.Label lblContentLength;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.GroupBox groupBoxAudioSettings;
        private System.Windows.Forms.ComboBox comboBoxBitrate;
        private System.Windows.Forms.Label lblBitRate;
        private System.Windows.Forms.RadioButton radioButtonVbr;
        private System.Windows.Forms.RadioButton radioButtonCbr;
        private System.Windows.Forms.ComboBox comboBoxSamplingrate;
        private System.Windows.Forms.Label lblSamplingRate;
        /// <summary>
        /// Its rows mirror _videoList one to one; SetListFilesProc is the only place that rebuilds
        /// it.
        /// </summary>
        private System.Windows.Forms.ListView listViewFiles;
        private System.Windows.Forms.GroupBox groupBoxFiles;
        private System.Windows.Forms.ColumnHeader columnTitle;
        private System.Windows.Forms.ColumnHeader columnLength;
        private System.Windows.Forms.GroupBox groupBoxStart;
        private System.Windows.Forms.Button btnAddVideoToList;
        private System.Windows.Forms.ColumnHeader columnUrl;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.PictureBox pictureBoxDonate;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblAuthor;
        private System.Windows.Forms.Label lblVersionText;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.GroupBox groupBoxUpdate;
        private System.Windows.Forms.GroupBox groupBoxDonate;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.ToolTip toolTipMainFrm;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showOnYouTubeToolStripMenuItem;
        private System.Windows.Forms.Label lblDownloadSpeed;
        private System.Windows.Forms.ToolStripMenuItem deleteAllVideosToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPageProxy;
        private System.Windows.Forms.GroupBox groupBoxProxy;
        private System.Windows.Forms.CheckBox checkBoxUseProxy;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox txtProxyPort;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox txtProxyAddress;
        private System.Windows.Forms.TabPage tabPageSettings;
        private System.Windows.Forms.GroupBox groupBoxSettings;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.ComboBox comboBoxLanguage;
        private System.Windows.Forms.CheckBox checkBoxDownloadOnly;
        private System.Windows.Forms.CheckBox checkBoxDelVideo;
        private System.Windows.Forms.CheckBox checkBoxTrayMenu;
        private System.Windows.Forms.CheckBox checkBoxCopyClipBoard;
        private System.Windows.Forms.CheckBox checkBoxAutoDl;
        private System.Windows.Forms.CheckBox checkBoxDownloadAll;
        private System.Windows.Forms.TabControl tabControlSettings;
        private System.Windows.Forms.ToolStripMenuItem saveTheVideolistToolStripMenuItem;

        #endregion

    }
}
