#!/usr/bin/env bash
# Starts the landscape server (SLD) stand-in on 127.0.0.1 (port, user, password: arguments or defaults).
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
port="${1:-48890}"; user="${2:-sld}"; password="${3:-Stand1n!}"
if [ -f "/tmp/sld-standin-$port.pid" ] && kill -0 "$(cat "/tmp/sld-standin-$port.pid")" 2>/dev/null; then exit 0; fi
nohup /usr/bin/python3 "$here/sld.py" "$port" "$user" "$password" >/tmp/sld-standin-$port.log 2>&1 &
echo $! >"/tmp/sld-standin-$port.pid"
for _ in $(seq 300); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && exit 0; sleep 0.1; done
echo "SLD stand-in did not start" >&2; exit 1
