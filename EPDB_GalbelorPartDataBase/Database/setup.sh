#!/usr/bin/env bash
# Creates the database DVPELEC and its user db_user (password epdb_pass) on the local MariaDB
# server, then loads the schema unless its tables are already there. Run as root.
set -euo pipefail
cd "$(dirname "$0")"
mysql -u root <<'SQL'
CREATE DATABASE IF NOT EXISTS `DVPELEC` CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'db_user'@'localhost' IDENTIFIED BY 'epdb_pass';
CREATE USER IF NOT EXISTS 'db_user'@'127.0.0.1' IDENTIFIED BY 'epdb_pass';
GRANT ALL PRIVILEGES ON `DVPELEC%`.* TO 'db_user'@'localhost';
GRANT ALL PRIVILEGES ON `DVPELEC%`.* TO 'db_user'@'127.0.0.1';
FLUSH PRIVILEGES;
SQL
if [ -z "$(mysql -u root -N -e "SHOW TABLES FROM \`DVPELEC\` LIKE 'PartNumber'")" ]; then
  mysql -u root --default-character-set=utf8mb4 DVPELEC < DVPELEC.sql
fi
