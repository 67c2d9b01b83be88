#!/usr/bin/env bash
# Builds every project of the solution, starts the loopback stand-ins (stubs/standins.sh) and runs all
# tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
export TDSPORT=1433   # FreeTDS (ODBC) reaches the SQL Server stand-in on its port
dotnet build BELTARIA.sln -nologo -v q
bash stubs/standins.sh start
# one test assembly at a time: several of them share the stand-ins' databases and WebDAV folders
dotnet test BELTARIA.sln --no-build -nologo -m:1
