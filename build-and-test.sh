#!/usr/bin/env bash
# Builds every project of the solution, starts the loopback stand-ins (stubs/standins.sh) and runs all
# tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
export TDSPORT=1433   # FreeTDS (ODBC) reaches the SQL Server stand-in on its port
# The stand-ins and the tests' agents listen on ports 48790-48999, inside Linux's range of ephemeral ports. They are
# reserved, so that no client connection of the run is given one: a connection that held the agent's net.tcp port
# made its listener fail to open with "Address already in use" in a CI run.
echo 48790-48999 > /proc/sys/net/ipv4/ip_local_reserved_ports
dotnet build BELTARIA.sln -nologo -v q
bash stubs/standins.sh start
# one test assembly at a time: several of them share the stand-ins' databases and WebDAV folders. Each runs in a
# process group of its own (timeout's), bounded: a test hanging 10 minutes is named and its host ended (blame), a
# whole run ends after 20; when it fails, what the group still holds (the fixture's agent processes) is killed.
# Each has a display of its own (xvfb-run), as the studio's WinForms dialogs need one.
failed=0
# Mono (6.8, arm64) now and then dies under a test host, mostly with SIGSEGV while it unloads the tests' AppDomain
# after the last test (a thread aborted in native code exits through pthread_exit, whose unwinder crashes): a project
# whose host crashed while none of its tests failed is run once more, and that run must pass whole.
log=$(mktemp)
for proj in $(dotnet sln BELTARIA.sln list | grep '^tests/.*\.csproj$'); do
  for attempt in 1 2; do
    timeout -k 30s 20m xvfb-run -a dotnet test "$proj" --no-build -nologo --blame-hang-timeout 10m --blame-hang-dump-type none >"$log" 2>&1 & group=$!
    if wait $group; then cat "$log"; break; fi
    cat "$log"
    kill -KILL -- "-$group" 2>/dev/null || true
    if [ $attempt = 2 ] || ! grep -q "Test host process crashed" "$log" || grep -q "\[FAIL\]" "$log"; then failed=1; break; fi
    echo "The test host crashed: $proj runs once more."
  done
done
exit $failed
