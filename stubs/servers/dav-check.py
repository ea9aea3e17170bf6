#!/usr/bin/env python3
# Password check for the SYMELOR server stand-in's WebDAV (mod_authnz_external, pipe mode: the user and
# the password come on two lines of stdin). A user signs in with the sign-in password (the htpasswd list)
# or with the one FileIO.SetupWebDav derives from the ID (the htpasswd-cloud list).
import subprocess, sys
data = sys.argv[1]
user, pw = sys.stdin.readline().rstrip("\n"), sys.stdin.readline().rstrip("\n")
ok = any(subprocess.run(["htpasswd", "-vb", f"{data}/{f}", user, pw], capture_output=True).returncode == 0
         for f in ("htpasswd", "htpasswd-cloud"))
sys.exit(0 if ok else 1)
