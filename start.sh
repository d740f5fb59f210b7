#!/usr/bin/env bash
# Starts the stock-issue voucher window: bash start.sh PXA [stt_rec]
cd "$(dirname "$0")"
KEEP_DB=1 source ./env.sh
dotnet build src/voucher.csproj -nologo -v q >/dev/null && cd bin && exec mono voucher.exe "${@:-PXA}"
