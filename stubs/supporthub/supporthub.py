#!/usr/bin/env python3
"""Loopback stand-in for the vendor backend (support hub) SOAP service that the agent's
SupportHubProxy classes call: SOAP 1.1 over HTTPS with basic authentication, one POST per call,
the operation told by the body's root element (the URL suffixes name the same interfaces).

  MT_SHB_PUT_EXTERNAL        stores every SAPSupportHub notification it carries (uploaded task
                             results, system data, running tasks; or tasks put for an agent).
  MT_SHB_LIST_REQUEST        answers the stored notifications of the sender's system number (or
                             generic ones) with the asked ApplicationID ('*': all) and action.
  MT_SHB_GET_REQUEST         answers the stored notifications asked for by NotificationID.
  MT_SHB_REMOVE_REQUEST      removes the notifications asked for by NotificationID.
  _-SVT_-SBOP_GET_SWDC,
  _-SVT_-SBOP_SWDC_BY_FILEKEY answers the download URL stored for the key (PUT /swdc/<key>, body:
                             the URL); a key without one gets the fault NO_SWDC_FASTKEY_EXIST.
Answers carry MessageHeader/ErrorCode 000000 on success. Certificate: the PEM given (start.sh makes
a self-signed one).

Usage: supporthub.py PORT USER PASSWORD CERT.pem
"""
import base64, datetime, ssl, sys, threading, uuid
import xml.etree.ElementTree as ET
from http.server import ThreadingHTTPServer, BaseHTTPRequestHandler
from xml.sax.saxutils import escape

PORT, USER, PASSWORD, CERT = int(sys.argv[1]), sys.argv[2], sys.argv[3], sys.argv[4]
SOAP = "http://schemas.xmlsoap.org/soap/envelope/"
SHB = "urn:supporthub.service.sap.com"
RFC = "urn:sap-com:document:sap:rfc:functions"
notifications = []   # dicts: id, app, action, customer, generic, object, xml (SAPSupportHub element)
swdc = {}            # key -> download URL
lock = threading.Lock()


def text(node, path, default=""):
    found = node.find(path)
    return found.text or "" if found is not None else default


def envelope(body):
    return ('<soap:Envelope xmlns:soap="%s"><soap:Body>%s</soap:Body></soap:Envelope>' % (SOAP, body))


def header(request_header, error="000000"):
    now = datetime.datetime.now(datetime.timezone.utc).strftime("%Y-%m-%dT%H:%M:%SZ")
    sender = text(request_header, "SenderParty") if request_header is not None else ""
    return ("<MessageHeader><ID>%s</ID><CreationDateTime>%s</CreationDateTime><ErrorCode>%s</ErrorCode>"
            "<SenderParty>%s</SenderParty></MessageHeader>" % (uuid.uuid4().hex, now, error, escape(sender)))


def postbox_entry(n):
    return ("<PostboxEntries><PostboxGUID>%s</PostboxGUID><NotificationID>%s</NotificationID><ApplicationID>%s</ApplicationID>"
            "<ApplicationVersion>%s</ApplicationVersion><ApplicationAction>%s</ApplicationAction><ObjectID>%s</ObjectID>"
            "<RecipientPartyID>%s</RecipientPartyID><GenerationDateTime>%s</GenerationDateTime><StatusCode>NEW</StatusCode>"
            "<GenericDataFlag>%s</GenericDataFlag></PostboxEntries>"
            % (n["postbox"], n["id"], escape(n["app"]), escape(n["version"]), escape(n["action"]), escape(n["object"]),
               escape(n["customer"]), n["time"], "TRUE" if n["generic"] else "FALSE"))


def answer_of(n):
    # the stored notification under the answer's element name, as the agent reads it
    element = ET.fromstring(n["xml"])
    element.tag = "SAPSupportHubAnswer"
    return ET.tostring(element, encoding="unicode")


def put(root):
    message = root.find("SAPSupportHubNotification")
    customer_header = text(message, "MessageHeader/CustomerPartyID") or text(message, "MessageHeader/SenderParty")
    stored = []
    for entry in message.findall("SAPSupportHub"):
        infos = {text(i, "AddInfoListName"): text(i, "AddInfoListValue") for i in entry.findall("AdditionalInfo/AdditionalInfoList")}
        n = {"id": text(entry, "NotificationID") or uuid.uuid4().hex, "postbox": uuid.uuid4().hex,
             "app": text(entry, "ApplicationID"), "version": text(entry, "ApplicationVersion"),
             "action": text(entry, "ApplicationAction"), "customer": text(entry, "CustomerPartyID") or customer_header,
             "generic": text(entry, "GenericDataFlag").upper() == "TRUE", "time": text(entry, "GenerationDateTime"),
             "xml": ET.tostring(entry, encoding="unicode")}
        n["object"] = infos.get("ObjectID") or n["id"]
        stored.append(n)
    with lock:
        ids = {n["id"] for n in stored}
        notifications[:] = [n for n in notifications if n["id"] not in ids] + stored
    return envelope("")


def list_entries(root):
    directory = root.find("SAPSupportHubDirectory")
    system = text(directory, "MessageHeader/SenderParty")
    app = text(directory, "SAPSupportHubDirectoryRequest/ApplicationID") or "*"
    action = text(directory, "SAPSupportHubDirectoryRequest/ApplicationAction")
    with lock:
        found = [n for n in notifications if (n["customer"] == system or n["generic"])
                 and app in ("*", n["app"]) and action in ("", n["action"])]
    return envelope('<ns:MT_SHB_LIST_RESPONSE xmlns:ns="%s"><SAPSupportHubDirectory>%s<SAPSupportHubDirectoryResponse>%s'
                    '</SAPSupportHubDirectoryResponse></SAPSupportHubDirectory></ns:MT_SHB_LIST_RESPONSE>'
                    % (SHB, header(directory.find("MessageHeader")), "".join(postbox_entry(n) for n in found)))


def asked(message, container):
    return [text(e, "NotificationID") for e in message.findall(container + "/PostboxEntries") if text(e, "NotificationID")]


def get(root):
    message = root.find("SAPSupportHubGetNotification")
    with lock:
        by_id = {n["id"]: n for n in notifications}
        found = [by_id[i] for i in asked(message, "SAPSupportHubGetRequest") if i in by_id]
    return envelope('<ns:MT_SHB_GET_RESPONSE xmlns:ns="%s"><SAPSupportHubGetNotification>%s%s</SAPSupportHubGetNotification>'
                    '</ns:MT_SHB_GET_RESPONSE>' % (SHB, header(message.find("MessageHeader")), "".join(answer_of(n) for n in found)))


def remove(root):
    message = root.find("SAPSupportHubRemoveNotification")
    ids = set(asked(message, "SAPSupportHubRemoveRequest"))
    with lock:
        notifications[:] = [n for n in notifications if n["id"] not in ids]
    return envelope('<ns:MT_SHB_REMOVE_RESPONSE xmlns:ns="%s"><SAPSupportHubRemoveNotification>%s</SAPSupportHubRemoveNotification>'
                    '</ns:MT_SHB_REMOVE_RESPONSE>' % (SHB, header(message.find("MessageHeader"))))


def download_url(root, list_name):
    keys = [i.text or "" for i in root.findall(list_name + "/item")]
    with lock:
        urls = [swdc.get(k) for k in keys]
    if not keys or None in urls:
        return None
    name = root.tag.split("}")[1] + ".Response"
    return envelope('<ns:%s xmlns:ns="%s"><ET_URL>%s</ET_URL></ns:%s>' % (name, RFC, "".join(
        "<item><DOWNLOAD_URL>%s</DOWNLOAD_URL></item>" % base64.b64encode(u.encode()).decode() for u in urls), name))


def fault(reason):
    return envelope("<soap:Fault><faultcode>soap:Server</faultcode><faultstring>%s</faultstring></soap:Fault>" % escape(reason))


OPERATIONS = {"{%s}MT_SHB_PUT_EXTERNAL" % SHB: put, "{%s}MT_SHB_LIST_REQUEST" % SHB: list_entries,
              "{%s}MT_SHB_GET_REQUEST" % SHB: get, "{%s}MT_SHB_REMOVE_REQUEST" % SHB: remove,
              "{%s}_-SVT_-SBOP_GET_SWDC" % RFC: lambda r: download_url(r, "IT_FASTKEY"),
              "{%s}_-SVT_-SBOP_SWDC_BY_FILEKEY" % RFC: lambda r: download_url(r, "IT_FILEKEY")}


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def answer(self, status, body, ctype="text/xml; charset=utf-8", extra=()):
        data = body.encode("utf-8")
        self.send_response(status)
        for name, value in extra:
            self.send_header(name, value)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def body(self):
        return self.rfile.read(int(self.headers.get("Content-Length", 0)))

    def authorized(self):
        expected = "Basic " + base64.b64encode(("%s:%s" % (USER, PASSWORD)).encode()).decode()
        if self.headers.get("Authorization") == expected:
            return True
        self.answer(401, "", "text/plain", [("WWW-Authenticate", 'Basic realm="SupportHub"')])
        return False

    def do_POST(self):
        data = self.body()
        if not self.authorized():
            return
        try:
            root = ET.fromstring(data).find("{%s}Body" % SOAP)[0]
            operation = OPERATIONS[root.tag]
        except Exception as ex:
            self.answer(500, fault("Unknown request: %s" % ex))
            return
        reply = operation(root)
        if reply is None:
            self.answer(500, fault("NO_SWDC_FASTKEY_EXIST"))
        else:
            self.answer(200, reply)

    def do_PUT(self):
        # /swdc/<key>: the download URL the patch service answers for that key
        data = self.body().decode("utf-8").strip()
        if not self.authorized():
            return
        if not self.path.startswith("/swdc/"):
            self.answer(404, "", "text/plain")
            return
        with lock:
            swdc[self.path[len("/swdc/"):]] = data
        self.answer(200, "", "text/plain")

    def do_GET(self):
        self.answer(405, "POST SOAP requests only", "text/plain")

    def log_message(self, *args):
        pass


server = ThreadingHTTPServer(("127.0.0.1", PORT), Handler)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(CERT)
server.socket = context.wrap_socket(server.socket, server_side=True)
server.serve_forever()
