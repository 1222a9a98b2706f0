#!/usr/bin/env bash
# The test command: starts PostgreSQL when needed, loads the schema into a fresh database, builds
# the solution and runs every test.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/database.sh
dotnet build Melvanex.sln -nologo -v quiet
dotnet test tests/Melvanex.DataAccess.Tests --no-build -nologo
