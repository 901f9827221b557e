#!/usr/bin/env bash
# Installs what the machine lacks (Debian packages), starts MariaDB (lower_case_table_names=1)
# and loads db/schema.sql, starts Xvfb for the tests that open forms, builds, and runs the tests.
# Ends with the line "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
ROOT="$(pwd)"

need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v Xvfb >/dev/null || need+=(xvfb)
command -v mariadbd >/dev/null || command -v mysqld >/dev/null || need+=(mariadb-server)
command -v localedef >/dev/null || need+=(locales)
fc-list :lang=ja 2>/dev/null | grep -q IPA || need+=(fonts-ipafont-gothic fonts-ipafont-mincho)
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q "${need[@]}" || exit 1
fi

# The program is Japanese: its SQL formats dates the ja-JP way and its files are read as UTF-8.
locale -a 2>/dev/null | grep -qi '^ja_JP.utf8$' || localedef -i ja_JP -f UTF-8 ja_JP.UTF-8

# One name for tables that the SQL spells in several letter cases.
CNF=/etc/mysql/mariadb.conf.d/99-processmanagement.cnf
[ -f "$CNF" ] || printf '[mysqld]\nlower_case_table_names=1\n' > "$CNF"
if ! mysql -uroot -N -e 'SELECT 1' >/dev/null 2>&1; then
  service mariadb start >/dev/null 2>&1 || (mysqld_safe >/dev/null 2>&1 &)
fi
for _ in $(seq 1 30); do mysql -uroot -N -e 'SELECT 1' >/dev/null 2>&1 && break; sleep 1; done
if [ "$(mysql -uroot -N -e 'SELECT @@lower_case_table_names')" != "1" ]; then
  service mariadb restart >/dev/null 2>&1
fi
db/setup.sh || exit 1

# A display of its own: Xvfb picks a free number and writes it once it accepts clients.
XFD="$(mktemp)"
Xvfb -displayfd 3 -screen 0 1280x1024x24 -nolisten tcp 3>"$XFD" >/dev/null 2>&1 &
XPID=$!
trap 'kill $XPID 2>/dev/null; rm -f "$XFD"' EXIT
for _ in $(seq 1 100); do [ -s "$XFD" ] && break; sleep 0.2; done
[ -s "$XFD" ] || { echo "Xvfb did not start"; exit 1; }
export DISPLAY=":$(head -1 "$XFD")"

dotnet build tests/ProcessManagement.Tests/ProcessManagement.Tests.csproj -c Release -nologo -v q -clp:ErrorsOnly || exit 1

export MONO_IOMAP=all LANG=ja_JP.UTF-8
RUNNER="$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)"
TESTS=tests/ProcessManagement.Tests
# Each folder's tests run on a freshly loaded database.
passed=0; failed=0
for group in Database Start Estimates ConstructionLedger Orders Billing SiteManagement Approvals Masters OfficeOutput; do
  classes=$(cat "$TESTS"/$group/*.cs 2>/dev/null | grep -o 'public class [A-Za-z0-9_]*Tests' | awk '{print "-class ProcessManagement.Tests." $3}')
  [ -n "$classes" ] || continue
  db/setup.sh >/dev/null || exit 1
  LOG="$(mktemp)"
  # shellcheck disable=SC2086
  timeout 1200 mono "$RUNNER" "$TESTS/bin/Release/net48/ProcessManagement.Tests.dll" -noshadow -parallel none $classes 2>&1 | tee "$LOG"
  summary="$(grep -E 'Total: [0-9]+' "$LOG" | tail -1)"
  rm -f "$LOG"
  if [ -z "$summary" ]; then echo "$group: the run did not finish"; failed=$((failed + 1)); continue; fi
  total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
  bad=$(( $(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary") + $(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary") ))
  skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
  passed=$((passed + total - bad - skipped)); failed=$((failed + bad))
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
