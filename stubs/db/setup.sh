#!/usr/bin/env bash
# Stand-in database (see README.md): starts MariaDB when it is not running, creates the database
# telvalio and its user, loads schema.sql, and demo.sql too when called with --demo.
set -e
here=$(cd "$(dirname "$0")" && pwd)
if ! mysqladmin ping --silent >/dev/null 2>&1; then
  service mariadb start >/dev/null 2>&1 || { mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld && (mysqld_safe >/dev/null 2>&1 &); }
  for i in $(seq 60); do mysqladmin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi
mysql -uroot <<'SQL'
CREATE DATABASE IF NOT EXISTS telvalio CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'telvalio'@'localhost' IDENTIFIED BY 'telvalio';
CREATE USER IF NOT EXISTS 'telvalio'@'127.0.0.1' IDENTIFIED BY 'telvalio';
GRANT ALL ON telvalio.* TO 'telvalio'@'localhost';
GRANT ALL ON telvalio.* TO 'telvalio'@'127.0.0.1';
SQL
mysql -uroot telvalio < "$here/schema.sql"
if [ "$1" = "--demo" ]; then mysql -uroot telvalio < "$here/demo.sql"; fi
