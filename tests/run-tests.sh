#!/usr/bin/env bash
# Builds the solution (Release) and runs the tests with the xunit console runner under mono.
set -u
cd "$(dirname "$0")/.."
dotnet build -c Release VpxConfigurator.slnx -nologo -v q || exit 1
# the serial line's helper (stubs/ptyshim), preloaded into mono
gcc -shared -fPIC -o stubs/ptyshim/ptyshim.so stubs/ptyshim/ptyshim.c -ldl || exit 1
shim=$PWD/stubs/ptyshim/ptyshim.so
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
cd tests/VpxConfigurator.Tests/bin/Release/net48
# a home of its own: the user information and the log of this run only
HOME=$(mktemp -d) VPX_IP=127.0.0.1 LD_PRELOAD=$shim xvfb-run -a mono "$runner" VpxConfigurator.Tests.dll -noshadow 2>&1 | tee /tmp/vpx-tests.log
rc=${PIPESTATUS[0]}
totals=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' /tmp/vpx-tests.log | tail -1 | tr -dc '0-9 ' | tr -s ' ')
set -- $totals
[ $# -eq 4 ] || { echo "0 passed, 1 failed"; exit 1; }
echo "$(($1 - $2 - $3 - $4)) passed, $(($2 + $3)) failed"
[ "$rc" -eq 0 ] && [ $(($2 + $3)) -eq 0 ]
