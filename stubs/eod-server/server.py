#!/usr/bin/env python3
"""Stand-in for the store's EOD web server, which can't be had here.

Answers the two posts of SimpleEOD.Logic.UploaderLogic:
  POST /testcredentials.php   storeid, storepwd          -> "success" or an error text
  POST /bkpssdsend73903jkb.php the body of Build_Upload_Data -> "data insert success" or an error text
Stores are read from a plain file of "storeid password" lines (stores.txt beside this file by default);
each accepted upload is appended as one JSON line to the data file (uploads.jsonl beside it by default).

Usage: server.py PORT [--stores FILE] [--data FILE]
"""
import argparse
import json
import os
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qsl

HERE = os.path.dirname(os.path.abspath(__file__))
PAIRS = (("salelog", "dt"), ("prodlog", "rt"), ("eodlog", "rd"))


def load_stores(path):
    stores = {}
    with open(path, encoding="utf-8") as f:
        for line in f:
            parts = line.split()
            if len(parts) == 2 and not parts[0].startswith("#"):
                stores[parts[0]] = parts[1]
    return stores


def check_store(form, stores):
    store, password = form.get("storeid", ""), form.get("storepwd", "")
    if not store:
        return "error: missing store id"
    if stores.get(store) != password:
        return "error: invalid store id or password"
    return None


def upload(form, stores, data_path):
    error = check_store(form, stores)
    if error:
        return error
    if not form.get("transid"):
        return "error: missing transid"
    tables = {}
    for columns_key, values_key in PAIRS:
        if columns_key not in form and values_key not in form:
            continue
        columns = form.get(columns_key, "").split(",")
        values = form.get(values_key, "").split(",")
        if len(columns) != len(values):
            return "error: %s has %d columns and %s %d values" % (columns_key, len(columns), values_key, len(values))
        tables[columns_key] = dict(zip(columns, values))
    record = {"storeid": form["storeid"], "transid": form["transid"], "version": form.get("version", ""),
              "useremail": form.get("useremail", ""), "tables": tables}
    with open(data_path, "a", encoding="utf-8") as f:
        f.write(json.dumps(record) + "\n")
    return "data insert success"


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("ascii", "replace")
        form = dict(parse_qsl(body, keep_blank_values=True))
        stores = load_stores(self.server.stores_path)
        if self.path == "/testcredentials.php":
            answer = check_store(form, stores) or "success"
        elif self.path == "/bkpssdsend73903jkb.php":
            answer = upload(form, stores, self.server.data_path)
        else:
            self.send_error(404)
            return
        data = answer.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


def main():
    parser = argparse.ArgumentParser(description="Stand-in for the store's EOD web server")
    parser.add_argument("port", type=int)
    parser.add_argument("--stores", default=os.path.join(HERE, "stores.txt"))
    parser.add_argument("--data", default=os.path.join(HERE, "uploads.jsonl"))
    args = parser.parse_args()
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.stores_path, server.data_path = args.stores, args.data
    print("EOD server stand-in on http://127.0.0.1:%d" % args.port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
