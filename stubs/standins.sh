#!/usr/bin/env bash
# Starts (or stops) the loopback stand-ins the tests and programs need: the SQL Server stand-in over
# PostgreSQL, the ODBC driver entry for it, and the WebDAV server. Installs nothing (see .ci/run).
# Usage: bash stubs/standins.sh start|stop
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
action="${1:-start}"
bash "$here/sqlserver/standin.sh" "$action"
if [ "$action" = start ]; then bash "$here/odbc/start.sh"; fi
bash "$here/webdav/$action.sh"
