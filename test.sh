#!/bin/bash
# Builds everything and runs all tests under Mono (inside Xvfb for the forms).
set -eo pipefail
cd "$(dirname "$0")"
dotnet build StandardPecker.slnx -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
log=$(mktemp)
status=0
xvfb-run -a mono --debug "$runner" tests/bin/Debug/StandardPecker.Tests.dll -noshadow "$@" | tee "$log" || status=$?
# the plain closing line: "N passed, N failed"
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" |
    awk '{print $1-$2-$3-$4 " passed, " $2+$3 " failed, " $4 " skipped"}'
exit $status
