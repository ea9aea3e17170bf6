#!/usr/bin/env python3
# Stand-in for the SYMELOR server's /@api/<name>/<call> endpoints, which Apache proxies here
# (symelor-server.sh). One handler per API name in API; each takes the call name, the JSON body
# and the query and returns a dict sent back as JSON ({"result": "OK"|"NG", ...}).
# Usage: api-server.py <data folder> <port>   (the DAV tree is <data folder>/dav)
#        api-server.py <data folder> adduser NAME PASSWORD   (the user in the sign-in list)
import base64, hashlib, json, os, sys, threading, urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

DATA = os.path.abspath(sys.argv[1])
DAV = os.path.join(DATA, "dav")
OWNERS = os.path.join(DATA, "api", "owners.json")
IDPW = os.path.join(DATA, "api", "idpw.json")
store_lock = threading.Lock()


def tree_path(p):
    """The file in the DAV tree for a URL, a server path (/home/dav/...) or a tree path."""
    if "://" in p:
        p = urllib.parse.urlsplit(p).path
    p = p.lstrip("/")
    if p.startswith("home/dav/"):
        p = p[len("home/dav/"):]
    full = os.path.normpath(os.path.join(DAV, p))
    if full != DAV and not full.startswith(DAV + os.sep):
        raise ValueError("outside the DAV tree: " + p)
    return os.path.relpath(full, DAV), full


def ok(**kw):
    return dict(result="OK", **kw)


def ng(msg):
    return {"result": "NG", "message": {"error": msg}}


def owners(change=None, path=OWNERS):
    """Reads the owner table (tree path -> owner ID) or another table at path and, with change, updates and saves it."""
    with store_lock:
        try:
            with open(path, encoding="utf-8") as f:
                table = json.load(f)
        except FileNotFoundError:
            table = {}
        if change:
            change(table)
            os.makedirs(os.path.dirname(path), exist_ok=True)
            with open(path + ".new", "w", encoding="utf-8") as f:   # whole, for dav-check.py reading beside
                json.dump(table, f, ensure_ascii=False)
            os.replace(path + ".new", path)
        return table


def file_api(call, body, query):
    """Exclusive use of a file: its owner ID and its executable bit (shown by PROPFIND)."""
    key, full = tree_path(body["path"])
    if call == "getOwner":
        return ok(owner=owners().get(key, ""))
    if call == "setOwner":
        owners(lambda t: t.__setitem__(key, body["owner"]))
        return ok(message={"done": key})
    if call == "removeOwner":
        owners(lambda t: t.pop(key, None))
        return ok(message={"done": key})
    if call == "setX":
        if not os.path.isfile(full):
            return ng("no such file: " + key)
        mode = os.stat(full).st_mode
        os.chmod(full, (mode | 0o100) if body["x"] else (mode & ~0o111))
        return ok(message={"done": key})
    return None


def fileman_api(call, body, query):
    """Files written on the server side."""
    if call == "create":
        key, full = tree_path(body["path"])
        os.makedirs(os.path.dirname(full), exist_ok=True)
        with open(full, "w", encoding="utf-8") as f:
            f.write(body["content"])
        return ok(message={"done": key})
    return None


def link_api(call, body, query):
    """ZLinks: @link/<name> holds the tree path of the linked file (or a folder's link list)."""
    if call == "getZLink":
        _, link = tree_path("@link/" + query["link"][0])
        if not os.path.isfile(link):
            return ng("no such link")
        with open(link, encoding="utf-8") as f:
            target = f.read()
        if link.endswith(".folder"):
            return ok(files=[i.split(">:>") for i in target.split("<:<") if i])
        _, full = tree_path(target)
        with open(full, "rb") as f:
            return f.read()
    _, link = tree_path("@link/" + body["link"])
    if call == "createZLink":
        key, full = tree_path(body["src"])
        if not os.path.isfile(full):
            return ng("no such file: " + key)
        with open(link, "w", encoding="utf-8") as f:
            f.write(key)
        return ok(message={"done": body["link"]})
    if call == "removeZLink":
        if not os.path.isfile(link):
            return ng("no such link")
        os.remove(link)
        return ok(message={"done": body["link"]})
    return None


def easy_encrypt(s):
    """How the client sends an ID or password: the KeyProviderDLL stand-in's easyEncrypt (stubs/KeyProviderDLL)."""
    return base64.b64encode(bytes(c ^ ((0x5C + 37 * i) & 0xFF) for i, c in enumerate(s.encode("utf-8")))).decode()


def stretched(pw, user):
    """What the client sends for an ID and password: SafePassword.GetStretchedPassword (003)."""
    salt, h = hashlib.sha256(user.encode("utf-8")).hexdigest(), ""
    for _ in range(1000):
        h = hashlib.sha256((h + salt + pw).encode("utf-8")).hexdigest()
    return h


def idpw_api(call, body, query):
    """Sign-in list (user -> pwItem-shaped record of ID, password and their hash, as the client sends them)."""
    users = owners(path=IDPW)
    if call == "idpw":
        return ok(message={"done": "idpw"}) if any(u["idpw"] == body["idpw"] for u in users.values()) else ng("ID/PW mismatch")
    name = next((n for n, u in users.items() if u["id"] == body["idx"]), None)
    if call == "id":
        return ok(message={"done": "id"}) if name else ng("no such ID")
    if call == "pw":
        return ng("no admin password")  # the stand-in has none, so admin mode can't be reached
    if call == "update":
        if not name:
            return ng("no such ID")
        owners(lambda t: t.__setitem__(name, {"id": body["idx"], "pw": body["pwx"], "idpw": body["hashx"]}), IDPW)
        return ok(message={"done": "update"})
    return None


API = {"file": file_api, "fileman": fileman_api, "link": link_api, "idpw": idpw_api}


class Handler(BaseHTTPRequestHandler):
    def answer(self):
        url = urllib.parse.urlsplit(self.path)
        parts = url.path.strip("/").split("/")
        handler = API.get(parts[1]) if len(parts) == 3 and parts[0] == "@api" else None
        n = int(self.headers.get("Content-Length") or 0)
        try:
            body = json.loads(self.rfile.read(n).decode("utf-8")) if n else {}
            res = handler(parts[2], body, urllib.parse.parse_qs(url.query)) if handler else None
            code = 200 if res is not None else 404
        except (KeyError, ValueError, OSError) as e:
            res, code = ng(str(e)), 400
        if isinstance(res, bytes):
            data, ctype = res, "application/octet-stream"
        else:
            data, ctype = json.dumps(res or ng("no such call"), ensure_ascii=False).encode("utf-8"), "application/json; charset=utf-8"
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    do_GET = do_POST = answer

    def log_message(self, *args):
        pass


if __name__ == "__main__" and sys.argv[2] == "adduser":
    name, pw = sys.argv[3], sys.argv[4]
    owners(lambda t: t.__setitem__(name, {"id": easy_encrypt(name), "pw": easy_encrypt(pw), "idpw": stretched(pw, name)}), IDPW)
elif __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[2])), Handler).serve_forever()
