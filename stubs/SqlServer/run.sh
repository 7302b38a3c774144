#!/bin/bash
# Stand-in for SQL Server for this project's tests and runs: starts PostgreSQL (Debian cluster 15/main)
# and the TDS stand-in on 127.0.0.1:1433, then returns once it accepts connections. Idempotent.
# Usage: bash stubs/SqlServer/run.sh [--reset DBNAME]   (--reset drops DBNAME so the next login reloads Database/*.sql)
# Env: SQLSTANDIN_RESET=DBNAME does the same as --reset.
# The logins it accepts are SQLSTANDIN_LOGINS="user:password;..." (default "sa:", sa with no password as the shipped settings carry), read when it starts.
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
ROOT="$(cd "$HERE/../.." && pwd)"
LOG="$HERE/standin.log"
PID="$HERE/standin.pid"
RESET="${SQLSTANDIN_RESET:-}"
[ "$1" = "--reset" ] && RESET="$2"
psql_pg() { if [ "$(id -un)" = postgres ]; then psql -qAtX "$@"; else su postgres -c "psql -qAtX $(printf '%q ' "$@")"; fi; }
pg_lsclusters -h 2>/dev/null | grep -q '^15 *main ' || pg_createcluster 15 main >/dev/null
if ! pg_lsclusters -h 2>/dev/null | grep -q '^15 *main .*online'; then
  pg_ctlcluster 15 main start || su postgres -c "pg_ctlcluster 15 main start"
fi
for i in $(seq 1 30); do psql_pg -c 'select 1' >/dev/null 2>&1 && break; sleep 1; done
if [ "$(psql_pg -c 'show max_connections')" -lt 300 ]; then  # one PostgreSQL connection per client connection
  psql_pg -c "ALTER SYSTEM SET max_connections = 300" && pg_ctlcluster 15 main restart
  for i in $(seq 1 30); do psql_pg -c 'select 1' >/dev/null 2>&1 && break; sleep 1; done
fi
psql_pg -c "DO \$\$BEGIN IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname='tds') THEN CREATE ROLE tds LOGIN SUPERUSER PASSWORD 'tds'; END IF; END\$\$"
if [ -n "$RESET" ]; then
  low="$(echo "$RESET" | tr 'A-Z' 'a-z')"
  psql_pg -c "DROP DATABASE IF EXISTS \"$low\" WITH (FORCE)"
fi
DLL="$HERE/bin/SqlServer.dll"
if [ ! -f "$DLL" ] || [ -n "$(find "$HERE" -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$DLL")" ]; then
  out="$(dotnet build "$HERE/SqlServer.csproj" -c Release -o "$HERE/bin" -nologo -v q 2>&1)" || { echo "$out" >&2; exit 1; }
  # a running old build is replaced
  if [ -f "$PID" ] && grep -qa SqlServer.dll "/proc/$(cat "$PID")/cmdline" 2>/dev/null && kill "$(cat "$PID")"; then sleep 1; fi
fi
up() { (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; }
if ! up; then
  SQLSTANDIN_DB_DIR="$ROOT/Database" nohup dotnet "$DLL" >>"$LOG" 2>&1 &
  echo $! >"$PID"
  for i in $(seq 1 60); do up && break; sleep 0.5; done
  up || { echo "SQL Server stand-in did not start; see $LOG" >&2; exit 1; }
fi
echo "SQL Server stand-in ready on 127.0.0.1:1433"
