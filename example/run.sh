#!/usr/bin/env bash
# Starts the example: services up, a fresh database emr with the example's data, build, then the
# window for a patient's stay (default P001 3) under Mono, under Xvfb when there is no display.
# Usage: bash example/run.sh [PATIENT_ID VISIT_ID [USER_ID [PASSWORD]]]
set -e
cd "$(dirname "$0")"
bash ../scripts/services.sh
bash ../scripts/newdb.sh emr example/data.sql
dotnet build EMRVIEWExample.csproj -v q -nologo
# The program's folder gets a fresh copy of the archive (setting EmrArchivePath), so that saving leaves
# example/archive as it is.
rm -rf bin/Debug/net48/archive && cp -r archive bin/Debug/net48/ && cd bin/Debug/net48
export LANG=zh_CN.UTF-8 MONO_IOMAP=all
[ $# -gt 0 ] || set -- P001 3
run=(mono EMRVIEWExample.exe "$@")
if [ -z "$DISPLAY" ]; then run=(xvfb-run -a -s "-screen 0 1280x800x24 -noreset" "${run[@]}"); fi
"${run[@]}"
