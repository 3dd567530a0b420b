#!/bin/bash
# The start: the SQL Server stand-in with the sample shop (example/MileLio.Example/data.sql) in a fresh database, the
# example host built (if needed) and run with mono from its folder, the database stopped at the end.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build example/MileLio.Example/MileLio.Example.csproj -nologo -v q >/dev/null
trap 'bash stubs/SqlServer/db.sh stop' EXIT
bash stubs/SqlServer/db.sh start example/MileLio.Example/data.sql
cd example/MileLio.Example/bin/Debug && mono MileLio.Example.exe
