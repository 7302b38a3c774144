#!/usr/bin/env bash
# Builds every part in Parking.sln and runs all tests under Mono (Xvfb for the forms),
# after starting the services the tests use. Ends with the line "N passed, N failed".
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Parking.sln -nologo -v q -clp:ErrorsOnly || { echo "0 passed, 1 failed"; exit 1; }
for s in stubs/*/run.sh; do [ -f "$s" ] && { bash "$s" || { echo "0 passed, 1 failed"; exit 1; }; }; done
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
dlls=$(ls tests/*/bin/Debug/*.Tests.dll)
out=$(mktemp)
xvfb-run -a mono "$runner" $dlls -noshadow 2>&1 | tee "$out"
passed=0; failed=0
while read -r total errors fail skip; do
  passed=$((passed + total - errors - fail - skip)); failed=$((failed + errors + fail))
done < <(sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$out" | grep -v '^$' | head -n "$(echo $dlls | wc -w)")
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
