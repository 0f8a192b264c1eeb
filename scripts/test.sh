#!/bin/bash
# The one test command: builds, starts the database and the stand-ins, runs the xunit tests under Xvfb.
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
set -e; source "$ROOT/scripts/prepare.sh"; set +e
RUNNER="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net472"
cp -f "$RUNNER"/* "$BIN/"
cd "$BIN"
LOG=$(mktemp)
timeout 3000 xvfb-run -a mono xunit.console.exe Tests.dll -noappdomain -parallel none "$@" 2>&1 | tee "$LOG"
line=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" "$LOG" | tail -1)
total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
errors=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
failed=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
skipped=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
[ -z "$line" ] && { echo "0 passed, 1 failed"; exit 1; }
failed=$((failed + errors))
echo "$((total - failed - skipped)) passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$total" -gt 0 ]
