#!/usr/bin/python3
"""Stands in for the mail server that settings row 1 names (column SMTP = localhost): the site's
SmtpClient submits on port 587 with STARTTLS and the account of that row.

A small SMTP submission server on Debian's python3-aiosmtpd. It listens on 127.0.0.1, offers
STARTTLS with the given certificate (for localhost), requires TLS and then AUTH (PLAIN or LOGIN)
with the one account it is given (every other is refused), and stores each accepted message as
one JSON file in FOLDER: envelope sender and recipients, the decoded From, To, Subject and text
body, and the raw message. ../../mail.sh starts and stops it.

    server.py FOLDER --cert CRT --key KEY [--port 587] [--user EMAIL] [--password PASSWORD]
"""
import argparse
import email
import email.policy
import itertools
import json
import logging
import os
import signal
import ssl
import threading
import time

from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult, LoginPassword


class Store:
    """Writes each message to FOLDER/<time>-<n>.json (first a .tmp file, then renamed)."""

    def __init__(self, folder):
        self.folder = folder
        self.count = itertools.count(1)

    async def handle_DATA(self, server, session, envelope):
        raw = envelope.original_content or envelope.content
        message = email.message_from_bytes(raw, policy=email.policy.default)
        body = message.get_body(preferencelist=("plain", "html"))
        record = {
            "mail_from": envelope.mail_from,
            "rcpt_tos": envelope.rcpt_tos,
            "from": str(message.get("From", "")),
            "to": str(message.get("To", "")),
            "subject": str(message.get("Subject", "")),
            "body": body.get_content() if body is not None else "",
            "raw": raw.decode("utf-8", "replace"),
        }
        name = os.path.join(self.folder, "%d-%d" % (time.time_ns(), next(self.count)))
        with open(name + ".tmp", "w", encoding="utf-8") as f:
            json.dump(record, f, ensure_ascii=False, indent=1)
        os.replace(name + ".tmp", name + ".json")
        print("stored %s.json: %r from %s to %s" % (name, record["subject"], envelope.mail_from,
                                                    ", ".join(envelope.rcpt_tos)), flush=True)
        return "250 Message accepted for delivery"


def main():
    parser = argparse.ArgumentParser(description=__doc__.split("\n\n")[0])
    parser.add_argument("folder")
    parser.add_argument("--cert", required=True)
    parser.add_argument("--key", required=True)
    parser.add_argument("--port", type=int, default=587)
    parser.add_argument("--user", default="info@raldador.example")
    parser.add_argument("--password", default="mail-password")
    args = parser.parse_args()
    # aiosmtpd 1.4 logs a deprecation of its own Session.login_data on every AUTH.
    logging.getLogger("mail.log").addFilter(lambda record: "login_data" not in record.getMessage())
    os.makedirs(args.folder, exist_ok=True)

    tls = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    tls.load_cert_chain(args.cert, args.key)
    # Mono's TLS client offers only signature algorithms that OpenSSL 3 refuses at its default
    # security level ("no suitable signature algorithm").
    tls.set_ciphers("DEFAULT@SECLEVEL=0")

    account = LoginPassword(args.user.encode(), args.password.encode())

    def authenticate(server, session, envelope, mechanism, auth_data):
        return AuthResult(success=auth_data == account, handled=False)

    controller = Controller(Store(args.folder), hostname="127.0.0.1", port=args.port,
                            tls_context=tls, require_starttls=True, auth_required=True,
                            authenticator=authenticate)
    controller.start()
    print("listening on 127.0.0.1:%d, storing messages in %s" % (args.port, args.folder), flush=True)
    done = threading.Event()
    signal.signal(signal.SIGTERM, lambda *_: done.set())
    signal.signal(signal.SIGINT, lambda *_: done.set())
    while not done.wait(3600):
        pass
    controller.stop()


if __name__ == "__main__":
    main()
