#!/usr/bin/env bash
# Installs what is missing, builds, and runs all tests under Mono and Xvfb, with the meter's tty shim.
set -e
cd "$(dirname "$0")/.."
bash .ci/install
dotnet build tests -nologo -v q
LD_PRELOAD=$PWD/tests/bin/Debug/net48/ttyshim.so MONO_IOMAP=all xvfb-run -a dotnet test tests --no-build
