using System;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Web;

namespace YT2MP3
{
    /// <summary>
    /// Checks and normalizes video URLs and fetches pages
    /// </summary>
    public class VideoInfo
    {
        private const string SiteUrl = "http://www.youtube.com/";

        /// <summary>
        /// Times the last fetch
        /// </summary>
        public Stopwatch StopWatch { get; private set; }

        /// <summary>
        /// True for an absolute http or https address
        /// </summary>
        public bool IsValidUrl(string url)
        {
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// The get_video_info address of the video in the URL's v= parameter
        /// </summary>
        public string NormalizeYoutubeUrlVideoInfo(string url)
        {
            return SiteUrl + "get_video_info?video_id=" + GetVideoId(url);
        }

        /// <summary>
        /// The plain watch address of the video, without the URL's other parameters
        /// </summary>
        public string NormalizeYoutubeUrl(string url)
        {
            return SiteUrl + "watch?v=" + GetVideoId(url);
        }

        private static string GetVideoId(string url)
        {
            return HttpUtility.ParseQueryString(new Uri(url).Query)["v"];
        }

        /// <summary>
        /// The page's text, null when it can't be fetched. A proxy is given as "address:port";
        /// an empty one leaves the system's default proxy in place.
        /// </summary>
        public string GetPageSource(string url, string proxy)
        {
            StopWatch = Stopwatch.StartNew();

            try
            {
                using (var wc = new WebClient())
                {
                    if (proxy != "")
                        wc.Proxy = new WebProxy(proxy);

                    wc.Encoding = Encoding.UTF8;
                    return wc.DownloadString(url);
                }
            }
            catch (WebException)
            {
                return null;
            }
            finally
            {
                StopWatch.Stop();
            }
        }
    }
}
