#!/usr/bin/env bash
# Runs the xunit tests under Mono against the site, started from a copy of the web root with a
# fresh copy of the seeded database, and prints "N passed, N failed". Run ./build.sh first.
#   ./test.sh [xunit.console options, e.g. -class RaldaDor.Tests.StartTests]   environment: TEST_PORT (default 8090)
set -uo pipefail
here=$(cd "$(dirname "$0")" && pwd)
port=${TEST_PORT:-8090}
work=$(mktemp -d /tmp/raldador-test.XXXXXX)
site="$work/site"

mkdir -p "$site"
(cd "$here/RaldaDor.Web" && tar cf - --exclude=./obj --exclude=./App_Data .) | (cd "$site" && tar xf -)
mkdir -p "$site/App_Data"
sqlite3 "$site/App_Data/RaldaDorApp.db" < "$here/RaldaDor.DAL/RaldaDorApp.sql"

export RALDADOR_URL="http://127.0.0.1:$port" RALDADOR_SITE="$site"
# The mail tests read the messages the SMTP stand-in stores in RALDADOR_MAIL; they stop and start
# it with RALDADOR_MAIL_SH (RUN_DIR names this run's pid file).
export RALDADOR_MAIL="$work/mail" RALDADOR_MAIL_SH="$here/mail.sh"
stop() { RUN_DIR="$work/run" "$here/stop.sh"; RUN_DIR="$work/run" "$here/mail.sh" stop; rm -rf "$work"; }
trap stop EXIT
# When the stand-in cannot start (port 587 taken, say), only the mail tests fail.
RUN_DIR="$work/run" "$here/mail.sh" start "$work/mail" || echo "no SMTP stand-in: the mail tests will fail" >&2
# Started without a locale, as in a bare container: start.sh itself has to give the server UTF-8.
if ! env -u LANG -u LC_ALL -u LC_CTYPE WEB_ROOT="$site" RUN_DIR="$work/run" "$here/start.sh" "$port"; then
  tail -50 "$work/run/fastcgi.log"
  echo "0 passed, 1 failed"
  exit 1
fi

packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
RUN_DIR="$work/run" LD_LIBRARY_PATH="$here/tests/bin" MONO_IOMAP=all mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  "$here/tests/bin/RaldaDor.Tests.dll" -noshadow -xml "$work/results.xml" "$@"

summary=$(python3 - "$work/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    a = ET.parse(sys.argv[1]).getroot().find("assembly")
    total, passed = int(a.get("total")), int(a.get("passed"))
    print(passed, total - passed - int(a.get("skipped")))
except Exception:
    print(0, 1)
PY
)
set -- $summary
echo "$1 passed, $2 failed"
[ "$2" = 0 ] && [ "$1" -gt 0 ]
