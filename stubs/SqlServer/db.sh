#!/bin/bash
# Stand-in for Microsoft SQL Server (a TDS server over PostgreSQL), used because SQL Server can't run here.
#   bash stubs/SqlServer/db.sh start [extra.sql ...]   PostgreSQL of its own on 127.0.0.1:54329 with the databases
#       MileLio and Efactura made fresh from the scripts (extra .sql files go into MileLio last), then the stand-in on
#       127.0.0.1:14330 (App.config); waits until it answers.
#   bash stubs/SqlServer/db.sh stop                    stops both (by their PIDs).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
root=$(cd "$here/../.." && pwd)
run=${SQLSERVER_RUN_DIR:-/tmp/milelio-sqlserver-$(echo "$root" | md5sum | cut -c1-8)}
pgport=54329
port=$(grep -o 'key="Port" value="[0-9]*"' "$here/App.config" | grep -o '[0-9][0-9]*')
exe="$here/bin/Debug/SqlServer.exe"

asuser() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
pgbin() { ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -1; }
psqlq() { PGOPTIONS="-c client_min_messages=warning" psql -h 127.0.0.1 -p "$pgport" -U postgres -v ON_ERROR_STOP=1 -q -X "$@" >/dev/null; }

stop_standin() {
    if [ -f "$run/standin.pid" ]; then
        kill "$(cat "$run/standin.pid")" 2>/dev/null || true
        rm -f "$run/standin.pid"
    fi
}

stop_postgres() {
    if [ -f "$run/postgres.pid" ]; then
        pid=$(cat "$run/postgres.pid")
        kill -INT "$pid" 2>/dev/null || true
        for _ in $(seq 1 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
        rm -f "$run/postgres.pid"
    fi
}

start() {
    if [ -z "$(pgbin)" ] || [ ! -x "$(pgbin)/initdb" ]; then
        apt-get update
        DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
    fi
    bin=$(pgbin)
    stop_standin
    mkdir -p "$run"
    [ "$(id -u)" = 0 ] && chown postgres "$run"
    if ! { [ -f "$run/postgres.pid" ] && kill -0 "$(cat "$run/postgres.pid")" 2>/dev/null; }; then
        if (exec 3<>"/dev/tcp/127.0.0.1/$pgport") 2>/dev/null; then
            echo "127.0.0.1:$pgport is taken by another server (stop it first, or run in a network namespace of your own)" >&2
            exit 1
        fi
        if [ ! -f "$run/pgdata/PG_VERSION" ]; then
            asuser "$bin/initdb" -D "$run/pgdata" -A trust -U postgres -E UTF8 --locale=C.UTF-8 >"$run/initdb.log"
        fi
        # jit off: compiling the plans of EF's largest queries (an invoice with its includes) takes minutes
        asuser "$bin/pg_ctl" -D "$run/pgdata" -l "$run/postgres.log" -w start \
            -o "-p $pgport -k $run -c listen_addresses=127.0.0.1 -c jit=off" >/dev/null
        head -1 "$run/pgdata/postmaster.pid" >"$run/postgres.pid"
    fi
    for db in MileLio Efactura; do
        psqlq -d postgres -c "drop database if exists \"$db\" with (force)" -c "create database \"$db\""
        psqlq -d "$db" -f "$here/setup.sql"
    done
    psqlq -d MileLio -f "$root/stubs/Facturante/Facturante.sql"     # outside service's table the procedures read
    for f in "$root"/001_MileLio/Database/*.sql; do [ -f "$f" ] && psqlq -d MileLio -f "$f"; done
    for f in "$root"/008_ZaltaRio/Database/*.sql; do [ -f "$f" ] && psqlq -d Efactura -f "$f"; done
    for f in "$@"; do psqlq -d MileLio -f "$f"; done
    if [ ! -f "$exe" ] || [ -n "$(find "$here" -name '*.cs' -newer "$exe" -not -path '*/obj/*')" ]; then
        dotnet build "$here/SqlServer.csproj" -nologo -v q >"$run/build.log" || { cat "$run/build.log"; exit 1; }
    fi
    rm -rf "$run/bin" && cp -r "$here/bin/Debug" "$run/bin"     # a later build can't replace it under mono
    nohup mono "$run/bin/SqlServer.exe" >"$run/standin.log" 2>&1 &
    echo $! >"$run/standin.pid"
    for _ in $(seq 1 100); do
        if (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
            echo "SQL Server stand-in on 127.0.0.1:$port (PostgreSQL on 127.0.0.1:$pgport, logs in $run)"
            return 0
        fi
        kill -0 "$(cat "$run/standin.pid")" 2>/dev/null || break
        sleep 0.2
    done
    cat "$run/standin.log" >&2
    echo "the SQL Server stand-in did not start" >&2
    exit 1
}

case "${1:-}" in
    start) shift; start "$@" ;;
    stop) stop_standin; stop_postgres ;;
    *) echo "usage: $0 start [extra.sql ...] | stop" >&2; exit 2 ;;
esac
