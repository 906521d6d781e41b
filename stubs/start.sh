#!/usr/bin/env bash
# Stands in for the module on this machine: builds the program, the SMS-531 stand-in (SMS531Stub)
# and the LD_PRELOAD library (ptyioctl.c), makes a pty pair with the link COM1 in the program's
# working directory, starts the stand-in on the other end (its SD card: the folder SDCard there),
# then the program. Arguments go to the stand-in: --csq N, --module 0x14|0x13|0xE6, --firmware N, --pin PIN.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/src/SMS_Utility.csproj" -nologo -v q
dotnet build "$root/stubs/SMS531Stub/SMS531Stub.csproj" -nologo -v q
mkdir -p "$root/stubs/bin"
gcc -shared -fPIC -o "$root/stubs/bin/libptyioctl.so" "$root/stubs/ptyioctl.c" -ldl

cd "$root/src/bin/Debug/net48"
mkdir -p SDCard
rm -f COM1 DEVICE
socat pty,link=COM1,raw,echo=0 pty,link=DEVICE,raw,echo=0 &
pids=$!
trap 'kill $pids 2>/dev/null' EXIT
while [ ! -e COM1 ] || [ ! -e DEVICE ]; do sleep 0.1; done
mono "$root/stubs/SMS531Stub/bin/Debug/net48/SMS531Stub.exe" DEVICE --sd SDCard "$@" &
pids="$pids $!"
LD_PRELOAD="$root/stubs/bin/libptyioctl.so" mono SMS_Utility.exe
