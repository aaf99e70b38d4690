# Stand-in for Salesforce's login server (OAuth2 password grant), on 127.0.0.1.
import email, http.server, json, secrets, sys
port, *want = sys.argv[1:]
class H(http.server.BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers['Content-Length']))
        m = email.message_from_bytes(b'Content-Type: ' + self.headers['Content-Type'].encode() + b'\r\n\r\n' + body)
        f = {p.get_param('name', header='content-disposition'): p.get_payload(decode=True).decode() for p in m.get_payload()}
        ok = [f.get(k) for k in ('grant_type', 'username', 'password', 'client_id', 'client_secret')] == ['password'] + want
        self.send_response(200 if ok else 400)
        self.send_header('Content-Type', 'application/json')
        self.end_headers()
        self.wfile.write(json.dumps({'access_token': secrets.token_hex(16)} if ok else {'error': 'invalid_grant'}).encode())
http.server.HTTPServer(('127.0.0.1', int(port)), H).serve_forever()
