#!/usr/bin/env bash
# Starts the site on http://127.0.0.1:PORT/ (default 8080): fastcgi-mono-server4 runs the web root,
# nginx (own config and pid file) passes requests to it. Creates the database from the SQL file
# when it is missing. Run ./build.sh first; ./stop.sh stops what this started.
#   ./start.sh [port]    environment: WEB_ROOT (default RaldaDor.Web), RUN_DIR (default .run)
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
port=${1:-8080}
web=$(cd "${WEB_ROOT:-$here/RaldaDor.Web}" && pwd)
run=${RUN_DIR:-$here/.run}
mkdir -p "$run/tmp" "$web/App_Data"
run=$(cd "$run" && pwd)
fcgi_port=$((port + 1))

db="$web/App_Data/RaldaDorApp.db"
[ -f "$db" ] || sqlite3 "$db" < "$here/RaldaDor.DAL/RaldaDorApp.sql"

# Mono reads the request path in the locale's encoding, so the server runs under UTF-8 whatever the
# caller's locale is. ASP.NET shadow-copies bin/, so the native SQLite library is found through LD_LIBRARY_PATH.
LANG=C.UTF-8 LC_ALL=C.UTF-8 LD_LIBRARY_PATH="$web/bin" MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$web" \
  /socket=tcp:127.0.0.1:$fcgi_port > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"

cat > "$run/nginx.conf" <<CONF
$( [ "$(id -u)" = 0 ] && echo "user root;" )
worker_processes 1;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 256; }
http {
  access_log off;
  client_max_body_size 50m;
  client_body_temp_path $run/tmp/body;
  fastcgi_temp_path $run/tmp/fastcgi;
  proxy_temp_path $run/tmp/proxy;
  uwsgi_temp_path $run/tmp/uwsgi;
  scgi_temp_path $run/tmp/scgi;
  server {
    listen 127.0.0.1:$port;
    root $web;
    location / {
      fastcgi_pass 127.0.0.1:$fcgi_port;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_read_timeout 300s;
    }
  }
}
CONF
nginx -c "$run/nginx.conf" -p "$run" -g "daemon on;"

# The first request compiles the site; wait until it answers.
for _ in $(seq 1 180); do
  code=$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$port/Account/Login" || true)
  [ "$code" = 200 ] && break
  sleep 1
done
[ "$code" = 200 ] || { echo "the site did not start (HTTP $code); see $run/fastcgi.log" >&2; exit 1; }
echo "http://127.0.0.1:$port/"
