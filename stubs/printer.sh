#!/usr/bin/env bash
# Stand-in for the printer. No printer is on these machines, so this sets up CUPS with a
# cups-pdf queue as the default printer: Mono's printing prints to it unchanged, and each job
# lands as a PDF in the PDF folder of the printing user's home (/root/PDF when run as root).
set -e
missing=""
for pkg in cups cups-pdf; do
  dpkg -s "$pkg" >/dev/null 2>&1 || missing="$missing $pkg"
done
if [ -n "$missing" ]; then
  apt-get update >/dev/null
  DEBIAN_FRONTEND=noninteractive apt-get install -y $missing >/dev/null
fi
if ! pgrep -x cupsd >/dev/null; then
  /usr/sbin/cupsd
fi
for i in $(seq 1 50); do
  lpstat -r >/dev/null 2>&1 && break
  sleep 0.2
done
if ! lpstat -v PDF >/dev/null 2>&1; then
  lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
fi
lpadmin -d PDF
