#!/usr/bin/env bash
# The web API stand-ins (webapi-server.py) behind Debian's apache2: one name-based vhost on 443
# (certificate from certs.sh) and one on 80 for all the host names it answers, proxied to its port.
#   webapi-server.sh start | stop    (setup: config and server only, for symelor-server.sh's start)
# Its state (tokens, Galvonex links) is kept in $WEBAPI_DATA, by default /tmp/symelor-webapi.
set -euo pipefail
HERE=$(cd "$(dirname "$0")" && pwd)
DATA=${WEBAPI_DATA:-/tmp/symelor-webapi}
PORT=${WEBAPI_PORT:-8302}
CERTS=${CERT_DIR:-/tmp/symelor-certs}
CONF=/etc/apache2/sites-available/symelor-webapi.conf

listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

setup() {
  bash "$HERE/certs.sh" >/dev/null
  mkdir -p "$DATA"
  names=$(python3 "$HERE/webapi-server.py" --hosts)
  ssl="SSLEngine on
  SSLCertificateFile $CERTS/server.crt
  SSLCertificateKeyFile $CERTS/server.key"
  for port in 443 80; do
    cat <<EOF
<VirtualHost *:$port>
  ServerName ${names%% *}
  ServerAlias ${names#* }
  $([ $port = 443 ] && echo "$ssl")
  ProxyPreserveHost On
  ProxyPass / http://127.0.0.1:$PORT/
</VirtualHost>
EOF
  done > "$CONF"
  a2enmod -q ssl proxy proxy_http >/dev/null
  a2ensite -q symelor-webapi >/dev/null
  if ! listening "$PORT"; then
    setsid python3 "$HERE/webapi-server.py" "$DATA" "$PORT" </dev/null >"$DATA/log" 2>&1 &
    echo $! > "$DATA/pid"
  fi
  for i in $(seq 50); do listening "$PORT" && return 0; sleep 0.2; done
  echo "webapi-server: not answering" >&2; return 1
}

start() {
  setup
  if [ -f /var/run/apache2/apache2.pid ] && kill -0 "$(cat /var/run/apache2/apache2.pid)" 2>/dev/null; then
    apache2ctl graceful 2>&1 | grep -v AH00558 || true
  else
    apache2ctl start 2>&1 | grep -v AH00558 || true
  fi
  for i in $(seq 50); do listening 443 && listening 80 && return 0; sleep 0.2; done
  echo "webapi-server: apache not answering" >&2; return 1
}

stop() {
  [ -f "$DATA/pid" ] && kill "$(cat "$DATA/pid")" 2>/dev/null; rm -f "$DATA/pid"
}

case "${1:-}" in
  start) start ;;
  setup) setup ;;
  stop) stop ;;
  *) echo "usage: $0 start|setup|stop" >&2; exit 2 ;;
esac
