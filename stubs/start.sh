#!/usr/bin/env bash
# The README's start command: builds the program and the SQL Server stand-in, starts the stand-ins
# (stubs/standins.sh), and runs the program under Mono (on a virtual display when there is none),
# with the Explorer stand-in on the PATH.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build AdvertsingProfitControl/AdvertsingProfitControl.csproj >/dev/null
dotnet build stubs/SqlServer/SqlServer.csproj >/dev/null
source stubs/standins.sh
export MONO_IOMAP=all
# Mono takes the culture from LANG; the C locale would show amounts without a currency sign.
case "${LANG:-C}" in C|C.*|POSIX) export LANG=en_US.UTF-8 ;; esac
export PATH="$PWD/stubs/explorer:$PATH"
# Reports are saved on the user's desktop, as on Windows.
mkdir -p "$HOME/Desktop"
run=(mono AdvertsingProfitControl/bin/Debug/net48/AdvertsingProfitControl.exe)
if [ -z "${DISPLAY:-}" ]; then run=(xvfb-run -a -s "-screen 0 1920x1200x24 -noreset" "${run[@]}"); fi
"${run[@]}"
