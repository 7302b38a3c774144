#!/usr/bin/env python3
# Stand-in for the parking cloud platform (not the real service): the HTTP API the
# middleware (ParkingClient), ParkingBll and registerKey call, plus the cloud's TCP
# link (login, heartbeat, commands and their replies). It keeps what is posted and
# answers from it. Parks it knows: park.json. GET /_cloud/<Name> lists what was
# posted to <Name>; POST /_cloud/command {"key":..,"msg":{..}} sends a command to the
# connected middleware over TCP and returns its reply.
import json, os, socketserver, threading, time, uuid
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qsl

HERE = os.path.dirname(os.path.abspath(__file__))
HTTP_PORT, TCP_PORT = int(os.environ.get("CLOUD_HTTP_PORT", 18080)), int(os.environ.get("CLOUD_TCP_PORT", 18081))
lock = threading.Lock()
store = {}                      # name -> list of posted records
parks = json.load(open(os.path.join(HERE, "park.json"), encoding="utf-8"))
links = {}                      # parkKey -> connected socket
replies = {}                    # sessionId -> reply

def keep(name, rec):
    with lock:
        store.setdefault(name, []).append(rec)

def answer(name, rec):
    key = rec.get("key") or rec.get("parkKey")
    if name == "OfflineMiddlwareSystemConfig":
        park = parks.get(key) if not str(key).startswith("_") else None
        if park is None:
            return {"resultcode": 0, "resultmsg": "停车场不存在", "data": None}
        data = dict(park, dateTime=datetime.now().strftime("%Y-%m-%d %H:%M:%S"))  # the cloud's clock, for time sync
        return {"resultcode": 1, "resultmsg": "", "data": json.dumps(data, ensure_ascii=False)}
    if name == "getServerTime":
        return {"relustcode": "1", "msg": "", "data": {"dateTime": datetime.now().strftime("%Y-%m-%d %H:%M:%S")}}
    if key is not None and key not in parks:
        return {"resultcode": 0, "resultmsg": "停车场不存在"}
    return {"resultcode": 1, "resultmsg": "", "lockstatus": 0, "walletTotalMoney": 0}

def frame(body, kind=None):
    data = body.encode("utf-8")
    n = len(data) + (1 if kind is not None else 0)
    return bytes([n >> 8 & 255, n & 255]) + (bytes([kind]) if kind is not None else b"") + data

class Http(BaseHTTPRequestHandler):
    def reply(self, obj, code=200):
        data = json.dumps(obj, ensure_ascii=False).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def handle_any(self, body):
        u = urlparse(self.path)
        parts = [p for p in u.path.split("/") if p]
        if parts[:1] == ["_cloud"]:
            return self.admin(parts[1:], body)
        name = parts[-1] if parts else ""
        rec = dict(parse_qsl(u.query))
        if body:
            try:
                b = json.loads(body)
                rec.update(b if isinstance(b, dict) else {"data": b})
            except ValueError:
                rec.update(parse_qsl(body))
        keep(name, rec)
        self.reply(answer(name, rec))

    def admin(self, parts, body):
        if parts == ["command"]:
            req = json.loads(body)
            return self.reply(command(req["key"], req["msg"], req.get("timeout", 20)))
        with lock:
            self.reply(store.get(parts[0], []) if parts else store)

    def do_GET(self):
        self.handle_any("")

    def do_POST(self):
        n = int(self.headers.get("Content-Length") or 0)
        self.handle_any(self.rfile.read(n).decode("utf-8") if n else "")

    def log_message(self, *a):
        pass

def command(key, msg, timeout):
    sock = links.get(key)
    if sock is None:
        return {"error": "middleware not connected"}
    sid = uuid.uuid4().hex
    body = json.dumps({"sessionId": sid, "terminalId": key, "sessionPullMsg": json.dumps(msg, ensure_ascii=False)}, ensure_ascii=False)
    sock.sendall(frame(body))
    end = time.time() + timeout
    while time.time() < end:
        if sid in replies:
            return replies.pop(sid)
        time.sleep(0.1)
    return {"error": "no reply"}

class Tcp(socketserver.BaseRequestHandler):
    def handle(self):
        s, buf, key = self.request, b"", None
        while True:
            d = s.recv(65536)
            if not d:
                break
            buf += d
            while len(buf) >= 3 and len(buf) >= 2 + (buf[0] << 8 | buf[1]):
                n = buf[0] << 8 | buf[1]
                kind, payload, buf = buf[2], buf[3:2 + n].decode("utf-8", "replace"), buf[2 + n:]
                if kind == 0:      # login
                    key = payload
                    links[key] = s
                    keep("TcpLogin", {"key": key, "time": datetime.now().isoformat()})
                elif kind == 1:    # heartbeat
                    keep("Heartbeat", {"key": key, "time": datetime.now().isoformat()})
                    s.sendall(bytes([0, 1, 2]))
                elif kind == 4:    # reply to a command
                    try:
                        r = json.loads(payload.strip())
                        replies[r.get("sessionId")] = r
                        keep("TcpReply", r)
                    except ValueError:
                        pass
        if key and links.get(key) is s:
            del links[key]

socketserver.ThreadingTCPServer.allow_reuse_address = True
ThreadingHTTPServer.allow_reuse_address = True
tcp = socketserver.ThreadingTCPServer(("127.0.0.1", TCP_PORT), Tcp)
tcp.daemon_threads = True
threading.Thread(target=tcp.serve_forever, daemon=True).start()
print("cloud stand-in: http 127.0.0.1:%d tcp 127.0.0.1:%d" % (HTTP_PORT, TCP_PORT), flush=True)
ThreadingHTTPServer(("127.0.0.1", HTTP_PORT), Http).serve_forever()
