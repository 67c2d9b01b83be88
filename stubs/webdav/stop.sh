#!/usr/bin/env bash
# Stops the loopback WebDAV server started by start.sh.
set -euo pipefail
run="${WEBDAV_RUN:-/tmp/webdav-standin}"
if [ -f "$run/webdav.conf" ] && [ -f "$run/httpd.pid" ]; then
  apache2 -f "$run/webdav.conf" -k stop || true
fi
echo "WebDAV stand-in stopped"
