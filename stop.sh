#!/usr/bin/env bash
# Stops what start.sh started.
root=$(cd "$(dirname "$0")" && pwd)
run="$root/.run"
[ -f "$run/nginx.pid" ] && nginx -p "$root/" -c "$root/Meltalix.LorriRia.Document.Web/nginx.conf" -s stop 2>/dev/null
for name in web service mysql; do
  [ -f "$run/$name.pid" ] && kill "$(cat "$run/$name.pid")" 2>/dev/null
  rm -f "$run/$name.pid"
done
sleep 2
exit 0
