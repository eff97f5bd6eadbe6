using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace YT2MP3.Tests
{
    /// <summary>
    /// Adding a video to the queue, with the video-site stand-in running
    /// </summary>
    public class QueueTests
    {
        [Fact]
        public void AddingWatchUrlsQueuesTheirVideos()
        {
            using (var site = new Site())
            using (var app = new App())
            {
                site.MakeVideo("tone", "Second Tone", 2);
                // The extra feature parameter must not stop the id from being found, and the list
                // keeps the URL as it was entered.
                app.AddVideo("demo&feature=related");
                Assert.Equal("Rock/Pop", app.On(() => app.Get<Label>("lblTitle").Text));
                Assert.True(app.On(() => app.Get<Button>("btnStart").Enabled));
                // The thumbnail loads on its own, so the test waits for the image to appear.
                App.WaitFor(() => app.On(() => app.Get<PictureBox>("pictureBoxThumbnail").Image) != null);
                var item = app.On(() => app.Get<ListView>("listViewFiles").Items[0]);
                Assert.Equal("0:03", app.On(() => item.SubItems[1].Text));
                Assert.Equal(App.WatchUrl + "demo&feature=related", app.On(() => item.SubItems[2].Text));

                app.AddVideo("tone");
                Assert.Equal(new[] { "Rock/Pop", "Second Tone" }, app.Queue());
            }
        }

        [Fact]
        public void VideoThatRefusesEmbeddingIsAddedThroughItsWatchPage()
        {
            using (var site = new Site())
            using (var app = new App())
            {
                File.WriteAllText(Path.Combine(site.Videos, "demo.noembed"), "");
                app.AddVideo("demo");
                Assert.Equal(new[] { "Rock/Pop" }, app.Queue());
            }
        }

        [Fact]
        public void InvalidUrlWarnsAndAddsNothing()
        {
            using (var site = new Site())
            using (var app = new App())
            {
                app.AddVideo("demo");
                // Both an empty box and a watch URL on another host are rejected.
                foreach (var url in new[] { "", "http://www.example.com/watch?v=demo" })
                {
                    var previous = app.Get<Thread>("_threadAddVideoToList");
                    app.SetText("txtYtLink", url);
                    app.Click("btnAddVideoToList");
                    Assert.StartsWith("You enter invalid YouTube URL", App.CloseMessageBox());
                    // Each click starts a new add thread. Waiting for the field to change and then
                    // joining that thread keeps the next round, and the final queue check, from
                    // overlapping a running add.
                    App.WaitFor(() => app.Get<Thread>("_threadAddVideoToList") != previous);
                    app.Get<Thread>("_threadAddVideoToList").Join();
                }

                Assert.Equal(new[] { "Rock/Pop" }, app.Queue());
            }
        }

        [Fact]
        public void AddThatFindsNoVideoEndsWithAMessage()
        {
            using (var site = new Site())
            using (var app = new App())
            {
                site.MakeVideo("live", "Live", 1);
                File.WriteAllText(Path.Combine(site.Videos, "live.live"), "");
                foreach (var id in new[] { "missing", "live" })
                {
                    app.SetText("txtYtLink", App.WatchUrl + id);
                    app.Click("btnAddVideoToList");
                    Assert.Equal("No downloadable video found at this URL!", App.CloseMessageBox());
                    App.WaitFor(() => !app.Get<Thread>("_threadAddVideoToList").IsAlive);
                    // After the message, the marquee bar is back to continuous and both buttons
                    // are enabled again.
                    Assert.Equal(ProgressBarStyle.Continuous, app.On(() => app.Get<ProgressBar>("progressBarDownload").Style));
                    Assert.True(app.On(() => app.Get<Button>("btnStart").Enabled && app.Get<Button>("btnAddVideoToList").Enabled));
                }

                Assert.Empty(app.Queue());
            }
        }

        [Fact]
        public void WindowAnswersWhileAPageIsFetched()
        {
            // Port 0 lets the system choose a free port. The listener accepts connections but
            // never answers, so a fetch through it hangs.
            var proxy = new TcpListener(IPAddress.Loopback, 0);
            proxy.Start();
            using (var app = new App())
            {
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port);
                app.SetText("txtYtLink", App.WatchUrl + "demo");
                app.Click("btnAddVideoToList");
                using (proxy.AcceptTcpClient())
                {
                    // Reading the style on the window's thread from another task shows whether
                    // that thread is blocked, with 5000 ms as the limit.
                    var style = Task.Run(() => app.On(() => app.Get<ProgressBar>("progressBarDownload").Style));
                    Assert.True(style.Wait(5000), "the window froze during the fetch");
                    Assert.Equal(ProgressBarStyle.Marquee, style.Result);
                }

                // Stopping the listener and dropping the accepted client make the fetch fail. The
                // default proxy is reset so that later tests are not routed here.
                proxy.Stop();
                WebRequest.DefaultWebProxy = null;
                Assert.Equal("URL is not a valid youtube URL!", App.CloseMessageBox());
                App.WaitFor(() => app.On(() => app.Get<Button>("btnAddVideoToList").Enabled));
            }
        }

        [Fact]
        public void PageFetchesGoThroughTheGivenProxy()
        {
            using (var site = new Site())
            using (var app = new App())
            {
                WebRequest.DefaultWebProxy = null;
                app.Check("checkBoxUseProxy");
                app.SetText("txtProxyAddress", "127.0.0.1");
                app.SetText("txtProxyPort", site.Port.ToString());
                app.AddVideo("demo");
                Assert.Equal(new[] { "Rock/Pop" }, app.Queue());

                app.SetText("txtProxyPort", "");
                // BeginInvoke lets the handler's message box stay open on the window's thread
                // while the test thread closes it.
                app.Form.BeginInvoke(new MethodInvoker(() => app.Call("groupBoxProxy_Leave", null, null)));
                Assert.Equal("No proxyaddress given!", App.CloseMessageBox());
            }
        }

        [Fact]
        public void ClickOnAQueuedVideoShowsIt()
        {
            using (var site = new Site())
            using (var app = new App())
            {
                site.MakeVideo("tone", "Second Tone", 2);
                app.AddVideo("demo");
                app.AddVideo("tone");
                app.On(() => app.Get<ListView>("listViewFiles").Items[0].Selected = true);
                app.Call("listViewFiles_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                Assert.Equal("Rock/Pop", app.On(() => app.Get<Label>("lblTitle").Text));
                // The thumbnail location follows the demo id, which shows that the click displayed
                // the selected video.
                Assert.EndsWith("/vi/demo/default.jpg", app.On(() => app.Get<PictureBox>("pictureBoxThumbnail").ImageLocation));
            }
        }
    }
}
