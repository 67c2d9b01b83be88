#!/usr/bin/env bash
# Loopback stand-in for SQL Server: prepares the local PostgreSQL, builds and starts/stops the TDS stand-in.
#   bash stubs/sqlserver/standin.sh start|stop|status
# Settings: standin.json (TDS port, PostgreSQL connection). Run files (pid, log, build output): /tmp/sqlserver-standin.
# STANDIN_TRACE=1 in the environment of "start" logs each rewritten statement.
# Installs nothing: needs the Debian packages postgresql (cluster may be down) and the .NET SDK.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
run="${STANDIN_RUN:-/tmp/sqlserver-standin}"
pidf="$run/standin.pid"; log="$run/standin.log"
conf="$here/standin.json"
port=$(sed -n 's/.*"Port": *\([0-9]*\).*/\1/p' "$conf")
pgconn=$(sed -n 's/.*"Postgres": *"\([^"]*\)".*/\1/p' "$conf")
get() { echo "$pgconn" | tr ';' '\n' | sed -n "s/^$1=//p"; }
pgport=$(get Port); pguser=$(get Username); pgpass=$(get Password)

answers() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else sudo -n -u postgres "$@"; fi; }

start_pg() {
  if ! answers "$pgport"; then
    local line ver name
    line=$(pg_lsclusters -h | awk -v p="$pgport" '$3 == p {print; exit}')
    if [ -z "$line" ]; then
      ver=$(ls /usr/lib/postgresql | sort -V | tail -1)
      pg_createcluster -p "$pgport" "$ver" main >/dev/null 9>&-
      line=$(pg_lsclusters -h | awk -v p="$pgport" '$3 == p {print; exit}')
    fi
    read -r ver name _ <<<"$line"
    pg_ctlcluster "$ver" "$name" start 9>&-   # daemons must not keep the script lock
    echo "$ver $name" >"$run/pg-started"
    for _ in $(seq 60); do answers "$pgport" && break; sleep 0.5; done
  fi
  as_pg psql -p "$pgport" -qtAX -d postgres -c "DO \$\$ BEGIN
      IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = '$pguser') THEN CREATE ROLE \"$pguser\" LOGIN SUPERUSER PASSWORD '$pgpass';
      ELSE ALTER ROLE \"$pguser\" LOGIN SUPERUSER PASSWORD '$pgpass'; END IF; END \$\$;" >/dev/null
}

running() { [ -f "$pidf" ] && kill -0 "$(cat "$pidf")" 2>/dev/null; }

mkdir -p "$run"
exec 9>"$run/script.lock"; flock -w 300 9   # one start/stop at a time (tests of several projects may call this together)

case "${1:-start}" in
  start)
    start_pg
    if ! running && answers "$port"; then   # started by this script but its pid file was lost: adopt it
      p=$(pgrep -f -x "dotnet $run/bin/SqlServerStandIn.dll .*" | head -1 || true); [ -n "$p" ] && echo "$p" >"$pidf"
    fi
    stale=$(find "$here" -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$run/bin/SqlServerStandIn.dll" 2>/dev/null | head -1 || true)
    if running && answers "$port" && [ -z "$stale" ]; then echo "SQL Server stand-in already running on 127.0.0.1:$port"; exit 0; fi
    if running; then kill "$(cat "$pidf")"; for _ in $(seq 50); do running || break; sleep 0.1; done; fi   # sources changed: rebuild
    dotnet build "$here/SqlServerStandIn.csproj" -c Release -nologo -v q -o "$run/bin" >"$run/build.log" 2>&1 9>&- || { cat "$run/build.log"; exit 1; }
    nohup dotnet "$run/bin/SqlServerStandIn.dll" "$conf" >"$log" 2>&1 9>&- &
    echo $! >"$pidf"
    for _ in $(seq 100); do answers "$port" && break; running || break; sleep 0.2; done
    { running && answers "$port"; } || { echo "SQL Server stand-in did not start; see $log"; cat "$log"; exit 1; }
    echo "SQL Server stand-in on 127.0.0.1:$port (pid $(cat "$pidf"), log $log)";;
  stop)
    if running; then kill "$(cat "$pidf")"; fi
    rm -f "$pidf"
    # the PostgreSQL cluster is stopped again only when this script started it
    if [ -f "$run/pg-started" ]; then read -r ver name <"$run/pg-started"; pg_ctlcluster "$ver" "$name" stop || true; rm -f "$run/pg-started"; fi
    echo "SQL Server stand-in stopped";;
  status)
    if running && answers "$port"; then echo "running (pid $(cat "$pidf"))"; else echo "stopped"; exit 1; fi;;
  *) echo "usage: $0 start|stop|status" >&2; exit 2;;
esac
