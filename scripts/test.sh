#!/usr/bin/env bash
# Builds the panel and its tests, and runs the tests (xunit 2.9.3) under Mono.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/tests/UID02169A.Tests.csproj" -c Release -o "$root/tests/bin/out" -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" "$root/tests/bin/out/UID02169A.Tests.dll" "$@"
