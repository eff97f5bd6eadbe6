#!/usr/bin/env bash
# Builds the program, starts the stand-ins from stubs/ and runs YT2MP3.exe on the current DISPLAY.
# Settings.conf and VideoList.list are kept in the folder it is started from.
# SITE_PORT (default 8123) is the video-site stand-in's port, SITE_VERSION the version its
# website announces.
set -e
root=$(cd "$(dirname "$0")" && pwd)
bash "$root/stubs/build.sh"
dotnet build "$root/src/YT2MP3.csproj" -c Release -o "$root/src/bin/app" >/dev/null
mkdir -p "$root/src/bin/app/ffmpeg" && ln -sf "$(command -v ffmpeg)" "$root/src/bin/app/ffmpeg/ffmpeg.exe"
python3 "$root/stubs/videosite.py" --port "${SITE_PORT:-8123}" --videos "$root/stubs/videos" --version "${SITE_VERSION:-1.1.6}" &
site=$!
trap 'kill $site' EXIT
sleep 1
http_proxy=http://127.0.0.1:${SITE_PORT:-8123} MONO_IOMAP=all LD_LIBRARY_PATH="$root/stubs/lib" mono "$root/src/bin/app/YT2MP3.exe"
