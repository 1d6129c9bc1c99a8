#!/usr/bin/env bash
# Stops what ./start.sh started, by the pids it wrote.   environment: RUN_DIR (default .run)
here=$(cd "$(dirname "$0")" && pwd)
run=${RUN_DIR:-$here/.run}
for name in nginx fastcgi; do
  if [ -f "$run/$name.pid" ]; then
    kill "$(cat "$run/$name.pid")" 2>/dev/null || true
    rm -f "$run/$name.pid"
  fi
done
