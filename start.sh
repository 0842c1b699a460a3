#!/usr/bin/env bash
# Builds everything, then starts MariaDB (own data folder under .run/, schema loaded), the document
# service and the web front (fastcgi-mono-server4 behind nginx), all on loopback, and prints the web
# address. The ports come from the settings: 001's App.config and 002's nginx.conf. ./stop.sh stops them.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
cd "$root"
run="$root/.run"
mkdir -p "$run"
export MONO_IOMAP=all

service_config=Meltalix.LorriRia.Document.Service/App.config
connection=$(grep -o 'connectionString="[^"]*"' "$service_config" | head -1)
setting() { echo "$connection" | grep -o "$1=[^;\"]*" | cut -d= -f2; }
db_port=$(setting Port); db_name=$(setting Database); db_user=$(setting Uid); db_password=$(setting Pwd)
service_port=$(grep -o 'key="Port" value="[0-9]*"' "$service_config" | grep -o '[0-9]*"$' | tr -d '"')
web_port=$(grep -o 'listen 127.0.0.1:[0-9]*' Meltalix.LorriRia.Document.Web/nginx.conf | cut -d: -f2)
fastcgi_port=$(grep -o 'fastcgi_pass 127.0.0.1:[0-9]*' Meltalix.LorriRia.Document.Web/nginx.conf | cut -d: -f2)

wait_port() { for _ in $(seq 1 "$2"); do (echo > "/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0; sleep 1; done; echo "nothing listens on port $1" >&2; return 1; }

if [ "${SKIP_BUILD:-}" != 1 ]; then
  dotnet build Meltalix.LorriRia.Document.slnx -nologo -v q
fi

# MariaDB with its own data folder.
if [ ! -d "$run/mysql" ]; then
  mariadb-install-db --no-defaults --datadir="$run/mysql" --user=root --auth-root-authentication-method=socket > "$run/mysql-install.log"
fi
mariadbd --no-defaults --datadir="$run/mysql" --user=root --bind-address=127.0.0.1 --port="$db_port" \
  --socket="$run/mysql.sock" --pid-file="$run/mysql.pid" --log-error="$run/mysql.log" &
wait_port "$db_port" 60
mariadb --no-defaults -S "$run/mysql.sock" -uroot < Meltalix.LorriRia.Document.Service/schema.sql
mariadb --no-defaults -S "$run/mysql.sock" -uroot -e "CREATE USER IF NOT EXISTS '$db_user'@'127.0.0.1' IDENTIFIED BY '$db_password'; GRANT ALL ON \`$db_name\`.* TO '$db_user'@'127.0.0.1';"

# The document service.
mono Meltalix.LorriRia.Document.Service/bin/Debug/net48/Meltalix.LorriRia.Document.Service.exe > "$run/service.log" 2>&1 &
echo $! > "$run/service.pid"
wait_port "$service_port" 60

# The web front.
fastcgi-mono-server4 /applications=/:"$root/Meltalix.LorriRia.Document.Web/" /socket=tcp:127.0.0.1:"$fastcgi_port" > "$run/web.log" 2>&1 &
echo $! > "$run/web.pid"
wait_port "$fastcgi_port" 60
mkdir -p "$run/nginx-body" "$run/nginx-fastcgi" "$run/nginx-proxy"
nginx -p "$root/" -c "$root/Meltalix.LorriRia.Document.Web/nginx.conf"
wait_port "$web_port" 30
# The first request starts the web application.
curl -s -o /dev/null --max-time 300 "http://127.0.0.1:$web_port/swagger/docs/v1" || true
# The addresses, for the tests (test.sh reads them).
cat > "$run/addresses.env" <<ADDRESSES
export LORRIRIA_WEB_URL="http://127.0.0.1:$web_port/"
export LORRIRIA_SERVICE="127.0.0.1:$service_port"
export LORRIRIA_DB="$(echo "$connection" | cut -d'"' -f2)"
ADDRESSES
echo "LorriRia document web front: http://127.0.0.1:$web_port/"
