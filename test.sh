#!/usr/bin/env bash
# Builds every project and runs all tests against a fresh database (see README).
cd "$(dirname "$0")"
source ./env.sh
dotnet build tests/Tests.csproj -nologo -v q && dotnet test tests/Tests.csproj --no-build -nologo --blame-hang-timeout 10m --blame-hang-dump-type none
