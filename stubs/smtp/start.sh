#!/usr/bin/env bash
# SMTP stand-in: Debian python3-aiosmtpd (run by /usr/bin/python3, the Debian interpreter) on 127.0.0.1 (port: argument, default 48825), no authentication,
# no TLS; every message it accepts is stored in the maildir given as second argument
# (default /tmp/smtp-standin/mail).
set -euo pipefail
port="${1:-48825}"; maildir="${2:-/tmp/smtp-standin/mail}"
mkdir -p "$(dirname "$maildir")"
pidf="/tmp/smtp-standin-$port.pid"
if [ -f "$pidf" ] && kill -0 "$(cat "$pidf")" 2>/dev/null; then
  # one left running by an earlier run (another checkout) may store into another maildir: it gives way
  tr '\0' '\n' <"/proc/$(cat "$pidf")/cmdline" | grep -qxF "$maildir" && exit 0
  bash "$(dirname "$0")/stop.sh" "$port"
  for _ in $(seq 50); do (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null || break; sleep 0.1; done
fi
nohup /usr/bin/python3 -m aiosmtpd -n -l "127.0.0.1:$port" -c aiosmtpd.handlers.Mailbox "$maildir" >"/tmp/smtp-standin-$port.log" 2>&1 &
echo $! >"$pidf"
for _ in $(seq 50); do (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && exit 0; sleep 0.1; done
echo "SMTP stand-in did not start" >&2; exit 1
