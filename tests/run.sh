#!/usr/bin/env bash
# Builds and runs the tests, each part's tests (namespace Client.Tests.<Part>) in a process of
# their own: the client keeps static state (beans, singletons, paths), as in Unity's one domain.
set -uo pipefail
cd "$(dirname "$0")/.."
proj=tests/Client.Tests/Client.Tests.csproj
dotnet build "$proj" -nologo -v q -clp:NoSummary || exit 1
passed=0; failed=0
for ns in $(grep -rhoE "^namespace Client\.Tests\.[A-Za-z]+" tests/Client.Tests --include=*.cs | awk '{print $2}' | sort -u); do
  out=$(dotnet test "$proj" --no-build -nologo --filter "FullyQualifiedName~$ns." 2>&1); rc=$?
  line=$(printf '%s\n' "$out" | grep -E "Failed: +[0-9]+, Passed: +[0-9]+" | tail -1)
  if [ -z "$line" ]; then printf '%s\n' "$out" | tail -20; echo "$ns: no result"; failed=$((failed + 1)); continue; fi
  f=$(sed -E 's/.*Failed: +([0-9]+),.*/\1/' <<<"$line"); p=$(sed -E 's/.*Passed: +([0-9]+),.*/\1/' <<<"$line")
  # A run that ended abnormally (the test host aborted) counts as a failure even if no test failed.
  if [ "$rc" -ne 0 ] && [ "$f" -eq 0 ]; then printf '%s\n' "$out" | tail -20; f=1; fi
  [ "$f" -gt 0 ] && printf '%s\n' "$out" | grep -E "^\s+Failed |Error Message" -A3
  echo "$ns: $p passed, $f failed"
  passed=$((passed + p)); failed=$((failed + f))
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
