#!/usr/bin/env bash
# Builds every part in Parking.sln and runs all tests under Mono (Xvfb for the forms),
# after starting the services the tests use. Ends with the line "N passed, N failed".
cd "$(dirname "$0")"
# one Xvfb for the whole run: a display number freed by one assembly's server and taken at once by the next was at times unreachable
[ -n "${TEST_XVFB:-}" ] || TEST_XVFB=1 exec xvfb-run -a bash test.sh "$@"
export MONO_IOMAP=all MONO_BROWSER_ENGINE=webkit
dotnet build Parking.sln -nologo -v q -clp:ErrorsOnly || { echo "0 passed, 1 failed"; exit 1; }
for s in stubs/*/run.sh; do [ -f "$s" ] && { bash "$s" || { echo "0 passed, 1 failed"; exit 1; }; }; done
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
dlls=$(grep -o 'tests[\\/][^"]*\.csproj' Parking.sln | tr '\\' / | sed 's|/\([^/]*\)\.csproj$|/bin/Debug/\1.dll|')
out=$(mktemp); one=$(mktemp); dead=""
run() {  # one runner a test assembly, so that one that hangs is cut off alone; its output goes to $one, its exit code to rc
  timeout -k 10 900 mono "$runner" "$1" -noshadow >"$one" 2>&1 & local pid=$! t=0
  tail -f --pid=$pid "$one" & local tailpid=$!
  # Mono can hang unloading the test domain after "Finished:"; a runner still up 60 s after it is cut off
  while kill -0 $pid 2>/dev/null; do sleep 1; grep -q '^  Finished:' "$one" && t=$((t+1)); [ $t -gt 60 ] && kill $pid 2>/dev/null; done
  wait $pid; rc=$?; wait $tailpid
}
for dll in $dlls; do
  run "$dll"
  # after such a hang, with no failure before it, the assembly runs once more
  if grep -q '^  Finished:' "$one" && ! grep -q 'Total: *[0-9]*, Errors\|\[FAIL\]' "$one"; then echo "(runner hung after its tests; running them again)"; run "$dll"; fi
  # a runner that prints no summary, or exits non-zero (124: timed out) with no failure in it, counts as one failed test
  if awk -F'[:,]' -v rc="$rc" '/Total: *[0-9]+, Errors/ {s=1; f+=$4+$6} END {exit !(!s || (rc && !f))}' "$one"; then
    dead="$dead $(basename "$dll" .dll)"
    echo "   $dll  Total: 1, Errors: 1, Failed: 0, Skipped: 0 (runner exited $rc)" | tee -a "$one"
  fi
  cat "$one" >> "$out"
done
[ -z "$dead" ] || echo "Counted as failed (runner exited non-zero or printed no summary):$dead"
read -r passed failed < <(awk -F'[:,]' '/Total: *[0-9]+, Errors/ {t+=$2; e+=$4; f+=$6; k+=$8} END {print t-e-f-k, e+f}' "$out")
[ -n "$passed" ] || { passed=0; failed=1; }
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
