#!/usr/bin/env python3
"""Stand-in for the video site, the program's website and its blog, which these machines can't reach.

One HTTP server on 127.0.0.1, answering both plain requests and proxy-style ones (absolute
addresses), so the program's proxy setting or the system's http_proxy can point at it. Everything
it serves is computed from a folder of video files, one video per file name stem (a.flv and
a.mp4 are two streams of the video "a"); an empty file <stem>.noembed marks a video whose owner
forbids embedding: get_video_info refuses it, its watch page still works; an empty file
<stem>.live marks a live video, whose answers list no streams to download.

    python3 videosite.py --port 8123 --videos DIR [--version 1.1.6]

  /get_video_info?video_id=ID  form-encoded answer: status, title, length_seconds, thumbnail_url,
                               url_encoded_fmt_stream_map (status=fail for unknown or noembed ids)
  /watch?v=ID                  the watch page with the same values in its ytplayer.config
  /videoplayback?id=ID&ext=E   the media bytes, with Content-Length
  /vi/ID/default.jpg           a frame of the video, or a blank image when it has no picture
  www.toolmaker.example/version.txt  the version given with --version; its other pages and
                               those of devblog.example are plain pages
Titles and lengths are read from the files with ffprobe; thumbnails are made with ffmpeg.
"""
import argparse
import html
import json
import os
import subprocess
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlencode, urlsplit

MEDIA_TYPES = {".flv": "video/x-flv", ".mp4": "video/mp4", ".webm": "video/webm", ".3gp": "video/3gpp"}


def streams(folder, video_id):
    """The media files of one video, FLV last, so a client has to look for it."""
    found = [f for f in os.listdir(folder)
             if os.path.splitext(f)[0] == video_id and os.path.splitext(f)[1] in MEDIA_TYPES]
    return sorted(found, key=lambda f: (f.endswith(".flv"), f))


def probe(path):
    out = subprocess.run(["ffprobe", "-v", "error", "-show_entries", "format=duration:format_tags=title",
                          "-of", "json", path], stdin=subprocess.DEVNULL, capture_output=True, text=True).stdout
    fmt = json.loads(out or "{}").get("format", {})
    title = fmt.get("tags", {}).get("title") or os.path.splitext(os.path.basename(path))[0]
    return title, int(float(fmt.get("duration", 0)))


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_GET(self):
        url = urlsplit(self.path)
        host = (url.hostname or self.headers.get("Host", "")).split(":")[0]
        query = {k: v[0] for k, v in parse_qs(url.query).items()}
        if host == "www.toolmaker.example":
            if url.path == "/version.txt":
                return self.send(200, "text/plain", self.server.version.encode())
            return self.send(200, "text/html", b"<html><body>Website</body></html>")
        if host == "devblog.example":
            return self.send(200, "text/html", b"<html><body>Blog</body></html>")
        if url.path == "/get_video_info":
            return self.video_info(query.get("video_id", ""))
        if url.path == "/watch":
            return self.watch_page(query.get("v", ""))
        if url.path == "/videoplayback":
            return self.media(query.get("id", ""), query.get("ext", ""))
        if url.path.startswith("/vi/"):
            return self.thumbnail(url.path.split("/")[2])
        self.send(404, "text/plain", b"not found")

    def info(self, video_id):
        files = streams(self.server.folder, video_id) if video_id else []
        if not files:
            return None
        title, seconds = probe(os.path.join(self.server.folder, files[0]))
        base = "http://127.0.0.1:%d" % self.server.server_port
        live = os.path.exists(os.path.join(self.server.folder, video_id + ".live"))
        stream_map = "" if live else ",".join(urlencode({"url": "%s/videoplayback?%s" % (base, urlencode({"id": video_id, "ext": f[len(video_id) + 1:]})),
                                         "type": MEDIA_TYPES[os.path.splitext(f)[1]]}) for f in files)
        return {"title": title, "length_seconds": str(seconds), "thumbnail_url": "%s/vi/%s/default.jpg" % (base, video_id),
                "url_encoded_fmt_stream_map": stream_map}

    def video_info(self, video_id):
        info = self.info(video_id)
        if info is None:
            answer = {"status": "fail", "errorcode": "100", "reason": "This video does not exist."}
        elif os.path.exists(os.path.join(self.server.folder, video_id + ".noembed")):
            answer = {"status": "fail", "errorcode": "150", "reason": "Embedding disabled by request"}
        else:
            answer = dict(status="ok", **info)
        self.send(200, "application/x-www-form-urlencoded", urlencode(answer).encode())

    def watch_page(self, video_id):
        info = self.info(video_id)
        if info is None:
            return self.send(404, "text/html", b"<html><body>This video does not exist.</body></html>")
        page = ("<html><head><title>%s - YouTube</title></head><body>\n<script>var ytplayer = ytplayer || {};"
                "ytplayer.config = %s;</script>\n</body></html>") % (html.escape(info["title"]), json.dumps({"args": info}))
        self.send(200, "text/html; charset=utf-8", page.encode())

    def media(self, video_id, ext):
        name = video_id + "." + ext
        if "/" in name or name not in streams(self.server.folder, video_id):
            return self.send(404, "text/plain", b"not found")
        path = os.path.join(self.server.folder, name)
        self.send_response(200)
        self.send_header("Content-Type", MEDIA_TYPES["." + ext])
        self.send_header("Content-Length", str(os.path.getsize(path)))
        self.end_headers()
        with open(path, "rb") as f:
            while chunk := f.read(64 * 1024):
                self.wfile.write(chunk)

    def thumbnail(self, video_id):
        files = streams(self.server.folder, video_id)
        if not files:
            return self.send(404, "text/plain", b"not found")
        frame = ["-i", os.path.join(self.server.folder, files[0]), "-map", "0:v:0"]
        blank = ["-f", "lavfi", "-i", "color=c=white:s=120x90"]
        for source in (frame, blank):
            jpeg = subprocess.run(["ffmpeg", "-v", "error", *source, "-frames:v", "1", "-f", "image2", "-c:v", "mjpeg", "-"],
                                  stdin=subprocess.DEVNULL, capture_output=True).stdout
            if jpeg:
                return self.send(200, "image/jpeg", jpeg)

    def send(self, code, content_type, body):
        self.send_response(code)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


def main():
    parser = argparse.ArgumentParser(description="Stand-in for the video site and the program's website")
    parser.add_argument("--port", type=int, required=True)
    parser.add_argument("--videos", required=True, help="folder of video files")
    parser.add_argument("--version", default="1.1.6", help="latest version the website announces")
    args = parser.parse_args()
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.folder, server.version = args.videos, args.version
    server.serve_forever()


if __name__ == "__main__":
    main()
