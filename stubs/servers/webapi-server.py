#!/usr/bin/env python3
# Plain stand-ins for the outside web APIs SYMELOR calls, in one HTTP server that Apache proxies the
# host names to (webapi-server.sh); it picks the service by the Host header. Every answer is computed
# from the request: map tiles showing their z/x/y, WAGRI weather series and forecast, GSI address
# search, Galvonex (approvals, tokens, history workbooks, images), Copernicus/Sentinel Hub NDVI.
# Usage: webapi-server.py <state folder> <port>   (--hosts: the host names it answers)
import hashlib, io, json, math, os, re, secrets, struct, sys, threading, time, urllib.parse, zipfile, zlib
from datetime import date, datetime, timedelta
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

LIFE = {k: int(os.environ.get(k, v)) for k, v in dict(  # token lifetimes in seconds
    WAGRI_TOKEN_SECONDS=3600, NDVI_TOKEN_SECONDS=600, GOOGLE_SESSION_SECONDS=86400,
    GALVONEX_TOKEN_SECONDS=3600, GALVONEX_REFRESH_SECONDS=86400,
    GALVONEX_USER_TOKEN_SECONDS=3600, GALVONEX_USER_REFRESH_SECONDS=180 * 86400,
    GALVONEX_APPROVAL_SECONDS=3 * 86400).items()}
lock = threading.RLock()
STATE = {"tokens": {}, "links": [], "next_request": 1001, "calls": {}}  # kept in <state folder>/state.json
DOWNLOADS, SESSIONS = {}, {}


def save():
    with open(STATE_FILE + ".tmp", "w", encoding="utf-8") as f:
        json.dump(STATE, f, ensure_ascii=False)
    os.replace(STATE_FILE + ".tmp", STATE_FILE)


def h(*a):  # a deterministic 32-bit hash of the arguments
    return int.from_bytes(hashlib.md5(":".join(map(str, a)).encode()).digest()[:4], "big")


def issue(kind, life, **kw):  # a token kept until it expires (Google's per-tile sessions only in memory)
    tok, now = secrets.token_urlsafe(24), time.time()
    with lock:
        store = SESSIONS if kind == "google" else STATE["tokens"]
        for old in [k for k, v in store.items() if v["exp"] < now]:
            del store[old]
        store[tok] = dict(kind=kind, exp=now + life, **kw)
        store is SESSIONS or save()
    return tok


def valid(tok, kind):
    t = (SESSIONS if kind == "google" else STATE["tokens"]).get(tok or "")
    return t if t and t["kind"] == kind and t["exp"] > time.time() else None


def iso(t):
    return datetime.fromtimestamp(t).astimezone().isoformat(timespec="seconds")


def reply(code, obj, ctype="application/json; charset=utf-8"):
    if isinstance(obj, (dict, list)):
        obj = json.dumps(obj, ensure_ascii=False)
    return code, ctype, obj.encode() if isinstance(obj, str) else obj


# ---- pictures: a grid of coloured 8x8 blocks with lines of digits, as PNG or (DC-only) JPEG ----
FONT = ("111101101101111 010110010010111 111001111100111 111001111001111 101101111001001 "
        "111100111001111 111100111101111 111001001001001 111101111101111 111101111001111").split()


def grid(w, h_, lines, bg, fg):
    g = [[bg(c, r) for c in range(w)] for r in range(h_)]
    for i in range(w):
        g[0][i] = g[h_ - 1][i] = fg
    for r in range(h_):
        g[r][0] = g[r][w - 1] = fg
    top = (h_ - 6 * len(lines) + 1) // 2
    for n, text in enumerate(lines):
        x0, y0 = (w - 4 * len(text) + 1) // 2, top + 6 * n
        for k, ch in enumerate(text):
            for p, bit in enumerate(FONT[int(ch)]):
                if bit == "1":
                    g[y0 + p // 3][x0 + 4 * k + p % 3] = fg
    return g


def png(g):
    raw = b"".join(b"\0" + b"".join(bytes(c) * 8 for c in row) for row in g for _ in range(8))
    chunk = lambda t, d: struct.pack(">I", len(d)) + t + d + struct.pack(">I", zlib.crc32(t + d))
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", len(g[0]) * 8, len(g) * 8, 8, 2, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(raw)) + chunk(b"IEND", b""))


def jpeg(g):  # grey baseline JPEG, each 8x8 block one flat value (DC only)
    counts = [0, 1, 5, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0]  # the standard luminance DC table
    codes, code, k = {}, 0, 0
    for length, n in enumerate(counts, 1):
        for _ in range(n):
            codes[k] = format(code, "0%db" % length); code += 1; k += 1
        code <<= 1
    bits, pred = [], 0
    for row in g:
        for c in row:
            dc = round(0.299 * c[0] + 0.587 * c[1] + 0.114 * c[2]) - 128  # quantiser 8: coefficient/8
            diff, pred = dc - pred, dc
            cat = abs(diff).bit_length()
            bits += [codes[cat], format(diff if diff >= 0 else diff + (1 << cat) - 1, "0%db" % cat) if cat else "", "0"]
    s = "".join(bits)
    s += "1" * (-len(s) % 8)
    data = bytes(int(s[i:i + 8], 2) for i in range(0, len(s), 8)).replace(b"\xff", b"\xff\x00")
    seg = lambda m, d: b"\xff" + bytes([m]) + struct.pack(">H", len(d) + 2) + d
    return (b"\xff\xd8" + seg(0xE0, b"JFIF\0\1\1\0\0\1\0\1\0\0") + seg(0xDB, b"\0" + b"\x08" * 64)
            + seg(0xC0, struct.pack(">BHHBBBB", 8, len(g) * 8, len(g[0]) * 8, 1, 1, 0x11, 0))
            + seg(0xC4, b"\0" + bytes(counts) + bytes(range(12))) + seg(0xC4, b"\x10\1" + b"\0" * 15 + b"\0")
            + seg(0xDA, b"\1\1\0\0\x3f\0") + data + b"\xff\xd9")


def picture(g, as_jpeg):
    return reply(200, jpeg(g) if as_jpeg else png(g), "image/jpeg" if as_jpeg else "image/png")


def tile_latlng(z, x, y):
    n = 2 ** z
    return math.degrees(math.atan(math.sinh(math.pi * (1 - 2 * y / n)))), x / n * 360 - 180


class Request:
    def __init__(self, method, url, headers, body):
        u = urllib.parse.urlsplit(url)
        self.method, self.path, self.headers, self.body = method, u.path, headers, body
        self.q = {k: v[0] for k, v in urllib.parse.parse_qs(u.query, keep_blank_values=True).items()}

    def json(self):
        try:
            return json.loads(self.body.decode("utf-8-sig") or "{}")
        except ValueError:
            return None

    def form(self):
        return {k: v[0] for k, v in urllib.parse.parse_qs(self.body.decode()).items()}

    def bearer(self):
        a = self.headers.get("Authorization", "")
        return a[7:].strip() if a.lower().startswith("bearer ") else ""


class Tiles:
    """The map providers' tile hosts: a tile drawn per request showing its z, x and y."""
    PATTERNS = [r"/xyz/(?P<layer>[^/]+)/(?P<z>\d+)/(?P<x>\d+)/(?P<y>\d+)\.(?P<ext>png|jpg)$",  # GSI
                r"/(?P<z>\d+)/(?P<x>\d+)/(?P<y>\d+)\.(?P<ext>png)$",  # OSM Japan
                r"/ws/tmc/1\.0\.0/(?P<layer>[^/]+)/(?P<z>\d+)/(?P<x>\d+)/(?P<y>\d+)\.(?P<ext>png)$",  # finds.jp
                r"/images/bing/(?P<layer>\w+)/(?P<z>\d+)/(?P<y>\d+)/(?P<x>\d+)$",  # NTT Geospace
                r"/vt/lyrs=(?P<layer>\w)&x=(?P<x>\d+)&y=(?P<y>\d+)&z=(?P<z>\d+)$",  # Google (mt1)
                r"/v1/2dtiles/(?P<z>\d+)/(?P<x>\d+)/(?P<y>\d+)$"]  # Google Map Tiles API

    def handle(self, rq, host):
        if host == "tile.googleapis.com" and rq.path == "/v1/createSession" and rq.method == "POST":
            body = rq.json()
            if not rq.q.get("key") or not body or not body.get("mapType"):
                return reply(400, {"error": {"code": 400, "message": "key and mapType are required"}})
            fmt = "jpeg" if body["mapType"] == "satellite" else "png"
            life = LIFE["GOOGLE_SESSION_SECONDS"]
            s = issue("google", life, mapType=body["mapType"], imageFormat=fmt)
            return reply(200, {"session": s, "expiry": str(int(time.time() + life)), "tileWidth": 256,
                               "tileHeight": 256, "imageFormat": fmt})
        if host == "tile.googleapis.com" and rq.path == "/tile/v1/viewport":
            if not valid(rq.q.get("session"), "google"):
                return reply(400, {"error": {"code": 400, "message": "invalid session"}})
            return reply(200, {"copyright": "Map data ©%d Google" % date.today().year, "maxZoomRects": []})
        m = next((m for m in (re.search(p, rq.path) for p in self.PATTERNS) if m), None)
        if not m or rq.method != "GET":
            return reply(404, "not found", "text/plain")
        d = m.groupdict()
        z, x, y = int(d["z"]), int(d["x"]), int(d["y"])
        if z > 24 or x >= 2 ** z or y >= 2 ** z:
            return reply(404, "no such tile", "text/plain")
        layer, as_jpeg = d.get("layer") or "", d.get("ext") == "jpg" or d.get("layer") in ("s", "y")
        if host == "cds.geospace.jp" and not rq.q.get("key"):
            return reply(403, "key required", "text/plain")
        if host == "tile.googleapis.com":
            s = valid(rq.q.get("session"), "google")
            if not s or not rq.q.get("key"):
                return reply(400, {"error": {"code": 400, "message": "invalid session"}})
            layer, as_jpeg = s["mapType"], s["imageFormat"] == "jpeg"
        c = h(host, layer)
        bg = (150 + c % 90, 150 + c // 90 % 90, 150 + c // 8100 % 90)
        return picture(grid(32, 32, [str(z), str(x), str(y)], lambda *_: bg, (40, 40, 40)), as_jpeg)


def temperature(lat, lng, d):
    """Daily mean, max and min (deg C) at a point: a seasonal curve by latitude plus a wobble by date."""
    o, doy = d.toordinal(), d.timetuple().tm_yday
    mean = 15.5 - 0.9 * (lat - 35) - (10 + 0.4 * (lat - 35)) * math.cos(2 * math.pi * (doy - 22) / 365.25)
    mean += 1.8 * math.sin(o * 0.9 + lng) + 0.9 * math.sin(o * 2.3 + lat)
    spread = 4 + 1.5 * math.sin(o * 1.7 + lat + lng)
    return round(mean, 1), round(mean + spread, 1), round(mean - spread, 1)


def rain(lat, lng, d):
    """Daily precipitation (mm) and the chance of rain (%): wetter in June-July and September."""
    doy = d.timetuple().tm_yday
    p = 0.28 + 0.12 * math.exp(-((doy - 180) / 25) ** 2) + 0.08 * math.exp(-((doy - 260) / 20) ** 2)
    cell = (int(lat * 120), int(lng * 80))
    r1, r2 = h("rain", cell, d) / 2 ** 32, h("amount", cell, d) / 2 ** 32
    return (round(-math.log(1 - r2) * 16 * (0.5 + p), 1) if r1 < p else 0.0), int(min(95, 100 * (p + 0.5 * (p - r1))) // 10 * 10 + 10)


class Wagri:
    """WAGRI: client-credential token, AMD mesh series (JSON) and the mesh forecast."""
    DATASETS = {"TMP_mea": 0, "TMP_max": 1, "TMP_min": 2, "APCPRA": None}

    def handle(self, rq, host):
        if rq.path == "/Token" and rq.method == "POST":
            f = rq.form()
            if f.get("grant_type") != "client_credentials" or not f.get("client_id") or not f.get("client_secret"):
                return reply(400, {"error": "invalid_client"})
            life = LIFE["WAGRI_TOKEN_SECONDS"]
            return reply(200, {"access_token": issue("wagri", life), "token_type": "bearer", "expires_in": life})
        if not valid(rq.headers.get("X-Authorization"), "wagri") or not rq.q.get("authKey") or \
                os.environ.get("WAGRI_AUTHKEY", rq.q["authKey"]) != rq.q["authKey"]:
            return reply(401, "Unauthorized", "text/plain")
        try:
            lat, lng = float(rq.q["latitude"]), float(rq.q["longitude"])
            assert 20 <= lat <= 46 and 122 <= lng <= 154
        except (KeyError, ValueError, AssertionError):
            return reply(400, "latitude/longitude outside the mesh area", "text/plain")
        if rq.path == "/wagri-mesh/weather/AMD":
            try:
                ds = rq.q["dataset"]
                assert ds in self.DATASETS and rq.q.get("userid") and rq.q.get("type") == "json"
                d0, d1 = date.fromisoformat(rq.q["startdate"]), date.fromisoformat(rq.q["enddate"])
                assert d0 <= d1 and (d1 - d0).days < 400
            except (KeyError, ValueError, AssertionError):
                return reply(400, "bad request: userid, dataset, type=json, startdate<=enddate (yyyy-MM-dd)", "text/plain")
            days = [d0 + timedelta(i) for i in range((d1 - d0).days + 1)]
            k = self.DATASETS[ds]
            vals = [temperature(lat, lng, d)[k] if k is not None else rain(lat, lng, d)[0] for d in days]
            base = date(1900, 1, 1)
            return reply(200, {"nodes": [{"name": "AMD", "leaves": [
                {"name": ds, "data": [[[v]] for v in vals]},
                {"name": "time", "data": [(d - base).days for d in days]},
                {"name": "lat", "data": [lat]}, {"name": "lon", "data": [lng]}]}]})
        if rq.path == "/wagri-mesh/weather/forecast":
            now, weekly, hourly = datetime.now(), [], []
            for i in range(8):
                d = now.date() + timedelta(i)
                mean, hi, lo = temperature(lat, lng, d)
                mm, prob = rain(lat, lng, d)
                code, name = self.sky(mm, prob, mean)
                weekly.append(dict(date=d.isoformat(), weather=name, weatherCode=code, tempMin=lo, tempMax=hi,
                                   rainProb=prob, wind=2 + h("wind", d) % 6, windDir=h("dir", d) % 9))
            for i in range(16):
                d, hour = now.date() + timedelta(i // 8), i % 8 * 3
                mean, hi, lo = temperature(lat, lng, d)
                mm, prob = rain(lat, lng, d)
                t = round(mean - (hi - lo) / 2 * math.cos(2 * math.pi * (hour - 2) / 24), 1)
                hourly.append(dict(hour=hour, weatherCode=self.sky(mm, prob, t)[0], temp=t, wind=1 + h("w", d, hour) % 6,
                                   windDir=h("d", d, hour) % 9, precip=round(mm / 8, 1),
                                   rainProb="-" if i < 8 and hour + 3 <= now.hour else prob))
            return reply(200, {"weekly": weekly, "threeHourly": hourly})
        return reply(404, "not found", "text/plain")

    @staticmethod
    def sky(mm, prob, temp):
        if mm > 0:
            return (400, "雪") if temp < 1 else (300, "雨")
        return (200, "くもり") if prob >= 40 else (100, "晴れ")


class Geocode:
    """GSI address search: a point in a box over Japan computed from the address text."""

    def handle(self, rq, host):
        q = rq.q.get("q", "").strip()
        if rq.path != "/address-search/AddressSearch":
            return reply(404, "not found", "text/plain")
        if not q:
            return reply(200, [])
        a, b = h("lat", q), h("lng", q)
        lat, lng = round(31.5 + 11.5 * a / 2 ** 32, 6), round(130.5 + 14.5 * b / 2 ** 32, 6)
        return reply(200, [{"geometry": {"coordinates": [lng, lat], "type": "Point"}, "type": "Feature",
                            "properties": {"addressCode": "", "title": q}}])


def xlsx(sheet, rows):
    """A one-sheet workbook (shared strings), every cell text."""
    strings, index, cells = [], {}, []
    col = lambda i: (col(i // 26 - 1) if i >= 26 else "") + chr(65 + i % 26)
    esc = lambda s: str(s).replace("&", "&amp;").replace("<", "&lt;").replace(">", "&gt;")
    for r, row in enumerate(rows, 1):
        cs = []
        for c, v in enumerate(row):
            if v is None or v == "":
                continue
            if v not in index:
                index[v] = len(strings)
                strings.append(v)
            cs.append('<c r="%s%d" t="s"><v>%d</v></c>' % (col(c), r, index[v]))
        cells.append('<row r="%d">%s</row>' % (r, "".join(cs)))
    ns = 'xmlns="http://schemas.openxmlformats.org/spreadsheetml/2006/main"'
    rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships"
    ct = "application/vnd.openxmlformats-officedocument.spreadsheetml."
    parts = {
        "[Content_Types].xml": '<Types xmlns="http://schemas.openxmlformats.org/package/2006/content-types">'
        '<Default Extension="rels" ContentType="application/vnd.openxmlformats-package.relationships+xml"/>'
        '<Default Extension="xml" ContentType="application/xml"/>'
        '<Override PartName="/xl/workbook.xml" ContentType="%ssheet.main+xml"/>'
        '<Override PartName="/xl/worksheets/sheet1.xml" ContentType="%sworksheet+xml"/>'
        '<Override PartName="/xl/styles.xml" ContentType="%sstyles+xml"/>'
        '<Override PartName="/xl/sharedStrings.xml" ContentType="%ssharedStrings+xml"/></Types>' % ((ct,) * 4),
        "_rels/.rels": '<Relationships xmlns="http://schemas.openxmlformats.org/package/2006/relationships">'
        '<Relationship Id="rId1" Type="%s/officeDocument" Target="xl/workbook.xml"/></Relationships>' % rel,
        "xl/workbook.xml": '<workbook %s xmlns:r="%s"><sheets><sheet name="%s" sheetId="1" r:id="rId1"/></sheets></workbook>'
        % (ns, rel, esc(sheet)),
        "xl/_rels/workbook.xml.rels": '<Relationships xmlns="http://schemas.openxmlformats.org/package/2006/relationships">'
        '<Relationship Id="rId1" Type="%s/worksheet" Target="worksheets/sheet1.xml"/>'
        '<Relationship Id="rId2" Type="%s/styles" Target="styles.xml"/>'
        '<Relationship Id="rId3" Type="%s/sharedStrings" Target="sharedStrings.xml"/></Relationships>' % ((rel,) * 3),
        "xl/styles.xml": '<styleSheet %s><fonts count="1"><font><sz val="11"/><name val="Calibri"/></font></fonts>'
        '<fills count="2"><fill><patternFill patternType="none"/></fill><fill><patternFill patternType="gray125"/></fill></fills>'
        '<borders count="1"><border><left/><right/><top/><bottom/><diagonal/></border></borders>'
        '<cellStyleXfs count="1"><xf numFmtId="0" fontId="0" fillId="0" borderId="0"/></cellStyleXfs>'
        '<cellXfs count="1"><xf numFmtId="0" fontId="0" fillId="0" borderId="0" xfId="0"/></cellXfs></styleSheet>' % ns,
        "xl/sharedStrings.xml": '<sst %s count="%d" uniqueCount="%d">%s</sst>'
        % (ns, len(strings), len(strings), "".join("<si><t>%s</t></si>" % esc(s) for s in strings)),
        "xl/worksheets/sheet1.xml": '<worksheet %s><sheetData>%s</sheetData></worksheet>' % (ns, "".join(cells))}
    buf = io.BytesIO()
    with zipfile.ZipFile(buf, "w", zipfile.ZIP_DEFLATED) as z:
        for name, text in parts.items():
            z.writestr(name, '<?xml version="1.0" encoding="UTF-8" standalone="yes"?>\n' + text)
    return buf.getvalue()


PLACES = [("北海道", "札幌市", 43.06, 141.35), ("宮城県", "仙台市", 38.27, 140.87), ("新潟県", "新潟市", 37.90, 139.02),
          ("茨城県", "つくば市", 36.08, 140.08), ("千葉県", "千葉市", 35.61, 140.12), ("静岡県", "静岡市", 34.98, 138.38),
          ("愛知県", "豊橋市", 34.77, 137.39), ("岡山県", "岡山市", 34.66, 133.93), ("福岡県", "久留米市", 33.32, 130.51),
          ("熊本県", "熊本市", 32.80, 130.71)]
CROPS = ("tomato cucumber strawberry eggplant cabbage broccoli hakusai lettuce negi chingensai komatsuna daikon kabu "
         "cauliflower kankitsu apple onion bareisho rice field vegetables").split()
DAMAGES = {1: ("病害", "うどんこ病 灰色かび病 べと病 炭疽病 軟腐病"), 2: ("虫害", "アブラムシ類 ハダニ類 アザミウマ類 コナジラミ類 ヨトウムシ類"),
           3: ("生理障害", "カルシウム欠乏 窒素過多 高温障害 日焼け 尻腐れ"), 4: ("その他", "薬害 雑草害 鳥獣害 風害 冠水")}
SCENES = ["農業（生産作業）", "農業（調査・試験）", "芝・緑地管理", "環境・災害調査", "営業・巡回管理", "まち探訪・レジャー"]
CLASSES = ["病害・生理障害", "害虫", "雑草", "作物の生育", "作業・圃場", "災害被害", "野生動物", "動物（レッドリスト掲載）",
           "昆虫・節足動物", "花・植物", "業務記録", "まち歩き・観光", "アウトドア"]


class Galvonex:
    """Galvonex: service token (/auth, /refresh, /stats) and the aiapp-link API. Each farmer link
    (request id, mail) is pending until the farmer answers through /api/aiapp-link/auth/answer (the
    stand-in's own stand-in for the mailed URL); a refusal stays, a disconnection stays."""
    ERR = {1004: "認証・認可申請が見つかりません", 1011: "リフレッシュ可能期限切れ", 1012: "トークンが無効です",
           1013: "連携が拒否されました", 1014: "レイミー連携解除済みのユーザー", 1015: "認証が完了していません"}

    def status(self, code=0, msg=None, http=200, **kw):
        return reply(http, dict(status={"code": code, "message": msg or self.ERR.get(code, "")}, **kw))

    def user_token(self, link):
        now = time.time()
        link.update(access=secrets.token_urlsafe(24), access_exp=now + LIFE["GALVONEX_USER_TOKEN_SECONDS"],
                    refresh=secrets.token_urlsafe(24), refresh_exp=now + LIFE["GALVONEX_USER_REFRESH_SECONDS"])
        return dict(access_token=link["access"], access_token_expires_in=LIFE["GALVONEX_USER_TOKEN_SECONDS"],
                    access_token_expires_on=iso(link["access_exp"]), refresh_token=link["refresh"],
                    refresh_token_expires_in=LIFE["GALVONEX_USER_REFRESH_SECONDS"], refresh_token_expires_on=iso(link["refresh_exp"]))

    def find(self, rid, mail):
        return next((l for l in STATE["links"] if l["request"] == rid and l["mail"] == mail), None)

    def refusal(self, link):  # why a link's token does not serve, or 0
        if link is None:
            return 1012
        if link["state"] in ("refused", "disconnected"):
            return 1013 if link["state"] == "refused" else 1014
        return 1015 if link["state"] == "pending" else 0

    def handle(self, rq, host):
        p, body = rq.path, rq.json() if rq.method == "POST" else {}
        if body is None:
            return self.status(1000, "リクエストが不正です", 400)
        with lock:
            if p == "/auth":
                if not body.get("access_id") or not body.get("access_key"):
                    return self.status(1001, "アクセスIDまたはアクセスキーが不正です", 401)
                return self.status(data=dict(token=issue("galvonex", LIFE["GALVONEX_TOKEN_SECONDS"]),
                                             refresh_token=issue("galvonex-refresh", LIFE["GALVONEX_REFRESH_SECONDS"])))
            if p == "/refresh":
                if not valid(body.get("refresh_token"), "galvonex-refresh"):
                    return self.status(1002, "リフレッシュトークンが無効です", 401)
                return self.status(data=dict(token=issue("galvonex", LIFE["GALVONEX_TOKEN_SECONDS"])))
            ans = p == "/api/aiapp-link/auth/answer" or p.startswith("/api/aiapp-link/download/")
            if not ans and not valid(rq.bearer(), "galvonex"):
                return self.status(1001, "認証トークンが無効です", 401)
            day = date.today().isoformat()
            STATE["calls"][day] = STATE["calls"].get(day, 0) + (p.startswith("/api/aiapp-link") and not ans)
            if p == "/stats":
                month = sum(v for k, v in STATE["calls"].items() if k[:7] == day[:7])
                return self.status(data={"apis": dict(api_name="aiapp-link", endpoint_path="/api/aiapp-link", daily_limit=1000,
                                                      daily_remaining_counts=1000 - STATE["calls"][day], monthly_limit=20000,
                                                      monthly_remaining_counts=20000 - month)})
            try:
                r = self.aiapp(rq, p, body)
            finally:
                save()
            return r or reply(404, "not found", "text/plain")

    def aiapp(self, rq, p, body):
        now = time.time()
        if p == "/api/aiapp-link/auth/request":
            rid, results = STATE["next_request"], []
            STATE["next_request"] += 1
            for mail in body.get("mail_addresses") or []:
                if not re.fullmatch(r"[^@\s,]+@[^@\s,]+\.[^@\s,]+", mail or ""):
                    results.append(dict(code="1003", message="メールアドレスが不正です", mail_address=mail, user_id=0))
                    continue
                link = dict(request=rid, mail=mail, user=h("user", mail) % 900000 + 100000, state="pending", sent=now,
                            service=body.get("service_name", ""))
                STATE["links"].append(link)
                results.append(dict(code="0", message="", mail_address=mail, user_id=link["user"], token=self.user_token(link)))
            return self.status(auth_request_id=rid, results=results)
        if p == "/api/aiapp-link/auth/answer":  # the farmer's answer to the mailed URL
            link = self.find(int(rq.q.get("auth_request_id", "0") or 0), rq.q.get("mail_address"))
            if not link or link["state"] != "pending" or now > link["sent"] + LIFE["GALVONEX_APPROVAL_SECONDS"]:
                return reply(409, "この認証URLは使えません", "text/plain; charset=utf-8")
            link["state"] = "approved" if rq.q.get("approve", "true") == "true" else "refused"
            return reply(200, "承認しました" if link["state"] == "approved" else "拒否しました", "text/plain; charset=utf-8")
        if p == "/api/aiapp-link/auth/check":
            rid, results = body.get("auth_request_id"), []
            for mail in body.get("mail_addresses") or []:
                link = self.find(rid, mail)
                code = 1004 if link is None else {"refused": 1013, "disconnected": 1014}.get(link["state"], 0)
                results.append(dict(code=str(code), message=self.ERR.get(code, ""), mail_address_requested=mail,
                                    mail_address_current=mail, user_id=link["user"] if link else 0,
                                    authorized=bool(link and link["state"] == "approved"),
                                    expired=bool(link and link["state"] == "pending" and now > link["sent"] + LIFE["GALVONEX_APPROVAL_SECONDS"])))
            return self.status(auth_request_id=rid, results=results)
        if p == "/api/aiapp-link/auth/refresh":
            link = next((l for l in STATE["links"] if l.get("refresh") == body.get("refresh_token")), None)
            code = self.refusal(link) or (1011 if now > link["refresh_exp"] else 0)
            return self.status(code, result=self.user_token(link)) if code == 0 else self.status(code)
        if p == "/api/aiapp-link/auth/disconnect":
            link = self.find(body.get("auth_request_id"), body.get("mail_address"))
            if not link:
                return self.status(1004)
            link["state"] = "disconnected"
            return self.status()
        if p in ("/api/aiapp-link/histories/symelor", "/api/aiapp-link/recordhistories/symelor"):
            return self.histories(body, "record" in p)
        if p.startswith("/api/aiapp-link/download/"):
            data = DOWNLOADS.get(p.rsplit("/", 1)[1])
            return reply(200, data, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet") if data else None
        m = re.fullmatch(r"/api/aiapp-link/img(/record)?/(\d+)/(\d+)(_m|_t)?\.jpg", p)
        if m:
            link = next((l for l in STATE["links"] if l.get("access") == rq.headers.get("Authorization-AIApp")), None)
            code = self.refusal(link) or (1012 if now > link["access_exp"] or str(link["user"]) != m.group(2) else 0)
            if code:
                return self.status(code, http=403)
            w, hh = (32, 24) if m.group(4) else (80, 60)
            c = h(m.group(3))
            return picture(grid(w, hh, [m.group(2), m.group(3)], lambda x, y: (90 + (x * 5 + c) % 80, 140 + (y * 4) % 60, 60),
                                (250, 250, 250)), True)
        return None

    def histories(self, body, record):
        f, checks, rows = body.get("filter_condition") or {}, [], []
        now = datetime.now().astimezone()
        try:
            d1 = datetime.fromisoformat(f["period_to"]) if f.get("period_to") else now
            d0 = datetime.fromisoformat(f["period_from"]) if f.get("period_from") else d1 - timedelta(30)
        except ValueError:
            return self.status(1000, "期間の指定が不正です", 400)
        for tok in body.get("tokens") or []:
            link = next((l for l in STATE["links"] if tok and l.get("access") == tok), None)
            code = self.refusal(link) or (1012 if time.time() > link["access_exp"] else 0)
            checks.append(dict(code=code, message=self.ERR.get(code, "")))
            if code:
                continue
            uid, nick = link["user"], link["mail"].split("@")[0]
            pref, city, lat0, lng0 = PLACES[uid % len(PLACES)]
            day = d0.date()
            while day <= min(d1.date(), d0.date() + timedelta(366)):
                k = h(uid, day, record)
                day += timedelta(1)
                if k % 5:
                    continue
                lat, lng = lat0 + (k % 1000 - 500) / 16000, lng0 + (k // 1000 % 1000 - 500) / 16000
                when = datetime.combine(day - timedelta(1), datetime.min.time()).replace(hour=8 + k % 9).astimezone()
                poly = "Polygon((%s))" % ",".join("%.6f %.6f" % (lng + a, lat + b) for a, b in
                                                 ((-2e-4, -2e-4), (2e-4, -2e-4), (2e-4, 2e-4), (-2e-4, 2e-4), (-2e-4, -2e-4)))
                rid, path = k % 9000000 + 1000000, "/%d/%d" % (uid, k % 9000000 + 1000000)
                if record:
                    scene, cls, unsure = SCENES[k % 6], CLASSES[k // 7 % 13], k // 11 % 4 == 0
                    if (f.get("scenes") and scene not in f["scenes"]) or (f.get("classifications") and cls not in f["classifications"]) \
                            or (f.get("not_confident_only") and not unsure):
                        continue
                    rows.append([poly, rid, uid, nick, when.strftime("%Y/%m/%d %H:%M"), when.strftime("%Y/%m/%d"), scene, cls,
                                 cls, "", "", "", "", "あり" if unsure else "", "", "記録%d" % rid, pref, city, pref, city,
                                 "%.6f" % lat, "%.6f" % lng, path + ".jpg", path + "_m.jpg", path + "_t.jpg"])
                else:
                    method, crop, dmg, confirmed = 1 + k % 2, CROPS[k // 3 % len(CROPS)], 1 + k // 5 % 4, k // 13 % 3 > 0
                    if ((f.get("methods") and 0 not in f["methods"] and method not in f["methods"]) or
                            (f.get("crops") and crop not in f["crops"]) or (f.get("damages") and dmg not in f["damages"]) or
                            (f.get("include_drafts") is False and not confirmed)):
                        continue
                    kind, names = DAMAGES[dmg][0], DAMAGES[dmg][1].split()
                    names = names[k % 5:] + names[:k % 5]
                    rows.append([poly, rid, uid, nick, when.strftime("%Y/%m/%d %H:%M"), ("AI診断", "カルテ式診断")[method - 1], crop,
                                 kind, names[0] if confirmed else ""] + names + [pref, city, pref, city, "%.6f" % lat,
                                 "%.6f" % lng, path + ".jpg", path + "_m.jpg", path + "_t.jpg"])
        if not any(c["code"] == 0 for c in checks):
            return self.status(check_results=checks, url=None)
        titles = ("ID ユーザーID ユーザーニックネーム 記録日時 撮影日 利用シーン 分類 タグ サブタグ1 サブタグ2 選択された選択肢1 "
                  "選択された選択肢2 自信なし その他の説明 メモ 撮影地点の都道府県 撮影地点の市区町村 都道府県 市区町村 緯度 経度 "
                  "画像パス middle_path サムネイルパス" if record else
                  "ID ユーザーID ユーザーニックネーム 診断日時 診断方法 作物 タイプ 確定された診断名 結果1:名称 結果2:名称 結果3:名称 "
                  "結果4:名称 結果5:名称 撮影地点の都道府県 撮影地点の市区町村 診断地点の都道府県 診断地点の市区町村 緯度 経度 "
                  "image_path middle_path thumb_path").split()
        key = secrets.token_hex(8)
        DOWNLOADS[key] = xlsx("レイミー記録" if record else "レイミー診断",
                              [["__xl$gis__"] + ["c"] * len(titles), ["."] + titles] + [[str(v) for v in r] for r in rows])
        return self.status(check_results=checks, url="https://api.nacfield.com/api/aiapp-link/download/" + key)


def ndvi(lat, lng, day):
    """A deterministic NDVI field: field-sized waves over the land, scaled by the season."""
    f = 0.5 + 0.25 * math.sin(lat * 2 * math.pi / 0.004) * math.cos(lng * 2 * math.pi / 0.005) \
        + 0.1 * math.sin((lat + lng) * 2 * math.pi / 0.013)
    season = 0.55 + 0.4 * math.sin(2 * math.pi * (day.timetuple().tm_yday - 105) / 365.25)
    return max(-0.2, min(0.95, f * season))


class Ndvi:
    """Copernicus Data Space / Sentinel Hub: client-credential tokens, WMTS NDVI tiles, statistics."""
    REALM = {"identity.dataspace.copernicus.eu": "cdse", "sh.dataspace.copernicus.eu": "cdse",
             "catalogue.dataspace.copernicus.eu": "cdse", "services.sentinel-hub.com": "sh"}

    def handle(self, rq, host):
        realm = self.REALM[host]
        if rq.path in ("/auth/realms/CDSE/protocol/openid-connect/token", "/oauth/token") and rq.method == "POST":
            f = rq.form()
            if f.get("grant_type") != "client_credentials" or not f.get("client_id") or not f.get("client_secret"):
                return reply(401, {"error": "invalid_client", "error_description": "Invalid client credentials"})
            life = LIFE["NDVI_TOKEN_SECONDS"]
            return reply(200, {"access_token": issue("ndvi-" + realm, life), "expires_in": life, "token_type": "Bearer"})
        m = re.fullmatch(r"/ogc/wmts/([\w-]+)", rq.path)
        if m and rq.q.get("REQUEST") == "GetTile":
            if rq.q.get("LAYER") != ("NDVI" if realm == "sh" else "VEGETATION_INDEX") or \
                    rq.q.get("TILEMATRIXSET") != "PopularWebMercator256":
                return reply(400, "Layer or tile matrix set not found", "text/plain")
            try:
                z, x, y = int(rq.q["TILEMATRIX"]), int(rq.q["TILECOL"]), int(rq.q["TILEROW"])
                day = date.fromisoformat(rq.q["TIME"].split("/")[-1][:10]) if rq.q.get("TIME") else date.today()
            except (KeyError, ValueError):
                return reply(400, "bad tile request", "text/plain")

            def colour(c, r):
                lat, lng = tile_latlng(z + 5, x * 32 + c + 0.5, y * 32 + r + 0.5)
                t = (ndvi(lat, lng, day) + 0.2) / 1.15
                a, b = ((140, 90, 40), (250, 230, 120)) if t < 0.5 else ((250, 230, 120), (20, 130, 40))
                t = t * 2 % 1 if t < 1 else 1
                return tuple(int(a[i] + (b[i] - a[i]) * t) for i in range(3))
            return picture(grid(32, 32, [str(z), str(x), str(y)], colour, (20, 20, 20)), False)
        if not valid(rq.bearer(), "ndvi-" + realm):
            return reply(401, {"error": {"status": 401, "reason": "Unauthorized", "message": "Token is not valid"}})
        body = rq.json() or {}
        if rq.path == "/api/v1/statistics" and rq.method == "POST":
            try:
                ring = body["input"]["bounds"]["geometry"]["coordinates"][0]
                agg = body["aggregation"]
                t0 = datetime.fromisoformat(agg["timeRange"]["from"].replace("Z", "+00:00"))
                t1 = datetime.fromisoformat(agg["timeRange"]["to"].replace("Z", "+00:00"))
                step = timedelta(int(re.fullmatch(r"P(\d+)D", agg["aggregationInterval"]["of"]).group(1)))
                assert len(ring) >= 3 and t0 < t1 and step.days > 0
            except (KeyError, IndexError, TypeError, ValueError, AttributeError, AssertionError):
                return reply(400, {"error": {"status": 400, "reason": "Bad Request", "message": "bad statistics request"}})
            data = []
            while t0 < t1:
                end = min(t0 + step, t1)
                vals = self.sample(ring, (t0 + (end - t0) / 2).date())
                mean = sum(vals) / len(vals)
                sd = math.sqrt(sum((v - mean) ** 2 for v in vals) / len(vals))
                stats = dict(min=min(vals), max=max(vals), mean=mean, stDev=sd, sampleCount=len(vals), noDataCount=0)
                data.append({"interval": {"from": t0.strftime("%Y-%m-%dT%H:%M:%SZ"), "to": end.strftime("%Y-%m-%dT%H:%M:%SZ")},
                             "outputs": {"ndvi": {"bands": {"ndvi": {"stats": stats}}},
                                         "dataMask": {"bands": {"B0": {"stats": dict(stats, min=1, max=1, mean=1, stDev=0)}}}}})
                t0 = end
            return reply(200, {"data": data, "status": "OK"})
        if rq.path == "/stac/search" and rq.method == "POST":
            bbox = body.get("bbox") or [0, 0, 0, 0]
            start, end = (body.get("datetime") or "/").split("/")
            d0, feats = datetime.fromisoformat(start.replace("Z", "+00:00")), []
            for i in range(int(body.get("limit", 10))):
                d = datetime.fromisoformat(end.replace("Z", "+00:00")) - timedelta(5 * i)
                if d < d0:
                    break
                feats.append({"type": "Feature", "id": "S2_MSIL2A_%s" % d.strftime("%Y%m%d"), "bbox": bbox,
                              "properties": {"datetime": d.strftime("%Y-%m-%dT%H:%M:%SZ"), "eo:cloud_cover": h(d, bbox) % 100}})
            return reply(200, {"type": "FeatureCollection", "features": feats})
        return reply(404, {"error": {"status": 404, "message": "not found"}})

    @staticmethod
    def sample(ring, day):  # NDVI at the points of a 40x40 grid inside the polygon (its first vertex if none)
        xs, ys = [p[0] for p in ring], [p[1] for p in ring]
        vals = []
        for i in range(40):
            for j in range(40):
                x = min(xs) + (max(xs) - min(xs)) * (i + 0.5) / 40
                y = min(ys) + (max(ys) - min(ys)) * (j + 0.5) / 40
                inside = False
                for (x1, y1), (x2, y2) in zip(ring, ring[1:] + ring[:1]):
                    if (y1 > y) != (y2 > y) and x < x1 + (y - y1) * (x2 - x1) / (y2 - y1):
                        inside = not inside
                if inside:
                    vals.append(ndvi(y, x, day))
        return vals or [ndvi(ring[0][1], ring[0][0], day)]


SERVICES = {"api.wagri2.net": Wagri(), "msearch.gsi.go.jp": Geocode(), "api.nacfield.com": Galvonex()}
SERVICES.update({n: Ndvi() for n in Ndvi.REALM})
SERVICES.update({n: Tiles() for n in ("cyberjapandata.gsi.go.jp", "maps.gsi.go.jp", "tile.googleapis.com", "mt1.google.com",
                                      "tile.openstreetmap.jp", "cds.geospace.jp", "www.finds.jp")})
HOSTS = sorted(SERVICES)


class Handler(BaseHTTPRequestHandler):
    def run(self):
        host = self.headers.get("Host", "").split(":")[0].lower()
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        service = SERVICES.get(host)
        try:
            code, ctype, data = service.handle(Request(self.command, self.path, self.headers, body), host) if service \
                else reply(404, "unknown host " + host, "text/plain")
        except Exception as e:  # a fault of the stand-in shows as a server error
            code, ctype, data = reply(500, "%s: %s" % (type(e).__name__, e), "text/plain")
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    do_GET = do_POST = run


if __name__ == "__main__":
    if sys.argv[1:] == ["--hosts"]:
        sys.exit(print(" ".join(HOSTS)))
    DATA, PORT = sys.argv[1], int(sys.argv[2])
    STATE_FILE = os.path.join(DATA, "state.json")
    os.makedirs(DATA, exist_ok=True)
    if os.path.exists(STATE_FILE):
        with open(STATE_FILE, encoding="utf-8") as f:
            STATE.update(json.load(f))
    print("web API stand-ins for", " ".join(HOSTS), "on 127.0.0.1:%d" % PORT, flush=True)
    ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
