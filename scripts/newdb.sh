#!/usr/bin/env bash
# Makes a fresh database $1 owned by emr with the schema of db/, then loads the SQL files that follow.
set -e
db=$1; shift
cd "$(dirname "$0")/.."
export PGPASSWORD=emr
psql -q -h 127.0.0.1 -U emr -d postgres -c "DROP DATABASE IF EXISTS $db" -c "CREATE DATABASE $db"
for f in db/schema.sql "$@"; do psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U emr -d "$db" -f "$f"; done
