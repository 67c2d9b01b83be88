#!/usr/bin/env bash
# Builds every project of the solution, starts the loopback stand-ins (stubs/standins.sh) and runs all
# tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
export TDSPORT=1433   # FreeTDS (ODBC) reaches the SQL Server stand-in on its port
dotnet build BELTARIA.sln -nologo -v q
bash stubs/standins.sh start
# one test assembly at a time: several of them share the stand-ins' databases and WebDAV folders; the SQL Server
# stand-in starts afresh for each, as databases other assemblies dropped or left behind can outlive its caches
failed=0
for proj in $(dotnet sln BELTARIA.sln list | grep '^tests/.*\.csproj$'); do
  bash stubs/sqlserver/standin.sh stop >/dev/null; bash stubs/sqlserver/standin.sh start >/dev/null
  dotnet test "$proj" --no-build -nologo || failed=1
done
exit $failed
