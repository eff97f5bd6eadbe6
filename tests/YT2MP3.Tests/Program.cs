using System.Threading;
using Xunit.Runner.InProc.SystemConsole;

namespace YT2MP3.Tests
{
    internal static class Program
    {
        /// <summary>
        /// xunit's console runner, as its generated entry point starts it. After the run it queues a
        /// one-second delay of its own; when Mono ends the process while that delay's timer is being
        /// set up, the exit crashes or fails, so the timer gets time to settle first.
        /// </summary>
        public static int Main(string[] args)
        {
            int result = ConsoleRunner.Run(args).GetAwaiter().GetResult();
            Thread.Sleep(500);
            return result;
        }
    }
}
