#!/bin/bash
# Builds everything and runs all tests under Mono (inside Xvfb for the forms).
set -e
cd "$(dirname "$0")"
dotnet build StandardPecker.slnx -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48*/xunit.console.exe | head -1)
xvfb-run -a mono "$runner" tests/bin/Debug/StandardPecker.Tests.dll -noshadow "$@"
