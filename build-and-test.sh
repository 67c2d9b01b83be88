#!/usr/bin/env bash
# Builds every project of the solution and runs all tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build BELTARIA.sln -nologo -v q
dotnet test BELTARIA.sln --no-build -nologo
