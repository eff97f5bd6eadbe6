namespace YT2MP3
{
    /// <summary>
    /// Paths of the current item, set by FrmMain.SetParameters and read by ConvertFile
    /// </summary>
    public static class Parameter
    {
        public static string FfmpegFilePath { get; set; }
        public static string VideoFilePath { get; set; }
        public static string ConvFilePath { get; set; }
    }
}
