#!/usr/bin/env python3
# Password check for the SYMELOR server stand-in's WebDAV (mod_authnz_external, pipe mode: the user and
# the password come on two lines of stdin). A user signs in with the sign-in password (api-server.py's sign-in
# list, which the password change updates) or with the one FileIO.SetupWebDav derives from the ID (the
# htpasswd-cloud list).
import json, os, runpy, subprocess, sys
data = sys.argv[1]
user, pw = sys.stdin.readline().rstrip("\n"), sys.stdin.readline().rstrip("\n")
stretched = runpy.run_path(os.path.join(os.path.dirname(os.path.abspath(__file__)), "api-server.py"))["stretched"]
try:
    with open(f"{data}/api/idpw.json", encoding="utf-8") as f:
        signed_in = json.load(f).get(user, {}).get("idpw") == stretched(pw, user)
except FileNotFoundError:
    signed_in = False
ok = signed_in or subprocess.run(["htpasswd", "-vb", f"{data}/htpasswd-cloud", user, pw], capture_output=True).returncode == 0
sys.exit(0 if ok else 1)
