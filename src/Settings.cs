using System;

namespace YT2MP3
{
    /// <summary>
    /// Options of the main window, written to Settings.conf on close and read back at start
    /// </summary>
    [Serializable]
    public class Settings
    {
        public bool CbAutoDownload { get; set; }
        public bool CbCopyClipBoard { get; set; }
        public bool CbDelVideo { get; set; }
        public bool CbDownloadAll { get; set; }
        public bool CbTrayMenu { get; set; }
        public bool CbDownloadOnly { get; set; }
        public bool CbUseProxy { get; set; }
        public bool RbCbr { get; set; }
        public bool RbVbr { get; set; }
        public int ComboBitRate { get; set; }
        public int ComboSamplingRate { get; set; }
        public int ComboLanguageIndex { get; set; }
        public string ProxyAddress { get; set; }
        public string ProxyPort { get; set; }
        public string DownloadFilePath { get; set; }
    }
}
