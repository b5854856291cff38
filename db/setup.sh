#!/usr/bin/env bash
# Installs what the program and its tests need if missing (Mono, MariaDB, Xvfb), starts MariaDB
# and (re)creates the program's database from db/schema.sql, so every run starts from a known state.
set -euo pipefail
cd "$(dirname "$0")"
SUDO=""
[ "$(id -u)" = 0 ] || SUDO=sudo
missing=""
for package in mono-complete mariadb-server xvfb xauth; do
    dpkg -s "$package" >/dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
    $SUDO apt-get update
    $SUDO env DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi
$SUDO mariadb-admin ping >/dev/null 2>&1 || $SUDO service mariadb start
$SUDO mariadb < schema.sql
