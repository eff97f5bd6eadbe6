using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Web;

namespace YT2MP3
{
    /// <summary>
    /// A queued video, read from the site's get_video_info answer or its watch page
    /// </summary>
    [Serializable]
    public class Video
    {
        public string VideoTitle { get; set; }

        /// <summary>
        /// Length as m:ss
        /// </summary>
        public string VideoLength { get; set; }

        /// <summary>
        /// The URL as entered
        /// </summary>
        public string VideoUrl { get; set; }

        public string NormalizedVideoUrl { get; set; }
        public string VideoThumbnailUrl { get; set; }

        /// <summary>
        /// Address of every stream
        /// </summary>
        public List<string> VideoDownloadUrlList { get; set; }

        /// <summary>
        /// The FLV stream, or the first stream when there is none
        /// </summary>
        public string VideoDownloadUrl { get; set; }

        /// <summary>
        /// Reads a video from the form-encoded get_video_info answer or, when that says
        /// status=fail, from the watch page in pageSourceFail
        /// </summary>
        public Video CreateVideoObj(string url, string pageSource, string pageSourceFail)
        {
            var info = pageSource.Contains("status=fail") ? ReadWatchPage(pageSourceFail) : HttpUtility.ParseQueryString(pageSource);
            int seconds = int.Parse(info["length_seconds"]);

            var videoObj = new Video();
            videoObj.VideoUrl = url;
            videoObj.NormalizedVideoUrl = new VideoInfo().NormalizeYoutubeUrl(url);
            videoObj.VideoTitle = info["title"];
            videoObj.VideoLength = seconds / 60 + ":" + (seconds % 60).ToString("00");
            videoObj.VideoThumbnailUrl = info["thumbnail_url"];
            videoObj.VideoDownloadUrlList = new List<string>();

            foreach (var stream in info["url_encoded_fmt_stream_map"].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var streamInfo = HttpUtility.ParseQueryString(stream);
                videoObj.VideoDownloadUrlList.Add(streamInfo["url"]);

                if (videoObj.VideoDownloadUrl == null && streamInfo["type"].Contains("flv"))
                    videoObj.VideoDownloadUrl = streamInfo["url"];
            }

            if (videoObj.VideoDownloadUrl == null && videoObj.VideoDownloadUrlList.Count > 0)
                videoObj.VideoDownloadUrl = videoObj.VideoDownloadUrlList[0];

            return videoObj;
        }

        /// <summary>
        /// The player's string arguments in the watch page's ytplayer.config
        /// </summary>
        private static NameValueCollection ReadWatchPage(string page)
        {
            var info = new NameValueCollection();
            var config = page.Substring(page.IndexOf("ytplayer.config", StringComparison.Ordinal));

            foreach (Match field in Regex.Matches(config, "\"(\\w+)\":\\s*\"((?:[^\"\\\\]|\\\\.)*)\""))
            {
                info[field.Groups[1].Value] = Regex.Unescape(field.Groups[2].Value);
            }

            return info;
        }
    }
}
