#!/usr/bin/env bash
# Builds, then runs the built executable as the setup runs it, from a fresh copy of the build output.
set -u
cd "$(dirname "$0")/.."
dotnet build -nologo -v q || exit 1
pass=0 fail=0
check() { if eval "$2"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; cat "$dir/out.txt"; fi; }
copy() { dir=$(mktemp -d); cp -r bin/Debug/net48/. "$dir"; }
start() { MONO_TRACE_LISTENER=Console.Out xvfb-run -a mono "$dir/DTGUpdateCatalogue.exe" "$@" > "$dir/out.txt" 2>&1; }
value() { sed -n "s:.*<$1>\(.*\)</$1>.*:\1:p" "$dir/DTM500Config.xml"; }

# Jobs 1 and 2: the config update, then the patch for that version.
copy; mkdir -p "$dir/Patch/2.0"; echo patched > "$dir/Patch/2.0/patch.txt"
start 2.0
check "InstalledPath is the executable's folder" '[ "$(value InstalledPath)" = "$dir" ]'
check "DTMVersion is 2.0" '[ "$(value DTMVersion)" = 2.0 ]'
check "the patch file is copied" '[ "$(cat "$dir/patch.txt" 2>/dev/null)" = patched ]'
echo again > "$dir/Patch/2.0/patch.txt"
start ""
check "an empty version keeps the stored one" '[ "$(value DTMVersion)" = 2.0 ]'
check "the patch overwrites a file it copied before" '[ "$(cat "$dir/patch.txt")" = again ]'
start 3.0
check "a version without a patch folder is no failure" '! grep -q "Exception ins" "$dir/out.txt"'

# Job 3: the refresh runs even when the config update failed.
copy; rm "$dir/DTM500Config.xml"
start 2.0; rc=$?
check "exits 0 without a config file" '[ $rc = 0 ]'
check "traces the failure, then refreshes" '[ "$(grep -oE "Exception ins|catalogue refreshed|updated successfully" "$dir/out.txt" | tr "\n" ,)" = "Exception ins,catalogue refreshed,updated successfully," ]'

echo "$pass passed, $fail failed"
[ $fail = 0 ]
