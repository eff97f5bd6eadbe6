#!/usr/bin/env bash
# Builds the program, the stand-ins and the tests, then runs every test under Xvfb. The tests find
# ffmpeg beside their own exe (the entry assembly), as the program looks for it.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
bash "$root/stubs/build.sh"
dotnet build "$root/tests/YT2MP3.Tests/YT2MP3.Tests.csproj" -c Release
out="$root/tests/YT2MP3.Tests/bin/Release/net48"
mkdir -p "$out/ffmpeg" && ln -sf "$(command -v ffmpeg)" "$out/ffmpeg/ffmpeg.exe"
cd "$out"
# Minimizing to the tray needs a window manager: openbox runs beside the tests.
MONO_IOMAP=all LD_LIBRARY_PATH="$root/stubs/lib" xvfb-run -a bash -c 'openbox & sleep 1; mono YT2MP3.Tests.exe "$@"' tests "$@"
