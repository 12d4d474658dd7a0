#!/usr/bin/env bash
# SQL Server stand-in (not SQL Server): installs PostgreSQL if needed, starts it on localhost, and creates the
# login and the empty databases that src/connections.txt names, when missing. stubs/OleDb.cs connects to them.
set -e
cd "$(dirname "$0")/.."
if ! command -v pg_ctlcluster >/dev/null; then
	apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q postgresql
fi
version=$(ls /etc/postgresql | sort -n | tail -n 1)
pg_ctlcluster "$version" main status >/dev/null || pg_ctlcluster "$version" main start
connections=$(grep -v '^ *--' src/connections.txt)
value() { echo "$connections" | grep -o "$1=[^;]*" | head -n 1 | cut -d= -f2; }
login=$(value 'User ID'); password=$(value Password)
psql_admin() { su postgres -c "psql -v ON_ERROR_STOP=1 -qtAc \"$1\""; }
[ -n "$(psql_admin "select 1 from pg_roles where rolname = '$login'")" ] ||
	psql_admin "create role $login login createdb password '$password'"
for database in $(echo "$connections" | grep -o 'Initial Catalog=[^;]*' | cut -d= -f2 | sort -u); do
	[ -n "$(psql_admin "select 1 from pg_database where datname = '$database'")" ] ||
		psql_admin "create database $database owner $login"
done
