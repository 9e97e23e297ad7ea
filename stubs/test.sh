#!/usr/bin/env bash
# The README's test command: builds everything, starts the stand-ins (stubs/standins.sh) with a
# fresh data folder, and runs the tests under Mono on a virtual display.
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all LANG=en_US.UTF-8 LC_ALL=en_US.UTF-8
dotnet build AdvertisingProfitControl.sln
export APC_SQL_DATA="$(mktemp -d /tmp/apc-test-data.XXXXXX)"
source stubs/standins.sh
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test AdvertisingProfitControl.sln --no-build --logger "console;verbosity=normal"
