#!/usr/bin/env bash
# Starts the HTTP proxy stand-in (the customer's web proxy that the agent's proxy settings name):
# Debian tinyproxy on 127.0.0.1:<port> (default 48875), loopback clients only, CONNECT to any port;
# with a user and password (letters and digits) as 2nd/3rd arguments it asks for them (basic
# authentication). Needs the Debian package tinyproxy.
set -euo pipefail
port="${1:-48875}"; run="/tmp/proxy-standin-$port"
if [ -f "$run/pid" ] && kill -0 "$(cat "$run/pid")" 2>/dev/null; then exit 0; fi
mkdir -p "$run"
{
  echo "Port $port"; echo "Listen 127.0.0.1"; echo "Allow 127.0.0.1"; echo "Timeout 60"; echo "MaxClients 20"
  echo "LogLevel Info"; echo "LogFile \"$run/tinyproxy.log\""
  if [ $# -ge 3 ]; then echo "BasicAuth $2 $3"; fi
} >"$run/tinyproxy.conf"
if [ "$(id -u)" = 0 ]; then echo "User nobody" >>"$run/tinyproxy.conf"; echo "Group nogroup" >>"$run/tinyproxy.conf"; chmod 777 "$run"; fi
nohup tinyproxy -d -c "$run/tinyproxy.conf" >"$run/out.log" 2>&1 &
echo $! >"$run/pid"
for _ in $(seq 50); do (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && exit 0; sleep 0.1; done
echo "Proxy stand-in did not start" >&2; cat "$run/out.log" >&2; exit 1
