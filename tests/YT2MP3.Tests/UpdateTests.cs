/*
 * Tests of the update check. Site is given the version it announces, and the running version is
 * 1.1.6. CheckForUpdate opens the dialog, reads it and closes it. Without a Site the website can't
 * be reached, and the window must keep working.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace YT2MP3.Tests
{
    /// <summary>
    /// The Check button in the Update box and the dialog it opens
    /// </summary>
    public class UpdateTests
    {
        /// <summary>
        /// Clicks Check, reads the dialog's text and whether it offers the website, and closes it
        /// </summary>
        private static string CheckForUpdate(App app, out bool offered)
        {
            app.Click("btnUpdate");
            var dialog = App.WaitForForm("FrmUpdate");
            // The dialog's label and download button are private fields read by reflection, and
            // their properties are read through Invoke on the dialog's thread.
            var field = typeof(FrmUpdate).GetField("lblUpdate", BindingFlags.NonPublic | BindingFlags.Instance);
            var text = (string)dialog.Invoke(new System.Func<string>(() => ((Label)field.GetValue(dialog)).Text));
            var button = (Button)typeof(FrmUpdate).GetField("btnDownload", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            offered = (bool)dialog.Invoke(new System.Func<bool>(() => button.Visible));
            dialog.Invoke(new MethodInvoker(dialog.Close));
            return text;
        }

        [Fact]
        public void NewerVersionIsOffered()
        {
            using (var site = new Site("1.2.0"))
            using (var app = new App())
            {
                bool offered;
                var text = CheckForUpdate(app, out offered);
                Assert.Contains("1.2.0", text);
                Assert.Contains("1.1.6", text);
                // Only a newer version makes the download button visible.
                Assert.True(offered);
            }
        }

        [Fact]
        public void RunningVersionIsUpToDate()
        {
            using (var site = new Site("1.1.6"))
            using (var app = new App())
            {
                bool offered;
                Assert.Equal("Your version 1.1.6 is up to date.", CheckForUpdate(app, out offered));
                // An equal version gives the up-to-date text and keeps the download button hidden.
                Assert.False(offered);
            }
        }

        [Fact]
        public void UnreachableWebsiteIsReportedAndTheWindowGoesOn()
        {
            using (var app = new App())
            {
                bool offered;
                Assert.StartsWith("The website can't be reached.", CheckForUpdate(app, out offered));
                Assert.False(offered);
                // The language switch still works after the failed check, which shows the window
                // was not left blocked.
                app.On(() => app.Get<ComboBox>("comboBoxLanguage").SelectedIndex = 1);
                app.Call("comboBoxLanguage_SelectionChangeCommitted", null, null);
                Assert.Equal("Prüfen", app.On(() => app.Get<Button>("btnUpdate").Text));
            }
        }
    }
}
