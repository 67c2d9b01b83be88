#!/usr/bin/env bash
# Starts the vendor backend (support hub SOAP service) stand-in on https://127.0.0.1:<port>/
# (port, user, password: arguments or defaults) with a self-signed certificate made here by openssl
# for localhost and this machine's name, which the first start adds to Mono's trust store of the
# user (~/.config/.mono/new-certs/Trust), as a real backend's certificate is trusted through its issuer.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
port="${1:-48870}"; user="${2:-supporthub}"; password="${3:-Stand1n!}"
pidf="/tmp/supporthub-standin-$port.pid"; cert="/tmp/supporthub-standin-$port.pem"
if [ -f "$pidf" ] && kill -0 "$(cat "$pidf")" 2>/dev/null; then exit 0; fi
if [ ! -f "$cert" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=127.0.0.1" -addext "subjectAltName=DNS:localhost,DNS:$(hostname),IP:127.0.0.1" \
    -keyout "$cert" -out "$cert.crt" >/dev/null 2>&1
  cat "$cert.crt" >>"$cert"
  trust="$HOME/.config/.mono/new-certs/Trust"; hash="$(openssl x509 -subject_hash -noout -in "$cert.crt")"; n=0
  mkdir -p "$trust"; while [ -e "$trust/$hash.$n" ]; do n=$((n + 1)); done
  cp "$cert.crt" "$trust/$hash.$n"
fi
nohup /usr/bin/python3 "$here/supporthub.py" "$port" "$user" "$password" "$cert" >"/tmp/supporthub-standin-$port.log" 2>&1 &
echo $! >"$pidf"
for _ in $(seq 50); do (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && exit 0; sleep 0.1; done
echo "SupportHub stand-in did not start" >&2; cat "/tmp/supporthub-standin-$port.log" >&2; exit 1
