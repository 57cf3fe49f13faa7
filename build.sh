#!/usr/bin/env bash
# Installs what this machine lacks, builds openglex.sln and runs every test under a virtual display.
set -euo pipefail
cd "$(dirname "$0")"

missing=""
for p in mono-complete libgdiplus xvfb xauth xdg-utils; do
  dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
  sudo_cmd=""; [ "$(id -u)" = 0 ] || sudo_cmd="sudo"
  $sudo_cmd apt-get update -qq
  DEBIAN_FRONTEND=noninteractive $sudo_cmd apt-get install -y -qq $missing
fi

export MONO_IOMAP=all
dotnet build openglex.sln
rm -rf TestResults
xvfb-run -a dotnet test openglex.sln --no-build --logger "trx;LogFileName=results.trx" --results-directory TestResults
