#!/bin/bash
# Builds DorlaDex, brings the stand-ins up (net.sh) and runs, inside netns "dorladex":
#   run.sh test    the tests, with a fresh HOME (Mono keeps the registry and a store of trusted
#                  certificates there), on the Xvfb of net.sh
#   run.sh start   the program
set -e
cd "$(dirname "$0")/.."
dotnet build -nologo -v q tests/DorlaDex.Tests
if [ "$1" = test ]; then
    # The tests change passwords and unlock accounts: they start from the data file's state.
    pkill -f "stubs/standin.py /tmp" && while pgrep -f "stubs/standin.py /tmp" > /dev/null; do sleep 0.1; done
    unset DISPLAY  # the tests' windows go to the stand-in Xvfb
    export HOME="$(mktemp -d)"  # made before net.sh, which trusts the CA in this HOME's Mono store too
fi
bash stubs/net.sh
ENV=(env DISPLAY="${DISPLAY:-:99}" PATH="$PWD/stubs:$PATH" MONO_IOMAP=all DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1)
case "$1" in
    test) exec ip netns exec dorladex "${ENV[@]}" dotnet test --no-build tests/DorlaDex.Tests ;;
    start) cd bin/Debug/net48 && exec ip netns exec dorladex "${ENV[@]}" mono DorlaDex.exe ;;
    *) echo "usage: $0 test|start" >&2; exit 2 ;;
esac
