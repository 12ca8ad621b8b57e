#!/bin/sh
# Builds the three parts, the stand-ins of stubs/, the example and the tests, then runs the tests
# under Mono, with the forms under Xvfb and the quota stand-in on LD_LIBRARY_PATH.
set -e
cd "$(dirname "$0")"
gcc -shared -fPIC -O2 -Wall -o stubs/dskquota/libole32.so stubs/dskquota/dskquota.c
dotnet build VelletoHost.slnx
# The tests run in the folder where the stand-in of the service program is, as Setup does.
cd tests/bin/Debug/net48
LD_LIBRARY_PATH="$OLDPWD/stubs/dskquota" xvfb-run -a mono \
	"${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" Tests.dll
