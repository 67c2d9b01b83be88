#!/usr/bin/env bash
# Stops the HTTP proxy stand-in (tinyproxy) started by start.sh on the given port.
port="${1:-48875}"; run="/tmp/proxy-standin-$port"
if [ -f "$run/pid" ]; then kill "$(cat "$run/pid")" 2>/dev/null || true; rm -f "$run/pid"; fi
