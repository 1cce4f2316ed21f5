#!/bin/bash
# Starts CUPS (when it is not running) with a PDF printer queue "PDF" (cups-pdf, files in the job owner's ~/PDF)
# and makes it the default printer: Mono's PrintDocument refuses to print or preview without one. Safe to run twice.
set -e
need=""
command -v cupsd >/dev/null || need="$need cups"
[ -x /usr/lib/cups/backend/cups-pdf ] || need="$need printer-driver-cups-pdf"
if [ -n "$need" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends $need >/dev/null
fi
running() { LC_ALL=C lpstat -r 2>/dev/null | grep -qx "scheduler is running"; }
if ! running; then
    cupsd
    for i in $(seq 1 30); do running && break; sleep 1; done
fi
lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
lpadmin -d PDF
