#!/usr/bin/env bash
# Starts the kiosk with its stand-ins: builds, makes the database from the schema when there is
# none, starts the device stand-ins on stubs/Devices/state.json and opens the program.
set -e
cd "$(dirname "$0")"
dotnet build WeightControl.sln -v q -nologo
out=WeightControlWinForm/bin/Debug/net48
[ -f $out/WeightControl.db ] || sqlite3 $out/WeightControl.db < ClassLibrary2/src/ClassLibrary2/Repositories/WeightControlDbContext.sql
mono stubs/Devices/bin/Debug/net48/Devices.exe stubs/Devices/state.json &
trap "kill $!" EXIT
cd $out && mono WeightControlWinForm.exe
