#!/usr/bin/env python3
"""Stand-in for the licence service that 012's LicenseClientNew asks for licences, renewals and
trials (POST <service>/Prod/api/license/%2FprepareLicense). The real service can't be had, and the
licence check stays in force: this one refuses every request. It answers 200 with a JSON message
and no licence (and without the API gateway's x-amz-apigw-id header), which the client reads as a
reached service that issued no licence.

    python3 stubs/servers/licence/licence_server.py [--port 47110]

It listens on 127.0.0.1 only, prints "listening on http://127.0.0.1:<port>" and then one line per
request: the method, the path and the request's kind and product.
"""
import argparse
import json
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

REFUSAL = {"message": "No licence is issued for this request."}


class Handler(BaseHTTPRequestHandler):
    def _refuse(self):
        length = int(self.headers.get("Content-Length") or 0)
        body = self.rfile.read(length) if length else b""
        try:
            request = json.loads(body.decode("utf-8")) if body else {}
        except ValueError:
            request = {}
        if not isinstance(request, dict):
            request = {}
        kind = ("trial" if "Email" in request or "Comment" in request
                else "renewal" if request.get("ExistingLicenceId")
                else "code" if request.get("LicenceCode") else "other")
        print("%s %s %s %s" % (self.command, self.path, kind, request.get("Product")), flush=True)

        answer = json.dumps(REFUSAL).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(answer)))
        self.end_headers()
        self.wfile.write(answer)

    do_POST = _refuse
    do_GET = _refuse
    do_PUT = _refuse

    def log_message(self, format, *args):
        pass


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", type=int, default=47110, help="0 lets the system choose")
    args = parser.parse_args()
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("listening on http://127.0.0.1:%d" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass
    return 0


if __name__ == "__main__":
    sys.exit(main())
