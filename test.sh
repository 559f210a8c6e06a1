#!/bin/sh
# Builds the solution and runs every test under Mono (inside xvfb-run when there is no display).
set -e
cd "$(dirname "$0")"
dotnet build melveLia.slnx -c Debug -nologo -v q
RUNNER="$(dotnet nuget locals global-packages -l | sed 's/^[^:]*: *//')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
cd tests/bin/Debug/net48
if [ -z "$DISPLAY" ]; then
  exec xvfb-run -a -s "-screen 0 1280x1024x24" mono "$RUNNER" tests.dll -parallel none "$@"
fi
exec mono "$RUNNER" tests.dll -parallel none "$@"
