#!/usr/bin/env bash
# PoultryFarmManager: builds the site and starts it on http://127.0.0.1:8080/ behind nginx, with
# fastcgi-mono-server4 running the pages and MariaDB (in MSSQL mode, standing in for SQL Server) the data.
#   bash run.sh start   serves the site until stopped; its data stays in .data/
#   bash run.sh test    starts the same servers on a fresh database, runs the tests against them, stops them
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD
web=$root/src/WebPoultryFarmManager
case "${1:-}" in
    start) run=$root/.data ;;
    test) run=$(mktemp -d /tmp/poultryfarm.XXXXXX) ;;
    *) echo "usage: bash run.sh start|test" >&2; exit 2 ;;
esac
mkdir -p "$run/nginx"

pids=()
stop() {
    for pid in "${pids[@]}"; do kill "$pid" 2>/dev/null || true; done
    for pid in "${pids[@]}"; do wait "$pid" 2>/dev/null || true; done
    if [ "$1" = test ]; then rm -rf "$run"; fi
}
trap "stop $1" EXIT

dotnet build "$web/WebPoultryFarmManager.csproj" -nologo -v q

db="mariadb --no-defaults --socket=$run/mariadb.sock -u root"
if [ ! -d "$run/db" ]; then
    mariadb-install-db --no-defaults --user=root --datadir="$run/db" --auth-root-authentication-method=normal > "$run/mariadb-install.log"
fi
mariadbd --no-defaults --user=root --datadir="$run/db" --socket="$run/mariadb.sock" --pid-file="$run/mariadb.pid" \
    --port=3307 --bind-address=127.0.0.1 --sql-mode=MSSQL --lower-case-table-names=1 \
    --character-set-server=utf8mb4 --log-error="$run/mariadb.log" &
pids+=($!)
for _ in $(seq 60); do $db -e "SELECT 1" > /dev/null 2>&1 && break; sleep 1; done
$db -e "CREATE DATABASE IF NOT EXISTS PoultryFarmManager"
$db PoultryFarmManager < src/PoultryFarmManager.ComponentLayer/PoultryFarmManager.ComponentLayer/PoultryFarmManager.sql

fastcgi-mono-server4 /applications=/:"$web" /socket=tcp:127.0.0.1:9000 > "$run/fastcgi.log" 2>&1 &
pids+=($!)

cat > "$run/nginx/nginx.conf" <<CONF
user root;
daemon off;
pid $run/nginx/nginx.pid;
error_log $run/nginx/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run/nginx;
    fastcgi_temp_path $run/nginx;
    proxy_temp_path $run/nginx;
    server {
        listen 127.0.0.1:8080;
        root $web;
        location = / { return 302 /Home/Home.aspx; }
        location / {
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
nginx -c "$run/nginx/nginx.conf" -p "$run/nginx" &
pids+=($!)

# The first request compiles the pages: wait for the start page.
for _ in $(seq 120); do curl -sf -o /dev/null http://127.0.0.1:8080/Home/Home.aspx && break; sleep 1; done

if [ "$1" = start ]; then
    echo "PoultryFarmManager is serving http://127.0.0.1:8080/ (Ctrl+C stops it)"
    wait "${pids[0]}"
else
    dotnet test tests/PoultryFarmManager.Tests/PoultryFarmManager.Tests.csproj -nologo
fi
