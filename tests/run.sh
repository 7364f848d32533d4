#!/usr/bin/env bash
# Builds the program and runs it under mono on shortcuts made in a fresh working directory.
set -u
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/src" -c Release -nologo -v q || exit 1
exe=$root/src/bin/Release/net48/ActualizareAplicatii.exe
passed=0 failed=0
declare -A apps=(["Admin"]=Net.Admin ["CashFlow"]=Net.CashFlow ["Finance"]=Net.Finance
  ["Imobilizari"]=Net.Imobilizari ["Casierie"]=LORSADEX.Casierie ["FisaCredit"]=LORSADEX.FisaCredit
  ["PSR"]=PSR ["Stocuri"]=STK.Manager ["Stocuri - Administrare"]=STK.Admin)

# start: a fresh working directory, with TMPDIR inside it
start() { work=$(mktemp -d); mkdir -p "$work/tmp"; }
shortcut() { mkdir -p "$work/FENRINIA/net.ERP"; echo "$2" > "$work/FENRINIA/net.ERP/net.ERP $1.appref-ms"; }
run() { out=$(cd "$work" && TMPDIR=$work/tmp mono "$exe"); rc=$?; }
check() { # NAME, then the test's own result
  if [ "$2" = 0 ]; then passed=$((passed + 1)); echo "ok: $1"
  else failed=$((failed + 1)); echo "FAILED: $1"; echo "$out"; fi
  rm -rf "$work"
}
has() { grep -qF -- "$1" <<< "$out"; }

test_update() {
  start
  for name in "${!apps[@]}"; do shortcut "$name" "http://203.0.113.10:10052/${apps[$name]}/${apps[$name]}.application"; done
  shortcut Vanzari "http://203.0.113.10:10052/Vanzari/Vanzari.application" # a name the program doesn't know
  echo stale > "$work/tmp/PSR.application"
  run
  ! has "Actualizare fisier: net.ERP Vanzari.appref-ms" || return 1
  for name in "${!apps[@]}"; do
    has "Fisierul: net.ERP $name.appref-ms contine ip-ul: 203.0.113.10:10052" &&
      has "Fisierul: net.ERP $name.appref-ms a fost actualizat." &&
      cmp -s "$work/tmp/${apps[$name]}.application" "$root/src/Resources/${apps[$name]}.application" || return 1
  done
}

test_report() {
  start
  shortcut PSR "http://203.0.113.20:10052/PSR/PSR.application"
  shortcut Finance "http://localhost/Net.Finance/Net.Finance.application"
  run
  has "net.ERP PSR.appref-ms contine deja ip-ul actualizat: 203.0.113.20:10052" &&
    has "net.ERP Finance.appref-ms nu contine un ip extern." &&
    [ -z "$(ls "$work/tmp")" ]
}

test_missing_folder() {
  start
  run
  has "Could not find a part of the path" && [ "$rc" = 0 ]
}

for t in test_update test_report test_missing_folder; do $t; check "$t" $?; done
echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
