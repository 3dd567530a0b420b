#!/bin/bash
# The Azure blob endpoint the tests use (015 ArchivosCommonMgr through Azure.Storage.Blobs, appSettings
# BlobStorageConnectionString in tests/MileLio.Tests/App.config): Azurite, the storage emulator served by npm.
#   bash tests/MileLio.Tests/BlobStorage/blob.sh start   installs azurite (once) and starts its blob service on 127.0.0.1:10000
#   bash tests/MileLio.Tests/BlobStorage/blob.sh stop    stops it (by its PID)
set -euo pipefail
root=$(cd "$(dirname "$0")/../../.." && pwd)
run=${BLOB_RUN_DIR:-/tmp/milelio-blob-$(echo "$root" | md5sum | cut -c1-8)}
port=10000

stop() {
    if [ -f "$run/azurite.pid" ]; then
        kill "$(cat "$run/azurite.pid")" 2>/dev/null || true
        rm -f "$run/azurite.pid"
    fi
}

start() {
    stop
    mkdir -p "$run"
    if [ ! -f "$run/node_modules/azurite/dist/src/blob/main.js" ]; then
        (cd "$run" && npm install --no-audit --no-fund --loglevel=error azurite@3.37.0 >"$run/npm.log" 2>&1) || { cat "$run/npm.log"; exit 1; }
    fi
    rm -rf "$run/data"
    nohup node "$run/node_modules/azurite/dist/src/blob/main.js" --blobHost 127.0.0.1 --blobPort "$port" --location "$run/data" \
        --skipApiVersionCheck --silent >"$run/azurite.log" 2>&1 &
    echo $! >"$run/azurite.pid"
    for _ in $(seq 1 100); do
        if (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
            echo "Azurite blob service on 127.0.0.1:$port (logs in $run)"
            return 0
        fi
        kill -0 "$(cat "$run/azurite.pid")" 2>/dev/null || break
        sleep 0.2
    done
    cat "$run/azurite.log" >&2
    echo "the blob service did not start" >&2
    exit 1
}

case "${1:-}" in
    start) start ;;
    stop) stop ;;
    *) echo "usage: $0 start | stop" >&2; exit 2 ;;
esac
