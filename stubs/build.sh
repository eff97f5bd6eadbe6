#!/usr/bin/env bash
# Builds the user32 stand-in into stubs/lib and fills stubs/videos with a short video made by
# ffmpeg, for the start and the tests.
set -e
here=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$here/lib" "$here/videos"
gcc -shared -fPIC -o "$here/lib/libUser32.so" "$here/user32.c"
cp "$here/lib/libUser32.so" "$here/lib/libuser32.so"
if [ ! -f "$here/videos/demo.flv" ]; then
  ffmpeg -nostdin -v error -y -f lavfi -i testsrc=d=5:s=160x120:r=10 -f lavfi -i sine=f=440:d=5 \
    -metadata title="Test Tone" -c:v flv1 -c:a libmp3lame -ar 44100 "$here/videos/demo.flv"
fi
