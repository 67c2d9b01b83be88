#!/usr/bin/env bash
# Installs the ODBC driver entry "SQL Server" (FreeTDS, see odbcinst.ini) into unixODBC's
# /etc/odbcinst.ini, once. Needs the Debian packages unixodbc and tdsodbc.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
if ! odbcinst -q -d -n "SQL Server" >/dev/null 2>&1; then
  odbcinst -i -d -f "$here/odbcinst.ini"
fi
