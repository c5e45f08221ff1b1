#!/usr/bin/env bash
# Starts the Material Manager (MaterialManager.exe) under Mono, with the data-service stand-in
# (stubs/DataService, seeded from its seed.xml) on a free 127.0.0.1 port; under Xvfb when there is
# no display. Builds both first when needed; installs Mono and Xvfb from Debian when missing.
# The stand-in stops when the program exits.
set -u
cd "$(dirname "$0")"
sudo=""; [ "$(id -u)" = 0 ] || sudo="sudo"
need=""
command -v mono >/dev/null || need="$need mono-complete"
command -v Xvfb >/dev/null || need="$need xvfb"
if [ -n "$need" ]; then
  $sudo apt-get update -qq && DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -qq $need >/dev/null
fi
for project in MaterialManager/MaterialManager.csproj stubs/DataService/DataService.csproj; do
  dotnet build "$project" -c Release -nologo -v q || exit 1
done
pids=""
trap 'kill $pids 2>/dev/null' EXIT
if [ -z "${DISPLAY:-}" ]; then
  n=97; while [ -e /tmp/.X11-unix/X$n ] || [ -e /tmp/.X$n-lock ]; do n=$((n + 1)); done
  Xvfb :$n -screen 0 1280x1024x24 >/dev/null 2>&1 & pids="$pids $!"
  export DISPLAY=:$n; sleep 1
  echo "No display: the Material Manager runs on Xvfb display $DISPLAY."
fi
export MONO_IOMAP=all
port=8089; while (echo >/dev/tcp/127.0.0.1/$port) 2>/dev/null; do port=$((port + 1)); done
mono stubs/DataService/bin/Release/net48/DataService.exe --port $port & pids="$pids $!"
mono MaterialManager/bin/Release/net48/MaterialManager.exe "$@"
