#!/usr/bin/env bash
# 대체 서버 (stubs/Server) 와 화면 없는 전화기 (examples/Host) 를 함께 시작한다. 호스트는 입력 줄을 읽는다 (README).
# BRAVETO_PORT (기본 5180) 와 BRAVETO_DB (기본 stubs/Server/company.db, 없으면 새로 만든다) 로 바꿀 수 있다.
set -euo pipefail
cd "$(dirname "$0")/.."
PORT=${BRAVETO_PORT:-5180}
DB=${BRAVETO_DB:-stubs/Server/company.db}
dotnet build examples/Host -nologo -v q >&2
dotnet build stubs/Server -nologo -v q >&2
dotnet stubs/Server/bin/Debug/net10.0/Server.dll "$PORT" "$DB" >&2 &
SERVER=$!
trap 'kill $SERVER 2>/dev/null' EXIT
for _ in $(seq 100); do (echo > /dev/tcp/127.0.0.1/$PORT) 2>/dev/null && break; sleep 0.1; done
http_proxy=http://127.0.0.1:$PORT dotnet examples/Host/bin/Debug/net10.0/Host.dll
