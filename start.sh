#!/usr/bin/env bash
# Builds CyvaTor, starts the update-server stand-in (stubs/updateserver) on 127.0.0.1:8090,
# points the built program's settings at it, bind-mounts a fresh copy of the device stand-in
# (stubs/device) at /media/BELNETIA (as root) and runs the program under Mono. The stand-ins
# stop when the program ends.
set -e
cd "$(dirname "$0")"
dotnet build src/CyvaTor.csproj -nologo -v q
out=src/bin/Debug/net48
sed -i -e 's#https://updates.example/#http://127.0.0.1:8090/#' -e 's#https://api.ipify.org#http://127.0.0.1:8090/ip#' \
    -e 's#http://ipinfo.io/#http://127.0.0.1:8090/ipinfo/#' $out/CyvaTor.exe.config
python3 -m http.server 8090 --bind 127.0.0.1 --directory stubs/updateserver >/dev/null 2>&1 &
server=$!
trap 'kill $server 2>/dev/null || true; umount /media/BELNETIA 2>/dev/null || true' EXIT
device=/tmp/cyvator-device
rm -rf $device
cp -r stubs/device $device
mkdir -p /media/BELNETIA
mount --bind $device /media/BELNETIA
sleep 1
(cd $out && MONO_IOMAP=all mono CyvaTor.exe)
