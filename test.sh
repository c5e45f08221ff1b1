#!/usr/bin/env bash
# Builds Enterprise.sln and runs the xunit tests under Mono (Xvfb when there is no display).
# Installs Mono and Xvfb from Debian when they are missing. Prints "N passed, M failed" last.
set -u
cd "$(dirname "$0")"
sudo=""; [ "$(id -u)" = 0 ] || sudo="sudo"
need=""
command -v mono >/dev/null || need="$need mono-complete"
command -v Xvfb >/dev/null || need="$need xvfb"
if [ -n "$need" ]; then
  $sudo apt-get update -qq && DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -qq $need >/dev/null
fi
if ! dotnet build Enterprise.sln -c Release -nologo -v q; then
  echo "0 passed, 1 failed"; exit 1
fi
if [ -z "${DISPLAY:-}" ]; then
  n=97; while [ -e /tmp/.X11-unix/X$n ] || [ -e /tmp/.X$n-lock ]; do n=$((n + 1)); done
  Xvfb :$n -screen 0 1280x1024x24 >/dev/null 2>&1 & xvfb=$!
  trap 'kill $xvfb 2>/dev/null' EXIT
  export DISPLAY=:$n; sleep 1
fi
export MONO_IOMAP=all
# The program's per-user files (service address, layouts, error log) go to a new folder each run.
rm -rf test-output/config; export XDG_CONFIG_HOME="$PWD/test-output/config"
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
mkdir -p test-output; rm -f test-output/results.xml
timeout 2400 mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/Enterprise.Tests/bin/Release/net48/Enterprise.Tests.dll -noshadow -appdomains denied -xml test-output/results.xml "$@"
rc=$?
count() { grep -o "$1=\"[0-9]*\"" test-output/results.xml 2>/dev/null | head -1 | tr -dc 0-9; }
passed=$(count passed); failed=$(count failed); errors=$(count errors)
failed=$(( ${failed:-1} + ${errors:-0} ))
echo "${passed:-0} passed, $failed failed"
[ "$rc" = 0 ] && [ "$failed" = 0 ]
