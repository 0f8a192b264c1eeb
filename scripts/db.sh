#!/bin/bash
# Starts the private MariaDB on 127.0.0.1:3308 (data in .db/ of the checkout), loads the schema and the demo data.
set -e
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
D="$ROOT/.db"
SOCK="$D/sock"
PATH="$PATH:/usr/sbin"
sql() { mysql --no-defaults --socket="$SOCK" -uroot "$@"; }
if sql -e "SELECT 1" >/dev/null 2>&1; then
  echo "db: running on 127.0.0.1:3308"
  exit 0
fi
mkdir -p "$D"
if [ ! -d "$D/data/mysql" ]; then
  mysql_install_db --no-defaults --datadir="$D/data" --user=root >"$D/install.log" 2>&1
  fresh=1
fi
nohup mariadbd --no-defaults --datadir="$D/data" --port=3308 --bind-address=127.0.0.1 --socket="$SOCK" \
  --user=root --log-bin-trust-function-creators=1 --sql-mode=NO_ENGINE_SUBSTITUTION >"$D/server.log" 2>&1 &
for i in $(seq 1 60); do sql -e "SELECT 1" >/dev/null 2>&1 && break; sleep 1; done
sql -e "SELECT 1" >/dev/null
if [ -n "$fresh" ]; then
  sql -e "DELETE FROM mysql.global_priv WHERE User=''; FLUSH PRIVILEGES;
    CREATE USER IF NOT EXISTS 'sybevan'@'%' IDENTIFIED BY 'sybevan';
    CREATE USER IF NOT EXISTS 'sybevan'@'localhost' IDENTIFIED BY 'sybevan';
    GRANT ALL ON *.* TO 'sybevan'@'%' WITH GRANT OPTION;
    GRANT ALL ON *.* TO 'sybevan'@'localhost' WITH GRANT OPTION; FLUSH PRIVILEGES;"
  for f in "$ROOT"/sybevan/sql/*.sql "$ROOT"/stubs/db/*.sql; do
    [ -f "$f" ] && { echo "db: loading ${f#$ROOT/}"; sql < "$f"; }
  done
fi
echo "db: started on 127.0.0.1:3308"
