#!/usr/bin/env bash
# Builds everything, starts what the tests need (./start.sh), runs all tests, and stops it again.
set -uo pipefail
root=$(cd "$(dirname "$0")" && pwd)
cd "$root"
./stop.sh > /dev/null 2>&1
./start.sh || { ./stop.sh; exit 1; }
service_config=001_MeltalixLorriRiaDocumentService/App.config
export LORRIRIA_WEB_URL="http://127.0.0.1:$(grep -o 'listen 127.0.0.1:[0-9]*' 002_MeltalixLorriRiaDocumentWeb/nginx.conf | cut -d: -f2)/"
export LORRIRIA_SERVICE="127.0.0.1:$(grep -o 'key="Port" value="[0-9]*"' "$service_config" | grep -o '[0-9]*"$' | tr -d '"')"
export LORRIRIA_DB=$(grep -o 'connectionString="[^"]*"' "$service_config" | head -1 | cut -d'"' -f2)
tests=tests/Meltalix.LorriRia.Document.Tests/bin/Debug/net48
mono "$tests/xunit/xunit.console.exe" "$tests/Meltalix.LorriRia.Document.Tests.dll" -noappdomain -noshadow -parallel none "$@"
status=$?
./stop.sh
exit $status
