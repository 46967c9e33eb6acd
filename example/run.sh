#!/usr/bin/env bash
# Starts the stand-in on 127.0.0.1, runs the example against it, and stops the stand-in.
set -e
cd "$(dirname "$0")/.."
port=5080
url=http://127.0.0.1:$port
dotnet build stubs/PelveTix.Auth.StandIn -nologo -v q
dotnet build example/PelveTix.Auth.Client.Example -nologo -v q
log=$(mktemp)
dotnet stubs/PelveTix.Auth.StandIn/bin/Debug/net10.0/PelveTix.Auth.StandIn.dll --urls $url > "$log" 2>&1 &
standin=$!
trap 'kill $standin 2>/dev/null; rm -f "$log"' EXIT
for i in $(seq 100); do
    (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null && break
    kill -0 $standin 2>/dev/null || { cat "$log"; exit 1; }
    sleep 0.2
done
dotnet example/PelveTix.Auth.Client.Example/bin/Debug/net10.0/PelveTix.Auth.Client.Example.dll $url
