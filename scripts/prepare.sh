#!/bin/bash
# Shared by test.sh and start.sh: setup, build, db, the tunnel stand-in and the run-time files beside the programs in bin/.
set -e
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
cd "$ROOT"
bash scripts/setup.sh
dotnet build Backend.sln -nologo -v q -clp:ErrorsOnly
bash scripts/db.sh
BIN="$ROOT/bin"
[ -d stubs/bin ] && cp -f stubs/bin/* "$BIN/" && chmod +x "$BIN"/*.exe
mkdir -p "$BIN/temps" "$BIN/log"
TUNNEL_PORT="${TUNNEL_PORT:-8088}"
printf '127.0.0.1\nfa_demo\n3308\nhttp://127.0.0.1:%s/\n' "$TUNNEL_PORT" > "$BIN/config.ini"
# The credentials file, written as _system.CreateConfig writes it (each character c as c*2-10).
python3 -c 'import sys; open(sys.argv[1], "w", encoding="utf-8").write("".join("".join(chr(ord(c)*2-10) for c in s) + "\n" for s in sys.argv[2:]))' \
  "$BIN/DevExpress.Xtra.dll" sybevan sybevan
if [ -f stubs/tunnel/tunnel.py ] && ! curl -s -o /dev/null "http://127.0.0.1:$TUNNEL_PORT/"; then
  nohup python3 stubs/tunnel/tunnel.py "$TUNNEL_PORT" > "$ROOT/.db/tunnel.log" 2>&1 &
  for i in $(seq 1 20); do curl -s -o /dev/null "http://127.0.0.1:$TUNNEL_PORT/" && break; sleep 0.5; done
fi
export PATH="$BIN:$PATH" MONO_IOMAP=all
