#!/usr/bin/env bash
# Creates the ProcessManagement database and its user on a running MariaDB that root reaches
# over the socket, then loads db/schema.sql into it.
#   db/setup.sh          drop and recreate the database (tests start clean)
#   db/setup.sh --keep   keep an existing database; only missing tables and seed rows are added
# Environment: DB_NAME (processmanagement), DB_USER (pmuser), DB_PASS (pmpass),
#              MYSQL (the root client command, "mysql -uroot").
set -euo pipefail

DB_NAME="${DB_NAME:-processmanagement}"
DB_USER="${DB_USER:-pmuser}"
DB_PASS="${DB_PASS:-pmpass}"
MYSQL="${MYSQL:-mysql -uroot}"
SCHEMA="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)/schema.sql"

KEEP=0
case "${1:-}" in
  --keep) KEEP=1 ;;
  "") ;;
  *) echo "usage: $0 [--keep]" >&2; exit 2 ;;
esac

# The program names tables in several letter cases; only lower_case_table_names=1 maps them
# to one table.
LCTN="$($MYSQL -N -e 'SELECT @@lower_case_table_names')"
if [ "$LCTN" != "1" ]; then
  echo "warning: lower_case_table_names is $LCTN, the program needs 1" >&2
fi

PASS_SQL="${DB_PASS//\'/\'\'}"
{
  if [ "$KEEP" = 0 ]; then
    echo "DROP DATABASE IF EXISTS \`$DB_NAME\`;"
  fi
  echo "CREATE DATABASE IF NOT EXISTS \`$DB_NAME\` DEFAULT CHARACTER SET utf8mb4;"
  for HOST in localhost 127.0.0.1; do
    echo "CREATE USER IF NOT EXISTS '$DB_USER'@'$HOST' IDENTIFIED BY '$PASS_SQL';"
    echo "ALTER USER '$DB_USER'@'$HOST' IDENTIFIED BY '$PASS_SQL';"
    echo "GRANT ALL PRIVILEGES ON \`$DB_NAME\`.* TO '$DB_USER'@'$HOST';"
  done
} | $MYSQL

$MYSQL --default-character-set=utf8mb4 "$DB_NAME" < "$SCHEMA"
echo "database $DB_NAME ready for $DB_USER"
