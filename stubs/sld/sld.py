#!/usr/bin/env python3
"""Loopback stand-in for the landscape server (SLD) that the agent's SLDProxy calls: XML resources
(namespace "RSP") over HTTP with basic authentication.

  PUT  /<Resource>[?query]     stores the XML body the landscape answers with (DatabaseInstances,
                               Tenants, LicenseFiles, Customers, SystemInformation,
                               BackupServices?instance=...).
  GET  /<Resource>[?query]     answers the stored XML (exact query first, then the bare resource);
                               an empty ArrayOf<Type> when nothing is stored.
  POST /<link>/<Operation>?... records a backup-service operation (Backup, InstanceBackup, Upload,
                               Restore) and answers its GUID.
  GET  /<link>/Status?guid=    answers the recorded operation as an RSPStatus.

Usage: sld.py PORT USER PASSWORD
"""
import base64, datetime, sys, threading, uuid
from http.server import ThreadingHTTPServer, BaseHTTPRequestHandler
from urllib.parse import urlsplit, parse_qs
from xml.sax.saxutils import escape

PORT, USER, PASSWORD = int(sys.argv[1]), sys.argv[2], sys.argv[3]
resources = {}      # "path?query" -> xml
operations = {}     # guid -> dict
lock = threading.Lock()
OPERATIONS = ("Backup", "InstanceBackup", "Upload", "Restore")
ARRAY_TYPES = {"DatabaseInstances": "DatabaseInstance", "Tenants": "Tenants", "LicenseFiles": "LicenseFile",
               "Customers": "Customer", "SystemInformation": "SystemInformation", "BackupServices": "BackupService"}


class Handler(BaseHTTPRequestHandler):
    def authorized(self):
        expected = "Basic " + base64.b64encode(f"{USER}:{PASSWORD}".encode()).decode()
        if self.headers.get("Authorization") == expected:
            return True
        self.send_response(401)
        self.send_header("WWW-Authenticate", 'Basic realm="SLD"')
        self.send_header("Content-Length", "0")
        self.end_headers()
        return False

    def answer(self, status, body, ctype="application/xml"):
        data = body.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", ctype + "; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_PUT(self):
        if not self.authorized():
            return
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        with lock:
            resources[self.path.lstrip("/")] = body
        self.answer(200, "")

    def do_GET(self):
        if not self.authorized():
            return
        url = urlsplit(self.path)
        path, query = url.path.strip("/"), parse_qs(url.query)
        if path.endswith("/Status") or path == "Status":
            with lock:
                op = operations.get(query.get("guid", [""])[0])
            if op is None:
                return self.answer(404, "")
            fields = {"SchemaName": op["schema"], "ResultInfo": op["operation"], "LastStatus": "Done", "GUID": op["guid"],
                      "LastSuccessfulBackupStartDate": op["started"], "LastOperationStartDate": op["started"],
                      "BackupFolder": op["folder"], "ResultCode": "0", "BackupServiceAddress": op["link"]}
            xml = "".join(f"<{k}>{escape(v)}</{k}>" for k, v in fields.items())
            return self.answer(200, f'<RSPStatus xmlns="RSP">{xml}</RSPStatus>')
        with lock:
            xml = resources.get(self.path.lstrip("/")) or resources.get(path)
        if xml is None:
            xml = f'<ArrayOf{ARRAY_TYPES.get(path, path)} xmlns="RSP" />'
        self.answer(200, xml)

    def do_POST(self):
        if not self.authorized():
            return
        url = urlsplit(self.path)
        link, _, operation = url.path.strip("/").rpartition("/")
        if operation not in OPERATIONS:
            return self.answer(404, "")
        query = {k: v[0] for k, v in parse_qs(url.query).items()}
        guid = str(uuid.uuid4())
        with lock:
            operations[guid] = {"guid": guid, "operation": operation, "link": link, "schema": query.get("schema", ""),
                                "folder": query.get("folder", ""), "started": datetime.datetime.now().isoformat()}
        self.answer(200, guid, "text/plain")

    def log_message(self, *args):
        pass


ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
