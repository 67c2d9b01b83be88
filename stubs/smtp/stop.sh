#!/usr/bin/env bash
# Stops the SMTP stand-in started by start.sh on the given port.
port="${1:-48825}"; pidf="/tmp/smtp-standin-$port.pid"
if [ -f "$pidf" ]; then kill "$(cat "$pidf")" 2>/dev/null || true; rm -f "$pidf"; fi
