#!/usr/bin/env bash
# Stand-in for the SYMELOR server on this machine: Debian's apache2 on 443 for cloud.example and
# dev-server.example (certificate from certs.sh) serving a WebDAV tree with Basic auth, and
# proxying /@api/ to api-server.py. Writes its own config and enables the modules (idempotent).
#   symelor-server.sh start | stop | adduser NAME PASSWORD
# The data folder (DAV tree, user list, API state) is $SYMELOR_DATA, by default /tmp/symelor-dav.
set -euo pipefail
HERE=$(cd "$(dirname "$0")" && pwd)
DATA=${SYMELOR_DATA:-/tmp/symelor-dav}
API_PORT=${SYMELOR_API_PORT:-8301}
CERTS=${CERT_DIR:-/tmp/symelor-certs}
CONF=/etc/apache2/sites-available/symelor.conf

listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

adduser() {  # a user folder with its trash, and the user in the sign-in list (DAV checks it too, dav-check.py)
  mkdir -p "$DATA/dav/$1/._trash_" "$DATA/api"
  # The cloud file dialog signs in with the name and password FileIO.SetupWebDav derives from the ID
  # (through the KeyProviderDLL stand-in's calc): those go into a second list.
  set -- "$1" "$2" $(python3 -c 'import hashlib,sys; u=sys.argv[1].replace("@","").replace(".","")[:20]
print(u, "pW_" + hashlib.sha256(u.encode()).hexdigest()[:20].replace("^","")[:11])' "$1")
  htpasswd -b -B $([ -f "$DATA/htpasswd-cloud" ] || echo -c) "$DATA/htpasswd-cloud" "$3" "$4" 2>/dev/null
  python3 "$HERE/api-server.py" "$DATA" adduser "$1" "$2"
  chown -R www-data:www-data "$DATA/dav/$1" "$DATA/api"
}

start() {
  bash "$HERE/certs.sh" >/dev/null
  mkdir -p "$DATA/dav/99" "$DATA/dav/@link" "$DATA/dav/@@worksheet/★ワークシート例" "$DATA/api" \
    "$DATA/dav/@@ZMan/@GrpCommon" "$DATA/dav/@@ZMan/@Oneway" "$DATA/dav/@@ZMan/@Business" "$DATA/dav/@@xarvio/users2/access_record" \
    "$DATA/dav/@@receive" "$DATA/dav/@@transmit" "$DATA/dav/@@Galvonex/UserTokenBackup/BackUp"
  for f in @GrpCommon/grpDB.csv @Oneway/onewayDB.csv @Business/bizDB.csv; do
    touch "$DATA/dav/@@ZMan/$f"
  done
  grep -q '^common:' "$DATA/htpasswd-cloud" 2>/dev/null || adduser common '<COMMON_PASSWORD>'  # the code's common account
  chown -R www-data:www-data "$DATA/dav" "$DATA/api"
  cat > "$CONF" <<EOF
<VirtualHost *:443>
  ServerName cloud.example
  ServerAlias dev-server.example
  DefineExternalAuth symelor pipe "/usr/bin/python3 $HERE/dav-check.py $DATA"
  SSLEngine on
  SSLCertificateFile $CERTS/server.crt
  SSLCertificateKeyFile $CERTS/server.key
  DocumentRoot $DATA/dav
  ProxyPass /@api/ http://127.0.0.1:$API_PORT/@api/
  <Directory $DATA/dav>
    Dav On
    Options None
    DirectorySlash Off
    AllowOverride None
    AuthType Basic
    AuthName "SYMELOR"
    AuthBasicProvider external
    AuthExternal symelor
    Require valid-user
  </Directory>
  # A user's folder is his alone; folders starting with @ are shared, and /99/ (the latest version) is read by all.
  <LocationMatch "^/(?!@|99/)(?<owner>[^/]+)">
    Require expr "%{REMOTE_USER} == %{env:MATCH_OWNER}"
  </LocationMatch>
  # The fertiliser table, which the program reads without signing in.
  <Location /fertDB.enc>
    Require all granted
  </Location>
</VirtualHost>
EOF
  a2enmod -q ssl dav dav_fs proxy proxy_http headers auth_basic authn_file authz_user authnz_external >/dev/null
  a2ensite -q symelor >/dev/null
  if ! listening "$API_PORT"; then
    setsid runuser -u www-data -- sh -c 'echo $$ > "$1/api/pid"; exec python3 "$2/api-server.py" "$1" "$3"' sh "$DATA" "$HERE" "$API_PORT" \
      </dev/null >/dev/null 2>&1 &
  fi
  bash "$HERE/webapi-server.sh" setup  # the outside web APIs' stand-ins, on the same Apache
  if [ -f /var/run/apache2/apache2.pid ] && kill -0 "$(cat /var/run/apache2/apache2.pid)" 2>/dev/null; then
    apache2ctl graceful 2>&1 | grep -v AH00558 || true
  else
    apache2ctl start 2>&1 | grep -v AH00558 || true
  fi
  for i in $(seq 50); do
    listening 443 && listening "$API_PORT" && return 0
    sleep 0.2
  done
  echo "symelor-server: not answering" >&2; return 1
}

stop() {
  apache2ctl stop 2>/dev/null || true
  bash "$HERE/webapi-server.sh" stop
  [ -f "$DATA/api/pid" ] && kill "$(cat "$DATA/api/pid")" 2>/dev/null; rm -f "$DATA/api/pid"
}

case "${1:-}" in
  start) start ;;
  stop) stop ;;
  adduser) adduser "$2" "$3" ;;
  *) echo "usage: $0 start|stop|adduser NAME PASSWORD" >&2; exit 2 ;;
esac
