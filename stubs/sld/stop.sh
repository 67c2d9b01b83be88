#!/usr/bin/env bash
# Stops the landscape server (SLD) stand-in started by start.sh on the given port.
port="${1:-48890}"
if [ -f "/tmp/sld-standin-$port.pid" ]; then kill "$(cat "/tmp/sld-standin-$port.pid")" 2>/dev/null || true; rm -f "/tmp/sld-standin-$port.pid"; fi
