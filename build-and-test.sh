#!/usr/bin/env bash
# Builds every project of the solution, starts the loopback stand-ins (stubs/standins.sh) and runs all
# tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build BELTARIA.sln -nologo -v q
bash stubs/standins.sh start
dotnet test BELTARIA.sln --no-build -nologo
