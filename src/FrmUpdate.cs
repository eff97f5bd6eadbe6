/*
 * Fetches the latest version number from the website's text file and compares it, as a
 * System.Version, with the version the main window reports, writing the outcome to the label. Only
 * a higher published version reveals the button that opens the website.
 */
using System;
using System.Windows.Forms;

namespace YT2MP3
{
    /// <summary>
    /// Compares the running version with the latest one that the website publishes
    /// </summary>
    public class FrmUpdate : Form
    {
        /// <summary>
        /// Plain text file on the website that holds the latest version number
        /// </summary>
        private const string VersionFileUrl = Donate.WebsiteUrl + "/version.txt";

        public FrmUpdate(FrmMain frmMain)
        {
            InitializeComponent();
            // The fetch runs in the constructor, so it ends before the dialog can show.
            CheckVersion(frmMain.Version);
        }

        /// <summary>
        /// Reads the latest version and says whether a newer one is available
        /// </summary>
        private void CheckVersion(string version)
        {
            var latest = new VideoInfo().GetPageSource(VersionFileUrl, "");

            // A null page means the fetch failed; Trim drops surrounding whitespace, such as a
            // final line break, before the text is parsed as a Version.
            if (latest == null)
            {
                lblUpdate.Text = "The website can't be reached.\r\nPlease try again later.";
            }
            else if (new Version(latest.Trim()) > new Version(version))
            {
                lblUpdate.Text = "A new version is available: " + latest.Trim() + "\r\nYour version: " + version;
                btnDownload.Visible = true;
            }
            else
            {
                lblUpdate.Text = "Your version " + version + " is up to date.";
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            Donate.SetDaldaRioUrl();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblUpdate = new System.Windows.Forms.Label();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblUpdate
            // 
            this.lblUpdate.Location = new System.Drawing.Point(12, 12);
            this.lblUpdate.Name = "lblUpdate";
            this.lblUpdate.Size = new System.Drawing.Size(276, 40);
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(12, 60);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(130, 23);
            this.btnDownload.Text = "Go to the website";
            this.btnDownload.Visible = false;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(213, 60);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "Close";
            // 
            // FrmUpdate
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(300, 95);
            this.Controls.Add(this.lblUpdate);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblUpdate;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnClose;

        #endregion
    }
}
