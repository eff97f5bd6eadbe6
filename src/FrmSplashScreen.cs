/*
 * Builds a borderless window, centered on the screen and left out of the taskbar, whose one
 * control is a label holding the program's name.
 */
using System.Drawing;
using System.Windows.Forms;

namespace YT2MP3
{
    /// <summary>
    /// Borderless window with the program's name, shown while the main window starts
    /// </summary>
    public class FrmSplashScreen : Form
    {
        public FrmSplashScreen()
        {
            var lblName = new Label();
            // Filling the window with middle-center alignment keeps the name centered at any size.
            lblName.Dock = DockStyle.Fill;
            lblName.Font = new Font("Microsoft Sans Serif", 24F, FontStyle.Bold);
            lblName.Text = "YT2MP3";
            lblName.TextAlign = ContentAlignment.MiddleCenter;

            Controls.Add(lblName);
            ClientSize = new Size(300, 100);
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "YT2MP3";
        }
    }
}
