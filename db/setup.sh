#!/usr/bin/env bash
# Starts PostgreSQL on 127.0.0.1:5432 (as the postgres user) and creates the database `voucher`
# from nothing: every db/[0-9]*.sql in name order (KEEP_DB=1: keep an existing one). Login: admin / admin (see README).
set -e
cd "$(dirname "$0")"
PGBIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
PGDATA=${PGDATA:-/var/tmp/voucher-pg}
DB=${VOUCHER_DB:-voucher}
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
if [ ! -f "$PGDATA/PG_VERSION" ]; then
  mkdir -p "$PGDATA"; [ "$(id -u)" = 0 ] && chown postgres:postgres "$PGDATA"
  as_pg "$PGBIN/initdb" -D "$PGDATA" -U postgres --auth-local=trust --auth-host=md5 -E UTF8 --locale=C.UTF-8 >/dev/null
fi
if ! as_pg "$PGBIN/pg_ctl" -D "$PGDATA" status >/dev/null 2>&1; then
  as_pg "$PGBIN/pg_ctl" -D "$PGDATA" -l "$PGDATA/log" -w -o "-h 127.0.0.1 -p 5432 -k /tmp" start >/dev/null
fi
psql_pg() { as_pg "$PGBIN/psql" -h /tmp -p 5432 -U postgres -v ON_ERROR_STOP=1 -q "$@"; }
if [ -n "$KEEP_DB" ] && psql_pg -d postgres -tAc "SELECT 1 FROM pg_database WHERE datname='$DB'" | grep -q 1; then exit 0; fi
psql_pg -d postgres -c "SET client_min_messages=warning" -c "DROP DATABASE IF EXISTS $DB WITH (FORCE)" \
  -c "DO \$\$BEGIN IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname='voucher') THEN CREATE ROLE voucher LOGIN PASSWORD 'voucher'; END IF; END\$\$" \
  -c "CREATE DATABASE $DB OWNER voucher"
for f in [0-9]*.sql; do
  [ -e "$f" ] || continue
  psql_pg -d $DB -c "SET ROLE voucher" -f "$f" >/dev/null
done
