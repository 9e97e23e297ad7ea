#!/usr/bin/env bash
# The README's test command: builds everything and runs the tests under Mono on a virtual display.
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build AdvertisingProfitControl.sln
xvfb-run -a dotnet test AdvertisingProfitControl.sln --no-build
