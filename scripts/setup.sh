#!/bin/bash
# Installs what the build, the tests and the start need (Debian packages), when any is missing.
set -e
need=""
command -v mono >/dev/null 2>&1 && [ -d /usr/lib/mono/4.8-api ] || need="$need mono-complete"
command -v xvfb-run >/dev/null 2>&1 || need="$need xvfb"
command -v xauth >/dev/null 2>&1 || need="$need xauth"
command -v mariadbd >/dev/null 2>&1 || [ -x /usr/sbin/mariadbd ] || need="$need mariadb-server"
command -v mysql >/dev/null 2>&1 || need="$need mariadb-client"
command -v python3 >/dev/null 2>&1 || need="$need python3"
if [ -n "$need" ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y $need
fi
