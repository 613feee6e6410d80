#!/usr/bin/env bash
# Stand-in for the Oracle database: installs and starts PostgreSQL, creates the roles INSPECTOR (owner, may
# flush the shared pool) and INSPECTOR_RO (reads only) and the database "oracle", then seeds it with seed.sql.
# Idempotent; run as root. The connection profiles that point here are in
# stubs/Framework/Oracle.ConnectionPoolWrapper/ConnectionProfiles.xml.
set -euo pipefail
cd "$(dirname "$0")"
export DEBIAN_FRONTEND=noninteractive
if ! command -v pg_lsclusters >/dev/null || [ -z "$(pg_lsclusters -h 2>/dev/null)" ]; then
  apt-get update -qq
  apt-get install -y -qq postgresql >/dev/null
fi
read -r ver cluster port status _ < <(pg_lsclusters -h | head -n 1)
[ "$status" = online ] || pg_ctlcluster "$ver" "$cluster" start
su postgres -c "psql -q -v ON_ERROR_STOP=1 -p $port" <<'SQL'
SELECT 'CREATE ROLE inspector LOGIN' WHERE NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'inspector')\gexec
SELECT 'CREATE ROLE inspector_ro LOGIN' WHERE NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'inspector_ro')\gexec
ALTER ROLE inspector PASSWORD 'inspector';
ALTER ROLE inspector_ro PASSWORD 'inspector_ro';
SELECT 'CREATE DATABASE oracle OWNER inspector' WHERE NOT EXISTS (SELECT FROM pg_database WHERE datname = 'oracle')\gexec
SQL
PGPASSWORD=inspector psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p "$port" -U inspector -d oracle -f seed.sql
