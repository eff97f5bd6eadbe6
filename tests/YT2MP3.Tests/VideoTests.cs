using System;
using Xunit;

namespace YT2MP3.Tests
{
    /// <summary>
    /// The rules that adding a video rests on: reading the site's answers and the URL checks
    /// </summary>
    public class VideoTests
    {
        /// <summary>
        /// The v parameter comes after feature, so the id has to be found anywhere in the query.
        /// </summary>
        private const string Url = "http://www.youtube.com/watch?feature=related&v=abc";

        private static string StreamMap(string firstType)
        {
            // Two stream entries joined by a comma, each a URL-encoded query. The second is always
            // Flash video, and the first one's type is passed in.
            return "url=http%3A%2F%2Fmedia%2Fa1&type=" + Uri.EscapeDataString(firstType) + ",url=http%3A%2F%2Fmedia%2Fa2&type=video%2Fx-flv";
        }

        [Fact]
        public void BothAnswerFormsGiveTheSameVideoWithItsFlvStream()
        {
            // length_seconds 125 is 2 minutes and 5 seconds, which is expected as 2:05.
            var info = "status=ok&title=A+Song&length_seconds=125&thumbnail_url=http%3A%2F%2Fimg%2Fa.jpg&url_encoded_fmt_stream_map="
                + Uri.EscapeDataString(StreamMap("video/mp4"));
            var page = "<html><script>var ytplayer = ytplayer || {};ytplayer.config = {\"args\": {\"title\": \"A Song\", \"length_seconds\": \"125\", "
                + "\"thumbnail_url\": \"http:\\/\\/img\\/a.jpg\", \"url_encoded_fmt_stream_map\": \"" + StreamMap("video/mp4").Replace("&", "\\u0026") + "\"}};</script></html>";

            // The second call's info answer fails with errorcode 150, so only the page can supply
            // the video.
            foreach (var video in new[] { new Video().CreateVideoObj(Url, info, null), new Video().CreateVideoObj(Url, "status=fail&errorcode=150", page) })
            {
                Assert.Equal("A Song", video.VideoTitle);
                Assert.Equal("2:05", video.VideoLength);
                Assert.Equal("http://img/a.jpg", video.VideoThumbnailUrl);
                Assert.Equal(Url, video.VideoUrl);
                Assert.Equal("http://www.youtube.com/watch?v=abc", video.NormalizedVideoUrl);
                Assert.Equal(new[] { "http://media/a1", "http://media/a2" }, video.VideoDownloadUrlList);
                // The list keeps both URLs in their order, but the Flash stream is the one chosen.
                Assert.Equal("http://media/a2", video.VideoDownloadUrl);
            }
        }

        [Fact]
        public void WithoutFlvStreamTheFirstIsTaken()
        {
            // Renaming x-flv to webm leaves no Flash stream, so the first entry is used.
            var info = "status=ok&title=A&length_seconds=5&url_encoded_fmt_stream_map=" + Uri.EscapeDataString(StreamMap("video/mp4").Replace("x-flv", "webm"));
            Assert.Equal("http://media/a1", new Video().CreateVideoObj(Url, info, null).VideoDownloadUrl);
        }

        [Fact]
        public void UrlChecksAndNormalizations()
        {
            var videoInfo = new VideoInfo();
            // Only URLs with an http or https scheme pass; a bare host or an empty string fails.
            Assert.True(videoInfo.IsValidUrl("http://www.youtube.com/watch?v=abc"));
            Assert.True(videoInfo.IsValidUrl("https://www.youtube.com/watch?v=abc"));
            Assert.False(videoInfo.IsValidUrl("ftp://www.youtube.com/watch?v=abc"));
            Assert.False(videoInfo.IsValidUrl("www.youtube.com/watch?v=abc"));
            Assert.False(videoInfo.IsValidUrl(""));
            Assert.Equal("http://www.youtube.com/get_video_info?video_id=abc", videoInfo.NormalizeYoutubeUrlVideoInfo(Url));
            Assert.Equal("http://www.youtube.com/watch?v=abc", videoInfo.NormalizeYoutubeUrl(Url));
        }

        [Fact]
        public void UnreachablePageGivesNull()
        {
            // FreePort gives a port with nothing listening on it, so the fetch fails and null
            // comes back instead of an exception.
            Assert.Null(new VideoInfo().GetPageSource("http://127.0.0.1:" + App.FreePort() + "/", ""));
        }
    }
}
