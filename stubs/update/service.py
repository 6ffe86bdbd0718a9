# Stand-in for the program's update service, which can't be reached from here: answers a GET
# for /webservice/service.php with {"version": VERSION}. The program reaches it through the
# http_proxy setting. Usage: python3 service.py PORT VERSION
import http.server, json, sys
from urllib.parse import urlsplit


class Service(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        if urlsplit(self.path).path != "/webservice/service.php":
            self.send_error(404)
            return
        body = json.dumps({"version": sys.argv[2]}).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


http.server.HTTPServer(("127.0.0.1", int(sys.argv[1])), Service).serve_forever()
