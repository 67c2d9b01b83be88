#!/usr/bin/env bash
# Starts the loopback WebDAV server (Debian apache2 + mod_dav, config webdav.conf) on
# 127.0.0.1:${WEBDAV_PORT:-48880}, share root /, user "webdav" password "Stand1n!".
# Run files (config, root folder, logs, lock db, latency.lua): ${WEBDAV_RUN:-/tmp/webdav-standin}.
# Needs the Debian packages apache2 and apache2-utils.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
run="${WEBDAV_RUN:-/tmp/webdav-standin}"
port="${WEBDAV_PORT:-48880}"
answers() { (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; }
if [ -f "$run/httpd.pid" ] && kill -0 "$(cat "$run/httpd.pid")" 2>/dev/null && answers; then
  echo "WebDAV stand-in already running on 127.0.0.1:$port"; exit 0
fi
mkdir -p "$run/root"
cp "$here/latency.lua" "$run/latency.lua"
htpasswd -cb "$run/htpasswd" webdav 'Stand1n!' >/dev/null 2>&1
user=""
if [ "$(id -u)" = 0 ]; then
  # apache2 started as root serves as www-data, which then owns the share and the lock db
  user="User www-data
Group www-data"
  chown -R www-data:www-data "$run/root"; chown www-data:www-data "$run"
  chmod 755 "$run"
fi
awk -v run="$run" -v port="$port" -v user="$user" '{ gsub("@RUN@", run); gsub("@PORT@", port); sub("@USER@", user); print }' \
  "$here/webdav.conf" >"$run/webdav.conf"
apache2 -f "$run/webdav.conf" -k start
for _ in $(seq 50); do answers && break; sleep 0.2; done
answers || { echo "WebDAV stand-in did not start; see $run/error.log"; cat "$run/error.log" 2>/dev/null; exit 1; }
echo "WebDAV stand-in on http://127.0.0.1:$port/ (user webdav)"
