#!/usr/bin/env bash
# Builds and starts the program under Mono with the user32 stand-in from stubs/: on the X display
# in DISPLAY, or on a new Xvfb (screen :99) when DISPLAY is unset.
set -e
cd "$(dirname "$0")"
make -s -C stubs/user32
dotnet build -nologo -v q src/KanColleScreenShot.csproj
export LD_LIBRARY_PATH="$PWD/stubs/user32${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}" MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ]; then
	Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
	export DISPLAY=:99
	sleep 1
fi
exec mono src/bin/Debug/net48/KanColleScreenShot.exe
