#!/usr/bin/env bash
# Builds the whole solution and runs every test under Mono with xunit's net48 console runner.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build EterniaCrystal.sln -c Release
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/RenneTix.Tests/bin/Release/net48/RenneTix.Tests.dll \
    tests/EterniaCrystal.Tests/bin/Release/net48/EterniaCrystal.Tests.dll
