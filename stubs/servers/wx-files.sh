#!/usr/bin/env bash
# The weather files on the local SYMELOR server: @@WX/authenticationKey.txt (the WAGRI key Wagri.cs reads),
# @@WX/HalexUser.txt (ALL: every user gets the HALEX weather, Options.WHFlg) and /fertDB.enc (the fertiliser
# table of the fertiliser-effect tab, in the KeyProviderDLL stand-in's own encoding).
#   wx-files.sh [KEY [halex]]      (KEY: the authKey; WAGRI_AUTHKEY of webapi-server.py, where set, must match)
set -euo pipefail
DATA=${SYMELOR_DATA:-/tmp/symelor-dav}
mkdir -p "$DATA/dav/@@WX"
printf %s "${1:-${WAGRI_AUTHKEY:-local-wagri-key}}" > "$DATA/dav/@@WX/authenticationKey.txt"
if [ "${2:-}" = halex ]; then echo ALL > "$DATA/dav/@@WX/HalexUser.txt"; else rm -f "$DATA/dav/@@WX/HalexUser.txt"; fi
# Rows: place, kind, name, new, then NitroElutionAlgorism's 17 numbers: coated N %, k, U, B (release), B (decay), S,
# fast N %, k, B, slow N %, k, B, covered N %, k, B, extra N, (unused).
python3 - "$DATA/dav/fertDB.enc" <<'EOF'
import base64, sys
rows = ["水田,化成,速効性化成,0,0,0,0,0,0,1,100,0.45,70000,0,0,0,0,0,0,0,0",
        "水田,被覆,被覆尿素100日,0,100,0.05,30,70000,70000,8,0,0,0,0,0,0,0,0,0,0,0",
        "水田,緩効,緩効性複合,0,0,0,0,0,0,1,40,0.4,70000,60,0.04,60000,0,0,0,0,0",
        "水田,被覆,シグモイド被覆,0,0,0,0,0,0,1,0,0,0,0,0,0,100,0.02,80000,0,0"]
b = bytearray("\r\n".join(rows).encode())
for i in range(len(b)):  # the stand-in's easyEncrypt: each byte XOR (0x5C + 37 i), as base64
    b[i] ^= (0x5C + 37 * i) & 0xFF
open(sys.argv[1], "w").write(base64.b64encode(bytes(b)).decode())
EOF
chown -R www-data:www-data "$DATA/dav/@@WX" "$DATA/dav/fertDB.enc"
