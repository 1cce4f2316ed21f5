#!/bin/bash
# Starts MariaDB on 127.0.0.1:3306 (when it is not running) with the settings FENLETEC needs,
# creates the database `fenletec` and its account, and loads db/schema.sql. Safe to run twice.
set -e
cd "$(dirname "$0")"
cat > /etc/mysql/mariadb.conf.d/90-fenletec.cnf <<'CNF'
[mysqld]
bind-address = 127.0.0.1
port = 3306
lower_case_table_names = 1
sql_mode = ''
character-set-server = utf8mb4
CNF
if ! mysqladmin ping --silent 2>/dev/null; then
    mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
    [ -d /var/lib/mysql/mysql ] || mysql_install_db --user=mysql >/dev/null
    (mysqld_safe >/dev/null 2>&1 &)
    for i in $(seq 1 60); do mysqladmin ping --silent 2>/dev/null && break; sleep 1; done
fi
# The one account every part of the code uses: FENLETEC.DB.BD.DomyslnyUzytkownik / DomyslneHaslo.
mysql -uroot <<'SQL'
CREATE DATABASE IF NOT EXISTS fenletec CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'fenletec'@'localhost' IDENTIFIED BY 'fenletec';
CREATE USER IF NOT EXISTS 'fenletec'@'127.0.0.1' IDENTIFIED BY 'fenletec';
GRANT ALL ON fenletec.* TO 'fenletec'@'localhost';
GRANT ALL ON fenletec.* TO 'fenletec'@'127.0.0.1';
SQL
mysql -uroot fenletec < schema.sql
