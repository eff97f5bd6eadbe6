/*
 * Drives the copy-from-clipboard option by setting clipboard text and passing the clipboard
 * message straight to the window's WndProc on the UI thread, with the local video site running. A
 * copied watch URL should fill the link box and be queued only while the option is on; other text,
 * or any copy made with the option off, leaves both empty.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace YT2MP3.Tests
{
    /// <summary>
    /// Copy url from clipboard: the text is put on the clipboard and WM_DRAWCLIPBOARD delivered to
    /// the window, as Windows does for a clipboard viewer
    /// </summary>
    public class ClipboardTests
    {
        private static void Copy(App app, string text)
        {
            app.On(() =>
            {
                Clipboard.SetText(text);
                // Invoking WndProc by reflection handles the message at once, so the link box is
                // already set when Copy returns.
                app.Call("WndProc", Message.Create(app.Form.Handle, 0x0308, IntPtr.Zero, IntPtr.Zero));
            });
        }

        [Fact]
        public void CopiedWatchUrlIsAdded()
        {
            using (var site = new Site())
            using (var app = new App())
            {
                app.Check("checkBoxCopyClipBoard");
                Copy(app, App.WatchUrl + "demo");
                Assert.Equal(App.WatchUrl + "demo", app.On(() => app.Get<TextBox>("txtYtLink").Text));
                App.WaitFor(() => app.Queue().Length == 1);
            }
        }

        [Fact]
        public void NothingChangesWithTheOptionOffOrOtherText()
        {
            using (var site = new Site())
            using (var app = new App())
            {
                Copy(app, App.WatchUrl + "demo");
                app.Check("checkBoxCopyClipBoard");
                Copy(app, "http://www.example.com/page");
                Assert.Equal("", app.On(() => app.Get<TextBox>("txtYtLink").Text));
                Assert.Empty(app.Queue());
            }
        }
    }
}
