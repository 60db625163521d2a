#!/usr/bin/env bash
# Installs, builds and runs all tests: under mono, on an Xvfb display of their own, with HOME
# in a scratch folder and a time limit over the whole run.
set -eo pipefail
cd "$(dirname "$0")/.."
bash scripts/install.sh
bash stubs/printer.sh
dotnet build tests/FaceProfiler.Tests/FaceProfiler.Tests.csproj -nologo -v q -clp:ErrorsOnly
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
# The stand-in printer writes each job into the printing user's own home.
export PDF_DIR="$(getent passwd "$(id -un)" | cut -d: -f6)/PDF"
scratch=$(mktemp -d)
display=:$((90 + RANDOM % 100))
Xvfb "$display" -screen 0 1024x768x24 -nolisten tcp >/dev/null 2>&1 &
xvfb=$!
trap 'kill $xvfb 2>/dev/null; rm -rf "$scratch"' EXIT
sleep 1
status=0
HOME="$scratch" DISPLAY="$display" MONO_IOMAP=all timeout 1200 \
  mono "$runner" tests/FaceProfiler.Tests/bin/Debug/net48/FaceProfiler.Tests.dll -noshadow -xml "$scratch/results.xml" \
  | grep -v "^Depth=" || status=$?
if [ -f "$scratch/results.xml" ]; then
  total=$(grep -o '<assembly [^>]*' "$scratch/results.xml" | grep -o ' total="[0-9]*"' | grep -o '[0-9]*')
  failed=$(grep -o '<assembly [^>]*' "$scratch/results.xml" | grep -o ' failed="[0-9]*"' | grep -o '[0-9]*')
  errors=$(grep -o '<assembly [^>]*' "$scratch/results.xml" | grep -o ' errors="[0-9]*"' | grep -o '[0-9]*')
  skipped=$(grep -o '<assembly [^>]*' "$scratch/results.xml" | grep -o ' skipped="[0-9]*"' | grep -o '[0-9]*')
  echo "tests: $((total - failed - skipped)) passed, $((failed + errors)) failed"
fi
exit $status
