#!/usr/bin/env bash
# Builds every project of MMFAnalyzer.sln, then runs the xunit tests under Mono and prints "N passed, N failed".
# -noappdomain: Mono aborts when it unloads a test AppDomain that handed a COM callable wrapper (the plug-in's
# log callback) to native code.
set -uo pipefail
cd "$(dirname "$0")"
dotnet build MMFAnalyzer.sln -nologo -v q || exit 1
RUNNER="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
XML=$(mktemp --suffix=.xml)
timeout -k 10 900 mono "$RUNNER" tests/ScavAPI.Tests/bin/Debug/ScavAPI.Tests.dll -noshadow -noappdomain -xml "$XML"
rc=$?
passed=$(grep -o 'passed="[0-9]*"' "$XML" | head -1 | tr -dc 0-9)
failed=$(grep -o 'failed="[0-9]*"' "$XML" | head -1 | tr -dc 0-9)
echo "${passed:-0} passed, ${failed:-0} failed"
rm -f "$XML"
exit $rc
