#!/bin/sh
# Starts PostgreSQL on localhost:5432 when none answers, creates database intranet and loads the schema.
set -e
cd "$(dirname "$0")/.."
if ! pg_isready -q -h localhost -p 5432; then
   dir=$(mktemp -d)
   chown postgres "$dir"
   su postgres -c "initdb -A trust -U postgres -D $dir" >/dev/null
   su postgres -c "pg_ctl -w -D $dir -l $dir/log -o '-k $dir -c listen_addresses=localhost' start" >/dev/null
fi
psql -h localhost -U postgres -tAc "SELECT 1 FROM pg_database WHERE datname = 'intranet'" | grep -q 1 ||
   psql -h localhost -U postgres -qc "CREATE DATABASE intranet"
PGOPTIONS="-c client_min_messages=warning" psql -h localhost -U postgres -d intranet -q -v ON_ERROR_STOP=1 -f src/Intranet.Backend/schema.sql
