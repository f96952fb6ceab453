#!/usr/bin/env bash
# Installs what is missing, builds, and runs all tests under Mono and Xvfb.
set -e
cd "$(dirname "$0")/.."
bash .ci/install
xvfb-run -a dotnet test tests
