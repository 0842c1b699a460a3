#!/usr/bin/env bash
# Builds everything, starts what the tests need (./start.sh), runs all tests, and stops it again.
set -uo pipefail
root=$(cd "$(dirname "$0")" && pwd)
cd "$root"
./stop.sh > /dev/null 2>&1
./start.sh || { ./stop.sh; exit 1; }
. .run/addresses.env
tests=tests/Meltalix.LorriRia.Document.Tests/bin/Debug/net48
mono "$tests/xunit/xunit.console.exe" "$tests/Meltalix.LorriRia.Document.Tests.dll" -noappdomain -noshadow -parallel none "$@"
status=$?
./stop.sh
exit $status
