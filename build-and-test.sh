#!/usr/bin/env bash
# Builds the library, the server and the tests, then runs the tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build MinoLix.sln -nologo -v:q -clp:NoSummary
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
export MONO_IOMAP=all
cd tests/MinoLix.Tests/bin
status=0
# the form tests open windows: without a display the run gets a virtual one (Debian package xvfb)
display=""
[ -n "${DISPLAY:-}" ] || display="xvfb-run -a"
$display mono "$runner" MinoLix.Tests.dll -noshadow -parallel none | tee ../../TestResults.log || status=$?
# the plain closing line: passed and failed counts of the run
sed -nE 's/.*Total: ([0-9]+), Errors: ([0-9]+), Failed: ([0-9]+), Skipped: ([0-9]+).*/\1 \2 \3 \4/p' ../../TestResults.log |
  awk '{print "tests: " ($1 - $3 - $4) " passed, " ($2 + $3) " failed, " $4 " skipped"}'
exit $status
