#!/usr/bin/env bash
# Builds the module and runs its tests: services up, a fresh database emrtest, dotnet test under Xvfb.
set -e
cd "$(dirname "$0")/.."
bash scripts/services.sh
bash scripts/newdb.sh emrtest
export LANG=zh_CN.UTF-8 MONO_IOMAP=all DOTNET_CLI_UI_LANGUAGE=en
# -noreset: Xvfb resets when its first client leaves, and the test host's connection may fall in that reset.
xvfb-run -a -s "-screen 0 1280x1024x24 -noreset" dotnet test EMRVIEW.slnx
