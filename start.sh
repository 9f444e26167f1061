#!/usr/bin/env bash
# Builds and starts the updater with this machine's stand-ins (see README).
# Usage: ./start.sh [SourceMod folder]   (default: bin/Debug/net48/sourcemods)
set -e
cd "$(dirname "$0")"
dotnet build -nologo -v q public_updater.csproj
source stubs/env.sh --data stubs/data   # its own arguments, not the SourceMod folder
sourcemods=$(realpath -m "${1:-$out/sourcemods}")
mkdir -p "$sourcemods" "$HOME/.mono/registry/CurrentUser/software/valve/steam"
echo "<values><value name=\"SourceModInstallPath\" type=\"string\">$sourcemods</value></values>" \
  > "$HOME/.mono/registry/CurrentUser/software/valve/steam/values.xml"
cd "$out"
exec mono public_updater.exe
