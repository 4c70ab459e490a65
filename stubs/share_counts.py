# Stand-in for Facebook Graph's and Twitter's URL share-count services, which cannot be
# reached here. It listens on 127.0.0.1:8081 as the page's HTTP proxy and counts the shares
# of a URL from stubs/shares.txt, where each line "fb URL" or "tw URL" is one share.
import json, os
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit, parse_qs

DATA = os.path.join(os.path.dirname(os.path.abspath(__file__)), "shares.txt")
SERVICES = {("graph.facebook.com", "/"): ("fb", "id", "shares"),
            ("urls.api.twitter.com", "/1/urls/count.json"): ("tw", "url", "count")}

class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        u = urlsplit(self.path)
        service = SERVICES.get((u.hostname, u.path))
        if not service:
            return self.send_error(404)
        network, key, count = service
        url = parse_qs(u.query).get(key, [""])[0]
        with open(DATA) as f:
            n = sum(1 for line in f if line.split() == [network, url])
        body = json.dumps({key: url, count: n}).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.end_headers()
        self.wfile.write(body)

HTTPServer(("127.0.0.1", 8081), Handler).serve_forever()
