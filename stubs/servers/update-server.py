#!/usr/bin/env python3
# Stand-in for the updater's server: a static HTTPS file server on 127.0.0.1 for the
# updater's GET of /99/SYMELOR64.zip (or 32). Usage: update-server.py <docroot> <port>
import functools, http.server, ssl, sys, os
root, port = sys.argv[1], int(sys.argv[2])
certs = os.environ.get("CERT_DIR", "/tmp/symelor-certs")
handler = functools.partial(http.server.SimpleHTTPRequestHandler, directory=root)
httpd = http.server.ThreadingHTTPServer(("127.0.0.1", port), handler)
ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
ctx.load_cert_chain(os.path.join(certs, "server.crt"), os.path.join(certs, "server.key"))
httpd.socket = ctx.wrap_socket(httpd.socket, server_side=True)
print("serving", root, "on https://localhost:%d" % port, flush=True)
httpd.serve_forever()
