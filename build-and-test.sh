#!/usr/bin/env bash
# Builds every part of the solution and runs all tests under Mono (and Xvfb, for the WinForms tests).
set -euo pipefail
cd "$(dirname "$0")"
out=tests/bin/Release/net48
# The tests start from the program's empty database, made anew by the build.
rm -f "$out/ViaView.mdb"
dotnet build ViaView.slnx -c Release -nologo -v q
export MONO_IOMAP=all
# The runner sits beside the tests, so that the program's code finds its database beside the "exe".
cp "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net472/* "$out/"
# Mono keeps the program's registry and its file dialog's history (the names typed and opened in
# earlier runs) under HOME; the tests get a HOME of their own, so each run starts as on a new machine.
# The dialog opens in its last folder, or else in Desktop, when the folder it is given is gone.
test_home=$(mktemp -d)
mkdir "$test_home/Desktop"
set +e
# The windows under test read the runner's first argument as a file to open. The runner moves into
# the tests' folder before the tests run, so a name relative to the folder above names no file
# there, and each window starts with none open, as a plain start does.
(cd "$out/.." && HOME="$test_home" xvfb-run -a mono net48/xunit.console.exe net48/TalveTor.Tests.dll -noshadow) | tee /tmp/viaview-tests.txt
status=${PIPESTATUS[0]}
rm -rf "$test_home"
set -e
summary=$(grep -E 'Total: [0-9]+' /tmp/viaview-tests.txt | tail -n 1)
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
echo "tests: $((total - failed)) passed, $((failed + errors)) failed"
exit $status
