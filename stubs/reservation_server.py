#!/usr/bin/env python3
"""Stand-in for the remote reservation server, for trying and testing the connector here.

It listens on 127.0.0.1 at the given port and takes OTA messages posted with HTTP Basic
authentication:
  OTA_PingRQ                 answers OTA_PingRS echoing its EchoData;
  OTA_HotelRatePlanNotifRQ,
  OTA_HotelInvCountNotifRQ   checks the message, keeps it in --store and answers Success, or
                             answers Errors saying what is wrong;
  OTA_ReadRQ                 hands out (and removes) the oldest file of --mailbox, or answers
                             that no reservation is left.
--hold N --delay S holds its first N answers S seconds, for the connector's retry path.

  python3 stubs/reservation_server.py --port 8089 --login hotel --password secret \
      --store received --mailbox mailbox
"""
import argparse
import base64
import datetime
import http.server
import os
import threading
import time
import xml.etree.ElementTree as ET

OTA = "http://www.opentravel.org/OTA/2003/05"


def local(tag):
    return tag.rsplit("}", 1)[-1]


def children(element, name):
    return [child for child in element if local(child.tag) == name]


def is_date(value):
    try:
        datetime.date.fromisoformat(value or "")
        return True
    except ValueError:
        return False


def check_rate_plans(root):
    problems = []
    for rate_plans in children(root, "RatePlans") or [None]:
        if rate_plans is None or not rate_plans.get("HotelCode"):
            problems.append("HotelCode manquant")
            continue
        plans = children(rate_plans, "RatePlan")
        if not plans:
            problems.append("aucun RatePlan")
        for plan in plans:
            if not plan.get("RatePlanCode"):
                problems.append("RatePlanCode manquant")
            rates = [rate for group in children(plan, "Rates") for rate in children(group, "Rate")]
            if not rates:
                problems.append("RatePlan %s sans Rate" % plan.get("RatePlanCode"))
            for rate in rates:
                if not rate.get("InvTypeCode"):
                    problems.append("InvTypeCode manquant")
                if not (is_date(rate.get("Start")) and is_date(rate.get("End"))):
                    problems.append("dates invalides pour %s" % rate.get("InvTypeCode"))
    return problems


def check_inventories(root):
    problems = []
    for inventories in children(root, "Inventories") or [None]:
        if inventories is None or not inventories.get("HotelCode"):
            problems.append("HotelCode manquant")
            continue
        items = children(inventories, "Inventory")
        if not items:
            problems.append("aucun Inventory")
        for inventory in items:
            control = (children(inventory, "StatusApplicationControl") or [None])[0]
            if control is None or not control.get("InvTypeCode"):
                problems.append("InvTypeCode manquant")
                continue
            if not (is_date(control.get("Start")) and is_date(control.get("End"))):
                problems.append("dates invalides pour %s" % control.get("InvTypeCode"))
            counts = [c for group in children(inventory, "InvCounts") for c in children(group, "InvCount")]
            if not counts or not all((c.get("Count") or "").isdigit() for c in counts):
                problems.append("Count invalide pour %s" % control.get("InvTypeCode"))
    return problems


CHECKS = {
    "OTA_HotelRatePlanNotifRQ": check_rate_plans,
    "OTA_HotelInvCountNotifRQ": check_inventories,
}


def answer(name, root, body=""):
    attributes = 'xmlns="%s" EchoToken="%s" TimeStamp="%s" Version="1.0"' % (
        OTA, escape(root.get("EchoToken", "") if root is not None else ""),
        datetime.datetime.now().strftime("%Y-%m-%dT%H:%M:%S"))
    return '<?xml version="1.0" encoding="UTF-8"?>\n<%s %s>%s</%s>\n' % (name, attributes, body, name)


def escape(text):
    return text.replace("&", "&amp;").replace("<", "&lt;").replace(">", "&gt;").replace('"', "&quot;")


def errors(name, root, problems):
    items = "".join('<Error Type="3" ShortText="%s"/>' % escape(p) for p in problems)
    return answer(name, root, "<Errors>%s</Errors>" % items)


class Server(http.server.ThreadingHTTPServer):
    def __init__(self, options):
        super().__init__(("127.0.0.1", options.port), Handler)
        self.options = options
        self.lock = threading.Lock()
        self.held = 0
        self.kept = 0
        expected = "%s:%s" % (options.login, options.password)
        self.authorization = "Basic " + base64.b64encode(expected.encode("utf-8")).decode("ascii")


class Handler(http.server.BaseHTTPRequestHandler):
    def do_POST(self):
        server = self.server
        with server.lock:
            hold = server.held < server.options.hold
            if hold:
                server.held += 1
        if hold:
            time.sleep(server.options.delay)
        if self.headers.get("Authorization") != server.authorization:
            self.send(401, "Login refusé")
            return
        data = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        try:
            root = ET.fromstring(data)
        except ET.ParseError as error:
            self.send(200, errors("OTA_ErrorRS", None, ["XML mal formé: %s" % error]))
            return
        name = local(root.tag)
        if name == "OTA_PingRQ":
            echo = (children(root, "EchoData") or [None])[0]
            body = "<Success/><EchoData>%s</EchoData>" % escape((echo.text or "") if echo is not None else "")
            self.send(200, answer("OTA_PingRS", root, body))
        elif name in CHECKS:
            response = name[:-1] + "S"
            problems = CHECKS[name](root)
            if problems:
                self.send(200, errors(response, root, problems))
                return
            with server.lock:
                server.kept += 1
                path = os.path.join(server.options.store, "%04d-%s.xml" % (server.kept, name))
            with open(path, "wb") as file:
                file.write(data)
            self.send(200, answer(response, root, "<Success/>"))
        elif name == "OTA_ReadRQ":
            with server.lock:
                waiting = sorted(os.scandir(server.options.mailbox), key=lambda e: (e.stat().st_mtime, e.name))
                waiting = [entry for entry in waiting if entry.is_file()]
                if waiting:
                    with open(waiting[0].path, "rb") as file:
                        reservation = file.read()
                    os.remove(waiting[0].path)
            if waiting:
                self.send(200, reservation)
            else:
                self.send(200, answer("OTA_ResRetrieveRS", root, "<Success/><Warnings><Warning>Aucune réservation</Warning></Warnings>"))
        else:
            self.send(200, errors("OTA_ErrorRS", root, ["Message non géré: %s" % name]))

    def send(self, status, body):
        if isinstance(body, str):
            body = body.encode("utf-8")
        try:
            self.send_response(status)
            self.send_header("Content-Type", "text/xml; charset=utf-8")
            self.send_header("Content-Length", str(len(body)))
            self.end_headers()
            self.wfile.write(body)
        except (BrokenPipeError, ConnectionResetError):
            pass


def main():
    parser = argparse.ArgumentParser(description="Stand-in for the remote reservation server.")
    parser.add_argument("--port", type=int, required=True)
    parser.add_argument("--login", required=True)
    parser.add_argument("--password", required=True)
    parser.add_argument("--store", default="received", help="folder keeping the accepted messages")
    parser.add_argument("--mailbox", default="mailbox", help="folder of the reservations to hand out")
    parser.add_argument("--hold", type=int, default=0, help="number of first answers to hold")
    parser.add_argument("--delay", type=float, default=0, help="seconds each held answer waits")
    options = parser.parse_args()
    os.makedirs(options.store, exist_ok=True)
    os.makedirs(options.mailbox, exist_ok=True)
    server = Server(options)
    print("listening on 127.0.0.1:%d" % options.port, flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
