#!/bin/bash
# The start: the SQL Server stand-in with the sample shop (example/MileLio.Example/data.sql) in a fresh database, the
# example host built (if needed) and run with mono from its folder, the database stopped at the end.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/example/MileLio.Example/MileLio.Example.csproj" -nologo -v q >/dev/null
trap 'bash "$root/stubs/SqlServer/db.sh" stop' EXIT
bash "$root/stubs/SqlServer/db.sh" start "$root/example/MileLio.Example/data.sql"
cd "$root/example/MileLio.Example/bin/Debug" && mono MileLio.Example.exe
