#!/usr/bin/env bash
# Installs what the program and its tests need from Debian's packages, only where missing:
# Mono (to run the net48 build), and Xvfb with xauth (a display for the window and the tests).
set -e
missing=""
for pkg in mono-devel xvfb xauth; do
  dpkg -s "$pkg" >/dev/null 2>&1 || missing="$missing $pkg"
done
if [ -n "$missing" ]; then
  apt-get update >/dev/null
  DEBIAN_FRONTEND=noninteractive apt-get install -y $missing >/dev/null
fi
