#!/usr/bin/env bash
# The README's test command: builds everything, starts the stand-ins (stubs/standins.sh) with a
# fresh data folder, and runs the tests under Mono on a virtual display.
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all LANG=en_US.UTF-8
dotnet build AdvertisingProfitControl.sln
export APC_SQL_DATA="$(mktemp -d /tmp/apc-test-data.XXXXXX)"
# The program's log and backup folders and its saved settings go to a scratch home of the run,
# and Mono's machine registry, which the login window reads, to a scratch folder.
export XDG_DATA_HOME="$APC_SQL_DATA/data-home" XDG_CONFIG_HOME="$APC_SQL_DATA/config-home" MONO_REGISTRY_PATH="$APC_SQL_DATA/registry"
source stubs/standins.sh
export PATH="$PWD/stubs/explorer:$PATH" EXPLORER_LOG="$APC_SQL_DATA/explorer.log"
mkdir -p "$HOME/Desktop"
# -noreset: Mono opens the display, closes it and opens it again; a server that resets when its
# last client leaves can refuse that second opening.
xvfb-run -a -s "-screen 0 1920x1200x24 -noreset" dotnet test AdvertisingProfitControl.sln --no-build --logger "console;verbosity=normal"
