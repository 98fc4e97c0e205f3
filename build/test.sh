#!/usr/bin/env bash
# Builds everything (All.slnx) and runs the xunit tests under Mono.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build All.slnx -nologo -v q -clp:NoSummary
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
MONO_IOMAP=all xvfb-run -a mono "$runner" bin/tests/Tests.dll -parallel none
