#!/usr/bin/env bash
# Stops the vendor backend (support hub) stand-in started by start.sh on the given port.
port="${1:-48870}"; pidf="/tmp/supporthub-standin-$port.pid"
if [ -f "$pidf" ]; then kill "$(cat "$pidf")" 2>/dev/null || true; rm -f "$pidf"; fi
