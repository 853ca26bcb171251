#!/usr/bin/env bash
# Starts PostgreSQL if it is down, creates the role and the database when missing and loads the
# schema files. Usage: scripts/db.sh DATABASE [--fresh]   (--fresh drops the database first)
set -euo pipefail
cd "$(dirname "$0")/.."
db=${1:?database name}
psql_as_postgres() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qtA "$@"; }

if ! pg_lsclusters -h | grep -q online; then
    service postgresql start >/dev/null
fi
for i in $(seq 30); do pg_isready -q -h 127.0.0.1 && break; sleep 1; done
if [ "$(psql_as_postgres -c "SELECT 1 FROM pg_roles WHERE rolname = 'valvilio'")" != 1 ]; then
    psql_as_postgres -c "CREATE ROLE valvilio LOGIN PASSWORD 'valvilio'"
fi
if [ "${2:-}" = --fresh ]; then
    psql_as_postgres -c "DROP DATABASE IF EXISTS $db"
fi
if [ "$(psql_as_postgres -c "SELECT 1 FROM pg_database WHERE datname = '$db'")" != 1 ]; then
    psql_as_postgres -c "CREATE DATABASE $db OWNER valvilio"
fi
for f in stubs/DotNetNuke/Schema.sql BuyNow/Schema.sql Website/App_Data/Modules.sql; do
    PGOPTIONS="-c client_min_messages=warning" PGPASSWORD=valvilio psql -v ON_ERROR_STOP=1 -qtA -h 127.0.0.1 -U valvilio -d "$db" -f "$f" >/dev/null
done
