#!/usr/bin/env python3
"""Stand-in for every server DorlaDex talks to, answering for all their host names at once:
the RD servers' RD Web Access (login page, feed, icons, .rdp files), the vendor's SOAP 1.1
client and password services, the external RDP source, the vendor's status and background
pages (HTTPS on 443) and icanhazip.com (HTTP on 80). Users, desktops and servers come from
standin.json; password changes and unlocks change them in memory. PINs "sent by SMS" and
every call the client logs are written as JSON lines to the log.

  standin.py --hosts            print every host name it answers for
  standin.py CERT KEY LOGFILE   serve
"""
import base64, json, os, random, ssl, struct, sys, threading, time, uuid, zlib
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs
from xml.etree import ElementTree as ET
from xml.sax.saxutils import escape

DATA = json.load(open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "standin.json")))
NS = "http://vendor.example/"
LOCK = threading.Lock()
REQUESTS = []  # reset and unlock requests: id, kind, user, pin, created, confirmed, temp
LOG = None


def hosts():
    return DATA["rdHosts"] + DATA["otherHosts"] + [s["host"] for s in DATA["additionalServers"]]


def log(entry):
    with LOCK, open(LOG, "a") as f:
        f.write(json.dumps(dict(entry, time=time.time())) + "\n")


def find_user(name, domain=""):
    """name may be DOMAIN\\user or user@domain; the domain must match the user's when given."""
    if "\\" in name:
        domain, name = name.split("\\", 1)
    elif "@" in name:
        name, domain = name.split("@", 1)
    domain = domain.split(".")[0].lower()
    for u in DATA["users"]:
        if u["user"].lower() == name.lower() and (not domain or u["domain"] == domain):
            return u
    return None


def png(size=32):
    raw = b"".join(b"\0" + b"\x80\x80\x80\xff" * size for _ in range(size))
    chunk = lambda t, d: struct.pack(">I", len(d)) + t + d + struct.pack(">I", zlib.crc32(t + d))
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", size, size, 8, 6, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(raw)) + chunk(b"IEND", b""))


def ico(size=32):
    pixels = b"\x80\x80\x80\xff" * size * size
    mask = b"\0" * (((size + 31) // 32) * 4 * size)
    bmp = struct.pack("<IiiHHIIiiII", 40, size, size * 2, 1, 32, 0, len(pixels) + len(mask), 0, 0, 0, 0) + pixels + mask
    return struct.pack("<HHH", 0, 1, 1) + struct.pack("<BBBBHHII", size, size, 0, 0, 1, 32, len(bmp), 22) + bmp


def feed(host):
    res = []
    for d in DATA["desktops"][host]:
        base = "/RDWeb/Pages/rdp/" + d["id"]
        res.append('<Resource ID="%s" Alias="%s" Title="%s" LastUpdated="2026-01-01T00:00:00Z" Type="%s"><Icons>'
                   '<IconRaw FileType="Ico" FileURL="%s.ico" /><Icon32 Dimensions="32x32" FileType="Png" FileURL="%s.png" />'
                   '<Icon64 Dimensions="64x64" FileType="Png" FileURL="%s-64.png" /></Icons>'
                   '<HostingTerminalServers><HostingTerminalServer><ResourceFile FileExtension=".rdp" URL="%s.rdp" />'
                   '</HostingTerminalServer></HostingTerminalServers></Resource>'
                   % (d["id"], d["id"], escape(d["title"]), d["type"], base, base, base, base))
    return ('<?xml version="1.0" encoding="utf-8"?><ResourceCollection PubDate="2026-01-01T00:00:00Z" SchemaVersion="2.1" '
            'xmlns="http://schemas.microsoft.com/ts/2007/05/tswf"><Publisher LastUpdated="2026-01-01T00:00:00Z" Name="%s" '
            'ID="%s" Description=""><Resources>%s</Resources></Publisher></ResourceCollection>' % (host, host, "".join(res)))


def complex_enough(pwd):
    return len(pwd) >= 8 and any(c.isupper() for c in pwd) and any(c.islower() for c in pwd) and any(c.isdigit() for c in pwd)


def new_request(kind, user, domain, sent):
    u = find_user(user, domain)
    if u is None:
        return ["UNKNOWN", ""]
    if not u["phone"]:
        return ["NOPHONE", ""]
    r = {"id": str(uuid.uuid4()), "kind": kind, "user": u, "pin": "%06d" % random.randrange(10 ** 6),
         "created": time.time(), "confirmed": None, "temp": None}
    with LOCK:
        REQUESTS.append(r)
    log({"sms": u["phone"], "user": u["user"], "kind": kind, "pin": r["pin"], "requestId": r["id"]})
    return [sent, r["id"]]


def latest(kind, user, pin=None):
    u = find_user(user)
    for r in reversed(REQUESTS):
        if r["kind"] == kind and r["user"] is u and (pin is None or r["pin"] == pin.strip()):
            return r
    return None


def confirm(kind, user, pin):
    r = latest(kind, user)
    if r is None or r["pin"] != pin.strip():
        return "INVALIDPIN"
    r["confirmed"] = time.time()
    if kind == "unlock":
        r["user"]["locked"] = False
    return "CONFIRMED"


def get_password(userName, pinCode):
    r = latest("reset", userName, pinCode)
    if r is None:
        return "TIMEOUT"
    limit = DATA["pinTimeoutSeconds"]
    if r["temp"] is None and (r["confirmed"] or time.time()) - r["created"] > limit:
        return "TIMEOUT"
    if r["confirmed"] is None or time.time() - r["confirmed"] < 1:
        return ""  # the temporary password is still being made
    if r["temp"] is None:
        r["temp"] = "Tmp%04d!x" % random.randrange(10 ** 4)
        r["user"]["password"] = r["temp"]
        r["user"]["expired"] = False
    return r["temp"]


def set_password(userName, oldPassword, newPassword, confirmPassword, domain):
    u = find_user(userName, domain)
    if u is None:
        return "UNKNOWN"
    if newPassword != confirmPassword:
        return "NOMATCH"
    if u["password"] != oldPassword:
        return "ERROR"
    if not complex_enough(newPassword) or newPassword == oldPassword:
        return "COMPLEXITY"
    u["password"], u["expired"] = newPassword, False
    return "SETCREATED"


def logged(op):
    def call(**kw):
        log(dict(kw, op=op))
        return True
    return call


OPS = {
    "HelloSvc": lambda: "Hello",
    "getAdditionalDomains": lambda key: "¤".join("%s#%s#%s" % (s["host"], s["thumb"], s["domain"]) for s in DATA["additionalServers"]),
    "getDomainProfileImage": lambda logonServer: DATA["profileImages"].get(logonServer.lower(), ""),
    "logOSInfo": logged("logOSInfo"), "logLoginInfo": logged("logLoginInfo"), "logPingStats": logged("logPingStats"),
    "setStatusAndResult": logged("setStatusAndResult"),
    "setPassword": set_password,
    "resetPassWord": lambda userName, domain: new_request("reset", userName, domain, "SENT"),
    "unlockAccount": lambda userName, domain: new_request("unlock", userName, domain, "UNLOCK-SENT"),
    "confirmPinCode": lambda userName, pinCode: confirm("reset", userName, pinCode),
    "confirmUnlockPinCode": lambda userName, pinCode: confirm("unlock", userName, pinCode),
    "getPassword": get_password,
}


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.0"

    def send(self, code, body=b"", ctype="text/html; charset=utf-8", headers=()):
        if isinstance(body, str):
            body = body.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        for k, v in headers:
            self.send_header(k, v)
        self.end_headers()
        self.wfile.write(body)

    def basic_user(self):
        auth = self.headers.get("Authorization", "")
        if auth.startswith("Basic "):
            name, _, pwd = base64.b64decode(auth[6:]).decode("utf-8").partition(":")
            u = find_user(name)
            if u and u["password"] == pwd and not u["locked"] and not u["expired"]:
                return u
        self.send(401, "Unauthorized", headers=[("WWW-Authenticate", 'Basic realm="RDWeb"')])
        return None

    def do_GET(self):
        url = urlsplit(self.path)
        path, query = url.path, parse_qs(url.query)
        host = (self.headers.get("Host") or "").split(":")[0].lower()
        if host == "icanhazip.com":
            return self.send(200, self.client_address[0] + "\n", "text/plain")
        if path.lower() == "/api/rdp":
            u = self.basic_user()
            if u:
                owner = query.get("owner", [""])[0]
                items = DATA["externalRdp"].get(u["user"], []) if owner.lower() == u["user"] else []
                self.send(200, json.dumps(items), "application/json")
            return
        if path.lower() == "/api/rdp/geticon":
            return self.send(200, json.dumps({"Base64Icon": base64.b64encode(ico()).decode()}), "application/json")
        if path.startswith("/RDWeb/"):
            if host not in DATA["desktops"]:
                return self.send(404, "Not found")
            if path == "/RDWeb/Pages/en-US/login.aspx":
                return self.send(200, "<html><body><form method='post'>RD Web Access</form></body></html>")
            if path.endswith(".png"):
                return self.send(200, png(64 if path.endswith("-64.png") else 32), "image/png")
            if path.endswith(".ico"):
                return self.send(200, ico(), "image/x-icon")
            u = self.basic_user()
            if u is None:
                return
            if path == "/RDWeb/Feed/webfeed.aspx":
                return self.send(200, feed(host), "application/x-msts-radc+xml; charset=utf-8")
            if path.endswith(".rdp"):
                rid = path.rsplit("/", 1)[1][:-4]
                return self.send(200, "full address:s:%s.%s\r\nworkspace id:s:%s\r\nusername:s:%s\\%s\r\n"
                                 % (rid, host, host, u["domain"], u["user"]), "application/x-rdp")
            return self.send(404, "Not found")
        if host == "client.vendor.example" or host == "service.vendor.example":
            return self.send(200, "<html><body>%s: all services are running.</body></html>" % host)
        self.send(404, "Not found")

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        path = urlsplit(self.path).path
        host = (self.headers.get("Host") or "").split(":")[0].lower()
        if path == "/RDWeb/Pages/en-US/login.aspx" and host in DATA["desktops"]:
            form = parse_qs(body.decode("utf-8"))
            u = find_user(form.get("DomainUserName", [""])[0])
            if u and u["password"] == form.get("UserPass", [""])[0]:
                target = "login.aspx?Error=PasswordExpired" if u["expired"] else "Default.aspx"
                return self.send(302, "", headers=[("Location", "/RDWeb/Pages/en-US/" + target)])
            return self.send(200, "<html><body>Your user name or password is not correct.</body></html>")
        if path in ("/RDClientService.asmx", "/PwdService.asmx"):
            return self.soap(body)
        self.send(404, "Not found")

    def soap(self, body):
        envelope = ET.fromstring(body)
        call = next(e for e in envelope.iter() if e.tag.endswith("}Body"))[0]
        op = call.tag.split("}")[-1]
        args = dict((c.tag.split("}")[-1], c.text or "") for c in call)
        result = OPS[op](**args) if op in OPS else ""
        if isinstance(result, bool):
            result = "true" if result else "false"
        elif isinstance(result, list):
            result = "".join("<string>%s</string>" % escape(s) for s in result)
        else:
            result = escape(result)
        self.send(200, '<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">'
                       '<soap:Body><%sResponse xmlns="%s"><%sResult>%s</%sResult></%sResponse></soap:Body></soap:Envelope>'
                  % (op, NS, op, result, op, op), "text/xml; charset=utf-8")

    def log_message(self, fmt, *args):
        pass


def main():
    global LOG
    if sys.argv[1:] == ["--hosts"]:
        print("\n".join(hosts()))
        return
    cert, key, LOG = sys.argv[1:4]
    https = ThreadingHTTPServer(("0.0.0.0", 443), Handler)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(cert, key)
    https.socket = context.wrap_socket(https.socket, server_side=True, do_handshake_on_connect=False)
    threading.Thread(target=ThreadingHTTPServer(("0.0.0.0", 80), Handler).serve_forever, daemon=True).start()
    https.serve_forever()


if __name__ == "__main__":
    main()
