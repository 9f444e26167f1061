#!/usr/bin/env bash
# Builds the updater and its tests, and runs the tests under Xvfb against the update server stand-in,
# which serves a copy of stubs/data (some tests change its settings), with a HOME of their own (the
# SourceMod folder lives in Mono's registry there).
set -e
cd "$(dirname "$0")/.."
dotnet build -nologo -v q tests/public_updater.Tests.csproj
work=$(mktemp -d)
export STUB_DATA="$work/data" DOTNET_CLI_HOME="$HOME" HOME="$work"
cp -r stubs/data "$STUB_DATA"
pkill -f "stubs/server.py" || true
source stubs/env.sh --data "$STUB_DATA"
n=99; while [ -e /tmp/.X$n-lock ]; do n=$((n + 1)); done
Xvfb :$n -screen 0 1024x768x24 -nolisten tcp >/dev/null 2>&1 &
xvfb=$!
trap 'kill $xvfb; pkill -f "stubs/server.py"; rm -rf "$work"' EXIT
for i in $(seq 300); do [ -e /tmp/.X11-unix/X$n ] && break; sleep 0.1; done
[ -e /tmp/.X11-unix/X$n ] || { echo "Xvfb :$n did not start within 30 s: tests not run"; exit 1; }
DISPLAY=:$n dotnet test --no-build tests/public_updater.Tests.csproj "$@"
