#!/usr/bin/env bash
# Builds ft232comm and starts it with the bootloader stand-in (stubs/device) waiting on COM7,
# under Xvfb where no display is set. Each connection meets a freshly started device; what
# reaches the device is printed here.
set -e
cd "$(dirname "$0")"
root=$PWD
dotnet build src
dotnet build stubs/device
cd src/bin/Debug/net48
(while :; do socat PTY,link=COM7,raw,echo=0,wait-slave EXEC:"mono $root/stubs/device/bin/Debug/net48/device.exe"; done) &
loop=$!
trap 'kill $loop; pkill -f "socat PTY,link=COM7"' EXIT
if [ -n "$DISPLAY" ]; then display=; else display="xvfb-run -a"; fi
LD_PRELOAD=$root/stubs/device/bin/ptyioctl.so $display mono ft232comm.exe
