#!/usr/bin/env bash
# Starts the local PostgreSQL 15 (stand-in for SQL Server) when it isn't running and loads
# src/Database/schema.sql into a fresh database named melvanex. Used by the test and example commands.
set -euo pipefail
here=$(cd "$(dirname "$0")/.." && pwd)
bin=/usr/lib/postgresql/15/bin
port=${MELVANEX_PG_PORT:-54320}
data=${MELVANEX_PG_DATA:-/var/tmp/melvanex-pg}

if ! pg_isready -q -h 127.0.0.1 -p "$port"; then
    if [ ! -f "$data/PG_VERSION" ]; then
        mkdir -p "$data"
        chown postgres "$data"
        su postgres -c "$bin/initdb -D '$data' -A trust -U postgres" >/dev/null
    fi
    su postgres -c "$bin/pg_ctl -D '$data' -l '$data/server.log' -w \
        -o \"-c listen_addresses=127.0.0.1 -p $port -k /tmp\" start" >/dev/null
fi

export PGOPTIONS="-c client_min_messages=warning"
psql="psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p $port -U postgres"
$psql -d postgres -c "DROP DATABASE IF EXISTS melvanex WITH (FORCE)" -c "CREATE DATABASE melvanex"
$psql -d melvanex -f "$here/src/Database/schema.sql" >/dev/null
echo "PostgreSQL on 127.0.0.1:$port, database melvanex loaded from src/Database/schema.sql"
