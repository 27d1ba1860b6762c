#!/usr/bin/env python3
# Stand-in for the update web server (an outside host, not on these machines): serves files from a folder,
# by the requested address's host and path: http://HOST/PATH is answered with FOLDER/HOST/PATH, else 404.
# A request through a proxy carries the full address; a direct one names its host in the Host header.
# Usage: update_server.py FOLDER [PORT]   (bound to 127.0.0.1; port 0 or none: a free one; prints "port N")
import os
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        address = urlsplit(self.path)
        host = address.hostname or self.headers.get("Host", "").split(":")[0]
        path = os.path.normpath(os.path.join(self.server.folder, host, address.path.lstrip("/")))
        if not path.startswith(self.server.folder + os.sep) or not os.path.isfile(path):
            self.send_error(404)
            return
        with open(path, "rb") as f:
            body = f.read()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


def main():
    server = HTTPServer(("127.0.0.1", int(sys.argv[2]) if len(sys.argv) > 2 else 0), Handler)
    server.folder = os.path.abspath(sys.argv[1])
    print("port %d" % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
