#!/usr/bin/env bash
# Installs what a fresh machine lacks (as root): Mono, its FastCGI server, nginx, sqlite3, curl,
# and what the stand-in SMTP server of stubs/ needs.
set -euo pipefail
export DEBIAN_FRONTEND=noninteractive
apt-get update -q
apt-get install -y -q mono-complete mono-fastcgi-server4 nginx-light sqlite3 curl python3-aiosmtpd ca-certificates-mono openssl
