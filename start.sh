#!/usr/bin/env bash
# Starts MMFAnalyzer with a plug-in and a file: by default the built image-metadata plug-in and the sample image.
# Without a display it starts Xvfb on display :99 for it (a screenshot: DISPLAY=:99 import -window root shot.png).
cd "$(dirname "$0")"
PLUGIN=$(realpath "${1:-ScavPI.ImageDetails/bin/Debug/ScavPI.ImageDetails.dll}")
FILE=$(realpath "${2:-tests/data/sample.jpg}")
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :99 -screen 0 1280x1024x24 -nolisten tcp & XVFB=$!
  trap 'kill $XVFB' EXIT
  export DISPLAY=:99
  sleep 1
fi
mono MMFAnalyzer/bin/Debug/MMFAnalyzer.exe "$PLUGIN" "$FILE"
