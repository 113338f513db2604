#!/usr/bin/env bash
# Builds the program, the user32 stand-in and the tests, and runs every test under Mono:
# on the X display in DISPLAY, or on a new Xvfb when DISPLAY is unset.
set -e
cd "$(dirname "$0")"
make -s -C stubs/user32
export LD_LIBRARY_PATH="$PWD/stubs/user32${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}" MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ]; then
	exec xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/KanColleScreenShot.Tests "$@"
fi
exec dotnet test tests/KanColleScreenShot.Tests "$@"
