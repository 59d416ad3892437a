#!/usr/bin/env bash
# Builds the example site and serves it at http://127.0.0.1:PORT/ (default 8080):
# fastcgi-mono-server4 on 127.0.0.1:PORT+1 behind nginx on 127.0.0.1:PORT. Ctrl+C stops both.
set -eu
port=${1:-8080}
root=$(cd "$(dirname "$0")" && pwd)
site=$root/001_TelerikPanelbarExamplesVB/src
dotnet build "$root/001_TelerikPanelbarExamplesVB/PanelbarExamples.csproj" -nologo -v q
run=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
sed -e "s|@RUN@|$run|g; s|@PORT@|$port|; s|@FASTCGI_PORT@|$((port + 1))|" "$root/nginx.conf" > "$run/nginx.conf"
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$((port + 1)) &
nginx -c "$run/nginx.conf" -p "$run" &
echo "Serving $site at http://127.0.0.1:$port/"
wait
