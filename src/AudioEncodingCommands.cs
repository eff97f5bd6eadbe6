namespace YT2MP3
{
    /// <summary>
    /// Bitrates and sampling rates offered for the MP3, and the choice the encoder uses
    /// </summary>
    public static class AudioEncodingCommands
    {
        private static readonly string[] _bitrates = { "64 kbps", "96 kbps", "128 kbps", "160 kbps", "192 kbps", "256 kbps", "320 kbps" };
        private static readonly string[] _samplingrates = { "22050 Hz", "44100 Hz", "48000 Hz" };

        private static int _bitrateIndex;
        private static int _samplingrateIndex;

        /// <summary>
        /// Encoder option for the bitrate: "-ab" for CBR, "-aq" for VBR
        /// </summary>
        public static string CbrVbrCmd { get; set; }

        /// <summary>
        /// True when VBR is chosen
        /// </summary>
        public static bool VbrCheck { get; set; }

        public static string[] GetBitrate()
        {
            return (string[])_bitrates.Clone();
        }

        public static string[] GetSamplingrate()
        {
            return (string[])_samplingrates.Clone();
        }

        /// <summary>
        /// Keeps the chosen combo indices
        /// </summary>
        public static void SetSelectedAudioIndex(int bitrateIndex, int samplingIndex)
        {
            _bitrateIndex = bitrateIndex;
            _samplingrateIndex = samplingIndex;
        }

        /// <summary>
        /// Encoder arguments for the chosen audio settings. CBR gives the bitrate ("-ab 192k"),
        /// VBR a quality level that follows it, 0 (best) for the highest bitrate.
        /// </summary>
        public static string GetAudioArguments()
        {
            string bitrate = VbrCheck
                ? (_bitrates.Length - 1 - _bitrateIndex).ToString()
                : _bitrates[_bitrateIndex].Split(' ')[0] + "k";

            return CbrVbrCmd + " " + bitrate + " -ar " + _samplingrates[_samplingrateIndex].Split(' ')[0];
        }
    }
}
