#!/usr/bin/env bash
# Builds everything (All.slnx) and runs the xunit tests under Mono.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build All.slnx -nologo -v q -clp:NoSummary
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
log=$(mktemp)
# Mono now and then aborts (SIGABRT) while unloading the tests' app domain, after the last test and
# before the summary: such a run is repeated once.
for attempt in 1 2; do
    status=0
    MONO_IOMAP=all xvfb-run -a mono "$runner" bin/tests/Tests.dll -parallel none -noshadow | tee "$log" || status=$?
    if [ "$status" -le 128 ]; then break; fi
done
# The closing line in the plain form: N passed, N failed.
awk '/Total: / { gsub(",", ""); for (i = 1; i <= NF; i++) { if ($i == "Total:") t += $(i+1); if ($i == "Failed:") f += $(i+1); if ($i == "Errors:") e += $(i+1); if ($i == "Skipped:") k += $(i+1) } }
     END { printf "%d passed, %d failed\n", t - f - e - k, f + e }' "$log"
rm -f "$log"
exit $status
