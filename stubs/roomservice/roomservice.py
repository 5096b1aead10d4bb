#!/usr/bin/env python3
"""Stand-in for the room service that the demo's LiveHttpRequest calls (login and room management).

Usage: python3 roomservice.py PORT   (serves http://127.0.0.1:PORT; state is kept in memory)
Endpoints: GET get_login_info[?userID=], POST login, logout, create_room, destroy_room, get_push_url.
Every answer is JSON {"code": 0 | error, "message": ...}; errors: 1 bad request, 2 bad signature or
token, 3 no such room, 4 not the room's creator.
"""
import hashlib, hmac, json, secrets, sys, threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

SDK_APP_ID, ACC_TYPE = 1400000001, "36862"
SECRET = secrets.token_bytes(16)
lock = threading.Lock()
tokens = {}   # userID -> token
rooms = {}    # roomID -> {"creator", "info"}
counter = [0]


class Refused(Exception):
    def __init__(self, code, message):
        super().__init__(message)
        self.code = code


def sig(user):
    return hmac.new(SECRET, ("%d:%s" % (SDK_APP_ID, user)).encode(), hashlib.sha256).hexdigest()


def next_id(prefix):
    counter[0] += 1
    return "%s%d_%s" % (prefix, counter[0], secrets.token_hex(2))


def get_login_info(q, body, host):
    user = q.get("userID") or next_id("user")
    return {"sdkAppID": SDK_APP_ID, "accType": ACC_TYPE, "userID": user, "userSig": sig(user)}


def login(q, body, host):
    user = q.get("userID", "")
    if q.get("sdkAppID") != str(SDK_APP_ID) or not user or not hmac.compare_digest(q.get("userSig", ""), sig(user)):
        raise Refused(2, "userSig check failed")
    tokens[user] = secrets.token_hex(16)
    return {"userID": user, "token": tokens[user]}


def logout(q, body, host):
    del tokens[q["userID"]]
    return {}


def room_of(body, creator=None):
    room = rooms.get(body.get("roomID") or "")
    if room is None:
        raise Refused(3, "room does not exist")
    if creator is not None and room["creator"] != creator:
        raise Refused(4, "room belongs to another user")
    return body["roomID"]


def create_room(q, body, host):
    room_id = body.get("roomID") or next_id("room")
    if room_id in rooms:
        raise Refused(1, "room already exists")
    rooms[room_id] = {"creator": q["userID"], "info": body.get("roomInfo", "")}
    return {"roomID": room_id}


def destroy_room(q, body, host):
    del rooms[room_of(body, q["userID"])]
    return {}


def get_push_url(q, body, host):
    return {"pushURL": "rtmp://%s/live/%s_%s" % (host, room_of(body), q["userID"])}


ROUTES = {"/get_login_info": get_login_info, "/login": login, "/logout": logout, "/create_room": create_room,
          "/destroy_room": destroy_room, "/get_push_url": get_push_url}
PUBLIC = (get_login_info, login)   # the others need userID and token


class Handler(BaseHTTPRequestHandler):
    def handle_one(self):
        url = urlsplit(self.path)
        route = ROUTES.get(url.path)
        if route is None:
            return self.send_error(404)
        q = {k: v[0] for k, v in parse_qs(url.query).items()}
        raw = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        try:
            body = json.loads(raw) if raw else {}
            if not isinstance(body, dict):
                raise ValueError("body is not a JSON object")
        except ValueError as e:
            resp = {"code": 1, "message": "bad request body: %s" % e}
        else:
            with lock:
                try:
                    if route not in PUBLIC and (not q.get("userID") or tokens.get(q["userID"]) != q.get("token")):
                        raise Refused(2, "invalid token")
                    resp = dict(code=0, message="ok", **route(q, body, self.headers.get("Host", "")))
                except Refused as e:
                    resp = {"code": e.code, "message": str(e)}
        data = json.dumps(resp).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    do_GET = do_POST = handle_one


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
