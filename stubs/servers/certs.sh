#!/usr/bin/env bash
# Local test CA and one server certificate for the host names the programs name, trusted by the
# system and by Mono (cert-sync). The names are pointed at this machine in /etc/hosts. Idempotent.
set -euo pipefail
DIR=${CERT_DIR:-/tmp/symelor-certs}
NAMES="localhost cloud.example dev-server.example update-server.example
  api.nacfield.com api.wagri2.net catalogue.dataspace.copernicus.eu cds.geospace.jp cyberjapandata.gsi.go.jp
  identity.dataspace.copernicus.eu maps.gsi.go.jp msearch.gsi.go.jp mt1.google.com services.sentinel-hub.com
  sh.dataspace.copernicus.eu tile.googleapis.com tile.openstreetmap.jp www.finds.jp"  # the last 14: webapi-server.py --hosts
mkdir -p "$DIR"; cd "$DIR"
if [ ! -f ca.crt ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=SYMELOR local test CA" \
    -keyout ca.key -out ca.crt 2>/dev/null
fi
# The certificate covers every name asked for so far: a copy with fewer names adds none and drops none.
have=$(cat names 2>/dev/null || true)
if [ ! -f server.crt ] || [ -n "$(for n in $NAMES; do echo " $have " | grep -q " $n " || echo "$n"; done)" ]; then
  NAMES=$(echo $have $NAMES | tr ' ' '\n' | sort -u | tr '\n' ' ')
  san=$(for n in $NAMES; do printf 'DNS:%s,' "$n"; done)IP:127.0.0.1
  openssl req -newkey rsa:2048 -nodes -subj "/CN=localhost" -keyout server.key -out server.csr 2>/dev/null
  printf 'subjectAltName=%s\nbasicConstraints=CA:FALSE\nextendedKeyUsage=serverAuth\n' "$san" > ext.cnf
  openssl x509 -req -in server.csr -CA ca.crt -CAkey ca.key -CAcreateserial -days 825 \
    -extfile ext.cnf -out server.crt 2>/dev/null
  echo $NAMES > names
fi
if ! cmp -s ca.crt /usr/local/share/ca-certificates/symelor-test-ca.crt; then
  cp ca.crt /usr/local/share/ca-certificates/symelor-test-ca.crt
  update-ca-certificates >/dev/null 2>&1
  cert-sync --quiet /etc/ssl/certs/ca-certificates.crt >/dev/null 2>&1 || cert-sync /etc/ssl/certs/ca-certificates.crt >/dev/null
fi
for n in $NAMES; do
  [ "$n" = localhost ] && continue
  grep -qE "^127\.0\.0\.1[[:space:]]+$n\$" /etc/hosts || echo "127.0.0.1 $n" >> /etc/hosts
done
echo "$DIR"
