#!/usr/bin/env bash
# Installs what a new Debian machine lacks and starts what the program and the tests need:
# Mono, Xvfb, SQLite, socat for the card reader's pty pair, and CUPS with cups-pdf as the
# default printer (pdftotext reads the printed slips back).
set -e
export DEBIAN_FRONTEND=noninteractive
apt-get update -q
apt-get install -y -q mono-complete libgdiplus xvfb xauth sqlite3 socat cups printer-driver-cups-pdf poppler-utils >/dev/null
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 50); do lpstat -r >/dev/null 2>&1 && break; sleep 0.2; done
lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_noopt.ppd
lpadmin -d PDF
