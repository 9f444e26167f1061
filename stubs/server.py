#!/usr/bin/env python3
"""Stand-in for the mod's update server, its file mirrors and its package host (not the real server).

Answers http://updates.example/updater/YOUR_SERVER_PATH/serveur/comm.php?action=... as the updater's
callers of Public.envoiInfoServeur read it, computed from a data folder (default: data/ beside this file):
  server.json              maintenance, updater version and file, each update's date and description,
                           the five mirror slots (null = empty) and the community packages
  mod/N/<folders>/<file>   the files that update number N brings; "<folders>" become R with backslashes
  updater/<file>           the new updater served by getUrlUpdater
  packages/ID/files/...    what the package's zip holds; packages/ID/mini.png and image.png its pictures
Mirror K serves /mirrors/K/R/F.zip: a zip of the newest copy of F up to the mirror's update number.
User counts are the connectMirr calls since the server started. --rate KB/s slows the mirrors down.
"""
import argparse, hashlib, io, json, os, threading, time, zipfile
from http.server import ThreadingHTTPServer, BaseHTTPRequestHandler
from urllib.parse import urlsplit, parse_qs, unquote

HOST = "http://updates.example"
users = {}
lock = threading.Lock()


def settings():
    with open(os.path.join(args.data, "server.json"), encoding="utf-8") as f:
        return json.load(f)


def mod_files(upto=None):
    """(R, F) -> (update number, real path) of the newest copy of each file, up to update `upto`."""
    newest = {}
    root = os.path.join(args.data, "mod")
    for number in sorted(os.listdir(root), key=int):
        if upto is not None and int(number) > upto:
            continue
        for folder, _, names in os.walk(os.path.join(root, number)):
            rel = os.path.relpath(folder, os.path.join(root, number))
            for name in names:
                newest[(rel.replace(os.sep, "\\"), name)] = (int(number), os.path.join(folder, name))
    return newest


def lines_files(version):
    out = []
    for (rep, name), (number, path) in sorted(mod_files().items(), key=lambda kv: (kv[1][0], kv[0])):
        if number > version:
            data = open(path, "rb").read()
            out.append("<fichier><repertoire>%s</repertoire><nom>%s</nom><MD5>%s</MD5><taille>%d</taille>"
                       "<versFich>%d</versFich></fichier>" % (rep, name, hashlib.md5(data).hexdigest().upper(), len(data), number))
    return "".join(line + "\n" for line in out)


def action(q):
    s = settings()
    act = q.get("action", [""])[0]
    lang = q.get("langue", ["en"])[0]
    last = max(int(n) for n in os.listdir(os.path.join(args.data, "mod")))
    if act == "getVersion":
        return str(last)
    if act == "getVersionUpdater":
        return str(s["updater"]["version"])
    if act == "getUrlUpdater":
        return HOST + "/updater/" + s["updater"]["file"]
    if act == "getMaintenance":
        return s["maintenance"]
    if act == "getTaille":
        return str(sum(os.path.getsize(p) for n, p in mod_files().values() if n == last))
    if act in ("getDescription", "getDate"):
        return s["updates"][str(last)][act[3:].lower()][lang]
    if act == "getFichiers":
        return lines_files(int(q["version"][0]))
    if act == "getMirroir":
        m = s["mirrors"][int(q["numero"][0]) - 1]
        if m is None:
            return "null"
        return ("<mirroir><url>%s/mirrors/%s/</url><ip>%s</ip><nom>%s</nom><type>%s</type><pays>%s</pays>"
                "<version>%s</version></mirroir>" % (HOST, q["numero"][0], m["ip"], m["nom"], m["type"], m["pays"], m["version"]))
    if act in ("getUsers", "connectMirr"):
        k = q["numero"][0]
        with lock:
            if act == "connectMirr":
                users[k] = users.get(k, 0) + 1
            return str(users.get(k, 0))
    if act == "getPackages":
        out = []
        for p in s["packages"]:
            base = "%s/packages/%d/" % (HOST, p["id"])
            out.append("<package><id>%d</id><urlImageMini>%smini.png</urlImageMini><urlImage>%simage.png</urlImage>"
                       "<auteur>%s</auteur><description>%s</description><urlDownload>%s%s.zip</urlDownload>"
                       "<nomMap>%s</nomMap><type>%s</type><nouveau>%s</nouveau><version>%d</version><note>%d</note></package>"
                       % (p["id"], base, base, p["auteur"], p["description"][lang], base, p["nomMap"], p["nomMap"],
                          p["type"], str(p["nouveau"]).lower(), p["version"], p["note"]))
        return "\n".join(out)
    return None


def zip_of(entries):
    buf = io.BytesIO()
    with zipfile.ZipFile(buf, "w", zipfile.ZIP_DEFLATED) as z:
        for name, path in entries:
            z.write(path, name)
    return buf.getvalue()


def fichier(path):
    """Bytes of a served file: a mirror's zip, a package's zip or picture, or the new updater."""
    parts = unquote(path).replace("\\", "/").strip("/").split("/")
    if parts[0] == "mirrors" and len(parts) > 2 and parts[-1].endswith(".zip"):
        m = settings()["mirrors"][int(parts[1]) - 1]
        key = ("\\".join(parts[2:-1]), parts[-1][:-4])
        found = mod_files(m["version"]).get(key) if m else None
        return found and zip_of([(key[1], found[1])])
    if parts[0] == "packages" and len(parts) == 3:
        folder = os.path.join(args.data, "packages", parts[1])
        if parts[2].endswith(".zip"):
            files = os.path.join(folder, "files")
            if not os.path.isdir(files):
                return None
            return zip_of([(os.path.relpath(os.path.join(d, n), files).replace(os.sep, "/"), os.path.join(d, n))
                           for d, _, names in os.walk(files) for n in names])
        path = os.path.join(folder, parts[2])
    elif parts[0] == "updater" and len(parts) == 2:
        path = os.path.join(args.data, "updater", parts[1])
    else:
        return None
    return open(path, "rb").read() if os.path.isfile(path) else None


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        try:
            if url.path.endswith("/serveur/comm.php"):
                text = action(parse_qs(url.query))
                body = None if text is None else text.encode("utf-8")
            else:
                body = fichier(url.path)
        except (KeyError, ValueError, IndexError, OSError):
            body = None
        if body is None:
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        step = int(args.rate * 1024 / 10) if args.rate and url.path.startswith("/mirrors/") else len(body)
        for i in range(0, len(body), max(step, 1)):
            self.wfile.write(body[i:i + step])
            if step < len(body):
                time.sleep(0.1)


parser = argparse.ArgumentParser()
parser.add_argument("--data", default=os.path.join(os.path.dirname(os.path.abspath(__file__)), "data"))
parser.add_argument("--port", type=int, default=80)
parser.add_argument("--rate", type=float, default=0, help="KB/s for the mirrors' zips (0: no limit)")
args = parser.parse_args()
ThreadingHTTPServer(("127.0.0.1", args.port), Handler).serve_forever()
