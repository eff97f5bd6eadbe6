using System.Diagnostics;
using System.IO;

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
                "-nostdin -y -i \"" + ToLocalPath(Parameter.VideoFilePath) + "\" -vn -acodec libmp3lame "
                + AudioEncodingCommands.GetAudioArguments() + " \"" + ToLocalPath(Parameter.ConvFilePath) + "\"");
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;

            using (var process = Process.Start(startInfo))
            {
                process.WaitForExit();
            }
        }

        /// <summary>
        /// The path with the system's folder separator, as the encoder is another program: the
        /// folder dialog's path ends in a backslash, which only Windows reads as one
        /// </summary>
        private static string ToLocalPath(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
