#!/usr/bin/env bash
# Builds FFsplit and the stand-ins of stubs/ into out/.
#   ./build.sh           build
#   ./build.sh test      build, then run the tests (under Xvfb, with a settings folder of their own)
#   ./build.sh run ARGS  build, put the ffmpeg stand-in where a downloaded ffmpeg would be, start FFsplit
#                        from out/, laid out as an installed FFsplit
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all

dotnet build tests/FFsplit.Tests.csproj -c Release -o out -nologo -v q
gcc -shared -fPIC -O2 -o out/libFFsource.so stubs/FFsource/FFsource.c -lpthread -lX11
gcc -shared -fPIC -O2 -o out/libuser32.so stubs/user32/user32.c -lX11
gcc -shared -fPIC -O2 -o out/libdwmapi.so stubs/dwmapi/dwmapi.c
gcc -shared -fPIC -O2 -o out/libkernel32.so stubs/kernel32/kernel32.c
mkdir -p out/standin
mcs -nologo -out:out/standin/ffmpeg.exe stubs/ffmpeg/ffmpeg.cs
mcs -nologo -out:out/standin/servers.exe -r:System.Web -r:System.IO.Compression stubs/servers/servers.cs
# An installed FFsplit has its DirectShow filters in Filters\ beside it (the updater removes them);
# there are none here.
mkdir -p out/Filters

case "$1" in
test)
    run_tests() {
        XDG_CONFIG_HOME=$(mktemp -d) xvfb-run -a mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
            out/FFsplit.Tests.dll -noshadow "$@"
    }
    # The session tests run real sessions in a process of their own, apart from the static
    # window and renderer state that the other tests leave behind.
    run_tests -noclass FFsplit.Tests.SessionTests
    run_tests -class FFsplit.Tests.SessionTests
    ;;
run)
    shift
    # FFsplit keeps its files in %APPDATA%\FFsplit, which Mono places in ~/.config/FFsplit.
    work="${XDG_CONFIG_HOME:-$HOME/.config}/FFsplit"
    mkdir -p "$work/ffmpeg/bin"
    cp out/standin/ffmpeg.exe "$work/ffmpeg/bin/ffmpeg.exe"
    cd out
    if [ -n "$DISPLAY" ]; then mono FFsplit.exe "$@"; else xvfb-run -a mono FFsplit.exe "$@"; fi
    ;;
esac
