#!/usr/bin/env bash
# Builds every part of the solution and runs all tests under Mono (and Xvfb, for the WinForms tests).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build ViaView.slnx -c Release -nologo -v q
export MONO_IOMAP=all
runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
set +e
xvfb-run -a mono "$runner" tests/bin/Release/net48/TalveTor.Tests.dll -noshadow | tee /tmp/viaview-tests.txt
status=${PIPESTATUS[0]}
set -e
summary=$(grep -E 'Total: [0-9]+' /tmp/viaview-tests.txt | tail -n 1)
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
echo "tests: $((total - failed)) passed, $((failed + errors)) failed"
exit $status
