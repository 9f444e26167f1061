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
trap 'pkill -f "stubs/server.py"; rm -rf "$work"' EXIT
xvfb-run -a -s "-screen 0 1024x768x24" dotnet test --no-build tests/public_updater.Tests.csproj "$@"
