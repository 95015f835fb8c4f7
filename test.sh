#!/usr/bin/env bash
# Builds CyvaTor and runs its tests under Mono against the update-server stand-in
# (stubs/updateserver on 127.0.0.1:8090) and a fresh copy of the device stand-in (stubs/device)
# bind-mounted at /media/BELNETIA (as root); both are there for the run only.
set -e
cd "$(dirname "$0")"
python3 -m http.server 8090 --bind 127.0.0.1 --directory stubs/updateserver >/dev/null 2>&1 &
server=$!
trap 'kill $server || true; umount /media/BELNETIA || true; rm -rf "$device"' EXIT
device=$(mktemp -d)
cp -r stubs/device/. "$device"
mkdir -p /media/BELNETIA
mount --bind "$device" /media/BELNETIA
MONO_IOMAP=all dotnet test tests/CyvaTor.Tests "$@"
