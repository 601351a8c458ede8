#!/usr/bin/env bash
# MelbeNorを起動する：ビルドし、DBが無ければ同梱のスキーマから作り、exeのフォルダをカレントにしてMonoで起動する
set -euo pipefail
cd "$(dirname "$0")"
dotnet build MelbeNor.csproj -nologo -v q
cd bin
[ -f DB/MelbeNor.db ] || sqlite3 DB/MelbeNor.db < DB/MelbeNor.sql
# RSysは環境変数Pathに追記する（Linuxでは PATH と Path は別の変数）
export Path="$PATH"
if [ -n "${DISPLAY:-}" ]; then
  exec mono MelbeNor.exe
else
  exec xvfb-run -a -s "-screen 0 1280x1024x24" mono MelbeNor.exe
fi
