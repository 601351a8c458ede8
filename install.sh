#!/usr/bin/env bash
# 新しいマシンにMelbeNorの実行・テストに必要なものを入れる（足りないものだけ）
set -euo pipefail
pkgs="mono-complete xvfb xauth r-base-core libsqlite3-0 sqlite3 fonts-ipafont-gothic"
missing=""
for p in $pkgs; do
  dpkg-query -W -f='${Status}' "$p" 2>/dev/null | grep -q "install ok installed" || missing="$missing $p"
done
if [ -n "$missing" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing
fi
# Rの場所をレジストリに登録する（RSysはHKLM\SOFTWARE\R-core\R64のInstallPathを読む。MonoはHKLMを/etc/mono/registryに置く）
reg=/etc/mono/registry/LocalMachine/software/r-core/r64
if [ ! -f "$reg/values.xml" ]; then
  mkdir -p "$reg"
  printf '<values>\n<value name="InstallPath"\ntype="string">%s</value>\n</values>\n' "$(R RHOME)" > "$reg/values.xml"
fi
