#!/usr/bin/env bash
# Builds the program and starts it on the current $DISPLAY.
set -e
cd "$(dirname "$0")/.."
bash scripts/install.sh
bash stubs/printer.sh
dotnet build src/FaceProfiler.csproj -nologo -v q -clp:ErrorsOnly
cd src/bin/Debug/net48
MONO_IOMAP=all exec mono FaceProfiler.exe
