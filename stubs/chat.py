#!/usr/bin/env python3
"""Stand-in for Twitch chat: an IRC server over TLS on this machine, for the part the program uses.

It makes a self-signed certificate for --host when it starts (openssl) and has Mono trust it for
this user (cert-sync --user). A client sends PASS <token> and NICK <nick>: a token without the
"oauth:" form gets the notice "Improperly formatted auth", a nick/token pair that is not one of the
--account pairs gets "Login authentication failed", and a known pair gets the welcome numerics
ending in 376. Each JOIN and PRIVMSG is written to --log (and stdout) as
"JOIN #channel nick" or "PRIVMSG #channel nick :text".

    chat.py --port 6697 --log received.txt --account mybot=oauth:<30 characters> [--account ...]
"""
import argparse, os, re, socketserver, ssl, subprocess, sys, tempfile, threading

parser = argparse.ArgumentParser()
parser.add_argument("--host", default="localhost")
parser.add_argument("--port", type=int, default=6697)
parser.add_argument("--log", required=True)
parser.add_argument("--account", action="append", default=[], help="nick=token")
args = parser.parse_args()
accounts = dict(a.split("=", 1) for a in args.account)
lock = threading.Lock()


def record(line):
    with lock, open(args.log, "a", encoding="utf-8") as f:
        f.write(line + "\n")
    print(line, flush=True)


class Client(socketserver.StreamRequestHandler):
    def send(self, line):
        self.wfile.write((line + "\r\n").encode("utf-8"))
        self.wfile.flush()

    def handle(self):
        token = nick = None
        for raw in self.rfile:
            line = raw.decode("utf-8", "replace").rstrip("\r\n")
            command, _, rest = line.partition(" ")
            if command == "PASS":
                token = rest
            elif command == "NICK" and nick is None:
                nick = rest
                if not re.fullmatch(r"oauth:[a-z0-9]+", token or ""):
                    return self.send(":tmi.twitch.tv NOTICE * :Improperly formatted auth")
                if accounts.get(nick) != token:
                    return self.send(":tmi.twitch.tv NOTICE * :Login authentication failed")
                for number, text in (("001", "Welcome, GLHF!"), ("002", "Your host is tmi.twitch.tv"),
                                     ("003", "This server is rather new"), ("004", "-"), ("375", "-"),
                                     ("372", "You are in a maze of twisty passages, all alike."), ("376", ">")):
                    self.send(":tmi.twitch.tv %s %s :%s" % (number, nick, text))
            elif accounts.get(nick) != token:
                return
            elif command == "JOIN":
                record("JOIN %s %s" % (rest, nick))
                self.send(":%s!%s@%s.tmi.twitch.tv JOIN %s" % (nick, nick, nick, rest))
            elif command == "PRIVMSG":
                channel, _, text = rest.partition(" :")
                record("PRIVMSG %s %s :%s" % (channel, nick, text))
            elif command == "PING":
                self.send("PONG " + rest)


folder = tempfile.mkdtemp(prefix="chat-stub-")
cert, key = os.path.join(folder, "cert.pem"), os.path.join(folder, "key.pem")
subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "2", "-keyout", key,
                "-out", cert, "-subj", "/CN=" + args.host, "-addext", "subjectAltName=DNS:" + args.host],
               check=True, capture_output=True)
# Twice: where the user store already trusts another certificate of the same subject, cert-sync
# writes the new one under the same file name and then deletes that file as the old one's; the
# second run puts it back.
for _ in range(2):
    subprocess.run(["cert-sync", "--user", cert], check=True, capture_output=True)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(cert, key)


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True

    def get_request(self):
        sock, address = super().get_request()
        return context.wrap_socket(sock, server_side=True), address


with Server(("127.0.0.1", args.port), Client) as server:
    print("chat stand-in listening on 127.0.0.1:%d as %s" % (args.port, args.host), flush=True)
    server.serve_forever()
