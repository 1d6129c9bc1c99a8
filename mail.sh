#!/usr/bin/env bash
# Starts or stops the stand-in SMTP server (stubs/smtp/server.py) beside the site: STARTTLS on
# 127.0.0.1:587 with the certificate for localhost that ./install.sh made and trusted, AUTH with the
# account of settings row 1; each message it accepts becomes one JSON file in FOLDER.
#   ./mail.sh start [folder]   (default folder: .run/mail)        ./mail.sh stop
#   environment: RUN_DIR (default .run) holds mail.pid and mail.log
set -uo pipefail
here=$(cd "$(dirname "$0")" && pwd)
run=${RUN_DIR:-$here/.run}
cert_dir=/etc/raldador-smtp
pid_file="$run/mail.pid"

running() { [ -f "$pid_file" ] && kill -0 "$(cat "$pid_file")" 2>/dev/null; }

case "${1:-}" in
start)
  folder=${2:-$run/mail}
  mkdir -p "$run" "$folder"
  if running; then echo "the SMTP stand-in already runs (pid $(cat "$pid_file")); ./mail.sh stop first" >&2; exit 1; fi
  if [ ! -r "$cert_dir/localhost.key" ]; then echo "no certificate in $cert_dir: run ./install.sh" >&2; exit 1; fi
  log="$run/mail.log"
  touch "$log"
  from=$(($(wc -c < "$log") + 1))
  # Debian's python3, which has python3-aiosmtpd (another python3 may come first on the PATH).
  nohup /usr/bin/python3 "$here/stubs/smtp/server.py" "$folder" \
    --cert "$cert_dir/localhost.crt" --key "$cert_dir/localhost.key" >> "$log" 2>&1 &
  echo $! > "$pid_file"
  for _ in $(seq 1 50); do
    if tail -c +"$from" "$log" | grep -q '^listening'; then
      echo "SMTP stand-in on 127.0.0.1:587, messages in $folder"
      exit 0
    fi
    running || break
    sleep 0.2
  done
  tail -c +"$from" "$log" | tail -5 >&2
  echo "the SMTP stand-in did not start (is port 587 taken?); see $log" >&2
  kill "$(cat "$pid_file")" 2>/dev/null
  rm -f "$pid_file"
  exit 1
  ;;
stop)
  if [ -f "$pid_file" ]; then
    pid=$(cat "$pid_file")
    kill "$pid" 2>/dev/null
    for _ in $(seq 1 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
    rm -f "$pid_file"
  fi
  ;;
*)
  echo "usage: ./mail.sh start [folder] | ./mail.sh stop" >&2
  exit 2
  ;;
esac
