#!/usr/bin/env bash
# The start: builds the game, starts the picture server stand-in on a port of this machine
# (PUZZLE_SERVER_PORT, 8765 by default), points the game's server address at it through the
# http_proxy setting, and runs the example on standard input; the server stops with the example.
set -e
cd "$(dirname "$0")"
dotnet build example/Example.csproj -nologo -v q >&2
dotnet build stubs/server/Server.csproj -nologo -v q >&2
port=${PUZZLE_SERVER_PORT:-8765}
dotnet stubs/server/bin/Debug/net10.0/Server.dll "$port" &
server=$!
trap 'kill $server' EXIT
for i in $(seq 100); do (echo > "/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.1; done
http_proxy=http://127.0.0.1:$port dotnet example/bin/Debug/net10.0/Example.dll
