# Plain stand-in for the Xarvio API that XarAPI.cs and TokenRetriever.cs call (api.xarvio.example), loaded by
# webapi-server.py: OAuth2 password/refresh tokens for its own users (added with POST /standin/users, form
# username & password), and farms, fields, crop seasons, harvests and reports kept in its state as sent.
# Per-season lists are computed from the season (growth stages and a planned spraying from its start date).
import hashlib, math, os, time, uuid
from datetime import datetime, timedelta
import __main__ as w  # webapi-server.py: reply, issue, valid, lock, save, STATE

KINDS = {"farms", "fields", "cropseasons", "harvests"}
LISTS = {"growth-stage-predictions", "action-recommendations", "cropseason-status", "risks", "sprayings",
         "dosed-maps", "water-status", "water-recommendations", "nutrition-status", "nutrition-recommendations",
         "water-management-tasks", "land-preparations", "seed-treatments", "seed-box-treatments", "products"}


def digest(pw):
    return hashlib.sha256(pw.encode()).hexdigest()


def area(boundary):  # square metres of a GeoJSON MultiPolygon (outer rings less holes), on a sphere
    total = 0.0
    for poly in boundary.get("coordinates") or []:
        for k, ring in enumerate(poly):
            s = sum(math.radians(x2 - x1) * (2 + math.sin(math.radians(y1)) + math.sin(math.radians(y2)))
                    for (x1, y1, *_), (x2, y2, *_) in zip(ring, ring[1:] + ring[:1]))
            total += (-1 if k else 1) * abs(s) * 6378137.0 ** 2 / 2
    return "%.1f" % total


def pdf(lines):  # a one-page PDF with the given lines of text
    text = "BT /F1 11 Tf 50 800 Td 14 TL " + " ".join("(%s) '" % l.replace("(", "").replace(")", "") for l in lines) + " ET"
    objs = ["<</Type/Catalog/Pages 2 0 R>>", "<</Type/Pages/Kids[3 0 R]/Count 1>>",
            "<</Type/Page/Parent 2 0 R/MediaBox[0 0 595 842]/Contents 4 0 R/Resources<</Font<</F1 5 0 R>>>>>>",
            "<</Length %d>>stream\n%s\nendstream" % (len(text), text), "<</Type/Font/Subtype/Type1/BaseFont/Helvetica>>"]
    out, offs = "%PDF-1.4\n", []
    for i, o in enumerate(objs, 1):
        offs.append(len(out))
        out += "%d 0 obj\n%s\nendobj\n" % (i, o)
    xref = len(out)
    out += "xref\n0 %d\n0000000000 65535 f \n" % (len(objs) + 1) + "".join("%010d 00000 n \n" % o for o in offs)
    return (out + "trailer\n<</Size %d/Root 1 0 R>>\nstartxref\n%d\n%%%%EOF\n" % (len(objs) + 1, xref)).encode("latin-1")


def computed(kind, cs):  # the lists a season has, from its crop and start date
    t0 = datetime.fromisoformat((cs.get("startDate") or "2000-01-01")[:10])
    d = lambda n: (t0 + timedelta(n)).strftime("%Y-%m-%dT00:00:00Z")
    base = dict(cropSeasonUuid=cs["uuid"], calculationDate=d(0))
    if kind == "growth-stage-predictions":
        return [dict(base, index=str(i), scale="BBCH", startDate=d(n), endDate=d(n + 9), gsOrder=k, provider="standin")
                for k, (i, n) in enumerate([(13, 10), (21, 25), (32, 50), (55, 75), (75, 95), (89, 120)])]
    if kind == "sprayings":
        return [dict(uuid=str(uuid.uuid5(uuid.NAMESPACE_URL, cs["uuid"] + "/spraying")), cropUsageUuid=cs.get("cropUuid", ""),
                     plannedDate=d(40), executionDate="", isAutoExecutable=False, state="PLANNED", assignmentState="UNASSIGNED", note="")]
    return []


class Xarvio:
    def data(self):
        return w.STATE.setdefault("xarvio", {"users": {}, **{k: {} for k in KINDS | {"reports"}}})

    def tokens(self, user):
        life = [int(os.environ.get(k, v)) for k, v in (("XARVIO_TOKEN_SECONDS", 300), ("XARVIO_REFRESH_SECONDS", 1800))]
        acc, ref = w.issue("xarvio", life[0], user=user), w.issue("xarvio-refresh", life[1], user=user)
        return w.reply(200, {"access_token": acc, "expires_in": life[0], "refresh_expires_in": life[1], "refresh_token": ref,
                             "token_type": "Bearer", "not-before-policy": 0, "session_state": str(uuid.uuid4()), "scope": "openid"})

    def handle(self, rq, host):
        db, path = self.data(), rq.path.rstrip("/")
        if path == "/standin/users" and rq.method == "POST":
            f = rq.form()
            with w.lock:
                db["users"][f["username"]] = digest(f["password"])
                w.save()
            return w.reply(200, {"username": f["username"]})
        if path == "/oauth2/token" and rq.method == "POST":
            f = rq.form()
            if f.get("grant_type") == "password":
                if f.get("username") in db["users"] and db["users"][f["username"]] == digest(f.get("password", "")):
                    return self.tokens(f["username"])
            elif f.get("grant_type") == "refresh_token":
                t = w.valid(f.get("refresh_token"), "xarvio-refresh")
                if t:
                    return self.tokens(t["user"])
            return w.reply(401, {"error": "invalid_grant", "error_description": "Invalid user credentials"})
        tok = w.valid(rq.bearer(), "xarvio")
        if not tok:
            return w.reply(401, {"error": "unauthorized"})
        user, parts = tok["user"], path.strip("/").split("/")
        farms = {u for u, f in db["farms"].items() if f["creatorId"] == user}
        fields = {u for u, f in db["fields"].items() if f["farmUuid"] in farms}
        seasons = {u for u, c in db["cropseasons"].items() if c["fieldUuid"] in fields}
        own = {"farms": farms, "fields": fields, "cropseasons": seasons,
               "harvests": {u for u, x in db["harvests"].items() if x["cropSeasonUuid"] in seasons}}
        kind = parts[0]
        if kind == "reports" and rq.method == "GET" and len(parts) == 2 and parts[1][:-4] in db["reports"]:
            r = db["reports"][parts[1][:-4]]
            return w.reply(200, pdf(["Crop season report " + r["uuid"], "created " + r["created"]] + r["cropSeasonUuids"]), "application/pdf")
        if kind == "reports" and rq.method == "POST":
            body = rq.json() or {}
            ids = [u for u in body.get("cropSeasonUuids") or [] if u in seasons]
            if not ids:
                return w.reply(400, {"message": "no crop seasons"})
            r = dict(uuid=str(uuid.uuid4()), cropSeasonUuids=ids, locale=body.get("locale", ""), created=time.strftime("%Y-%m-%d %H:%M"))
            r["pdfUrl"] = "/reports/%s.pdf" % r["uuid"]
            with w.lock:
                db["reports"][r["uuid"]] = r
                w.save()
            return w.reply(201, r)
        if kind in LISTS and rq.method == "GET":
            cs = db["cropseasons"].get(rq.q.get("cropSeasonUuid", ""))
            return w.reply(200, computed(kind, cs) if cs and cs["uuid"] in seasons else [])
        if kind not in KINDS:
            return w.reply(404, {"message": "not found"})
        store = db[kind]
        if len(parts) == 1 and rq.method == "GET":
            items = [store[u] for u in own[kind]]
            farm_of = lambda x: x.get("farmUuid") or db["fields"].get(x.get("fieldUuid"), {}).get("farmUuid")
            items = [x for x in items if all((farm_of(x) if k == "farmUuid" else x.get(k)) == v
                                             for k, v in rq.q.items() if k in ("farmUuid", "cropSeasonUuid"))]
            return w.reply(200, sorted(items, key=lambda x: x["created"]))
        if len(parts) == 1 and rq.method == "POST":
            body = rq.json()
            parent = {"farms": None, "fields": ("farmUuid", farms), "cropseasons": ("fieldUuid", fields),
                      "harvests": ("cropSeasonUuid", seasons)}[kind]
            if not isinstance(body, dict) or (parent and body.get(parent[0]) not in parent[1]) or (kind in ("farms", "fields") and not body.get("name")):
                return w.reply(400, {"message": "bad %s" % kind})
            item = dict(body, uuid=str(uuid.uuid4()), creatorId=user, lastModifierId=user, etag=str(uuid.uuid4()), created=time.time())
            if kind == "farms":
                item.setdefault("timezone", "Asia/Tokyo")
            if kind == "fields":
                item["area"] = area(body.get("boundary") or {})
            if kind == "cropseasons":
                item["lifecycleState"] = "ACTIVE"
            with w.lock:
                store[item["uuid"]] = item
                w.save()
            return w.reply(201, item)
        if len(parts) != 2 or parts[1] not in own[kind]:
            return w.reply(404, {"message": "%s not found" % kind})
        item = store[parts[1]]
        if rq.method == "GET":
            return w.reply(200, item)
        with w.lock:
            if rq.method == "PATCH":
                body = rq.json()
                if not isinstance(body, dict):
                    return w.reply(400, {"message": "bad patch"})
                item.update({k: v for k, v in body.items() if k not in ("uuid", "creatorId", "created")},
                            lastModifierId=user, etag=str(uuid.uuid4()))
                if kind == "fields" and "boundary" in body:
                    item["area"] = area(body["boundary"] or {})
            elif rq.method == "DELETE":  # a field takes its seasons, a season its harvests
                gone = {parts[1]}
                for child, key in (("fields", "farmUuid"), ("cropseasons", "fieldUuid"), ("harvests", "cropSeasonUuid")):
                    for u in [u for u, x in db[child].items() if x.get(key) in gone]:
                        gone.add(u)
                        del db[child][u]
                del store[parts[1]]
            else:
                return w.reply(405, {"message": "method not allowed"})
            w.save()
        return w.reply(200 if rq.method == "PATCH" else 204, item if rq.method == "PATCH" else b"")
