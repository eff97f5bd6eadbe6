using System.Diagnostics;
using System.Windows.Forms;

namespace YT2MP3
{
    /// <summary>
    /// Links of the donate picture and the logo
    /// </summary>
    public static class Donate
    {
        /// <summary>
        /// The program's website, as the logo's tooltip shows it
        /// </summary>
        public const string WebsiteUrl = "http://www.toolmaker.example";

        private const string DonateUrl = WebsiteUrl + "/donate";

        /// <summary>
        /// Opens the donation page
        /// </summary>
        public static void SetDonate()
        {
            Process.Start(DonateUrl);
        }

        /// <summary>
        /// Opens the program's website
        /// </summary>
        public static void SetDaldaRioUrl()
        {
            Process.Start(WebsiteUrl);
        }

        /// <summary>
        /// Tooltip of the donate picture
        /// </summary>
        public static string GetDonateString()
        {
            return "Support this program with a donation";
        }

        /// <summary>
        /// Shows the hand cursor over a link picture
        /// </summary>
        public static void SetMouseCursor()
        {
            Cursor.Current = Cursors.Hand;
        }
    }
}
