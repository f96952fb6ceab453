#!/usr/bin/env bash
# Starts the meter stand-in on /dev/ttyUSB0 with the given reading, then the program (under xvfb-run
# when there is no display); the meter stops when the program ends.
#   bash start.sh [UV VL IR]     percent, "-" for a channel with no reading (default: 45.2 70.5 -)
set -e
cd "$(dirname "$0")"
bash .ci/install
dotnet build src -nologo -v q
out=$PWD/src/bin/Debug/net48
reading=${READING:-/tmp/lighttester-reading.txt}
echo "${1:-45.2} ${2:-70.5} ${3:--}" > "$reading"
python3 stubs/meter/meter.py --link /dev/ttyUSB0 --reading "$reading" --records stubs/meter/records.txt > /dev/null &
trap 'kill $!' EXIT
run=(); [ -n "$DISPLAY" ] || run=(xvfb-run -a)
MONO_IOMAP=all LD_PRELOAD=$out/ttyshim.so "${run[@]}" mono "$out/LightTester.exe"
