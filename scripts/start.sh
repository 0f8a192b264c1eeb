#!/bin/bash
# Starts a program from bin/: bash scripts/start.sh PROGRAM.exe [ARGS...]
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
set -e; source "$ROOT/scripts/prepare.sh"; set +e
cd "$BIN"
prog="${1:-sybevan.exe}"; shift
if [ -n "$DISPLAY" ]; then mono "$prog" "$@"; else xvfb-run -a mono "$prog" "$@"; fi
