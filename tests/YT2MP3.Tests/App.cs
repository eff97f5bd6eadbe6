using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace YT2MP3.Tests
{
    /// <summary>
    /// FrmMain as Program creates it, on the tests' one UI thread, in a fresh working folder
    /// </summary>
    public sealed class App : IDisposable
    {
        public const string WatchUrl = "http://www.youtube.com/watch?v=";
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../.."));

        /// <summary>
        /// One UI thread with one message loop serves every window, as in the program's process;
        /// Mono's synchronization context for Windows Forms posts to the first UI thread it saw.
        /// </summary>
        private static readonly Control _uiThread = StartUiThread();

        private readonly ManualResetEvent _closed = new ManualResetEvent(false);
        public FrmMain Form;
        public readonly string Folder;
        public readonly string SaveFolder;

        /// <summary>
        /// A fresh working folder holding a save folder, for a first start
        /// </summary>
        public static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "yt2mp3-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "save"));
            Directory.SetCurrentDirectory(folder);
            return folder;
        }

        public App(string folder = null)
        {
            Folder = folder ?? NewFolder();
            SaveFolder = Path.Combine(Folder, "save") + "/";
            Directory.SetCurrentDirectory(Folder);
            // A new process starts with the static language choice at English.
            LanguageTranslator.LanguageIndex = 0;

            var shown = new ManualResetEvent(false);
            _uiThread.BeginInvoke(new MethodInvoker(() =>
            {
                Form = new FrmMain();
                Form.Shown += (s, e) => shown.Set();
                Form.FormClosed += (s, e) => _closed.Set();
                Form.Show();
            }));
            Assert.True(shown.WaitOne(30000), "the main window did not show");
        }

        private static Control StartUiThread()
        {
            Control invoker = null;
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                invoker = new Control();
                invoker.CreateControl();
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            return invoker;
        }

        public T On<T>(Func<T> func)
        {
            return (T)Form.Invoke(func);
        }

        public void On(Action action)
        {
            Form.Invoke(action);
        }

        /// <summary>
        /// A private field of the window, such as a control
        /// </summary>
        public T Get<T>(string name)
        {
            return (T)typeof(FrmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        /// <summary>
        /// Runs a private method of the window on the UI thread, as its event would
        /// </summary>
        public void Call(string name, params object[] args)
        {
            On(() => typeof(FrmMain).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args));
        }

        public void SetText(string control, string text)
        {
            On(() => Get<Control>(control).Text = text);
        }

        public void Check(string checkBox)
        {
            On(() => Get<CheckBox>(checkBox).Checked = true);
        }

        /// <summary>
        /// Clicks a button without waiting, as a modal dialog may follow
        /// </summary>
        public void Click(string button)
        {
            Form.BeginInvoke(new MethodInvoker(Get<Button>(button).PerformClick));
        }

        public string[] Queue()
        {
            return On(() => Get<ListView>("listViewFiles").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
        }

        public void AddVideo(string id)
        {
            int count = Queue().Length;
            SetText("txtYtLink", WatchUrl + id);
            Click("btnAddVideoToList");
            WaitFor(() => Queue().Length == count + 1 && On(() => Get<Label>("lblProgress").Text) == "Response received");
        }

        public static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            var sw = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(sw.Elapsed.TotalSeconds < seconds, "timed out");
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Waits until a window of the given type, such as a dialog or a message box, shows
        /// </summary>
        public static Form WaitForForm(string typeName)
        {
            Form found = null;
            WaitFor(() => (found = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.GetType().Name == typeName && f.IsHandleCreated && f.Visible)) != null);
            return found;
        }

        public static IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        /// <summary>
        /// Closes the message box that shows on the UI thread and gives its text, once its modal loop
        /// has ended
        /// </summary>
        public static string CloseMessageBox()
        {
            var box = WaitForForm("MessageBoxForm");
            var text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            var offUiThread = (bool)box.Invoke(new Func<bool>(() => _uiThread.InvokeRequired));
            box.Invoke(new MethodInvoker(() => box.DialogResult = DialogResult.OK));
            // Mono ignores Close on the main window while the box's modal loop still runs.
            WaitFor(() => !box.Modal);
            // Text drawn on two threads at once corrupts Mono's memory, so every box is the UI thread's.
            Assert.False(offUiThread, "the message box showed off the UI thread");
            return text;
        }

        /// <summary>
        /// Closes the window as the user does, saving the settings and the queue
        /// </summary>
        public void Dispose()
        {
            Form.BeginInvoke(new MethodInvoker(Form.Close));
            Assert.True(_closed.WaitOne(30000), "the main window did not close");
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>
    /// The stand-in for the video site and the website (stubs/videosite.py), serving its own
    /// folder of videos made by ffmpeg, set as the system's proxy
    /// </summary>
    public sealed class Site : IDisposable
    {
        private readonly Process _process;
        public readonly int Port = App.FreePort();
        public readonly string Videos = Path.Combine(Path.GetTempPath(), "yt2mp3-videos-" + Guid.NewGuid().ToString("N"));

        public Site(string version = "1.1.6")
        {
            Directory.CreateDirectory(Videos);
            MakeVideo("demo", "Rock/Pop", 3);
            _process = Process.Start(new ProcessStartInfo("python3",
                $"\"{App.Root}/stubs/videosite.py\" --port {Port} --videos \"{Videos}\" --version {version}")
            { UseShellExecute = false, RedirectStandardError = true });
            _process.ErrorDataReceived += (s, e) => Console.Error.WriteLine(e.Data);
            _process.BeginErrorReadLine();
            App.WaitFor(() => { try { new TcpClient("127.0.0.1", Port).Close(); return true; } catch (SocketException) { return false; } });
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Port);
        }

        /// <summary>
        /// A video of the given length with a test picture and a tone, as id.flv in the site's folder
        /// </summary>
        public void MakeVideo(string id, string title, int seconds)
        {
            MakeVideoFile(Path.Combine(Videos, id + ".flv"), title, seconds);
        }

        public static void MakeVideoFile(string path, string title, int seconds)
        {
            Run("ffmpeg", $"-nostdin -v error -y -f lavfi -i testsrc=d={seconds}:s=160x120:r=10 -f lavfi -i sine=d={seconds} -metadata title=\"{title}\" -c:v flv1 -c:a libmp3lame -ar 44100 \"{path}\"");
        }

        /// <summary>
        /// Runs a command to its end and gives what it printed
        /// </summary>
        public static string Run(string command, string arguments)
        {
            var process = Process.Start(new ProcessStartInfo(command, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = null;
            _process.Kill();
            _process.WaitForExit();
        }
    }
}
