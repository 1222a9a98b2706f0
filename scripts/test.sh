#!/usr/bin/env bash
# The test command: starts PostgreSQL and Azurite when needed, loads the schema into a fresh
# database, builds the solution and runs every test.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/database.sh

# Azurite 3.37.0 stands in for Azure Blob Storage: installed into .azurite/ (git ignores it) and
# started on 127.0.0.1:10000 when nothing listens there.
if ! (: </dev/tcp/127.0.0.1/10000) 2>/dev/null; then
    [ -x .azurite/node_modules/.bin/azurite-blob ] ||
        npm install --prefix .azurite --no-audit --no-fund --loglevel error azurite@3.37.0
    nohup .azurite/node_modules/.bin/azurite-blob --blobHost 127.0.0.1 --blobPort 10000 \
        --skipApiVersionCheck --loose --location .azurite/data </dev/null >.azurite/azurite.log 2>&1 &
    for _ in $(seq 60); do (: </dev/tcp/127.0.0.1/10000) 2>/dev/null && break; sleep 0.5; done
fi
echo "Azurite (Blob) on 127.0.0.1:10000"
dotnet build Melvanex.sln -nologo -v quiet
dotnet test tests/Melvanex.DataAccess.Tests --no-build -nologo
