#!/usr/bin/env python3
# Stand-in for the network lane controllers (not the real device): the boards at each lane's
# address, UDP port 1007, that the client (SYBEVAN.SedBll) and the middleware (ParkingSqlHelper.SedBll)
# command in the one frame format 55 AA id cmd len data xor. It answers every frame with a frame of
# the same id and command and keeps, per address and controller id, what the frames change: the
# gate (12 opens, 2 or 0x83 shuts, 0x33 reads it and the ground loop, which sees a car while
# `lane.py car` puts one there), the cards and lost cards downloaded (0x24, 0x25, cleared by 0x20),
# the clock (0x31, read by 0x32), the charge standard per card kind (0x21, read by 0x22), the last
# display text and voice, the offline settings (0x42 writes them, 0x41 reads them; an unset board's
# are 16 bytes FF) and the offline peers (0x54: slot, peer IP, 4 bytes FF; an all-FF IP clears the slot).
# Commands:  lane.py serve        the controller(s), on LANE_IPS (default 127.0.0.1 127.0.0.2)
#            lane.py state [ip]   what the controllers keep (JSON)
#            lane.py reset        gates shut, nothing downloaded, no cars
#            lane.py car MACH on|off   a car on (or off) the ground loop of controller MACH (at each address)
#            lane.py card MACH CARDNO [MODEL]   a card shown at the reader of controller MACH: the
#                                 card-reader stand-in (stubs/znykt) hands its park record to the client,
#                                 read at the current time
import json, os, select, socket, sys
from datetime import datetime, timedelta

PORT, READER = 1007, ("127.0.0.1", 1006)
IPS = os.environ.get("LANE_IPS", "127.0.0.1 127.0.0.2").split()
lanes = {}                      # "ip/id" -> state


def frame(id, cmd, data=b""):
    b = bytes([0x55, 0xAA, id, cmd, len(data)]) + data
    x = 0
    for c in b:
        x ^= c
    return b + bytes([x])


def lane(ip, id):
    return lanes.setdefault("%s/%d" % (ip, id), {"gate": "shut", "opens": 0, "cards": [], "lost": [], "display": "", "voice": "", "clock": None, "car": False, "offline": "FF" * 16, "peers": {}})


def handle(ip, d):
    id, cmd, data = d[2], d[3], d[5:5 + d[4]]
    s, answer = lane(ip, id), b""
    if cmd == 0x0C:
        s["gate"], s["opens"] = "open", s["opens"] + 1
    elif cmd in (0x02, 0x83):
        s["gate"] = "shut"
    elif cmd == 0x33:           # state: bit 7 ground loop (1 no car), bit 5 gate open
        answer = bytes([(0 if s["car"] else 0x80) | (0x20 if s["gate"] == "open" else 0), 0, 0, 0])
    elif cmd == 0x24:
        s["cards"].append(data.hex().upper())
    elif cmd == 0x25:           # loss download: the card (or plate) is off the cards, kept as lost
        s["cards"] = [c for c in s["cards"] if c != data.hex().upper()]
        s["lost"].append(data.hex().upper())
    elif cmd == 0x20:
        s["cards"], s["lost"] = [], []
    elif cmd == 0x21:           # charge standard: the card kind, then its standard
        s.setdefault("charge", {})[data[:1].hex().upper()] = data[1:].hex().upper()
    elif cmd == 0x22:           # read it back: the kind asked, answered with the standard kept for it
        answer = bytes.fromhex(s.get("charge", {}).get(data[:1].hex().upper(), ""))
    elif cmd == 0x31:
        s["clock"] = (datetime.strptime(data.hex(), "%y%m%d%H%M%S") - datetime.now()).total_seconds()
    elif cmd == 0x32:
        t = datetime.now() + timedelta(seconds=s["clock"]) if s["clock"] is not None else None
        answer = bytes.fromhex(t.strftime("%y%m%d%H%M%S") + "%02d" % t.isoweekday()) if t else bytes(7)
    elif cmd == 0x41:
        answer = bytes.fromhex(s["offline"])
    elif cmd == 0x42:
        s["offline"] = data.hex().upper()
    elif cmd == 0x54:           # peer slot: the slot, the peer's IP (FFFFFFFF none), FFFFFFFF
        if data[1:5] == b"\xff" * 4:
            s["peers"].pop(str(data[0]), None)
        else:
            s["peers"][str(data[0])] = ".".join(str(b) for b in data[1:5])
    elif cmd in (0x46, 0x47):
        s["voice"] = data.hex().upper()
    elif cmd in (0x3D, 0x53, 0x62, 100, 148):
        s["display"] = data[1:].decode("gb2312", "replace") if cmd in (0x3D, 0x62) else data.decode("gb2312", "replace")
    return frame(id, cmd, answer)


def serve():
    socks = []
    for ip in IPS:
        s = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
        s.bind((ip, PORT))
        socks.append(s)
    while True:
        for s in select.select(socks, [], [])[0]:
            d, peer = s.recvfrom(4096)
            if len(d) >= 6 and d[0] == 0x55 and d[1] == 0xAA:
                s.sendto(handle(s.getsockname()[0], d), peer)
            elif d == b"reset":
                lanes.clear()
                s.sendto(b"{}", peer)
            elif d.startswith(b"car "):
                _, id, on = d.decode().split()
                for ip in IPS:
                    lane(ip, int(id))["car"] = on == "on"
                s.sendto(json.dumps({k: v for k, v in lanes.items() if k.endswith("/" + id)}, ensure_ascii=False, indent=1).encode(), peer)
            elif d.startswith(b"state"):
                ip = d[6:].decode()
                s.sendto(json.dumps({k: v for k, v in lanes.items() if k.startswith(ip)}, ensure_ascii=False, indent=1).encode(), peer)


def ask(text, to=(IPS[0], PORT)):
    c = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    c.settimeout(2)
    c.sendto(text.encode(), to)
    try:
        return c.recvfrom(65536)[0].decode()
    except socket.timeout:
        sys.exit("no answer from %s:%d" % to)


if __name__ == "__main__":
    a = sys.argv[1:] or ["state"]
    if a[0] == "serve":
        serve()
    elif a[0] == "card":        # record: D, 7 zeros, card number, card model, in and read times, then the reader's fields
        t = datetime.now()
        t = "%d%X%s" % (t.year % 10, t.month, t.strftime("%d%H%M%S"))
        print(ask("card %s D0000000%s%s%s%s0000000000388888880000DFFF013F" % (a[1], a[2].rjust(8, "0"), a[3] if len(a) > 3 else "3F", t, t), READER))
    else:
        print(ask(" ".join(a)))
