#!/usr/bin/env bash
# Builds Enterprise.sln and the stand-ins, makes sure Xvfb and MariaDB run, loads db/*.sql, runs the tests under Mono.
# Exits non-zero when the build or a test fails; stops what it started.
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
RUN=$ROOT/.run
mkdir -p "$RUN"
export LANG=pt_BR.UTF-8 LC_ALL=pt_BR.UTF-8
STARTED=()
cleanup() { for p in "${STARTED[@]:-}"; do [ -n "$p" ] && kill "$p" 2>/dev/null || true; done; wait 2>/dev/null || true; }
trap cleanup EXIT

dotnet build Enterprise.sln -nologo -v q -clp:ErrorsOnly

# Windows' kernel32 INI calls: stubs/kernel32 built into libkernel32.so
gcc -shared -fPIC -O2 -o stubs/kernel32/libkernel32.so stubs/kernel32/kernel32.c
# Windows' service manager (advapi32) for 006: stubs/advapi32 built into libadvapi32.so, starts services with mono-service
gcc -shared -fPIC -O2 -o stubs/advapi32/libadvapi32.so stubs/advapi32/advapi32.c
export LD_LIBRARY_PATH=$ROOT/stubs/kernel32:$ROOT/stubs/advapi32${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}

if [ -z "${DISPLAY:-}" ]; then
  for n in $(seq 90 120); do [ -e /tmp/.X11-unix/X$n ] || break; done
  Xvfb ":$n" -screen 0 1280x1024x24 >"$RUN/xvfb.log" 2>&1 & STARTED+=($!)
  export DISPLAY=":$n"; sleep 1
fi

# A private MariaDB on 127.0.0.1:3306 unless one answers. It takes any password (the code holds placeholder passwords).
if ! mysql -h127.0.0.1 -P3306 -uroot -pDB_PASSWORD_PLACEHOLDER -e 'select 1' >/dev/null 2>&1; then
  rm -rf "$RUN/mariadb"; mkdir -p "$RUN/mariadb"
  mariadb-install-db --no-defaults --datadir="$RUN/mariadb/data" --user="$(id -un)" >"$RUN/mariadb/install.log" 2>&1
  mariadbd --no-defaults --datadir="$RUN/mariadb/data" --user="$(id -un)" --port=3306 --bind-address=127.0.0.1 \
    --socket="$RUN/mariadb/sock" --pid-file="$RUN/mariadb/pid" --lower-case-table-names=1 --sql-mode='' --old-mode=UTF8_IS_UTF8MB3,NO_NULL_COLLATION_IDS \
    --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
    --skip-grant-tables >"$RUN/mariadb/log" 2>&1 & STARTED+=($!)
  for i in $(seq 60); do mysqladmin -h127.0.0.1 -P3306 -uroot ping >/dev/null 2>&1 && break; sleep 1; done
fi
for f in db/*.sql; do [ -e "$f" ] && mysql -h127.0.0.1 -P3306 -uroot < "$f"; done

mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe \
  tests/Enterprise.Tests/bin/Debug/net48/Enterprise.Tests.dll -noshadow -parallel none "$@"
