#!/usr/bin/env bash
# Starts the stand-in for the renleTo FTM94/95 thermal flow meter: socat makes a pair of
# linked pseudo-terminals, and the device (a Modbus RTU slave) runs on the second one.
# The program connects to the first. Both are stopped when this script exits.
# Usage: stubs/device/run.sh [program-side link] [device-side link]
#        (defaults /tmp/ttyFTM and /tmp/ttyFTM-dev). Builds nothing: run `dotnet build` first.

set -u

HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
PROGRAM_LINK="${1:-/tmp/ttyFTM}"
DEVICE_LINK="${2:-/tmp/ttyFTM-dev}"
DEVICE_EXE="$HERE/bin/Debug/net48/FTMDevice.exe"
SHIM="$HERE/../ptyshim/ptyshim.so"

if [ ! -f "$DEVICE_EXE" ] || [ ! -f "$SHIM" ]; then
    echo "run.sh: $DEVICE_EXE or $SHIM missing: run 'dotnet build' first" >&2
    exit 1
fi

SOCAT_PID=""
DEVICE_PID=""

stop()
{
    [ -n "$DEVICE_PID" ] && kill "$DEVICE_PID" 2>/dev/null
    [ -n "$SOCAT_PID" ] && kill "$SOCAT_PID" 2>/dev/null
    wait 2>/dev/null
}
trap stop EXIT
trap 'exit 130' INT TERM HUP

rm -f "$PROGRAM_LINK" "$DEVICE_LINK"
socat -d -d "pty,raw,echo=0,link=$PROGRAM_LINK" "pty,raw,echo=0,link=$DEVICE_LINK" &
SOCAT_PID=$!

for _ in $(seq 1 100); do
    [ -e "$PROGRAM_LINK" ] && [ -e "$DEVICE_LINK" ] && break
    sleep 0.1
done
if [ ! -e "$PROGRAM_LINK" ] || [ ! -e "$DEVICE_LINK" ]; then
    echo "run.sh: socat did not create $PROGRAM_LINK and $DEVICE_LINK" >&2
    exit 1
fi

LD_PRELOAD="$SHIM" mono "$DEVICE_EXE" "$DEVICE_LINK" &
DEVICE_PID=$!
wait "$DEVICE_PID"
