#!/usr/bin/env bash
# Builds FFsplit and the stand-ins of stubs/ into out/.
#   ./build.sh        build
#   ./build.sh test   build, then run the tests
#   ./build.sh run    build, put the ffmpeg stand-in where a downloaded ffmpeg would be, start FFsplit
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all

dotnet build src/FFsplit.csproj -c Release -o out -nologo -v q
gcc -shared -fPIC -O2 -o out/libFFsource.so stubs/FFsource/FFsource.c -lpthread
gcc -shared -fPIC -O2 -o out/libuser32.so stubs/user32/user32.c -lX11
gcc -shared -fPIC -O2 -o out/libdwmapi.so stubs/dwmapi/dwmapi.c
gcc -shared -fPIC -O2 -o out/libkernel32.so stubs/kernel32/kernel32.c
mkdir -p out/ffmpeg/bin
mcs -nologo -out:out/ffmpeg/bin/ffmpeg.exe stubs/ffmpeg/ffmpeg.cs
