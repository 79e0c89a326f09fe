#!/usr/bin/env python3
"""Stands in for the ANPR IP camera, on 127.0.0.1, so the Live screen can run without one.
Events: HTTP (port 80), Basic auth, a multipart stream of heartbeats and EVENTS_FILE + picture.
Video: RTSP (port 554) as VLC's SAT>IP module speaks it; on PLAY, ffmpeg loops VIDEO.ts as RTP.
Run as root:  python3 camera.py USER PASS events.txt picture.jpg video.ts
"""
import argparse, base64, itertools, signal, socketserver, subprocess, sys, threading, time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HOST = "127.0.0.1"
BOUNDARY = "myboundary"
ffmpegs = set()                     # running ffmpeg processes, stopped on exit
sessions = itertools.count(12345678)


def log(msg):
    print(msg, flush=True)


def load_events(path):
    """Blocks of key=value lines separated by blank lines; '#' lines are skipped."""
    blocks, cur = [], []
    with open(path, encoding="utf-8") as f:
        for line in f.read().splitlines() + [""]:
            line = line.strip()
            if line and not line.startswith("#"):
                cur.append(line)
            elif not line and cur:
                blocks.append(("\r\n".join(cur) + "\r\n").encode("utf-8"))
                cur = []
    return blocks


class EventsHandler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.0"   # no Content-Length; the stream ends when the connection closes

    def log_message(self, *a):  # quiet; log() prints what matters
        pass

    def authorised(self):
        auth = self.headers.get("Authorization", "")
        try:
            user, _, pw = base64.b64decode(auth[6:].strip()).decode("utf-8").partition(":")
        except ValueError:
            return False
        return auth[:6].lower() == "basic " and user == ARGS.username and pw == ARGS.password

    def part(self, ctype, body):
        self.wfile.write(b"--%s\r\nContent-Type: %s\r\nContent-Length: %d\r\n\r\n"
                         % (BOUNDARY.encode(), ctype.encode(), len(body)) + body + b"\r\n")

    def do_GET(self):
        if not self.authorised():
            log("events: 401 (no or wrong credentials)")
            self.send_response(401); self.send_header("WWW-Authenticate", 'Basic realm="camera"')
            self.send_header("Content-Length", "0"); self.end_headers()
            return
        log("events: client connected (%s)" % self.path[:60])
        self.send_response(200)
        self.send_header("Content-Type", "multipart/x-mixed-replace; boundary=" + BOUNDARY)
        self.send_header("Connection", "close")
        self.end_headers(); self.wfile.flush()  # headers go out now, so GetAsync returns
        start = time.monotonic()
        next_hb, next_ev, i = start + 5, start + 2, 0
        try:
            while True:
                now = time.monotonic()
                if i < len(EVENTS) and now >= next_ev:
                    self.part("text/plain", EVENTS[i]); self.part("image/jpeg", PICTURE)
                    i += 1; next_ev += 2
                    log("events: sent event %d of %d" % (i, len(EVENTS)))
                if now >= next_hb:
                    self.part("text/plain", b"Heartbeat"); next_hb += 5
                wake = min(next_hb, next_ev) if i < len(EVENTS) else next_hb
                time.sleep(max(0.0, wake - time.monotonic()))
        except (BrokenPipeError, ConnectionResetError, ConnectionAbortedError):
            log("events: client gone")


class RtspHandler(socketserver.StreamRequestHandler):
    def handle(self):
        session, client_port, proc = None, None, None
        try:
            while True:
                line = self.rfile.readline()
                if not line:
                    break
                if not line.strip():  # stray blank line between requests
                    continue
                method = line.split()[0].decode("latin-1").upper()
                headers = {}
                while (h := self.rfile.readline()).strip():
                    k, _, v = h.decode("latin-1").partition(":")
                    headers[k.strip().lower()] = v.strip()
                self.rfile.read(int(headers.get("content-length", 0)))
                extra = ""
                if method == "SETUP":
                    client_port = (headers.get("transport", "") + ";").partition("client_port=")[2].split(";")[0]
                    session = session or str(next(sessions))
                    extra = "Transport: RTP/AVP;unicast;client_port=%s;server_port=6970-6971\r\n" % client_port
                    log("rtsp: SETUP client_port=%s session=%s" % (client_port, session))
                elif method == "PLAY" and client_port and proc is None:
                    url = "rtp://%s:%s?pkt_size=1328" % (HOST, client_port.split("-")[0])
                    proc = subprocess.Popen(["ffmpeg", "-nostdin", "-loglevel", "error", "-re", "-stream_loop",
                                             "-1", "-i", ARGS.video, "-c", "copy", "-f", "rtp_mpegts", url],
                                            stdin=subprocess.DEVNULL)
                    ffmpegs.add(proc)
                    log("rtsp: PLAY -> " + url)
                elif method == "TEARDOWN":
                    log("rtsp: TEARDOWN")
                    proc = stop(proc)
                else:
                    log("rtsp: " + method)
                if session:
                    extra += "Session: %s;timeout=60\r\n" % session
                reply = "RTSP/1.0 200 OK\r\nCSeq: %s\r\n%s\r\n" % (headers.get("cseq", "0"), extra)
                self.wfile.write(reply.encode())
        except (BrokenPipeError, ConnectionResetError, ConnectionAbortedError):
            pass
        finally:
            stop(proc)
            log("rtsp: connection closed")


def stop(proc):
    if proc is not None and proc.poll() is None:
        proc.terminate()
        try: proc.wait(3)
        except subprocess.TimeoutExpired: proc.kill()
    ffmpegs.discard(proc)
    return None


if __name__ == "__main__":
    p = argparse.ArgumentParser(description="Stands in for the ANPR IP camera on 127.0.0.1.")
    for name in ("username", "password", "events", "picture", "video"): p.add_argument(name)
    p.add_argument("--http-port", type=int, default=80)
    p.add_argument("--rtsp-port", type=int, default=554)
    ARGS = p.parse_args()
    EVENTS = load_events(ARGS.events)
    PICTURE = open(ARGS.picture, "rb").read()
    signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    socketserver.ThreadingTCPServer.daemon_threads = True
    rtsp = socketserver.ThreadingTCPServer((HOST, ARGS.rtsp_port), RtspHandler)
    http = ThreadingHTTPServer((HOST, ARGS.http_port), EventsHandler)
    threading.Thread(target=rtsp.serve_forever, daemon=True).start()
    log("camera stand-in: %d events, http port %d, rtsp port %d" % (len(EVENTS), ARGS.http_port, ARGS.rtsp_port))
    try:
        http.serve_forever()
    except KeyboardInterrupt:
        pass
    finally:  # leave no ffmpeg behind
        for proc in list(ffmpegs):
            stop(proc)
