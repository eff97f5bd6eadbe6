using System.Threading;
using System.Windows.Forms;

namespace YT2MP3
{
    /// <summary>
    /// Threads for the main window's long jobs
    /// </summary>
    public class WorkerThread
    {
        /// <summary>
        /// A thread not yet started: mode 0 fetches the response, mode 2 adds the video to the
        /// list, mode 3 converts and then finishes the item on the UI thread
        /// </summary>
        public Thread Initialize(FrmMain frmMain, int mode)
        {
            ThreadStart start = null;

            switch (mode)
            {
                case 0:
                    start = frmMain.GetResponse;
                    break;
                case 2:
                    start = frmMain.AddVideoToList;
                    break;
                case 3:
                    start = () =>
                    {
                        frmMain.StartConversionProc();
                        frmMain.Invoke(new MethodInvoker(frmMain.SetEncodeLabelProc));
                    };
                    break;
            }

            return new Thread(start) { IsBackground = true };
        }
    }
}
