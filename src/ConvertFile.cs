using System.Diagnostics;

namespace YT2MP3
{
    /// <summary>
    /// Converts the downloaded video to MP3 with the encoder
    /// </summary>
    public class ConvertFile
    {
        /// <summary>
        /// Runs the encoder on Parameter.VideoFilePath into Parameter.ConvFilePath with the chosen
        /// audio settings, overwriting an older file, and waits for it to end
        /// </summary>
        public void GetConvertetMedia()
        {
            var startInfo = new ProcessStartInfo(Parameter.FfmpegFilePath,
                "-nostdin -y -i \"" + Parameter.VideoFilePath + "\" -vn -acodec libmp3lame "
                + AudioEncodingCommands.GetAudioArguments() + " \"" + Parameter.ConvFilePath + "\"");
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;

            using (var process = Process.Start(startInfo))
            {
                process.WaitForExit();
            }
        }
    }
}
