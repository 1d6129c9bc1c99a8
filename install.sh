#!/usr/bin/env bash
# Installs what a fresh machine lacks (as root): Mono, its FastCGI server, nginx, sqlite3, curl,
# and what the stand-in SMTP server of stubs/ needs.
set -euo pipefail
export DEBIAN_FRONTEND=noninteractive
apt-get update -q
apt-get install -y -q mono-complete mono-fastcgi-server4 nginx-light sqlite3 curl python3-aiosmtpd ca-certificates-mono openssl

# The stand-in SMTP server (stubs/smtp, started by ./mail.sh) speaks STARTTLS with a certificate for
# localhost that is made here once and trusted machine-wide, by Mono too (ca-certificates-mono adds
# the trusted certificates to Mono's store when update-ca-certificates runs).
cert_dir=/etc/raldador-smtp
trusted=/usr/local/share/ca-certificates/raldador-smtp-localhost.crt
if [ ! -s "$cert_dir/localhost.key" ] || [ ! -s "$cert_dir/localhost.crt" ]; then
  mkdir -p "$cert_dir"
  chmod 700 "$cert_dir"
  openssl req -x509 -newkey rsa:2048 -nodes -sha256 -days 3650 -subj /CN=localhost \
    -addext subjectAltName=DNS:localhost,IP:127.0.0.1 \
    -keyout "$cert_dir/localhost.key" -out "$cert_dir/localhost.crt" 2>/dev/null
fi
if ! cmp -s "$cert_dir/localhost.crt" "$trusted"; then
  cp "$cert_dir/localhost.crt" "$trusted"
  update-ca-certificates
fi
