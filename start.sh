#!/usr/bin/env bash
# Builds and starts the program (under xvfb-run when there is no display).
set -e
cd "$(dirname "$0")"
bash .ci/install
dotnet build src -nologo -v q
out=src/bin/Debug/net48
run=(); [ -n "$DISPLAY" ] || run=(xvfb-run -a)
MONO_IOMAP=all "${run[@]}" mono "$out/LightTester.exe"
