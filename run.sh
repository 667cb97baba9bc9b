#!/bin/bash
# Installs what echoload needs on this machine (Debian's Mono, Xvfb, a Chinese font), builds
# it and the tests, then
#   bash run.sh test    runs the tests against stubs/device.py
#   bash run.sh start   starts stubs/device.py on /tmp/echoload-tty and the program
set -e
cd "$(dirname "$0")"
need=""
command -v mono >/dev/null || need="$need mono-complete"
command -v xvfb-run >/dev/null || need="$need xvfb"
command -v xauth >/dev/null || need="$need xauth"
[ -e /usr/share/fonts/truetype/wqy/wqy-microhei.ttc ] || need="$need fonts-wqy-microhei"
if [ -n "$need" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends $need
fi
gcc -shared -fPIC -o stubs/ttyshim.so stubs/ttyshim.c -ldl
dotnet build tests/echoload.Tests.csproj

# Form1 builds its paths with backslashes, and Mono's SerialPort needs the modem-line shim on
# the device stand-in's pseudo-terminal.
export MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/ttyshim.so"
display() {
    if [ -n "$DISPLAY" ]; then "$@"; else xvfb-run -a "$@"; fi
}
case "$1" in
    test)
        cd tests/bin/Debug/net48
        display mono echoload.Tests.exe
        ;;
    start)
        python3 stubs/device.py --tty /tmp/echoload-tty --dir /tmp/echoload-device &
        trap 'kill $!' EXIT
        sleep 1
        cd src/bin/Debug/net48
        display mono echoload.exe
        ;;
    *)
        echo "usage: bash run.sh test|start" >&2
        exit 2
        ;;
esac
