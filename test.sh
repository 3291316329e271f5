#!/bin/bash
# Builds everything and runs all tests under Mono inside Xvfb (for the forms): one test process per part (a folder
# of tests/), since WinForms under Mono keeps one UI thread per process. Extra arguments go to xunit.console.
set -o pipefail
cd "$(dirname "$0")"
dotnet build StandardPecker.slnx -nologo -v q || exit 1
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
log=$(mktemp)
status=0
for part in $(ls -d tests/*/ | xargs -n1 basename | grep -vE '^(bin|obj)$'); do
    timeout 900 xvfb-run -a mono --debug "$runner" tests/bin/Debug/StandardPecker.Tests.dll -noshadow \
        -namespace "StandardPecker.Tests.$part" "$@" | tee -a "$log" || status=1
done
# the plain closing line: "N passed, N failed"
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" |
    awk '{t+=$1; e+=$2; f+=$3; s+=$4} END {print t-e-f-s " passed, " e+f " failed, " s " skipped"}'
exit $status
