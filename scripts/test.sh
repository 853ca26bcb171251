#!/usr/bin/env bash
# Builds everything, makes a fresh test database from the schema files, starts the site on it at
# 127.0.0.1:8089 and the payment services stand-in at 127.0.0.1:8099, runs the tests and stops what
# it started. Ends with "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/Valvilio.Tests/Valvilio.Tests.csproj -nologo -v q || exit 1
scripts/db.sh valvilio_test --fresh || exit 1
site=/tmp/valvilio-test-site
rm -rf "$site" && cp -r Website "$site"
export VALVILIO_MAIL=/tmp/valvilio-test-mail
rm -rf "$VALVILIO_MAIL" && mkdir -p "$VALVILIO_MAIL"
sed -i "s/Database=valvilio;/Database=valvilio_test;/; s/127.0.0.1:8090/127.0.0.1:8099/; s|/tmp/valvilio-mail|$VALVILIO_MAIL|" "$site/web.config"
# The same site for the tests' in-process requests (InProcess), with the test assemblies in its bin/.
export VALVILIO_INPROCESS=/tmp/valvilio-test-inprocess
rm -rf "$VALVILIO_INPROCESS" && cp -r "$site" "$VALVILIO_INPROCESS" && cp tests/Valvilio.Tests/bin/Debug/net48/*.dll "$VALVILIO_INPROCESS/bin/"
trap 'scripts/site.sh stop 8089; scripts/gateway.sh stop 8099' EXIT
scripts/site.sh start "$site" 8089
scripts/gateway.sh start 8099 || exit 1
runner=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
log=$(mktemp)
mono "$runner" tests/Valvilio.Tests/bin/Debug/net48/Valvilio.Tests.dll | tee "$log"
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' "$log" | tail -1)
read -r total errors failed skipped <<< "$(echo "$summary" | grep -o '[0-9]\+' | tr '\n' ' ')"
failed=$(( ${failed:-1} + ${errors:-0} ))
echo "$(( ${total:-0} - failed - ${skipped:-0} )) passed, $failed failed"
[ -n "$summary" ] && [ "$failed" -eq 0 ]
