#!/usr/bin/env bash
# Builds CyvaTor and runs its tests under Mono against the update-server stand-in
# (stubs/updateserver on 127.0.0.1:8090), which it starts for the run and stops after.
set -e
cd "$(dirname "$0")"
python3 -m http.server 8090 --bind 127.0.0.1 --directory stubs/updateserver >/dev/null 2>&1 &
server=$!
trap 'kill $server' EXIT
MONO_IOMAP=all dotnet test tests/CyvaTor.Tests
