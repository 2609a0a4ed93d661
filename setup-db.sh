#!/usr/bin/env bash
# Instaleaza si porneste MariaDB cu driverul ODBC, incarca extrase.sql si creeaza utilizatorul programului.
# Se poate rula din nou fara efecte nedorite. Ruleaza ca root.
set -euo pipefail
cd "$(dirname "$0")"

if ! dpkg -s mariadb-server unixodbc odbc-mariadb >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server unixodbc odbc-mariadb
fi

if ! mariadb-admin ping >/dev/null 2>&1; then
    service mariadb start
fi

mariadb < src/PdfFileProcessor/extrase.sql
mariadb -e "CREATE USER IF NOT EXISTS 'pdffileprocessor'@'localhost' IDENTIFIED BY 'pdffileprocessor';
GRANT ALL PRIVILEGES ON accounting_db.* TO 'pdffileprocessor'@'localhost';"
